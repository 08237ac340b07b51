/*
 * Holds part of the main WPF window's state: fields for connection, playback, help, translation,
 * menus and project files, plus an array of view controls. The constructor writes a log entry
 * before and after loading the XAML-defined components. Instance field initializers, including the
 * view array, run before the constructor body, so every view object exists before
 * InitializeComponent is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Management;
using Animations;
using LandaLix;
using FluidKit.Controls;
using LandaLix.EasyWebsitePro.Controls;
using LandaLix.EasyWebsitePro.Views;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Translation;
namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region CLASS FIELDS
        private DispatcherTimer refreshTimer;
        private FrameworkElement currentElement;
        private bool isConnected;
        /// <summary>
        /// The flags argument is passed by ref so the native call can write connection-type bits
        /// back into it, while the Boolean return reports whether a connection is present.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static Boolean InternetGetConnectedState(ref Int32 flags, Int32 Reserved);

        public string DoUpdate = "";
        private bool isEnabled = true;
        private bool isBusy = false;
        private string lastStatusMessage = "";
        private RenderWindow renderWindow = null;
        private clsRenderItem renderItem = new clsRenderItem();
        private bool isDirty = false;
        private bool isLoaded = false;
        private bool isPlaying = false;
        private bool isMuted = false;
        private bool isHelpVisible = false;
        private string currentLanguage = "";
        private HelpTopic currentHelpTopic = HelpTopic.None;
        private HelpGroup currentHelpGroup = HelpGroup.Help;
        private string helpSearchText = "";
        bool isSearching = false;
        bool isTemplateLoaded = false;
        private List<string> languageCodes = new List<string>();
        private TransLangTable languageTable = null;
        private bool isTranslationReady = false;
        private int currentPageIndex = 0;
        ApplicationPresenter applicationPresenter = null;
        private bool isMenuBuilt = false;
        List<MenuItem> menuItems = new List<MenuItem>();
        private bool isRecentMenuReady = false;
        private string projectPath = "";
        List<ExtrasTopic> pageEntries = new List<ExtrasTopic>();
        #endregion

        #region CLASS DATA INIT
        /// <summary>
        /// All nineteen views are constructed once for each window instance, not on demand. Code
        /// that picks a view by its position in this array depends on this order, so inserting or
        /// reordering entries changes which view each index refers to.
        /// </summary>
        ContentControl[] contentViews = {   new TemplatesView(), new LayoutView(), new LogoView(),
                                        new ButtonView(), new ContentView(), new IntroView(),
                                        new ExtrasView (), new CreateView(), new HelpView(),
                                        new BrowserLayoutTemplate(), new BrowserLayoutTheme(),
                                        new BrowserLayoutImage(), new BrowserLogoTemplate(),
                                        new BrowserButtonTemplate(), new BrowserButtonSound(),
                                        new BrowserIntroTemplate(), new BrowserIntroSound(),
                                        new BrowserExtras(), new BrowserEditorTemplate(),};
        FrameworkElement previousElement = null;

        ExtrasSection currentViewState = ExtrasSection.Section0;

        private string currentFileName = "";
        private string currentDirectory = "";
        private string statusMessage = "";
        FrameworkElement activeView = null;

        bool isTransitioning = false;

        bool isAnimating = false;

        string pendingMessage = "";

        Storyboard transitionStoryboard = null;
        /// <summary>
        /// Unlike refreshTimer, this timer is created together with the window. A DispatcherTimer
        /// binds to the dispatcher of the thread that creates it, so its Tick handlers run on the
        /// window's UI thread.
        /// </summary>
        DispatcherTimer autoAdvanceTimer = new DispatcherTimer();

        private string lastErrorMessage = "";

        private bool isShuttingDown = false;
        #endregion
        public MainWindow()
        {
            // The two log entries surround InitializeComponent, so a log that shows only this
            // first entry points to a failure while the XAML components were loading.
            clsLogging.WriteLogString(APP_LOG_STRING.BEGIN_MAINWINDOW_CONST, ResourceStrings.GetString(39965), clsLogging.LogLevel.Info);

            InitializeComponent();

            clsLogging.WriteLogString(APP_LOG_STRING.MAINWINDOW_INITIALIZE_COMPLETE, ResourceStrings.GetString(40040), clsLogging.LogLevel.Info);
        }

        /// <summary>
        /// This field is static, so one delegate wrapping ExitFrame is built for the class and
        /// shared by every MainWindow instance.
        /// </summary>
        private static DispatcherOperationCallback dispatcherCallback = new DispatcherOperationCallback(ExitFrame);
    }
}
