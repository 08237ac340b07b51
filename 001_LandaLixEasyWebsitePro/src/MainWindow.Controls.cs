using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Interop;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Threading;
using FluidKit.Controls;
using System.Net.Cache;
using Microsoft.Win32;
using LandaLix.EasyWebsitePro.Controls;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// The Main Window. Handling of loading, closing, size changing, etc. of the application window and certain events regarding the application.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Registered under the resource key "sbDummy" and also kept as a field. Its completion
        /// runs sbDummy_Completed. The other storyboards can only be reached through their resource
        /// keys.
        /// </summary>
        internal Storyboard fadeStoryboard;
        /// <summary>
        /// This is the window's Content. Children are added in order, so later children draw above
        /// earlier ones and get mouse hits first unless a ZIndex is set.
        /// </summary>
        internal Grid mainGrid;
        /// <summary>
        /// Used as a LayoutTransform, so scaling changes the measured layout size, not just how the
        /// grid is drawn.
        /// </summary>
        internal ScaleTransform scaleTransform;
        internal ImageBrush backgroundBrush;
        internal Image backgroundImage;
        internal MediaElement MusicPlayer;
        internal TransitionPresenter transitionPresenter;
        internal ContentControl contentHost;
        internal Grid headerGrid;
        internal Grid navigationGrid;
        internal Border borderPanel;
        internal Grid toolbarGrid;
        internal Grid sideGrid;
        internal Grid footerGrid;
        internal Grid templatesGrid;
        internal Grid layoutGrid;
        internal Grid logoGrid;
        internal Grid buttonGrid;
        internal Grid contentGrid;
        internal Grid introGrid;
        /// <summary>
        /// Click is attached with AddHandler so that Click events bubbling up from buttons inside
        /// the items reach listFreeware_Click.
        /// </summary>
        internal ListBox templateListBox;
        internal ListBoxItem listItemTemplates;
        internal ListBoxItem listItemLayout;
        internal ListBoxItem listItemLogo;
        internal ListBoxItem listItemButton;
        internal ComboBox themeComboBox;
        /// <summary>
        /// This is the only combo item without a Selected handler. Choosing it raises only
        /// cboFreeware_SelectionChanged.
        /// </summary>
        internal ComboBoxItem comboItemFirst;
        internal ComboBoxItem comboItemSecond;
        internal ComboBoxItem comboItemThird;
        internal ComboBoxItem comboItemFourth;
        internal ComboBoxItem comboItemFifth;
        internal Menu mainMenu;
        /// <summary>
        /// Names in this menu do not match their handlers. This item runs RecentProjects_Click.
        /// </summary>
        internal MenuItem menuFile;
        internal MenuItem menuEdit;
        internal MenuItem menuView;
        internal MenuItem menuInsert;
        internal MenuItem menuTools;
        internal MenuItem LanguageMenu;
        internal MenuItem LanguageItemA;
        internal MenuItem LanguageItemB;
        /// <summary>
        /// D is added to the menu before C, so the order shown is A, B, D, C.
        /// </summary>
        internal MenuItem LanguageItemD;
        internal MenuItem LanguageItemC;
        internal MenuItem menuLanguage;
        /// <summary>
        /// The parent of the help, tutorial and support items. menuRedo and menuPaste inside it are
        /// submenus, not commands.
        /// </summary>
        internal MenuItem menuUpdate;
        internal MenuItem menuRecent;
        internal MenuItem menuExit;
        internal Separator menuSeparator;
        internal MenuItem menuNewProject;
        internal MenuItem menuOpenProject;
        internal MenuItem menuSaveProject;
        internal MenuItem menuSaveAs;
        internal MenuItem menuClose;
        /// <summary>
        /// miHelpIntro_Click runs when this item is clicked.
        /// </summary>
        internal MenuItem menuUndo;
        internal MenuItem menuRedo;
        /// <summary>
        /// Shares miTutFirstSteps_Click with menuNewProject.
        /// </summary>
        internal MenuItem menuCut;
        internal MenuItem menuCopy;
        internal MenuItem menuPaste;
        internal MenuItem menuDelete;
        internal MenuItem menuSelectAll;
        internal MenuItem menuFind;
        internal MenuItem menuReplace;
        internal MenuItem menuZoomIn;
        internal MenuItem menuZoomOut;
        internal MenuItem menuFitWidth;
        internal MenuItem menuFitPage;
        internal MenuItem menuGrid;
        internal MenuItem menuRulers;
        internal MenuItem menuGuides;
        internal MenuItem menuFullScreen;
        internal MenuItem menuStatusBar;
        internal MenuItem menuToolbar;
        internal MenuItem menuPanels;
        internal MenuItem menuAbout;
        internal MenuItem menuCheckUpdates;
        internal MenuItem menuLicense;
        internal MenuItem menuSupport;
        internal MenuItem menuWebsite;
        internal MenuItem menuForum;
        internal MenuItem menuTutorial;
        internal MenuItem menuSample;
        internal MenuItem menuExample;
        internal MenuItem menuTemplate;
        internal MenuItem menuLayout;
        internal MenuItem menuButton;
        internal MenuItem menuLogo;
        internal MenuItem menuContent;
        internal MenuItem PraxisLicenseItem;
        internal MenuItem LicenseMenu;
        internal MenuItem menuCreate;
        internal MenuItem menuBrowser;
        internal MenuItem menuImport;
        internal MenuItem menuFonts;
        internal MenuItem menuColors;
        internal MenuItem menuMedia;
        internal Grid gridDetailA;
        internal Grid gridDetailB;
        internal Image imagePreview;
        internal Grid gridPreview;
        internal Image imageThumbnail;
        internal Grid gridThumbnail;
        internal Image imageBanner;
        internal Grid gridBanner;
        /// <summary>
        /// No click handlers are attached to these buttons here.
        /// </summary>
        internal MirrorButton mirrorButtonFirst;
        internal MirrorButton mirrorButtonSecond;
        internal MirrorButton mirrorButtonThird;
        internal MirrorButton mirrorButtonFourth;
        internal MirrorButton mirrorButtonFifth;
        internal MirrorButton mirrorButtonSixth;
        internal MirrorButton mirrorButtonSeventh;
        internal Label titleLabel;
        internal MirrorButtonPublish publishButton;
        internal MirrorButtonHelp helpButton;
        /// <summary>
        /// In each start-bar cell, the image and the text share one MouseDown handler, so clicking
        /// either one triggers it.
        /// </summary>
        internal Grid gridFooterA;
        internal Grid gridFooterB;
        internal Image imageFooterA;
        internal Grid gridFooterC;
        internal Image imageFooterB;
        internal Grid gridFooterD;
        internal Image imageFooterC;
        internal Grid gridFooterE;
        internal Image imageFooterD;
        internal Label captionLabel;
        internal Grid gridCaptionA;
        internal Grid gridCaptionB;
        internal Grid gridCaptionC;
        internal Grid gridCaptionD;
        internal Grid gridCaptionE;
        internal Grid gridCaptionF;
        internal Grid gridCaptionG;
        internal Grid gridCaptionH;
        internal Grid gridCaptionI;
        internal Grid gridCaptionJ;
        internal Grid gridCaptionK;
        internal Grid gridCaptionL;
        internal Grid gridCaptionM;
        internal Grid gridCaptionN;
        internal Grid gridCaptionO;
        internal Grid gridCaptionP;
        internal Grid gridCaptionQ;
        internal Grid gridCaptionR;
        internal Grid gridCaptionS;
        internal Grid gridCaptionT;
        internal Grid gridCaptionU;
        internal Grid gridCaptionV;
        internal Grid gridCaptionW;
        internal Button startButton;
        internal ContentControl startContent;
        internal Button closeButton;
        internal Label versionLabel;
        internal Grid gridVersion;
        internal Label statusLabel;
        internal Image AwiNormalImage;
        /// <summary>
        /// Only AwiNormalImage takes clicks. Hover is handled through gridVersion's enter and leave
        /// events.
        /// </summary>
        internal Image AwiHoverImage;
        internal Button cancelButton;
        internal Grid gridBrowser;
        /// <summary>
        /// Navigation in this browser runs webPreview_Navigated. The secondary browser runs
        /// webHelp_Navigated.
        /// </summary>
        internal WebBrowser browserPrimary;
        internal Grid gridBrowserSecondary;
        internal WebBrowser browserSecondary;
        /// <summary>
        /// Holds continueButton, which is wired to btnRetryHelp_Click.
        /// </summary>
        internal Grid gridBrowserThird;
        internal Button continueButton;
        internal Grid gridContinue;
        internal Image imageContinue;
        internal TextBlock instructionText;
        internal Grid gridInstruction;

        /// <summary>
        /// Builds the window layout and wires up the window and control events.
        /// </summary>
        private void InitializeComponent()
        {
            Loaded += Window_Loaded;
            Closed += Window_Closed;
            Closing += Window_Closing;
            SizeChanged += Window_SizeChanged;
            StateChanged += Window_StateChanged;
            KeyDown += Window_KeyDown;
            Drop += Window_Drop;
            Activated += Window_Activated;
            Deactivated += Window_Deactivated;

            // Storyboards
            Storyboard showLoadBarStoryboard = new Storyboard();
            showLoadBarStoryboard.Completed += sbShowLoadBarCompleted;
            Resources.Add("sbShowLoadBar", showLoadBarStoryboard);

            Storyboard fadeInStoryboard = new Storyboard();
            fadeInStoryboard.Completed += sbFadeIn_Completed;
            Resources.Add("sbFadeIn", fadeInStoryboard);

            Storyboard moveButtonsStoryboard = new Storyboard();
            moveButtonsStoryboard.Completed += sb_moveButtons_Completed;
            Resources.Add("sb_moveButtons", moveButtonsStoryboard);

            Storyboard startStoryboard = new Storyboard();
            startStoryboard.Completed += sbStart_Completed;
            Resources.Add("sbStart", startStoryboard);

            fadeStoryboard = new Storyboard();
            fadeStoryboard.Completed += sbDummy_Completed;
            Resources.Add("sbDummy", fadeStoryboard);

            // Main grid and background
            mainGrid = new Grid();
            scaleTransform = new ScaleTransform();
            mainGrid.LayoutTransform = scaleTransform;
            backgroundBrush = new ImageBrush();
            mainGrid.Background = backgroundBrush;

            backgroundImage = new Image();
            mainGrid.Children.Add(backgroundImage);

            MusicPlayer = new MediaElement();
            mainGrid.Children.Add(MusicPlayer);

            transitionPresenter = new TransitionPresenter();
            mainGrid.Children.Add(transitionPresenter);

            contentHost = new ContentControl();
            mainGrid.Children.Add(contentHost);

            headerGrid = new Grid();
            headerGrid.MouseDown += gridCoupon_MouseDown;
            mainGrid.Children.Add(headerGrid);

            navigationGrid = new Grid();
            navigationGrid.MouseDown += btnBuyNow_Click;
            mainGrid.Children.Add(navigationGrid);

            // Freeware panel
            borderPanel = new Border();
            borderPanel.MouseDown += borderFreeware_MouseDown;
            borderPanel.MouseLeave += borderFreeware_MouseLeave;
            mainGrid.Children.Add(borderPanel);

            toolbarGrid = new Grid();
            toolbarGrid.MouseLeave += gridFreeWare_MouseLeave;
            toolbarGrid.MouseEnter += gridFreeWare_MouseEnter;
            borderPanel.Child = toolbarGrid;

            sideGrid = new Grid();
            sideGrid.MouseDown += gridFreeTellAFriend_MouseDown;
            sideGrid.MouseEnter += gridFreeTellAFriend_MouseEnter;
            sideGrid.MouseLeave += gridFreeTellAFriend_MouseLeave;
            toolbarGrid.Children.Add(sideGrid);

            footerGrid = new Grid();
            footerGrid.MouseEnter += gridFWTellAFriendImg_MouseEnter;
            footerGrid.MouseLeave += gridFWTellAFriendImg_MouseLeave;
            sideGrid.Children.Add(footerGrid);

            templatesGrid = new Grid();
            templatesGrid.MouseDown += gridFreeFacebook_MouseDown;
            templatesGrid.MouseEnter += gridFreeFacebook_MouseEnter;
            templatesGrid.MouseLeave += gridFreeFacebook_MouseLeave;
            toolbarGrid.Children.Add(templatesGrid);

            layoutGrid = new Grid();
            layoutGrid.MouseEnter += gridFWFacebookImg_MouseEnter;
            layoutGrid.MouseLeave += gridFWFacebookImg_MouseLeave;
            templatesGrid.Children.Add(layoutGrid);

            logoGrid = new Grid();
            logoGrid.MouseDown += gridFreeUpgrade_MouseDown;
            logoGrid.MouseEnter += gridFreeUpgrade_MouseEnter;
            logoGrid.MouseLeave += gridFreeUpgrade_MouseLeave;
            toolbarGrid.Children.Add(logoGrid);

            buttonGrid = new Grid();
            buttonGrid.MouseEnter += gridFWUpgradeImg_MouseEnter;
            buttonGrid.MouseLeave += gridFWUpgradeImg_MouseLeave;
            logoGrid.Children.Add(buttonGrid);

            contentGrid = new Grid();
            contentGrid.MouseDown += gridFreeDonate_MouseDown;
            contentGrid.MouseEnter += gridFreeDonate_MouseEnter;
            contentGrid.MouseLeave += gridFreeDonate_MouseLeave;
            toolbarGrid.Children.Add(contentGrid);

            introGrid = new Grid();
            introGrid.MouseEnter += gridFWDonateImg_MouseEnter;
            introGrid.MouseLeave += gridFWDonateImg_MouseLeave;
            contentGrid.Children.Add(introGrid);

            templateListBox = new ListBox();
            templateListBox.MouseLeave += listFreeware_MouseLeave;
            templateListBox.MouseEnter += listFreeware_MouseEnter;
            templateListBox.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(listFreeware_Click));
            templateListBox.MouseDown += listFreeware_MouseDown;
            templateListBox.MouseDoubleClick += listFreeware_MouseDoubleClick;
            templateListBox.SelectionChanged += listFreeware_SelectionChanged_1;
            toolbarGrid.Children.Add(templateListBox);

            listItemTemplates = new ListBoxItem();
            listItemTemplates.MouseDown += li_fwTell_MouseDown;
            templateListBox.Items.Add(listItemTemplates);

            listItemLayout = new ListBoxItem();
            listItemLayout.MouseDown += li_fwFacebook_MouseDown;
            templateListBox.Items.Add(listItemLayout);

            listItemLogo = new ListBoxItem();
            listItemLogo.MouseDown += li_fwUpgrade_MouseDown;
            templateListBox.Items.Add(listItemLogo);

            listItemButton = new ListBoxItem();
            listItemButton.MouseDown += li_fwDonate_MouseDown;
            templateListBox.Items.Add(listItemButton);

            themeComboBox = new ComboBox();
            themeComboBox.SelectionChanged += cboFreeware_SelectionChanged;
            toolbarGrid.Children.Add(themeComboBox);

            comboItemFirst = new ComboBoxItem();
            themeComboBox.Items.Add(comboItemFirst);

            comboItemSecond = new ComboBoxItem();
            comboItemSecond.Selected += cbi_fwTell_Selected;
            comboItemSecond.MouseDown += cbi_fwTell_MouseDown;
            themeComboBox.Items.Add(comboItemSecond);

            comboItemThird = new ComboBoxItem();
            comboItemThird.Selected += cbi_fwFacebook_Selected;
            themeComboBox.Items.Add(comboItemThird);

            comboItemFourth = new ComboBoxItem();
            comboItemFourth.Selected += cbi_fwUpgrade_Selected;
            themeComboBox.Items.Add(comboItemFourth);

            comboItemFifth = new ComboBoxItem();
            comboItemFifth.Selected += cbi_fwDonate_Selected;
            themeComboBox.Items.Add(comboItemFifth);

            // Main menu
            mainMenu = new Menu();
            mainGrid.Children.Add(mainMenu);

            MenuItem projectMenuItem = new MenuItem();
            projectMenuItem.Click += MenuItem_Click;
            mainMenu.Items.Add(projectMenuItem);

            MenuItem newProjectMenuItem = new MenuItem();
            newProjectMenuItem.Click += NewProject_Click;
            projectMenuItem.Items.Add(newProjectMenuItem);

            MenuItem openProjectMenuItem = new MenuItem();
            openProjectMenuItem.Click += OpenProject_Click;
            projectMenuItem.Items.Add(openProjectMenuItem);

            menuFile = new MenuItem();
            menuFile.Click += RecentProjects_Click;
            projectMenuItem.Items.Add(menuFile);

            MenuItem saveProjectMenuItem = new MenuItem();
            saveProjectMenuItem.Click += SaveProject_Click;
            projectMenuItem.Items.Add(saveProjectMenuItem);

            MenuItem saveAsProjectMenuItem = new MenuItem();
            saveAsProjectMenuItem.Click += SaveAsProject_Click;
            projectMenuItem.Items.Add(saveAsProjectMenuItem);

            menuEdit = new MenuItem();
            menuEdit.Click += mnuProjectProperties_Click;
            projectMenuItem.Items.Add(menuEdit);

            menuView = new MenuItem();
            menuView.Click += miDownloadTemplates_Click;
            projectMenuItem.Items.Add(menuView);

            menuInsert = new MenuItem();
            menuInsert.Click += miAddTemplates_Click;
            projectMenuItem.Items.Add(menuInsert);

            menuTools = new MenuItem();
            menuTools.Click += miSaveStructure_Click;
            projectMenuItem.Items.Add(menuTools);

            MenuItem browserMenuItem = new MenuItem();
            browserMenuItem.Click += MenuBrowser_Click;
            projectMenuItem.Items.Add(browserMenuItem);

            MenuItem ewpBrowserMenuItem = new MenuItem();
            ewpBrowserMenuItem.Click += MenuEWPBrowser_Click;
            projectMenuItem.Items.Add(ewpBrowserMenuItem);

            MenuItem exitMenuItem = new MenuItem();
            exitMenuItem.Click += MenuExit_Click;
            projectMenuItem.Items.Add(exitMenuItem);

            // Language menu
            LanguageMenu = new MenuItem();
            mainMenu.Items.Add(LanguageMenu);

            LanguageItemA = new MenuItem();
            LanguageItemA.Click += miLangEn_Click;
            LanguageMenu.Items.Add(LanguageItemA);

            LanguageItemB = new MenuItem();
            LanguageItemB.Click += miLangDe_Click;
            LanguageMenu.Items.Add(LanguageItemB);

            LanguageItemD = new MenuItem();
            LanguageItemD.Click += miLangIt_Click;
            LanguageMenu.Items.Add(LanguageItemD);

            LanguageItemC = new MenuItem();
            LanguageItemC.Click += miLangEs_Click;
            LanguageMenu.Items.Add(LanguageItemC);

            menuLanguage = new MenuItem();
            menuLanguage.Click += mnuProperties_Click;
            mainMenu.Items.Add(menuLanguage);

            // Help menu
            menuUpdate = new MenuItem();
            mainMenu.Items.Add(menuUpdate);

            menuRecent = new MenuItem();
            menuRecent.Click += miHelpPurchase_Click;
            menuUpdate.Items.Add(menuRecent);

            menuExit = new MenuItem();
            menuExit.Click += miHelpActivation_Click;
            menuUpdate.Items.Add(menuExit);

            menuSeparator = new Separator();
            menuUpdate.Items.Add(menuSeparator);

            menuNewProject = new MenuItem();
            menuNewProject.Click += miTutFirstSteps_Click;
            menuUpdate.Items.Add(menuNewProject);

            menuOpenProject = new MenuItem();
            menuOpenProject.Click += miHelpLayouts_Click;
            menuUpdate.Items.Add(menuOpenProject);

            menuSaveProject = new MenuItem();
            menuSaveProject.Click += miHelpLogos_Click;
            menuUpdate.Items.Add(menuSaveProject);

            menuSaveAs = new MenuItem();
            menuSaveAs.Click += miHelpMenu_Click;
            menuUpdate.Items.Add(menuSaveAs);

            menuClose = new MenuItem();
            menuClose.Click += miHelpContent_Click;
            menuUpdate.Items.Add(menuClose);

            menuUndo = new MenuItem();
            menuUndo.Click += miHelpIntro_Click;
            menuUpdate.Items.Add(menuUndo);

            menuRedo = new MenuItem();
            menuUpdate.Items.Add(menuRedo);

            menuCut = new MenuItem();
            menuCut.Click += miTutFirstSteps_Click;
            menuRedo.Items.Add(menuCut);

            menuCopy = new MenuItem();
            menuCopy.Click += miHelpFaq_Click;
            menuRedo.Items.Add(menuCopy);

            menuPaste = new MenuItem();
            menuUpdate.Items.Add(menuPaste);

            menuDelete = new MenuItem();
            menuDelete.Click += miSupSupport_Click;
            menuPaste.Items.Add(menuDelete);

            menuSelectAll = new MenuItem();
            menuSelectAll.Click += miSupContact_Click;
            menuPaste.Items.Add(menuSelectAll);

            menuFind = new MenuItem();
            menuFind.Click += miSupBug_Click;
            menuPaste.Items.Add(menuFind);

            menuReplace = new MenuItem();
            menuReplace.Click += miSupFunction_Click;
            menuPaste.Items.Add(menuReplace);

            menuZoomIn = new MenuItem();
            menuZoomIn.Click += miSupFeedback_Click;
            menuPaste.Items.Add(menuZoomIn);

            menuZoomOut = new MenuItem();
            menuZoomOut.Click += miHelpIndex_Click;
            menuUpdate.Items.Add(menuZoomOut);

            menuFitWidth = new MenuItem();
            menuFitWidth.Click += miPhotonWeb_Click;
            menuUpdate.Items.Add(menuFitWidth);

            menuFitPage = new MenuItem();
            menuFitPage.Click += miPhotonHomepage_Click;
            menuUpdate.Items.Add(menuFitPage);

            menuGrid = new MenuItem();
            menuGrid.Click += miPhotonEwpHomepage_Click;
            menuUpdate.Items.Add(menuGrid);

            menuRulers = new MenuItem();
            menuRulers.Click += miHelpMain_Click;
            menuUpdate.Items.Add(menuRulers);

            menuGuides = new MenuItem();
            menuGuides.Click += miProductNews_Click;
            menuUpdate.Items.Add(menuGuides);

            menuFullScreen = new MenuItem();
            menuFullScreen.Click += miFeedback_Click;
            menuUpdate.Items.Add(menuFullScreen);

            menuStatusBar = new MenuItem();
            menuStatusBar.Click += miPricing_Click;
            menuUpdate.Items.Add(menuStatusBar);

            menuToolbar = new MenuItem();
            menuToolbar.Click += miHPTemplates_Click;
            menuUpdate.Items.Add(menuToolbar);

            menuPanels = new MenuItem();
            menuPanels.Click += miHowToCreateProject_Click;
            menuUpdate.Items.Add(menuPanels);

            menuAbout = new MenuItem();
            menuAbout.Click += miHowToCreateLogos_Click;
            menuUpdate.Items.Add(menuAbout);

            menuCheckUpdates = new MenuItem();
            menuCheckUpdates.Click += miHowToCreateIntros_Click;
            menuUpdate.Items.Add(menuCheckUpdates);

            menuLicense = new MenuItem();
            menuLicense.Click += miHowToCreateEditor_Click;
            menuUpdate.Items.Add(menuLicense);

            menuSupport = new MenuItem();
            menuSupport.Click += miHowToUploadTemplates_Click;
            menuUpdate.Items.Add(menuSupport);

            menuWebsite = new MenuItem();
            menuWebsite.Click += miHelpUpdates_Click;
            menuUpdate.Items.Add(menuWebsite);

            menuForum = new MenuItem();
            menuForum.Click += miAbout_Click;
            menuUpdate.Items.Add(menuForum);

            // Debug menu
            menuTutorial = new MenuItem();
            mainMenu.Items.Add(menuTutorial);

            menuSample = new MenuItem();
            menuSample.Click += loadEwp4Template_Click;
            menuTutorial.Items.Add(menuSample);

            menuExample = new MenuItem();
            menuTutorial.Items.Add(menuExample);

            menuTemplate = new MenuItem();
            menuTemplate.Click += miVersionTrial_Click;
            menuExample.Items.Add(menuTemplate);

            menuLayout = new MenuItem();
            menuLayout.Click += miVersionLite_Click;
            menuExample.Items.Add(menuLayout);

            menuButton = new MenuItem();
            menuButton.Click += miVersionPrivate_Click;
            menuExample.Items.Add(menuButton);

            menuLogo = new MenuItem();
            menuLogo.Click += miVersionPremium_Click;
            menuExample.Items.Add(menuLogo);

            menuContent = new MenuItem();
            menuContent.Click += miVersionUnlimited_Click;
            menuExample.Items.Add(menuContent);

            PraxisLicenseItem = new MenuItem();
            menuTutorial.Items.Add(PraxisLicenseItem);

            LicenseMenu = new MenuItem();
            LicenseMenu.Click += miSEPCPraxis_Click;
            PraxisLicenseItem.Items.Add(LicenseMenu);

            menuCreate = new MenuItem();
            menuTutorial.Items.Add(menuCreate);

            menuBrowser = new MenuItem();
            menuBrowser.Click += miLngGenRegKeys_Click;
            menuCreate.Items.Add(menuBrowser);

            menuImport = new MenuItem();
            menuImport.Click += miLngExportCsv_Click;
            menuCreate.Items.Add(menuImport);

            menuFonts = new MenuItem();
            menuFonts.Click += miLngImportCsv_Click;
            menuCreate.Items.Add(menuFonts);

            menuColors = new MenuItem();
            menuColors.Click += projTemplInfo_Click;
            menuTutorial.Items.Add(menuColors);

            menuMedia = new MenuItem();
            menuMedia.Click += miHideDebug_Click;
            menuTutorial.Items.Add(menuMedia);

            // Toolbar
            gridDetailA = new Grid();
            mainGrid.Children.Add(gridDetailA);

            gridDetailB = new Grid();
            gridDetailB.MouseEnter += gridToolBarNew_MouseEnter;
            gridDetailB.MouseLeave += gridToolBarNew_MouseLeave;
            gridDetailA.Children.Add(gridDetailB);

            imagePreview = new Image();
            imagePreview.MouseDown += toolbarNew_MouseDown;
            gridDetailB.Children.Add(imagePreview);

            gridPreview = new Grid();
            gridPreview.MouseEnter += gridToolBarOpen_MouseEnter;
            gridPreview.MouseLeave += gridToolBarOpen_MouseLeave;
            gridDetailA.Children.Add(gridPreview);

            imageThumbnail = new Image();
            imageThumbnail.MouseDown += toolbarOpen_MouseDown;
            gridPreview.Children.Add(imageThumbnail);

            gridThumbnail = new Grid();
            gridThumbnail.MouseEnter += gridToolBarSave_MouseEnter;
            gridThumbnail.MouseLeave += gridToolBarSave_MouseLeave;
            gridDetailA.Children.Add(gridThumbnail);

            imageBanner = new Image();
            imageBanner.MouseDown += toolbarSave_MouseDown;
            gridThumbnail.Children.Add(imageBanner);

            // Navigation buttons
            gridBanner = new Grid();
            mainGrid.Children.Add(gridBanner);

            mirrorButtonFirst = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonFirst);

            mirrorButtonSecond = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonSecond);

            mirrorButtonThird = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonThird);

            mirrorButtonFourth = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonFourth);

            mirrorButtonFifth = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonFifth);

            mirrorButtonSixth = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonSixth);

            mirrorButtonSeventh = new MirrorButton();
            gridBanner.Children.Add(mirrorButtonSeventh);

            titleLabel = new Label();
            gridBanner.Children.Add(titleLabel);

            publishButton = new MirrorButtonPublish();
            gridBanner.Children.Add(publishButton);

            helpButton = new MirrorButtonHelp();
            gridBanner.Children.Add(helpButton);

            // Start bar
            gridFooterA = new Grid();
            mainGrid.Children.Add(gridFooterA);

            gridFooterB = new Grid();
            gridFooterB.MouseEnter += gridLoadBarTemplate_MouseEnter;
            gridFooterB.MouseLeave += gridLoadBarTemplate_MouseLeave;
            gridFooterA.Children.Add(gridFooterB);

            imageFooterA = new Image();
            imageFooterA.MouseDown += imgStartTemplate_MouseDown;
            gridFooterB.Children.Add(imageFooterA);

            TextBlock templateText = new TextBlock();
            templateText.MouseDown += imgStartTemplate_MouseDown;
            gridFooterB.Children.Add(templateText);

            gridFooterC = new Grid();
            gridFooterC.MouseEnter += gridLoadBarNew_MouseEnter;
            gridFooterC.MouseLeave += gridLoadBarNew_MouseLeave;
            gridFooterA.Children.Add(gridFooterC);

            imageFooterB = new Image();
            imageFooterB.MouseDown += imgStartNew_MouseDown;
            gridFooterC.Children.Add(imageFooterB);

            TextBlock newText = new TextBlock();
            newText.MouseDown += imgStartNew_MouseDown;
            gridFooterC.Children.Add(newText);

            gridFooterD = new Grid();
            gridFooterD.MouseEnter += gridLoadBarOpen_MouseEnter;
            gridFooterD.MouseLeave += gridLoadBarOpen_MouseLeave;
            gridFooterA.Children.Add(gridFooterD);

            imageFooterC = new Image();
            imageFooterC.MouseDown += imgStartOpen_MouseDown;
            gridFooterD.Children.Add(imageFooterC);

            TextBlock openText = new TextBlock();
            openText.MouseDown += imgStartOpen_MouseDown;
            gridFooterD.Children.Add(openText);

            gridFooterE = new Grid();
            gridFooterA.Children.Add(gridFooterE);

            imageFooterD = new Image();
            imageFooterD.MouseLeftButtonDown += imgVideo_MouseLeftButtonDown;
            gridFooterE.Children.Add(imageFooterD);

            captionLabel = new Label();
            captionLabel.MouseLeftButtonDown += lblVideo_MouseLeftButtonDown;
            gridFooterE.Children.Add(captionLabel);

            // Caption grids
            gridCaptionA = new Grid();
            mainGrid.Children.Add(gridCaptionA);
            gridCaptionB = new Grid();
            mainGrid.Children.Add(gridCaptionB);
            gridCaptionC = new Grid();
            mainGrid.Children.Add(gridCaptionC);
            gridCaptionD = new Grid();
            mainGrid.Children.Add(gridCaptionD);
            gridCaptionE = new Grid();
            mainGrid.Children.Add(gridCaptionE);
            gridCaptionF = new Grid();
            mainGrid.Children.Add(gridCaptionF);
            gridCaptionG = new Grid();
            mainGrid.Children.Add(gridCaptionG);
            gridCaptionH = new Grid();
            mainGrid.Children.Add(gridCaptionH);
            gridCaptionI = new Grid();
            mainGrid.Children.Add(gridCaptionI);
            gridCaptionJ = new Grid();
            mainGrid.Children.Add(gridCaptionJ);
            gridCaptionK = new Grid();
            mainGrid.Children.Add(gridCaptionK);
            gridCaptionL = new Grid();
            mainGrid.Children.Add(gridCaptionL);
            gridCaptionM = new Grid();
            mainGrid.Children.Add(gridCaptionM);
            gridCaptionN = new Grid();
            mainGrid.Children.Add(gridCaptionN);
            gridCaptionO = new Grid();
            mainGrid.Children.Add(gridCaptionO);
            gridCaptionP = new Grid();
            mainGrid.Children.Add(gridCaptionP);
            gridCaptionQ = new Grid();
            mainGrid.Children.Add(gridCaptionQ);
            gridCaptionR = new Grid();
            mainGrid.Children.Add(gridCaptionR);
            gridCaptionS = new Grid();
            mainGrid.Children.Add(gridCaptionS);
            gridCaptionT = new Grid();
            mainGrid.Children.Add(gridCaptionT);
            gridCaptionU = new Grid();
            mainGrid.Children.Add(gridCaptionU);
            gridCaptionV = new Grid();
            mainGrid.Children.Add(gridCaptionV);
            gridCaptionW = new Grid();
            mainGrid.Children.Add(gridCaptionW);

            // Preview
            startButton = new Button();
            startButton.Click += btnShowPreview_Click;
            mainGrid.Children.Add(startButton);

            startContent = new ContentControl();
            mainGrid.Children.Add(startContent);

            closeButton = new Button();
            closeButton.Click += btnHidePreview_Click;
            mainGrid.Children.Add(closeButton);

            versionLabel = new Label();
            mainGrid.Children.Add(versionLabel);

            gridVersion = new Grid();
            gridVersion.MouseEnter += gridAWI_MouseEnter;
            gridVersion.MouseLeave += gridAWI_MouseLeave;
            mainGrid.Children.Add(gridVersion);

            statusLabel = new Label();
            gridVersion.Children.Add(statusLabel);

            AwiNormalImage = new Image();
            AwiNormalImage.MouseDown += imgAWI_MouseDown;
            gridVersion.Children.Add(AwiNormalImage);

            AwiHoverImage = new Image();
            gridVersion.Children.Add(AwiHoverImage);

            // Browsers
            cancelButton = new Button();
            cancelButton.Click += btnBrowser_Click;
            mainGrid.Children.Add(cancelButton);

            gridBrowser = new Grid();
            mainGrid.Children.Add(gridBrowser);

            browserPrimary = new WebBrowser();
            browserPrimary.Navigated += webPreview_Navigated;
            gridBrowser.Children.Add(browserPrimary);

            gridBrowserSecondary = new Grid();
            mainGrid.Children.Add(gridBrowserSecondary);

            browserSecondary = new WebBrowser();
            browserSecondary.Navigated += webHelp_Navigated;
            gridBrowserSecondary.Children.Add(browserSecondary);

            gridBrowserThird = new Grid();
            mainGrid.Children.Add(gridBrowserThird);

            continueButton = new Button();
            continueButton.Click += btnRetryHelp_Click;
            gridBrowserThird.Children.Add(continueButton);

            gridContinue = new Grid();
            gridBrowserThird.Children.Add(gridContinue);

            imageContinue = new Image();
            gridContinue.Children.Add(imageContinue);

            instructionText = new TextBlock();
            gridContinue.Children.Add(instructionText);

            gridInstruction = new Grid();
            mainGrid.Children.Add(gridInstruction);

            Content = mainGrid;
            ArrangeLayout();
        }

        /// <summary>
        /// Gives each element its place: rows for menu, toolbar, navigation, content (views, browsers,
        /// retry panel), start bar (with the preview and browser close buttons) and status. Browsers,
        /// their close buttons and the retry panel stay collapsed until their handlers open them.
        /// </summary>
        private void ArrangeLayout()
        {
            AllowDrop = true;
            MusicPlayer.LoadedBehavior = MediaState.Manual; // Play() is called from code
            foreach (GridLength height in new[] { GridLength.Auto, GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, GridLength.Auto })
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = height });
            Grid.SetRowSpan(backgroundImage, 6);
            // Row 0 is the menu; the rows below hold these elements.
            UIElement[][] rows = { new UIElement[] { gridDetailA, borderPanel }, new UIElement[] { gridBanner },
                new UIElement[] { transitionPresenter, contentHost, startContent, gridBrowser, gridBrowserSecondary, gridBrowserThird, gridInstruction },
                new UIElement[] { gridFooterA, startButton, closeButton, cancelButton }, new UIElement[] { versionLabel, gridVersion } };
            for (int i = 0; i < rows.Length; i++)
                foreach (UIElement element in rows[i]) Grid.SetRow(element, i + 1);
            // Toolbar, freeware panel, navigation, start bar and its cells, status, retry panel: children side by side.
            foreach (Grid grid in new[] { gridDetailA, toolbarGrid, gridBanner, gridFooterA, gridFooterB, gridFooterC, gridFooterD, gridFooterE, gridVersion, gridBrowserThird, gridContinue })
                for (int i = 0; i < grid.Children.Count; i++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    Grid.SetColumn(grid.Children[i], i);
                }
            Grid.SetColumn(AwiHoverImage, 1); // the banner's normal and hover image share a cell
            borderPanel.HorizontalAlignment = gridVersion.HorizontalAlignment = startButton.HorizontalAlignment = closeButton.HorizontalAlignment = cancelButton.HorizontalAlignment = HorizontalAlignment.Right;
            gridBrowserThird.Background = SystemColors.WindowBrush; // the retry panel covers the view below it
            foreach (UIElement element in new UIElement[] { gridBrowser, gridBrowserSecondary, gridBrowserThird, closeButton, cancelButton, AwiNormalImage })
                element.Visibility = Visibility.Collapsed;
            // Blank placeholder art where a job needs to see or click an image.
            var blank = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/LandaLix.EasyWebsitePro;component/resources/images/blank.png", System.UriKind.Relative));
            foreach (Image image in new[] { imagePreview, imageThumbnail, imageBanner, imageFooterA, imageFooterB, imageFooterC, imageFooterD, AwiNormalImage, AwiHoverImage })
            {
                image.Source = blank;
                image.Width = image.Height = 32;
            }
            // Coupon strip and buy-now in the toolbar row, the freeware entries' images: blank art too.
            foreach (Grid grid in new[] { headerGrid, navigationGrid, footerGrid, layoutGrid, buttonGrid, introGrid })
            {
                grid.Background = new ImageBrush(blank);
                grid.Width = grid.Height = 32;
            }
            Grid.SetRow(headerGrid, 1);
            Grid.SetRow(navigationGrid, 1);
            navigationGrid.Margin = new Thickness(80, 0, 0, 0);
            themeComboBox.SelectedIndex = 0; // the freeware combo shows its caption
        }
    }
}
