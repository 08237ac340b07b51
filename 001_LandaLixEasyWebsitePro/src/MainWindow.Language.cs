/*
 * Shows the main window in the chosen language by passing each visible English text through the
 * Translator as a key. A language switch sets the Translator's language first, then rewrites every
 * text, then updates the language menu, so every lookup uses the new code. Elements without a
 * field are found by their index within their parent, so the texts depend on the order of the
 * menus and grids. The debug menu exports and imports the current translations as CSV, writes
 * missing keys, and reads a template text file into the log.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using LandaLix.EasyWebsitePro.EWP4;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// The window's language: switching it, the window's texts and the debug language items.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Switches the Translator to the language, shows every window text in it and checks its
        /// menu item.
        /// </summary>
        public void DisplayLanguageAndSelect(string code)
        {
            // If any step throws, the error is logged and later steps are skipped, for example the
            // language menu keeps its old check mark.
            try
            {
                // The language must be set before ShowWindowTexts, because every lookup there and
                // in GetLanguageName reads the current language.
                Translator.SetLanguage(code);
                ShowWindowTexts();
                UpdateLanguageMenu();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void miLangEn_Click(object sender, RoutedEventArgs e)
        {
            // Each language item passes its culture code; the same codes label the menu items in
            // ShowWindowTexts.
            DisplayLanguageAndSelect("en-EN");
        }

        private void miLangDe_Click(object sender, RoutedEventArgs e)
        {
            DisplayLanguageAndSelect("de-DE");
        }

        private void miLangIt_Click(object sender, RoutedEventArgs e)
        {
            DisplayLanguageAndSelect("it-IT");
        }

        private void miLangEs_Click(object sender, RoutedEventArgs e)
        {
            DisplayLanguageAndSelect("es-ES");
        }

        /// <summary>
        /// Puts the text of every menu item, label, button and text block of the window through
        /// the Translator; the English text is the key. Elements without a field are reached
        /// through their parents, in the order InitializeComponent adds them.
        /// </summary>
        private void ShowWindowTexts()
        {
            // The Project menu has no field, so it is reached as the first entry of the main menu;
            // its twelve items are labelled in their menu order.
            SetMenuTexts((MenuItem)mainMenu.Items[0], "Project", "New project", "Open project", "Recent projects", "Save project",
                "Save project as", "Properties", "Download templates", "Add templates", "Save structure", "Browser", "EWP Browser", "Exit");
            LanguageMenu.Header = Translator.GetRegTranslation("Language");
            LanguageItemA.Header = GetLanguageName("en-EN");
            LanguageItemB.Header = GetLanguageName("de-DE");
            LanguageItemD.Header = GetLanguageName("it-IT");
            LanguageItemC.Header = GetLanguageName("es-ES");
            // menuProperties is also reached by the Project menu's "Properties" entry, and is
            // translated by both.
            menuProperties.Header = Translator.GetRegTranslation("Properties");
            // The separator at index 2 takes no text.
            SetMenuTexts(menuUpdate, "Help", "Purchase", "Activation", null, "First steps", "Help on layouts", "Help on logos",
                "Help on the menu", "Help on the content", "Help on the intro", "Tutorials", "Support", "Help index", "Publisher downloads",
                "Publisher homepage", "Easy Website Pro homepage", "Online help", "Product news", "Feedback", "Pricing",
                "Templates homepage", "How to create a project", "How to create logos", "How to create intros",
                "How to use the editor", "How to upload templates", "Updates", "About");
            // Each call below labels a submenu's header and then its items by position.
            SetMenuTexts(menuTutorials, "Tutorials", "First steps", "FAQ");
            SetMenuTexts(menuSupport, "Support", "Support", "Contact", "Report a bug", "Request a function", "Feedback");
            SetMenuTexts(menuDebug, "Debug", "Load EWP4 template", "Edition", "Licence", "Languages", "Project template info", "Hide debug");
            SetMenuTexts(menuEdition, "Edition", "Trial", "Lite", "Private", "Premium", "Unlimited");
            SetMenuTexts(menuLicence, "Licence", "SE PC Praxis");
            SetMenuTexts(menuLanguages, "Languages", "Generate registry keys", "Export CSV", "Import CSV");

            // Freeware panel: the list's items and the combo's items after its caption.
            string[] freeware = { "Tell a friend", "Facebook", "Upgrade", "Donate" };
            // List item i and combo item i + 1 get the same text, because combo item 0 is the
            // caption set just below.
            for (int i = 0; i < freeware.Length; i++)
            {
                ((ContentControl)listFreeware.Items[i]).Content = Translator.GetRegTranslation(freeware[i]);
                ((ContentControl)cboFreeware.Items[i + 1]).Content = Translator.GetRegTranslation(freeware[i]);
            }
            comboItemFirst.Content = Translator.GetRegTranslation("Freeware");

            // Navigation: the seven views, publish and help.
            ContentControl[] buttons = { mirrorButtonFirst, mirrorButtonSecond, mirrorButtonThird, mirrorButtonFourth,
                mirrorButtonFifth, mirrorButtonSixth, mirrorButtonSeventh, publishButton, helpButton };
            string[] views = { "Templates", "Layout", "Logo", "Buttons", "Content", "Intro", "Extras", "Publish", "Help" };
            // Both arrays are walked in parallel by position; views must be at least as long as
            // buttons or the lookup throws.
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Content = Translator.GetRegTranslation(views[i]);
            }
            titleLabel.Content = Translator.GetRegTranslation("Easy Website Pro");

            // Start bar
            ((TextBlock)gridFooterB.Children[1]).Text = Translator.GetRegTranslation("Template");
            ((TextBlock)gridFooterC.Children[1]).Text = Translator.GetRegTranslation("New");
            ((TextBlock)gridFooterD.Children[1]).Text = Translator.GetRegTranslation("Open");
            captionLabel.Content = Translator.GetRegTranslation("Video workshop");

            btnShowPreview.Content = Translator.GetRegTranslation("Preview");
            btnHidePreview.Content = Translator.GetRegTranslation("Close preview");
            versionLabel.Content = Translator.GetRegTranslation("Version") + " " + Assembly.GetExecutingAssembly().GetName().Version;
            statusLabel.Content = Translator.GetRegTranslation("Ready");
            btnBrowser.Content = Translator.GetRegTranslation("Close browser");
            btnRetryHelp.Content = Translator.GetRegTranslation("Retry");
            instructionText.Text = Translator.GetRegTranslation("The help needs a connection to the internet. Connect and click Retry.");
        }

        /// <summary>
        /// Gives the menu its header and its first items theirs, in order; null skips an item.
        /// </summary>
        private static void SetMenuTexts(MenuItem menu, string header, params string[] items)
        {
            // The header is always set; items beyond the given names keep their text, and more
            // names than menu items throws.
            menu.Header = Translator.GetRegTranslation(header);
            for (int i = 0; i < items.Length; i++)
            {
                // A null name skips its position without a cast, so a separator there is left
                // alone.
                if (items[i] != null)
                {
                    ((MenuItem)menu.Items[i]).Header = Translator.GetRegTranslation(items[i]);
                }
            }
        }

        /// <summary>
        /// The language's name in the current language, from the table LoadLanguages read.
        /// </summary>
        private string GetLanguageName(string code)
        {
            // Without a loaded table the code itself is shown, for example "de-DE"; with one, the
            // name is given in the current language.
            return languageTable != null ? languageTable.GetLanguageName(code, Translator.GetLanguageCode()) : code;
        }

        private void miLngExportCsv_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The suggested file name is the current language code, for example "de-DE.csv".
                SaveFileDialog dialog = new SaveFileDialog() { Filter = "CSV (*.csv)|*.csv", FileName = Translator.GetLanguageCode() + ".csv" };
                // ShowDialog returns a nullable bool, so only an explicit OK counts; cancelling or
                // closing gives false and nothing is written.
                if (dialog.ShowDialog(this) == true)
                {
                    TransCsv.Write(dialog.FileName, Translator.GetTexts());
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void miLngImportCsv_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog() { Filter = "CSV (*.csv)|*.csv" };
                if (dialog.ShowDialog(this) == true)
                {
                    // The imported texts go into the Translator first; redrawing the window texts
                    // right after makes them visible without switching language.
                    Translator.ImportTexts(TransCsv.Read(dialog.FileName));
                    ShowWindowTexts();
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void miLngGenRegKeys_Click(object sender, RoutedEventArgs e)
        {
            // The returned count is logged together with the file of the current language.
            int count = Translator.WriteMissingKeys();
            clsLogging.WriteLogString("GenRegKeys: " + count + " keys written to " + Translator.GetLanguageFile(Translator.GetLanguageCode()), clsLogging.LogLevel.Info);
        }

        /// <summary>
        /// Reads an EWP4 template text into clsTextImportItem items and logs one line per item.
        /// </summary>
        private void loadEwp4Template_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The filter offers template text files first, with all files as a second choice.
                OpenFileDialog dialog = new OpenFileDialog() { Filter = "EWP4 template (*.txt)|*.txt|All files (*.*)|*.*" };
                if (dialog.ShowDialog(this) == true)
                {
                    // The whole file is read into one string and parsed; nothing from it is
                    // applied to the window or a project.
                    foreach (clsTextImportItem item in clsEwp4Template.ReadText(File.ReadAllText(dialog.FileName)))
                    {
                        // Each item logs its key, both indexes and data, so key "Title" at 0 and 1
                        // with data "Home" logs "EWP4 Title[0][1] = Home".
                        clsLogging.WriteLogString("EWP4 " + item.Key + "[" + item.Index + "][" + item.Index2 + "] = " + item.Data, clsLogging.LogLevel.Info);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }
    }
}
