using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.Win32;
using LandaLix.EasyWebsitePro.Dialogs;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using LandaLix.EasyWebsitePro.Views;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// The window's own events, navigation between the views, the project menu, toolbar, start bar,
    /// preview and browser.
    /// </summary>
    public partial class MainWindow
    {
        #region Window
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationPresenter = new ApplicationPresenter(this);

                // Views get their presenters (the rest share the ApplicationPresenter), then their events.
                foreach (ContentControl view in contentViews) view.DataContext = applicationPresenter;
                ButtonView buttonView = (ButtonView)contentViews[3];
                ExtrasView extrasView = (ExtrasView)contentViews[6];
                BrowserButtonTemplate buttonBrowser = (BrowserButtonTemplate)contentViews[13];
                BrowserExtras extrasBrowser = (BrowserExtras)contentViews[17];
                buttonView.DataContext = new ButtonPresenter(applicationPresenter, buttonView);
                extrasView.DataContext = new ExtrasPresenter(applicationPresenter, extrasView);
                buttonBrowser.DataContext = new BrowserButtonTemplatePresenter(applicationPresenter, buttonBrowser);
                contentViews[15].DataContext = new BrowserIntroTemplatePresenter(applicationPresenter, (BrowserIntroTemplate)contentViews[15]);

                buttonView.ButtonTemplateBrowserOpenClick += (s, a) => ShowView(buttonBrowser);
                extrasView.ExtrasBrowserOpenClick += (s, a) => ShowView(extrasBrowser);
                buttonBrowser.ButtonTemplateOKClick += (s, a) => { applicationPresenter.CurProject.IsDirty = true; BrowserView_Close(s, a); };
                buttonBrowser.ButtonTemplateCancelClick += BrowserView_Close;
                extrasBrowser.ExtrasOKClick += (s, a) => { BrowserView_Close(s, a); DoEvents(); extrasView.OnExtrasOK(); }; // after the view's Loaded
                extrasBrowser.ExtrasCancelClick += BrowserView_Close;

                // The seven mirror buttons show views 0-6, publish the CreateView (7), help the HelpView (8).
                Button[] navigation = { mirrorButtonFirst, mirrorButtonSecond, mirrorButtonThird, mirrorButtonFourth,
                    mirrorButtonFifth, mirrorButtonSixth, mirrorButtonSeventh, publishButton, helpButton };
                for (int i = 0; i < navigation.Length; i++)
                {
                    ContentControl view = contentViews[i];
                    navigation[i].Click += (s, a) => ShowView(view);
                }
                helpButton.Click += (s, a) => DoShowHelp(HelpTopic.None, HelpGroup.Help); // the help browser over the HelpView

                // Opening the project menu builds its recent items.
                ((MenuItem)menuRecentProjects.Parent).SubmenuOpened += MenuItem_Click;

                LoadLanguages();
                DisplayLanguageAndSelect(Translator.GetLanguageCode());
                LoadProjectByPath(Settings.StandardProjectFile);
                ShowView(contentViews[0]);
                isLoaded = true;
                isAnimating = true;
                ((Storyboard)Resources["sbStart"]).Begin(this);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !SaveIfDirty();
            isShuttingDown = !e.Cancel;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            MusicPlayer.Close();
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            // A dropped project file is opened after the drop returns, so the drag source is not held by the dialogs.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null && string.Equals(Path.GetExtension(files[0]), Settings.ProjectFileExtension, StringComparison.OrdinalIgnoreCase))
                Dispatcher.BeginInvoke(new Action(() => OpenProject(files[0])));
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1) DoShowHelp(HelpTopic.None, HelpGroup.Help);
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Laid out for 1024 x 768: a smaller window scales the layout down so all of it stays visible.
            scaleTransform.ScaleX = scaleTransform.ScaleY = Math.Min(1, Math.Min(e.NewSize.Width / 1024, e.NewSize.Height / 768));
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            MusicPlayer.IsMuted = isMuted || WindowState == WindowState.Minimized; // no sound while minimized
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            if (isLoaded && !isShuttingDown) MusicPlayer.IsMuted = isMuted || WindowState == WindowState.Minimized;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            MusicPlayer.IsMuted = true; // no sound while another window is active
        }

        /// <summary>
        /// Ends the DispatcherFrame passed in (DoEvents).
        /// </summary>
        public static object ExitFrame(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }

        /// <summary>
        /// Lets the dispatcher run what is queued (layout of a view just shown) before going on.
        /// </summary>
        private void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.BeginInvoke(DispatcherPriority.Background, dispatcherCallback, frame);
            Dispatcher.PushFrame(frame);
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Shows a view in the content area (closing any browser over it); the view shown before is
        /// where a browser view returns to.
        /// </summary>
        private void ShowView(FrameworkElement view)
        {
            CloseBrowsers();
            if (view == activeView) return;
            previousElement = activeView;
            activeView = view;
            transitionPresenter.Content = view;
            if (view is BrowserButtonTemplate buttonBrowser)
            {
                DoEvents();
                buttonBrowser.OnOpenLayout();
            }
        }

        /// <summary>
        /// OK, Cancel or back of a browser view: back to the view that opened it.
        /// </summary>
        private void BrowserView_Close(object sender, EventArgs e)
        {
            ShowView(previousElement ?? contentViews[0]);
        }
        #endregion

        #region Project
        public bool LoadProjectByPath(string path)
        {
            clsProject project = new clsProject();
            if (!project.Load(path, applicationPresenter)) return false; // Load logs its errors
            applicationPresenter.CurProject = project;
            Title = "Easy Website Pro - " + project.CurLangName;
            isRecentMenuReady = false;
            try
            {
                ((ExtrasView)contentViews[6]).OnProjectLoaded();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            return true;
        }

        /// <summary>
        /// A new project from a project template, saved to a file the user chooses.
        /// </summary>
        private void NewProject(string templateFile)
        {
            string file = SaveIfDirty() ? ChooseProjectFile(new SaveFileDialog()) : null;
            if (file != null && LoadProjectByPath(templateFile)) SaveProjectTo(file);
        }

        /// <summary>
        /// Opens the given project file, or one the user chooses when file is null.
        /// </summary>
        private void OpenProject(string file)
        {
            file = SaveIfDirty() ? file ?? ChooseProjectFile(new OpenFileDialog()) : null;
            if (file != null && !LoadProjectByPath(file))
                EWPMessageBox.DoShow(this, Translator.GetRegTranslation("The project could not be loaded."), Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Saves in place; the shipped standard project is never overwritten, it asks for a file.
        /// </summary>
        private bool SaveProject()
        {
            clsProject project = applicationPresenter.CurProject;
            return SaveProjectTo(project.IsStandardProject ? ChooseProjectFile(new SaveFileDialog()) : project.ProjectPath);
        }

        /// <summary>
        /// Saves to file (null: nothing); under another file it becomes a project of its own (new Id).
        /// </summary>
        private bool SaveProjectTo(string file)
        {
            if (file == null) return false;
            clsProject project = applicationPresenter.CurProject;
            if (file != project.ProjectPath) project.AdjustProjectSettings(file);
            project.IsDirty = true; // SaveAs clears it only when the save took
            project.SaveAs(file);
            isRecentMenuReady = false;
            return !project.IsDirty;
        }

        /// <summary>
        /// Offers to save a changed project; false when the user cancels.
        /// </summary>
        private bool SaveIfDirty()
        {
            clsProject project = applicationPresenter?.CurProject;
            if (project == null || !project.IsDirty) return true;
            MessageBoxResult result = EWPMessageBox.DoShow(this, Translator.GetRegTranslation("Save the changes to the project?"), Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            return result == MessageBoxResult.No || (result == MessageBoxResult.Yes && SaveProject());
        }

        /// <summary>
        /// The project file chosen in the dialog, or null.
        /// </summary>
        private string ChooseProjectFile(FileDialog dialog)
        {
            dialog.Filter = "Easy Website Pro (*" + Settings.ProjectFileExtension + ")|*" + Settings.ProjectFileExtension;
            dialog.DefaultExt = Settings.ProjectFileExtension;
            return dialog.ShowDialog(this) == true ? dialog.FileName : null;
        }

        /// <summary>
        /// The project's properties in SettingsProjectView, edited on a copy; closing applies them.
        /// </summary>
        private void ShowProjectProperties()
        {
            try
            {
                SettingsProjectView view = new SettingsProjectView();
                SettingsProjectViewPresenter presenter = new SettingsProjectViewPresenter(applicationPresenter, view);
                clsProject project = presenter.Project = new clsProject();
                project.CopyPropertiesFrom(applicationPresenter.CurProject);
                presenter.SetCategories();
                view.DataContext = presenter;

                // Name and description of the current language (added when missing), then the other fields.
                string lang = Translator.GetLanguageCode();
                clsNames name = project.Names.FirstOrDefault(n => n.LangCode == lang);
                if (name == null) project.Names.Add(name = new clsNames { LangCode = lang, Name = project.CurLangName });
                clsDescriptions description = project.Descriptions.FirstOrDefault(d => d.LangCode == lang);
                if (description == null) project.Descriptions.Add(description = new clsDescriptions { LangCode = lang });
                object[] sources = { name, description, project, project, project, project, project };
                string[] paths = { "Name", "Description", "Author", "Copyright", "EMail", "Website", "Version" };
                TextBox[] boxes = { view.NameTextBox, view.DescriptionTextBox, view.AuthorTextBox, view.CopyrightTextBox, view.EMailTextBox, view.WebsiteTextBox, view.VersionTextBox };
                for (int i = 0; i < boxes.Length; i++)
                    boxes[i].SetBinding(TextBox.TextProperty, new Binding(paths[i]) { Source = sources[i], UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

                // The categories as check boxes.
                FrameworkElementFactory check = new FrameworkElementFactory(typeof(CheckBox));
                check.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked"));
                check.SetBinding(ContentControl.ContentProperty, new Binding("Name"));
                view.SettingsListBox.ItemTemplate = new DataTemplate { VisualTree = check };
                view.SettingsListBox.ItemsSource = presenter.ListCategories;

                view.winParent = new Window { Owner = this, Content = view, Title = Translator.GetRegTranslation("Project properties"),
                    SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                view.winParent.ShowDialog();

                presenter.GetCategories();
                applicationPresenter.CurProject.CopyPropertiesFrom(project);
                applicationPresenter.CurProject.IsDirty = true;
                if (applicationPresenter.CurProject.TitleChanged) Title = "Easy Website Pro - " + applicationPresenter.CurProject.CurLangName;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Writes the website into the project's local folder; the path of its index.html, or null.
        /// </summary>
        private string CreateSite()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                clsProject project = applicationPresenter.CurProject;
                if (project.CreateWebsite())
                    return Path.Combine(project.ProjectSettings.ProjectSettingsCreate.LocalFolder, "index.html");
                EWPMessageBox.DoShow(this, Translator.GetRegTranslation("The website could not be created."), Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return null;
        }

        /// <summary>
        /// Shows a page in browserPrimary with the button that closes it (btnBrowser or btnHidePreview).
        /// </summary>
        private void ShowInBrowser(string file, Button closer)
        {
            CloseBrowsers();
            if (string.IsNullOrEmpty(file)) return;
            gridBrowser.Visibility = closer.Visibility = Visibility.Visible;
            btnShowPreview.Visibility = Visibility.Collapsed;
            browserPrimary.Navigate(new Uri(file));
        }

        /// <summary>
        /// Hides the browsers (site, preview, help), the retry panel and their close buttons.
        /// </summary>
        private void CloseBrowsers()
        {
            foreach (UIElement element in new UIElement[] { gridBrowser, gridBrowserSecondary, gridBrowserThird, btnHidePreview, btnBrowser })
                element.Visibility = Visibility.Collapsed;
            btnShowPreview.Visibility = Visibility.Visible;
        }
        #endregion

        #region Menu, toolbar, start bar
        /// <summary>
        /// The project menu opens: its recent items (menuRecentProjects) are built from the stored project
        /// settings, newest first, again only after a project was loaded or saved.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Only the opening of this menu, not the clicks or submenus bubbling up from its items.
            if (isRecentMenuReady || e.OriginalSource != sender) return;
            try
            {
                List<clsProjectSettings> recent = new List<clsProjectSettings>();
                foreach (string file in Directory.GetFiles(Settings.PathProjectSettings, "*.xml"))
                {
                    clsProjectSettings settings = new clsProjectSettings();
                    if (settings.Load(Settings.PathProjectSettings, Path.GetFileNameWithoutExtension(file)) && File.Exists(settings.FilePath))
                        recent.Add(settings);
                }
                menuRecentProjects.Items.Clear();
                foreach (clsProjectSettings settings in recent.OrderByDescending(s => s.SaveDate).Take(10))
                    menuRecentProjects.Items.Add(new MenuItem { Header = settings.Name, Tag = settings.FilePath, ToolTip = settings.FilePath });
                isRecentMenuReady = true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void RecentProjects_Click(object sender, RoutedEventArgs e)
        {
            // The click of a recent item bubbles up here; its Tag is the project file.
            if ((e.OriginalSource as MenuItem)?.Tag is string file) OpenProject(file);
        }

        private void NewProject_Click(object sender, RoutedEventArgs e) => NewProject(Settings.StandardProjectFile);

        private void OpenProject_Click(object sender, RoutedEventArgs e) => OpenProject(null);

        private void SaveProject_Click(object sender, RoutedEventArgs e) => SaveProject();

        private void SaveAsProject_Click(object sender, RoutedEventArgs e) => SaveProjectTo(ChooseProjectFile(new SaveFileDialog()));

        private void mnuProjectProperties_Click(object sender, RoutedEventArgs e) => ShowProjectProperties();

        private void mnuProperties_Click(object sender, RoutedEventArgs e) => ShowProjectProperties();

        private void miDownloadTemplates_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.DownloadTemplates);

        private void miAddTemplates_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.UploadTemplates);

        private void miSaveStructure_Click(object sender, RoutedEventArgs e) => CreateSite();

        private void MenuBrowser_Click(object sender, RoutedEventArgs e)
        {
            string index = CreateSite();
            if (index != null) clsSystem.OpenFileExtern(index);
        }

        private void MenuEWPBrowser_Click(object sender, RoutedEventArgs e) => ShowInBrowser(CreateSite(), btnBrowser);

        private void btnBrowser_Click(object sender, RoutedEventArgs e) => CloseBrowsers();

        private void MenuExit_Click(object sender, RoutedEventArgs e) => Close();

        private void toolbarNew_MouseDown(object sender, MouseButtonEventArgs e) => NewProject(Settings.StandardProjectFile);

        private void toolbarOpen_MouseDown(object sender, MouseButtonEventArgs e) => OpenProject(null);

        private void toolbarSave_MouseDown(object sender, MouseButtonEventArgs e) => SaveProject();

        private void imgStartNew_MouseDown(object sender, MouseButtonEventArgs e) => NewProject(Settings.StandardProjectFile);

        private void imgStartOpen_MouseDown(object sender, MouseButtonEventArgs e) => OpenProject(null);

        private void imgStartTemplate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The project templates in a menu above the start bar item; the chosen one starts a new project.
            ContextMenu menu = new ContextMenu { PlacementTarget = (UIElement)sender, Placement = PlacementMode.Top };
            foreach (clsProject template in applicationPresenter.ListProjects)
            {
                MenuItem item = new MenuItem { Header = template.CurLangName };
                string file = template.ProjectPath;
                item.Click += (s, a) => NewProject(file);
                menu.Items.Add(item);
            }
            menu.IsOpen = true;
        }
        #endregion

        #region Preview
        private void btnShowPreview_Click(object sender, RoutedEventArgs e) => ShowInBrowser(applicationPresenter.CurProject.CreateLayoutSite(), btnHidePreview);

        private void btnHidePreview_Click(object sender, RoutedEventArgs e) => CloseBrowsers();

        private void webPreview_Navigated(object sender, NavigationEventArgs e)
        {
            statusLabel.Content = statusMessage = e.Uri?.LocalPath; // the page shown
        }
        #endregion
    }
}
