/*
 * Event handlers and helpers for the main window: they play resource sounds, open purchase, coupon
 * and banner links outside the application, switch the licence type, swap hover images, log
 * template details and build the language menu. LoadLanguages reads the translation files on disk
 * and fills the shared languageTable, languageCodes and isTemplateLoaded state.
 * RefreshLanguageNames and UpdateLanguageMenu then read that state: once isTemplateLoaded is set,
 * they use the menu items built from disk. Until then, UpdateLanguageMenu falls back to four fixed
 * menu items. Most handlers catch any exception and log it at Error level rather than letting it
 * reach the UI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using LandaLix.EasyWebsitePro.Presenters;
using System.IO;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Translation;


namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {      
        private void PlayIntroSound()
        {
            try
            {
                // Setting Source before Play means each call replaces whatever the shared player
                // held, so only one sound plays at a time.
                MusicPlayer.Source = new Uri(Path.Combine(Settings.PathResources, "close.wmv"));
                MusicPlayer.Play();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void PlayMenuSound() 
        {
            try
            {
                // Uses the same MusicPlayer as the intro sound, so starting this one replaces any
                // sound already loaded.
                MusicPlayer.Source = new Uri(Path.Combine(Settings.PathResources, "close.swf"));
                MusicPlayer.Play();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private  void actnowBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void btnBuyNow_Click(object sender, MouseButtonEventArgs e)
        {
            // The purchase address comes from the licence manager and is handed to the system to
            // open outside the application.
            clsSystem.OpenFileExtern(clsLicenseManager.GetBuyNowLink());
        }
        
        private void gridCoupon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Builds the coupon help page address and appends the encrypted code with an '&'
                // separator before opening it externally.
                string sUrl = clsHelpManager.MakeHelpUrl(HelpTopic.None, HelpGroup.SECoupon);

                sUrl += "&sec=" + clsLicenseManager.SECodeCrypt;

                clsSystem.OpenFileExtern(sUrl);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

        }


        private void miSEPCPraxis_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The licence type is set first, so if it throws, neither menu item gets checked
                // and the error is only logged.
                SetLicenseType(clsLicenseManager.LicenseType.SE_PC_Praxis);
                menuLicence.IsChecked = true;
                menuSEPCPraxis.IsChecked = true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void gridAWI_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering the area shows the normal image and hides the hover image; leaving does the
            // reverse, so exactly one of the two is visible after either event.
            AwiNormalImage.Visibility = System.Windows.Visibility.Visible;
            AwiHoverImage.Visibility = System.Windows.Visibility.Collapsed;

        }

        private void gridAWI_MouseLeave(object sender, MouseEventArgs e)
        {
            AwiNormalImage.Visibility = System.Windows.Visibility.Collapsed;
            AwiHoverImage.Visibility = System.Windows.Visibility.Visible;
        }

        private void imgAWI_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the banner address from Web.BannerUrl outside the application.
            clsSystem.OpenFileExtern(Web.BannerUrl);
        }

       
        private void projTemplInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each local template project is loaded in turn and CurProject is logged after
                // each load, so the log holds one block per template, in list order.
                foreach (clsProject project1 in applicationPresenter.ListProjects)
                {
                    if (project1.ProjectType == clsProject.EnumProjectType.LocalTemplate)
                    {
                        LoadProjectByPath(project1.ProjectPath);

                        LogProjectTemplateInfo(applicationPresenter.CurProject);
                    }
                }

                System.Windows.MessageBox.Show("Not Implemented yet !");

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

        }

        private void LogProjectTemplateInfo(clsProject project)
        {
            // Logs the current-language name of every template the project uses: the layout, intro
            // and logo templates once, then page music per page and button template and sound per
            // button.
            clsLogging.WriteLogString("Layout.TemplateLayoutTemplate = "  + project.Layout.TemplateLayoutTemplate.CurLangName,  clsLogging.LogLevel.Info);
            clsLogging.WriteLogString("Layout.TemplateLayoutTheme = " + project.Layout.TemplateLayoutTheme.CurLangName, clsLogging.LogLevel.Info);
            clsLogging.WriteLogString("Layout.TemplateLayoutImage = " + project.Layout.TemplateLayoutImage.CurLangName, clsLogging.LogLevel.Info);

            clsLogging.WriteLogString("Intro.TemplateIntroTemplate = " + project.Intro.TemplateIntroTemplate.CurLangName, clsLogging.LogLevel.Info);
            clsLogging.WriteLogString("Intro.TemplateIntroSound = " + project.Intro.TemplateIntroSound.CurLangName, clsLogging.LogLevel.Info);

            clsLogging.WriteLogString("Logo.TemplateLogoTemplate = " + project.Logo.TemplateLogoTemplate.CurLangName, clsLogging.LogLevel.Info);


            
            // One line per page, so a project with three pages writes three music entries.
            foreach (clsPage page in project.Content.PageList)
            {
                clsLogging.WriteLogString("Content.TemplatePageMusic = " + page.TemplatePageMusic.CurLangName, clsLogging.LogLevel.Info);
            }

            foreach (clsButton button in project.Buttons.ButtonList)
            {
                clsLogging.WriteLogString("Buttons.TemplateButtonTemplate = " + button.TemplateButtonTemplate.CurLangName, clsLogging.LogLevel.Info);
                clsLogging.WriteLogString("Buttons.TemplateButtonSound = " + button.TemplateButtonSound.CurLangName, clsLogging.LogLevel.Info);
            }
        }

        private void LoadLanguages() 
        {
            try
            {
                // The English table is loaded first; it supplies the list of allowed codes and the
                // language names. If it cannot be loaded, the menu is left untouched.
                string languageFilePath = Path.Combine(Settings.PathTranslations, "Translations_ID_100_EN-EN.xml");
                languageTable = new TransLangTable().Load(languageFilePath);
                if (languageTable == null)
                {
                    return;
                }

                // Cleared before scanning so a repeated call does not add duplicate codes.
                languageCodes.Clear();
                string[] languageFiles = Directory.GetFiles(Settings.PathTranslations, "Translations_ID_*.xml");
                foreach (string langFile in languageFiles)
                {
                    string langCode = Path.GetFileName(langFile);
                    if (langCode.StartsWith("Translations_ID_"))
                    {
                        // Takes the file name segment between its first and second underscore as
                        // the candidate code.
                        int Pos1 = langCode.IndexOf("_");
                        langCode = langCode.Substring(Pos1 + 1);
                        Pos1 = langCode.IndexOf("_");
                        // A name with no second underscore gives -1 and is skipped.
                        if (Pos1 > 0)
                        {
                            langCode = langCode.Substring(0, Pos1);

                            // Only codes the loaded table recognises get a menu entry; other
                            // matching files are ignored.
                            if (languageTable.IsIncludedLanguageCode(langCode))
                            {
                                languageCodes.Add(langCode);
                            }
                        }
                    }
                }

                // With no usable code the fixed menu items stay and isTemplateLoaded stays false,
                // so UpdateLanguageMenu keeps using its four-item fallback.
                if (languageCodes.Count == 0) return;

                LanguageMenu.Items.Clear();

                // From here on, UpdateLanguageMenu and RefreshLanguageNames work on the items
                // built below.
                isTemplateLoaded = true;

                string activeLanguageCode = Translator.GetLanguageCode();
                foreach (string langCode in languageCodes)
                {

                    MenuItem mi = new MenuItem();
                    // The code stored in Tag is what mi_LanguageClick and UpdateLanguageMenu read
                    // back to tell the items apart.
                    mi.Tag = langCode;
                    // Each name is shown in the active interface language, so an entry's text
                    // depends on the language chosen at build time.
                    mi.Header = languageTable.GetLanguageName(langCode, activeLanguageCode);
                    mi.Click += new RoutedEventHandler(mi_LanguageClick);
                    // The icon is a relative resource path whose image file name is the language
                    // code itself plus ".png".
                    mi.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/" + langCode + ".png", UriKind.Relative)), Width=16};
                    LanguageMenu.Items.Add(mi);

                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private  void mi_LanguageClick(object sender, RoutedEventArgs e)
        {
            // Relies on the Tag set in LoadLanguages, so only items built there carry a usable
            // code.
            string langCode = (sender as MenuItem).Tag as string;

            DisplayLanguageAndSelect(langCode);

        }
        
        private void RefreshLanguageNames() 
        {
            try
            {
                
                // Without a table there are no names to translate, so the current headers are
                // kept.
                if (languageTable == null)
                {
                    return;
                }
                
                string activeLanguageCode = Translator.GetLanguageCode();

                // Re-reads each item's Tag so headers follow a change of interface language
                // without rebuilding the menu.
                foreach (MenuItem mi in LanguageMenu.Items)
                {
                    string langCode = mi.Tag as string;
                    mi.Header = languageTable.GetLanguageName(langCode, activeLanguageCode);
                    

                }

            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

        }

        private void UpdateLanguageMenu()
        {
            try
            {
                // Chooses between the items built from disk and the four fixed items, depending on
                // whether LoadLanguages found any language.
                if (isTemplateLoaded == true)
                {

                    string langC = Translator.GetLanguageCode();
                    // The menu's own icon is the flag of the active code, built the same way as
                    // the item icons.
                    LanguageMenu.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/" + langC + ".png", UriKind.Relative)), Width = 16 };

                    RefreshLanguageNames();

                    foreach (MenuItem mi in LanguageMenu.Items)
                    {
                        string langCode = mi.Tag as string;
                        // Exactly the item whose Tag equals the active code is checked; if none
                        // match, all are cleared.
                        mi.IsChecked = (langC == langCode);
                    }
                }
                else
                {
                    string langCode = Translator.GetLanguageCode();
                    if (langCode != null)
                    {
                        // Only these four codes change the icon; any other code keeps the icon
                        // already shown.
                        switch (langCode)
                        {
                            case "en-EN":
                                LanguageMenu.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/en-EN.png", UriKind.Relative)), Width = 16 };
                                break;
                            case "de-DE":
                                LanguageMenu.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/de-DE.png", UriKind.Relative)), Width = 16 };
                                break;
                            case "it-IT":
                                LanguageMenu.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/it-IT.png", UriKind.Relative)), Width = 16 };
                                break;
                            case "es-ES":
                                LanguageMenu.Icon = new Image() { Source = new BitmapImage(new Uri("/LandaLix.EasyWebsitePro;component/resources/images/es-ES.png", UriKind.Relative)), Width = 16 };
                                break;
                        }
                    }
                    // Each fixed item is checked by comparing against one hard-coded code, so at
                    // most one of the four is checked.
                    LanguageItemA.IsChecked = Translator.GetLanguageCode() == "en-EN";
                    LanguageItemB.IsChecked = Translator.GetLanguageCode() == "de-DE";
                    LanguageItemC.IsChecked = Translator.GetLanguageCode() == "es-ES";
                    LanguageItemD.IsChecked = Translator.GetLanguageCode() == "it-IT";
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }
    }
}
