/*
 * Builds the main window entirely in code. InitializeComponent creates every control, attaches its
 * handlers and nests it under mainGrid, and then ArrangeLayout assigns rows, columns, visibility
 * and placeholder images. ArrangeLayout must run last, because it builds each grid's columns from
 * the children that grid already has. Handler names often differ from field names, so the wiring
 * in InitializeComponent, not the name, tells which handler a control runs.
 */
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
        internal Storyboard sbDummy;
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
        /// <summary>
        /// It is set as mainGrid.Background, but no ImageSource is given here, so it paints nothing
        /// until other code assigns one.
        /// </summary>
        internal ImageBrush backgroundBrush;
        /// <summary>
        /// As mainGrid's first child spanning all six rows, it draws beneath every other element.
        /// </summary>
        internal Image backgroundImage;
        internal MediaElement MusicPlayer;
        /// <summary>
        /// It shares row 3 with contentHost, startContent, the browser grids and gridInstruction.
        /// They overlap, and later children draw on top.
        /// </summary>
        internal TransitionPresenter transitionPresenter;
        internal ContentControl contentHost;
        /// <summary>
        /// Its MouseDown runs gridCoupon_MouseDown. ArrangeLayout gives it a 32x32 blank image
        /// brush and places it in row 1.
        /// </summary>
        internal Grid gridCoupon;
        /// <summary>
        /// Although it is a Grid, its MouseDown is routed to btnBuyNow_Click. See ArrangeLayout for
        /// the margin that keeps it beside gridCoupon.
        /// </summary>
        internal Grid gridBuyNow;
        /// <summary>
        /// It sits right-aligned in row 1. MouseDown events that the freeware entries leave
        /// unhandled bubble up to borderFreeware_MouseDown.
        /// </summary>
        internal Border borderPanel;
        /// <summary>
        /// Its six children (four entry grids, listFreeware and cboFreeware) get auto-width columns
        /// 0 to 5.
        /// </summary>
        internal Grid gridFreeWare;
        /// <summary>
        /// Each entry grid has its own MouseDown, MouseEnter and MouseLeave, and its image grid has
        /// separate enter and leave handlers. Moving onto the image therefore raises the image's
        /// MouseEnter while the pointer is still inside the entry.
        /// </summary>
        internal Grid gridFreeTellAFriend;
        internal Grid gridFWTellAFriendImg;
        internal Grid gridFreeFacebook;
        internal Grid gridFWFacebookImg;
        internal Grid gridFreeUpgrade;
        internal Grid gridFWUpgradeImg;
        internal Grid gridFreeDonate;
        internal Grid gridFWDonateImg;
        /// <summary>
        /// Click is attached with AddHandler so that Click events bubbling up from buttons inside
        /// the items reach listFreeware_Click.
        /// </summary>
        internal ListBox listFreeware;
        /// <summary>
        /// The list order follows the entry grids: TellAFriend, Facebook, Upgrade, Donate. Each
        /// item has its own MouseDown handler.
        /// </summary>
        internal ListBoxItem listItemTellAFriend;
        internal ListBoxItem listItemFacebook;
        internal ListBoxItem listItemUpgrade;
        internal ListBoxItem listItemDonate;
        internal ComboBox cboFreeware;
        /// <summary>
        /// This is the only combo item without a Selected handler. Choosing it raises only
        /// cboFreeware_SelectionChanged.
        /// </summary>
        internal ComboBoxItem comboItemFirst;
        /// <summary>
        /// Besides its Selected handler, this is the only combo item with a MouseDown handler,
        /// cbi_fwTell_MouseDown.
        /// </summary>
        internal ComboBoxItem comboItemSecond;
        internal ComboBoxItem comboItemThird;
        internal ComboBoxItem comboItemFourth;
        internal ComboBoxItem comboItemFifth;
        /// <summary>
        /// ArrangeLayout never sets its row, so it stays in row 0.
        /// </summary>
        internal Menu mainMenu;
        /// <summary>
        /// Most project-menu items are locals; this item, menuProjectProperties and the template
        /// and structure items are kept as fields. Clicks on any of them bubble to the parent item,
        /// so MenuItem_Click also runs afterwards unless the event is marked handled.
        /// </summary>
        internal MenuItem menuRecentProjects;
        internal MenuItem menuProjectProperties;
        internal MenuItem menuDownloadTemplates;
        internal MenuItem menuAddTemplates;
        internal MenuItem menuSaveStructure;
        /// <summary>
        /// It has no Click handler of its own. A runs miLangEn_Click, B miLangDe_Click, D
        /// miLangIt_Click and C miLangEs_Click.
        /// </summary>
        internal MenuItem LanguageMenu;
        internal MenuItem LanguageItemA;
        internal MenuItem LanguageItemB;
        /// <summary>
        /// D is added to the menu before C, so the order shown is A, B, D, C.
        /// </summary>
        internal MenuItem LanguageItemD;
        internal MenuItem LanguageItemC;
        /// <summary>
        /// A top-level entry with a direct Click handler, placed between the language and help
        /// menus.
        /// </summary>
        internal MenuItem menuProperties;
        /// <summary>
        /// The parent of the help, tutorial and support items. menuTutorials and menuSupport inside it are
        /// submenus, not commands.
        /// </summary>
        internal MenuItem menuUpdate;
        /// <summary>
        /// This item sits in the help menu and runs miHelpPurchase_Click, and menuExit runs
        /// miHelpActivation_Click. The help items' field names do not describe their handlers, so
        /// check the wiring before changing one.
        /// </summary>
        internal MenuItem menuRecent;
        internal MenuItem menuExit;
        /// <summary>
        /// It separates the purchase and activation items from the help and tutorial items.
        /// </summary>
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
        internal MenuItem menuTutorials;
        /// <summary>
        /// Shares miTutFirstSteps_Click with menuNewProject.
        /// </summary>
        internal MenuItem menuCut;
        internal MenuItem menuCopy;
        internal MenuItem menuSupport;
        /// <summary>
        /// menuDelete through menuZoomIn make up the support submenu and run miSupSupport,
        /// miSupContact, miSupBug, miSupFunction and miSupFeedback in that order.
        /// </summary>
        internal MenuItem menuDelete;
        internal MenuItem menuSelectAll;
        internal MenuItem menuFind;
        internal MenuItem menuReplace;
        internal MenuItem menuZoomIn;
        /// <summary>
        /// From here to menuForum the items sit directly in the help menu again, after the support
        /// submenu.
        /// </summary>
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
        internal MenuItem menuHowToUploadTemplates;
        internal MenuItem menuWebsite;
        internal MenuItem menuForum;
        /// <summary>
        /// This top-level menu has no handler. menuSample runs loadEwp4Template_Click, menuColors
        /// runs projTemplInfo_Click and menuMedia runs miHideDebug_Click.
        /// </summary>
        internal MenuItem menuDebug;
        internal MenuItem menuSample;
        /// <summary>
        /// This is a submenu only; its five children run the miVersion handlers.
        /// </summary>
        internal MenuItem menuEdition;
        internal MenuItem menuVersionTrial;
        internal MenuItem menuVersionLite;
        internal MenuItem menuVersionPrivate;
        internal MenuItem menuVersionPremium;
        internal MenuItem menuVersionUnlimited;
        internal MenuItem menuLicence;
        internal MenuItem menuSEPCPraxis;
        /// <summary>
        /// A submenu whose items menuBrowser, menuImport and menuFonts run miLngGenRegKeys_Click,
        /// miLngExportCsv_Click and miLngImportCsv_Click.
        /// </summary>
        internal MenuItem menuLanguages;
        internal MenuItem menuBrowser;
        internal MenuItem menuImport;
        internal MenuItem menuFonts;
        internal MenuItem menuColors;
        internal MenuItem menuMedia;
        /// <summary>
        /// The toolbar in row 1. gridDetailB, gridToolBarOpen and gridToolBarSave each get an
        /// auto-width column in that order.
        /// </summary>
        internal Grid gridDetailA;
        /// <summary>
        /// It carries the New button's hover handlers, while the click is handled only on
        /// imgToolBarNew inside it.
        /// </summary>
        internal Grid gridDetailB;
        internal Image imgToolBarNew;
        internal Grid gridToolBarOpen;
        internal Image imgToolBarOpen;
        internal Grid gridToolBarSave;
        internal Image imgToolBarSave;
        /// <summary>
        /// This is row 2. Its ten children (seven mirror buttons, titleLabel, publishButton and
        /// helpButton) take columns 0 to 9.
        /// </summary>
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
        /// <summary>
        /// Cells B, C and D each hold an image in column 0 and a TextBlock in column 1. The cell
        /// grid carries the hover handlers.
        /// </summary>
        internal Grid gridFooterB;
        internal Image imageFooterA;
        internal Grid gridFooterC;
        internal Image imageFooterB;
        internal Grid gridFooterD;
        internal Image imageFooterC;
        /// <summary>
        /// Unlike the other cells it has no hover handlers. It reacts only to the left button, with
        /// separate handlers for imageFooterD and captionLabel.
        /// </summary>
        internal Grid gridFooterE;
        internal Image imageFooterD;
        internal Label captionLabel;
        /// <summary>
        /// The 23 caption grids get no row, so they all sit in row 0 with the menu. As later
        /// children, anything placed in them draws above the menu.
        /// </summary>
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
        /// <summary>
        /// It is right-aligned in row 4 and visible at start, while btnHidePreview and btnBrowser
        /// start collapsed in the same spot.
        /// </summary>
        internal Button btnShowPreview;
        /// <summary>
        /// It lies in row 3 above transitionPresenter and contentHost, because it is added after
        /// them.
        /// </summary>
        internal ContentControl startContent;
        internal Button btnHidePreview;
        internal Label versionLabel;
        /// <summary>
        /// AwiNormalImage, the only clickable image here, starts collapsed. imgAWI_MouseDown can
        /// therefore run only after other code shows it.
        /// </summary>
        internal Grid gridAWI;
        internal Label statusLabel;
        internal Image AwiNormalImage;
        /// <summary>
        /// Only AwiNormalImage takes clicks. Hover is handled through gridAWI's enter and leave
        /// events.
        /// </summary>
        internal Image AwiHoverImage;
        internal Button btnBrowser;
        /// <summary>
        /// It starts collapsed. Once visible in row 3, it covers the views added before it.
        /// </summary>
        internal Grid gridBrowser;
        /// <summary>
        /// Navigation in this browser runs webPreview_Navigated. The secondary browser runs
        /// webHelp_Navigated.
        /// </summary>
        internal WebBrowser browserPrimary;
        internal Grid gridBrowserSecondary;
        internal WebBrowser browserSecondary;
        /// <summary>
        /// Holds btnRetryHelp, which is wired to btnRetryHelp_Click.
        /// </summary>
        internal Grid gridBrowserThird;
        internal Button btnRetryHelp;
        /// <summary>
        /// It sits in column 1 of gridBrowserThird, beside btnRetryHelp. imageContinue gets no
        /// Source here, unlike the other images.
        /// </summary>
        internal Grid gridContinue;
        internal Image imageContinue;
        internal TextBlock instructionText;
        /// <summary>
        /// As the last child in row 3 it draws above all other content-row elements, including the
        /// browsers. It starts empty and visible.
        /// </summary>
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

            sbDummy = new Storyboard();
            sbDummy.Completed += sbDummy_Completed;
            Resources.Add("sbDummy", sbDummy);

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

            gridCoupon = new Grid();
            gridCoupon.MouseDown += gridCoupon_MouseDown;
            mainGrid.Children.Add(gridCoupon);

            gridBuyNow = new Grid();
            gridBuyNow.MouseDown += btnBuyNow_Click;
            mainGrid.Children.Add(gridBuyNow);

            // Freeware panel
            borderPanel = new Border();
            borderPanel.MouseDown += borderFreeware_MouseDown;
            borderPanel.MouseLeave += borderFreeware_MouseLeave;
            mainGrid.Children.Add(borderPanel);

            gridFreeWare = new Grid();
            gridFreeWare.MouseLeave += gridFreeWare_MouseLeave;
            gridFreeWare.MouseEnter += gridFreeWare_MouseEnter;
            borderPanel.Child = gridFreeWare;

            gridFreeTellAFriend = new Grid();
            gridFreeTellAFriend.MouseDown += gridFreeTellAFriend_MouseDown;
            gridFreeTellAFriend.MouseEnter += gridFreeTellAFriend_MouseEnter;
            gridFreeTellAFriend.MouseLeave += gridFreeTellAFriend_MouseLeave;
            gridFreeWare.Children.Add(gridFreeTellAFriend);

            gridFWTellAFriendImg = new Grid();
            gridFWTellAFriendImg.MouseEnter += gridFWTellAFriendImg_MouseEnter;
            gridFWTellAFriendImg.MouseLeave += gridFWTellAFriendImg_MouseLeave;
            gridFreeTellAFriend.Children.Add(gridFWTellAFriendImg);

            gridFreeFacebook = new Grid();
            gridFreeFacebook.MouseDown += gridFreeFacebook_MouseDown;
            gridFreeFacebook.MouseEnter += gridFreeFacebook_MouseEnter;
            gridFreeFacebook.MouseLeave += gridFreeFacebook_MouseLeave;
            gridFreeWare.Children.Add(gridFreeFacebook);

            gridFWFacebookImg = new Grid();
            gridFWFacebookImg.MouseEnter += gridFWFacebookImg_MouseEnter;
            gridFWFacebookImg.MouseLeave += gridFWFacebookImg_MouseLeave;
            gridFreeFacebook.Children.Add(gridFWFacebookImg);

            gridFreeUpgrade = new Grid();
            gridFreeUpgrade.MouseDown += gridFreeUpgrade_MouseDown;
            gridFreeUpgrade.MouseEnter += gridFreeUpgrade_MouseEnter;
            gridFreeUpgrade.MouseLeave += gridFreeUpgrade_MouseLeave;
            gridFreeWare.Children.Add(gridFreeUpgrade);

            gridFWUpgradeImg = new Grid();
            gridFWUpgradeImg.MouseEnter += gridFWUpgradeImg_MouseEnter;
            gridFWUpgradeImg.MouseLeave += gridFWUpgradeImg_MouseLeave;
            gridFreeUpgrade.Children.Add(gridFWUpgradeImg);

            gridFreeDonate = new Grid();
            gridFreeDonate.MouseDown += gridFreeDonate_MouseDown;
            gridFreeDonate.MouseEnter += gridFreeDonate_MouseEnter;
            gridFreeDonate.MouseLeave += gridFreeDonate_MouseLeave;
            gridFreeWare.Children.Add(gridFreeDonate);

            gridFWDonateImg = new Grid();
            gridFWDonateImg.MouseEnter += gridFWDonateImg_MouseEnter;
            gridFWDonateImg.MouseLeave += gridFWDonateImg_MouseLeave;
            gridFreeDonate.Children.Add(gridFWDonateImg);

            listFreeware = new ListBox();
            listFreeware.MouseLeave += listFreeware_MouseLeave;
            listFreeware.MouseEnter += listFreeware_MouseEnter;
            listFreeware.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(listFreeware_Click));
            listFreeware.MouseDown += listFreeware_MouseDown;
            listFreeware.MouseDoubleClick += listFreeware_MouseDoubleClick;
            listFreeware.SelectionChanged += listFreeware_SelectionChanged_1;
            gridFreeWare.Children.Add(listFreeware);

            listItemTellAFriend = new ListBoxItem();
            listItemTellAFriend.MouseDown += li_fwTell_MouseDown;
            listFreeware.Items.Add(listItemTellAFriend);

            listItemFacebook = new ListBoxItem();
            listItemFacebook.MouseDown += li_fwFacebook_MouseDown;
            listFreeware.Items.Add(listItemFacebook);

            listItemUpgrade = new ListBoxItem();
            listItemUpgrade.MouseDown += li_fwUpgrade_MouseDown;
            listFreeware.Items.Add(listItemUpgrade);

            listItemDonate = new ListBoxItem();
            listItemDonate.MouseDown += li_fwDonate_MouseDown;
            listFreeware.Items.Add(listItemDonate);

            cboFreeware = new ComboBox();
            cboFreeware.SelectionChanged += cboFreeware_SelectionChanged;
            gridFreeWare.Children.Add(cboFreeware);

            comboItemFirst = new ComboBoxItem();
            cboFreeware.Items.Add(comboItemFirst);

            comboItemSecond = new ComboBoxItem();
            comboItemSecond.Selected += cbi_fwTell_Selected;
            comboItemSecond.MouseDown += cbi_fwTell_MouseDown;
            cboFreeware.Items.Add(comboItemSecond);

            comboItemThird = new ComboBoxItem();
            comboItemThird.Selected += cbi_fwFacebook_Selected;
            cboFreeware.Items.Add(comboItemThird);

            comboItemFourth = new ComboBoxItem();
            comboItemFourth.Selected += cbi_fwUpgrade_Selected;
            cboFreeware.Items.Add(comboItemFourth);

            comboItemFifth = new ComboBoxItem();
            comboItemFifth.Selected += cbi_fwDonate_Selected;
            cboFreeware.Items.Add(comboItemFifth);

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

            menuRecentProjects = new MenuItem();
            menuRecentProjects.Click += RecentProjects_Click;
            projectMenuItem.Items.Add(menuRecentProjects);

            MenuItem saveProjectMenuItem = new MenuItem();
            saveProjectMenuItem.Click += SaveProject_Click;
            projectMenuItem.Items.Add(saveProjectMenuItem);

            MenuItem saveAsProjectMenuItem = new MenuItem();
            saveAsProjectMenuItem.Click += SaveAsProject_Click;
            projectMenuItem.Items.Add(saveAsProjectMenuItem);

            menuProjectProperties = new MenuItem();
            menuProjectProperties.Click += mnuProjectProperties_Click;
            projectMenuItem.Items.Add(menuProjectProperties);

            menuDownloadTemplates = new MenuItem();
            menuDownloadTemplates.Click += miDownloadTemplates_Click;
            projectMenuItem.Items.Add(menuDownloadTemplates);

            menuAddTemplates = new MenuItem();
            menuAddTemplates.Click += miAddTemplates_Click;
            projectMenuItem.Items.Add(menuAddTemplates);

            menuSaveStructure = new MenuItem();
            menuSaveStructure.Click += miSaveStructure_Click;
            projectMenuItem.Items.Add(menuSaveStructure);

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

            menuProperties = new MenuItem();
            menuProperties.Click += mnuProperties_Click;
            mainMenu.Items.Add(menuProperties);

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

            menuTutorials = new MenuItem();
            menuUpdate.Items.Add(menuTutorials);

            menuCut = new MenuItem();
            menuCut.Click += miTutFirstSteps_Click;
            menuTutorials.Items.Add(menuCut);

            menuCopy = new MenuItem();
            menuCopy.Click += miHelpFaq_Click;
            menuTutorials.Items.Add(menuCopy);

            menuSupport = new MenuItem();
            menuUpdate.Items.Add(menuSupport);

            menuDelete = new MenuItem();
            menuDelete.Click += miSupSupport_Click;
            menuSupport.Items.Add(menuDelete);

            menuSelectAll = new MenuItem();
            menuSelectAll.Click += miSupContact_Click;
            menuSupport.Items.Add(menuSelectAll);

            menuFind = new MenuItem();
            menuFind.Click += miSupBug_Click;
            menuSupport.Items.Add(menuFind);

            menuReplace = new MenuItem();
            menuReplace.Click += miSupFunction_Click;
            menuSupport.Items.Add(menuReplace);

            menuZoomIn = new MenuItem();
            menuZoomIn.Click += miSupFeedback_Click;
            menuSupport.Items.Add(menuZoomIn);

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

            menuHowToUploadTemplates = new MenuItem();
            menuHowToUploadTemplates.Click += miHowToUploadTemplates_Click;
            menuUpdate.Items.Add(menuHowToUploadTemplates);

            menuWebsite = new MenuItem();
            menuWebsite.Click += miHelpUpdates_Click;
            menuUpdate.Items.Add(menuWebsite);

            menuForum = new MenuItem();
            menuForum.Click += miAbout_Click;
            menuUpdate.Items.Add(menuForum);

            // Debug menu
            menuDebug = new MenuItem();
            mainMenu.Items.Add(menuDebug);

            menuSample = new MenuItem();
            menuSample.Click += loadEwp4Template_Click;
            menuDebug.Items.Add(menuSample);

            menuEdition = new MenuItem();
            menuDebug.Items.Add(menuEdition);

            menuVersionTrial = new MenuItem();
            menuVersionTrial.Click += miVersionTrial_Click;
            menuEdition.Items.Add(menuVersionTrial);

            menuVersionLite = new MenuItem();
            menuVersionLite.Click += miVersionLite_Click;
            menuEdition.Items.Add(menuVersionLite);

            menuVersionPrivate = new MenuItem();
            menuVersionPrivate.Click += miVersionPrivate_Click;
            menuEdition.Items.Add(menuVersionPrivate);

            menuVersionPremium = new MenuItem();
            menuVersionPremium.Click += miVersionPremium_Click;
            menuEdition.Items.Add(menuVersionPremium);

            menuVersionUnlimited = new MenuItem();
            menuVersionUnlimited.Click += miVersionUnlimited_Click;
            menuEdition.Items.Add(menuVersionUnlimited);

            menuLicence = new MenuItem();
            menuDebug.Items.Add(menuLicence);

            menuSEPCPraxis = new MenuItem();
            menuSEPCPraxis.Click += miSEPCPraxis_Click;
            menuLicence.Items.Add(menuSEPCPraxis);

            menuLanguages = new MenuItem();
            menuDebug.Items.Add(menuLanguages);

            menuBrowser = new MenuItem();
            menuBrowser.Click += miLngGenRegKeys_Click;
            menuLanguages.Items.Add(menuBrowser);

            menuImport = new MenuItem();
            menuImport.Click += miLngExportCsv_Click;
            menuLanguages.Items.Add(menuImport);

            menuFonts = new MenuItem();
            menuFonts.Click += miLngImportCsv_Click;
            menuLanguages.Items.Add(menuFonts);

            menuColors = new MenuItem();
            menuColors.Click += projTemplInfo_Click;
            menuDebug.Items.Add(menuColors);

            menuMedia = new MenuItem();
            menuMedia.Click += miHideDebug_Click;
            menuDebug.Items.Add(menuMedia);

            // Toolbar
            gridDetailA = new Grid();
            mainGrid.Children.Add(gridDetailA);

            gridDetailB = new Grid();
            gridDetailB.MouseEnter += gridToolBarNew_MouseEnter;
            gridDetailB.MouseLeave += gridToolBarNew_MouseLeave;
            gridDetailA.Children.Add(gridDetailB);

            imgToolBarNew = new Image();
            imgToolBarNew.MouseDown += toolbarNew_MouseDown;
            gridDetailB.Children.Add(imgToolBarNew);

            gridToolBarOpen = new Grid();
            gridToolBarOpen.MouseEnter += gridToolBarOpen_MouseEnter;
            gridToolBarOpen.MouseLeave += gridToolBarOpen_MouseLeave;
            gridDetailA.Children.Add(gridToolBarOpen);

            imgToolBarOpen = new Image();
            imgToolBarOpen.MouseDown += toolbarOpen_MouseDown;
            gridToolBarOpen.Children.Add(imgToolBarOpen);

            gridToolBarSave = new Grid();
            gridToolBarSave.MouseEnter += gridToolBarSave_MouseEnter;
            gridToolBarSave.MouseLeave += gridToolBarSave_MouseLeave;
            gridDetailA.Children.Add(gridToolBarSave);

            imgToolBarSave = new Image();
            imgToolBarSave.MouseDown += toolbarSave_MouseDown;
            gridToolBarSave.Children.Add(imgToolBarSave);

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
            btnShowPreview = new Button();
            btnShowPreview.Click += btnShowPreview_Click;
            mainGrid.Children.Add(btnShowPreview);

            startContent = new ContentControl();
            mainGrid.Children.Add(startContent);

            btnHidePreview = new Button();
            btnHidePreview.Click += btnHidePreview_Click;
            mainGrid.Children.Add(btnHidePreview);

            versionLabel = new Label();
            mainGrid.Children.Add(versionLabel);

            gridAWI = new Grid();
            gridAWI.MouseEnter += gridAWI_MouseEnter;
            gridAWI.MouseLeave += gridAWI_MouseLeave;
            mainGrid.Children.Add(gridAWI);

            statusLabel = new Label();
            gridAWI.Children.Add(statusLabel);

            AwiNormalImage = new Image();
            AwiNormalImage.MouseDown += imgAWI_MouseDown;
            gridAWI.Children.Add(AwiNormalImage);

            AwiHoverImage = new Image();
            gridAWI.Children.Add(AwiHoverImage);

            // Browsers
            btnBrowser = new Button();
            btnBrowser.Click += btnBrowser_Click;
            mainGrid.Children.Add(btnBrowser);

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

            btnRetryHelp = new Button();
            btnRetryHelp.Click += btnRetryHelp_Click;
            gridBrowserThird.Children.Add(btnRetryHelp);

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
            // Without this the window refuses drops, and Window_Drop is never raised.
            AllowDrop = true;
            MusicPlayer.LoadedBehavior = MediaState.Manual; // Play() is called from code
            // There are six rows, and only the content row is star-sized and takes the leftover
            // height. In a 700-pixel window whose auto rows need 200 pixels, the content row gets
            // 500.
            foreach (GridLength height in new[] { GridLength.Auto, GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, GridLength.Auto })
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = height });
            // Spanning all rows puts the background behind every band instead of only behind the
            // menu row.
            Grid.SetRowSpan(backgroundImage, 6);
            // Row 0 is the menu; the rows below hold these elements.
            UIElement[][] rows = { new UIElement[] { gridDetailA, borderPanel }, new UIElement[] { gridBanner },
                new UIElement[] { transitionPresenter, contentHost, startContent, gridBrowser, gridBrowserSecondary, gridBrowserThird, gridInstruction },
                new UIElement[] { gridFooterA, btnShowPreview, btnHidePreview, btnBrowser }, new UIElement[] { versionLabel, gridAWI } };
            // Example: rows[2] goes to grid row 3, the content row.
            for (int i = 0; i < rows.Length; i++)
                foreach (UIElement element in rows[i]) Grid.SetRow(element, i + 1);
            // Toolbar, freeware panel, navigation, start bar and its cells, status, retry panel: children side by side.
            foreach (Grid grid in new[] { gridDetailA, gridFreeWare, gridBanner, gridFooterA, gridFooterB, gridFooterC, gridFooterD, gridFooterE, gridAWI, gridBrowserThird, gridContinue })
                for (int i = 0; i < grid.Children.Count; i++)
                {
                    // This adds one auto column per child, in child order. Each call appends, so
                    // running this again would double the columns.
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    Grid.SetColumn(grid.Children[i], i);
                }
            Grid.SetColumn(AwiHoverImage, 1); // the banner's normal and hover image share a cell
            // Right alignment sizes these to their content and pushes them to the row's right edge
            // instead of stretching them across it.
            borderPanel.HorizontalAlignment = gridAWI.HorizontalAlignment = btnShowPreview.HorizontalAlignment = btnHidePreview.HorizontalAlignment = btnBrowser.HorizontalAlignment = HorizontalAlignment.Right;
            gridBrowserThird.Background = SystemColors.WindowBrush; // the retry panel covers the view below it
            // Collapsed, not Hidden, so they take no layout space. AwiNormalImage is collapsed
            // too, which leaves only AwiHoverImage shown in their shared cell.
            foreach (UIElement element in new UIElement[] { gridBrowser, gridBrowserSecondary, gridBrowserThird, btnHidePreview, btnBrowser, AwiNormalImage })
                element.Visibility = Visibility.Collapsed;
            // Blank placeholder art where a job needs to see or click an image.
            var blank = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/LandaLix.EasyWebsitePro;component/resources/images/blank.png", System.UriKind.Relative));
            // All the listed images share one BitmapImage. The fixed 32x32 size keeps their auto
            // columns from shrinking to zero width.
            foreach (Image image in new[] { imgToolBarNew, imgToolBarOpen, imgToolBarSave, imageFooterA, imageFooterB, imageFooterC, imageFooterD, AwiNormalImage, AwiHoverImage })
            {
                image.Source = blank;
                image.Width = image.Height = 32;
            }
            // Coupon strip and buy-now in the toolbar row, the freeware entries' images: blank art too.
            foreach (Grid grid in new[] { gridCoupon, gridBuyNow, gridFWTellAFriendImg, gridFWFacebookImg, gridFWUpgradeImg, gridFWDonateImg })
            {
                // Each grid gets its own ImageBrush over the shared bitmap. Without a Background
                // these empty grids are not hit-tested, so their mouse handlers would never fire.
                grid.Background = new ImageBrush(blank);
                grid.Width = grid.Height = 32;
            }
            // mainGrid has no columns, so with a fixed width both grids are centred horizontally
            // in row 1.
            Grid.SetRow(gridCoupon, 1);
            Grid.SetRow(gridBuyNow, 1);
            // Both grids are 32 wide. The 80-pixel left margin moves gridBuyNow's centre 40 pixels
            // right of gridCoupon's, more than their combined half-widths of 32, which leaves an
            // 8-pixel gap.
            gridBuyNow.Margin = new Thickness(80, 0, 0, 0);
            // Setting this raises cboFreeware_SelectionChanged already during InitializeComponent,
            // before the constructor's later code runs.
            cboFreeware.SelectedIndex = 0; // the freeware combo shows its caption
        }
    }
}
