/*
 * Turns a project's sections into a static website and builds button previews.
 * CreateFileNamesInFolder has to run before pages are built, because BuildPage links menu buttons
 * to pages by the names it assigns. Template media and project media are copied under the media
 * folder, and each page is rendered from the layout template. GenerateSiteMap has to run after the
 * pages, since it builds its list from generatedFiles. Every writer records its output path in
 * that list, either through WriteSiteFile or with an explicit Add.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using Animations;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The header fields, the sections, and the website and preview writers.
    /// </summary>
    public partial class clsProject
    {
        public enum EnumProjectType
        {
            Local,
            LocalTemplate
        }

        private clsLayout layout = new clsLayout();
        private clsLogo logo = new clsLogo();
        private clsButtons buttons = new clsButtons();
        private clsContent content = new clsContent();
        private clsIntro intro = new clsIntro();
        private clsExtras extras = new clsExtras();
        private clsEditor editor = new clsEditor();
        private clsProjectSettings projectSettings = new clsProjectSettings();

        /// <summary>
        /// Every file the last CreateWebsite wrote.
        /// </summary>
        private List<string> generatedFiles = new List<string>();
        /// <summary>
        /// This is the backing field of Progress; set it through the property so that
        /// OnPropertyChanged("Progress") is raised.
        /// </summary>
        private int progress;

        public EnumProjectType ProjectType { get; set; } = EnumProjectType.Local;
        public List<int> Categories { get; set; } = new List<int>();
        public string ProgramVersion { get; set; } = "";
        public DateTime SaveDate { get; set; }
        public string Author { get; set; } = "";
        public string Copyright { get; set; } = "";
        public string EMail { get; set; } = "";
        public string Website { get; set; } = "";
        public string Version { get; set; } = "";
        public List<clsDescriptions> Descriptions { get; set; } = new List<clsDescriptions>();
        public string PreviewImage { get; set; } = "";
        public bool CreatePreview { get; set; }
        public string SaveColor1 { get; set; } = "";
        public string SaveColor2 { get; set; } = "";
        public string SaveColor3 { get; set; } = "";
        public string SaveColor4 { get; set; } = "";
        public string SaveColor5 { get; set; } = "";
        public string SaveColor6 { get; set; } = "";
        public string SaveColor7 { get; set; } = "";
        public string SaveColor8 { get; set; } = "";

        /// <summary>
        /// Set by CopyPropertiesFrom when the project's name changed.
        /// </summary>
        [XmlIgnore]
        public bool TitleChanged { get; set; }

        [XmlIgnore]
        public int Progress
        {
            get { return progress; }
            set { progress = value; OnPropertyChanged("Progress"); }
        }

        /// <summary>
        /// The media folder's subfolders, as in the work folder.
        /// </summary>
        void CreateDynamicFolders(string rootFolder, string mediaFolder)
        {
            // Mirrors every folder below the work media folder, at any depth, by cutting the work
            // media prefix off each path. For example, media\img\small under the work folder
            // becomes img\small under mediaFolder. With no work media folder, nothing is made.
            string workMedia = Path.Combine(WorkPath, Settings.DirHTMLWorkMedia);
            if (Directory.Exists(workMedia))
            {
                foreach (string dir in Directory.GetDirectories(workMedia, "*", SearchOption.AllDirectories))
                {
                    CreateDirectory(Path.Combine(mediaFolder, dir.Substring(workMedia.Length).TrimStart('\\', '/')));
                }
            }
        }

        /// <summary>
        /// Gives every page a file name that is unique in the site's root; index.html is kept for
        /// the entry page.
        /// </summary>
        void CreateFileNamesInFolder(string rootFolder, string mediaFolder, string cssFolder)
        {
            // Seeded with index.html so that no page takes the entry page's name. Case is ignored,
            // so "Home" and "home" still collide.
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "index.html" };
            foreach (clsPage page in Content.PageList)
            {
                // Every character that is invalid in a file name, and every space, becomes '_', so
                // "a/b c" gives "a_b_c". A null name counts as empty and falls back to "page".
                string name = string.Concat((page.Name ?? "").Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == ' ' ? '_' : c));
                if (name == "")
                {
                    name = "page";
                }
                if (string.IsNullOrEmpty(page.Extension))
                {
                    page.Extension = "html";
                }
                string unique = name;
                // Tries name, name_2, name_3 and so on until the name with its extension is free.
                // Two pages called "News" become News and News_2, and a page "index" with
                // extension html becomes index_2. Names that are already unique are kept, so
                // running this again changes nothing.
                for (int i = 2; used.Contains(unique + "." + page.Extension); i++)
                {
                    unique = name + "_" + i;
                }
                used.Add(unique + "." + page.Extension);
                page.Name = unique;
            }
        }

        /// <summary>
        /// The media of the layout's and the buttons' templates, from the template folders.
        /// </summary>
        void GenerateAllFilesFromTemplateFiles(string rootFolder, string mediaFolder)
        {
            CopyLayoutFilesTo(rootFolder, mediaFolder);
            foreach (clsButton button in Buttons.ButtonList)
            {
                CopyTemplateMedia(button.TemplateButtonTemplate, mediaFolder);
            }
        }

        void CopyLayoutFilesTo(string rootFolder, string mediaFolder)
        {
            CopyTemplateMedia(Layout.TemplateLayoutTemplate, mediaFolder);
            CopyTemplateMedia(Layout.TemplateLayoutTheme, mediaFolder);
            CopyTemplateMedia(Layout.TemplateLayoutImage, mediaFolder);
        }

        void CopyTemplateMedia(clsTemplate template, string mediaFolder)
        {
            if (template == null)
            {
                return;
            }
            // Each media name is taken relative to the template's folder and placed at the same
            // relative path under mediaFolder, so two templates that have a file of the same name
            // write to the same target.
            foreach (string name in template.MediaFiles())
            {
                string dest = Path.Combine(mediaFolder, name);
                FileIO.Copy(Path.Combine(template.WorkPath, name), dest, true, "Copy template media");
                generatedFiles.Add(dest);
            }
        }

        /// <summary>
        /// One file per page (or only singlepage), then the entry page index.html: the Hacker
        /// intro, else the first page again.
        /// </summary>
        void CreateLocalPages(string rootFolder, string mediaFolder, string cssFolder, clsPage singlepage)
        {
            // When singlepage is set, only that page is written and no entry page follows. The
            // comparison is by reference, so singlepage must be an object taken from
            // Content.PageList.
            foreach (clsPage page in Content.PageList)
            {
                if (singlepage == null || page == singlepage)
                {
                    WriteSiteFile(Path.Combine(rootFolder, page.Name + "." + page.Extension), BuildPage(page));
                }
            }
            if (singlepage != null)
            {
                return;
            }
            // The intro page is written by WriteIntroPage, and its index.html path is added here
            // by hand so that the sitemap lists it.
            if (Intro.Type == "Hacker")
            {
                WriteIntroPage(rootFolder, mediaFolder, "", false);
                generatedFiles.Add(Path.Combine(rootFolder, "index.html"));
            }
            else if (Content.PageList.Count > 0)
            {
                // Otherwise index.html is a copy of the first page, which is also written under
                // its own name. With no pages, no index.html is written.
                WriteSiteFile(Path.Combine(rootFolder, "index.html"), BuildPage(Content.PageList[0]));
            }
        }

        void WriteSiteFile(string path, string text)
        {
            // Writing the same path twice records it twice; GenerateSiteMap removes such repeats
            // with Distinct.
            File.WriteAllText(path, text);
            generatedFiles.Add(path);
        }

        /// <summary>
        /// The layout template filled with the colours, the page's title and content and the menu.
        /// </summary>
        string BuildPage(clsPage page)
        {
            // Needs Layout.AssignTemplates to have set TemplateLayoutTemplate. The template file
            // is read again for every page, so each page starts from a fresh parser.
            clsTemplateParser parser = new clsTemplateParser(Path.Combine(Layout.TemplateLayoutTemplate.WorkPath, Layout.TemplateLayoutTemplate.TemplateFile));
            // CreateHeadContent returns a head element with no closing tag, so whatever follows
            // <head> in the template stays inside the head.
            parser.ReplacePlaceHolder("<head>", CreateHeadContent());
            parser.ReplacePlaceHolder("LAYOUT_BACKCOLOR", Layout.LayoutColor.XmlBackColor);
            parser.ReplacePlaceHolder("LAYOUT_MAINTCOLOR", Layout.LayoutColor.XmlElementColor);
            parser.ReplacePlaceHolder("LAYOUT_LINKCOLOR", Layout.LayoutColor.XmlLinkColor);
            parser.ReplacePlaceHolder("LAYOUT_TEXTCOLOR", Layout.LayoutColor.XmlTextColor);
            parser.ReplacePlaceHolder("LAYOUT_TEXTSTYLE", CreateStylesContent());
            parser.ReplacePlaceHolder("LAYOUT_TITLESTYLE", "");
            parser.ReplacePlaceHolder("<!--PAGE_STYLES-->", Extras.HasCSS ? "<link rel=\"stylesheet\" href=\"" + Settings.DirSiteCss + "/" + Extras.CSS.FileName + "\">" : "");
            foreach (clsFileNames file in Layout.TemplateLayoutTemplate.FileNames)
            {
                // Each media tag becomes a site-relative path such as media/bg.png, which is where
                // CopyTemplateMedia puts the file.
                parser.ReplacePlaceHolder(file.TemplateTag, Settings.DirSiteMedia + "/" + file.FileName);
            }
            string menu = "";
            foreach (clsButton button in Buttons.ButtonList)
            {
                // The button's target page is found by Id, and with no match the link is "#". The
                // link uses the page's current Name, so the names must be made unique before pages
                // are built.
                clsPage target = Content.PageList.FirstOrDefault(p => p.Id == button.ButtonHyperlink.IdContent);
                menu += ButtonHtml(button.Text, button.HasTemplate ? button.TemplateButtonTemplate : null, target == null ? "#" : target.Name + "." + target.Extension, Settings.DirSiteMedia + "/");
            }
            // A page with music gets an autoplaying, looping audio element after its content,
            // pointing into the media folder.
            string music = page.TemplatePageMusic == null ? "" : "<audio src=\"" + Settings.DirSiteMedia + "/" + page.TemplatePageMusic.FileName + "\" autoplay loop></audio>";
            parser.ReplacePlaceHolder("<!--PAGE_TITLE-->", WebUtility.HtmlEncode(page.Title));
            parser.ReplacePlaceHolder("<!--PAGE_MENU-->", menu);
            // The content file is inserted as stored, while the title and button texts are
            // HTML-encoded.
            parser.ReplacePlaceHolder("<!--PAGE_CONTENT-->", File.ReadAllText(page.ContentFilePath) + music);
            return TextFormatter.ConvertString(parser.GeneratedContent);
        }

        /// <summary>
        /// A button drawn with its template (BUTTON_TEXT, BUTTON_LINK and the media tags), else a
        /// plain link.
        /// </summary>
        string ButtonHtml(string text, clsTemplateButtonTemplate template, string link, string mediaPrefix)
        {
            if (template == null)
            {
                return "<a href=\"" + link + "\">" + WebUtility.HtmlEncode(text) + "</a>";
            }
            clsTemplateParser parser = new clsTemplateParser(Path.Combine(template.WorkPath, template.TemplateFile));
            parser.ReplacePlaceHolder("BUTTON_LINK", link);
            foreach (clsFileNames file in template.FileNames)
            {
                parser.ReplacePlaceHolder(file.TemplateTag, mediaPrefix + file.FileName);
            }
            // BUTTON_TEXT is replaced last, so a button text that contains BUTTON_LINK or a media
            // tag name is not replaced itself.
            parser.ReplacePlaceHolder("BUTTON_TEXT", WebUtility.HtmlEncode(text));
            return parser.GeneratedContent;
        }

        /// <summary>
        /// The project's media (for singlepage only what its content names) and the Extras style
        /// sheet. DoActiveXTrick is kept for the callers; pages embed no ActiveX objects.
        /// </summary>
        void CopyProjectFiles(string rootFolder, string mediaFolder, bool DoActiveXTrick, clsPage singlepage)
        {
            string workMedia = Path.Combine(WorkPath, Settings.DirHTMLWorkMedia);
            // For a single page, its content is read once and used as a filter: a media file is
            // copied only if its file name appears anywhere in that text. For example, content
            // naming img/cat.jpg copies every file called cat.jpg, whatever its subfolder.
            string pageContent = singlepage == null ? null : File.ReadAllText(singlepage.ContentFilePath);
            if (Directory.Exists(workMedia))
            {
                foreach (string file in Directory.GetFiles(workMedia, "*.*", SearchOption.AllDirectories))
                {
                    // The relative path is kept, so the media subfolders match the ones
                    // CreateDynamicFolders makes.
                    string rel = file.Substring(workMedia.Length).TrimStart('\\', '/');
                    if (pageContent == null || pageContent.Contains(Path.GetFileName(file)))
                    {
                        FileIO.Copy(file, Path.Combine(mediaFolder, rel), true, "Copy project media");
                        generatedFiles.Add(Path.Combine(mediaFolder, rel));
                    }
                }
            }
            if (Extras.HasCSS)
            {
                string css = Path.Combine(rootFolder, Settings.DirSiteCss, Extras.CSS.FileName);
                FileIO.Copy(Path.Combine(Extras.CSS.WorkPath, Extras.CSS.FileName), css, true, "Copy extras CSS");
                generatedFiles.Add(css);
            }
        }

        /// <summary>
        /// sitemap.xml of the written pages, as absolute addresses when the project names its
        /// website.
        /// </summary>
        void GenerateSiteMap(string rootFolder, string mediaFolder, string cssFolder)
        {
            // Trailing slashes are trimmed and exactly one is added, so Website values ending in
            // one or several slashes give the same base. With no Website, each loc is a bare file
            // name.
            string baseUrl = Website == "" ? "" : Website.TrimEnd('/') + "/";
            string urls = "";
            // Only .html files written straight into the root are listed; media, css, files in
            // subfolders and pages with another extension such as htm are left out. sitemap.xml
            // itself is written after this list is built.
            foreach (string file in generatedFiles.Where(f => Path.GetDirectoryName(f) == rootFolder.TrimEnd('\\', '/') && f.EndsWith(".html")).Distinct())
            {
                urls += "<url><loc>" + WebUtility.HtmlEncode(baseUrl + Path.GetFileName(file)) + "</loc></url>\n";
            }
            WriteSiteFile(Path.Combine(rootFolder, "sitemap.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\n" + urls + "</urlset>\n");
        }

        /// <summary>
        /// An open head: charset, generator and the project's name as title.
        /// </summary>
        string CreateHeadContent()
        {
            return "<head><meta charset=\"utf-8\"><meta name=\"generator\" content=\"LandaLix EasyWebsitePro " + GetVersionString() + "\"><title>" + WebUtility.HtmlEncode(CurLangName) + "</title>";
        }

        /// <summary>
        /// CSS from the layout colours.
        /// </summary>
        string CreateStylesContent()
        {
            LayoutColor c = Layout.LayoutColor;
            // With the LayoutColor defaults, this gives a #FFFFFF body with #000000 text, #FFFFFF
            // menu links and a #336699 menu background.
            return "body { background-color: " + c.XmlBackColor + "; color: " + c.XmlTextColor + "; }\n"
                + ".menu a { color: " + c.XmlLinkColor + "; }\n"
                + ".menu { background-color: " + c.XmlElementColor + "; }\n";
        }

        /// <summary>
        /// Declares the two values the intro's script is given after it.
        /// </summary>
        string GetIntroScriptHeader()
        {
            return "var NextPageTimeout, NextPage; ";
        }

        /// <summary>
        /// A page showing selectedButton's text drawn with template (the global button's template
        /// when none is given), its media beside it. Returns the page's path, "" on failure.
        /// </summary>
        public string MakeButtonPreview(string previewPath, clsButton selectedButton, clsButton globalButton, clsTemplateButtonTemplate template)
        {
            try
            {
                // The template comes from the argument, else from the global button. The text
                // comes from the selected button, else the global one, else "". With neither
                // template, a plain link is drawn.
                template = template ?? globalButton?.TemplateButtonTemplate;
                string text = selectedButton?.Text ?? globalButton?.Text ?? "";
                MakeDirectory(previewPath);
                // Media is copied straight into previewPath and ButtonHtml gets an empty prefix,
                // so media tags resolve next to the preview page. These paths are also added to
                // generatedFiles.
                CopyTemplateMedia(template, previewPath);
                string html = "<html>" + CreateHeadContent() + "<style>" + CreateStylesContent() + "</style></head><body><div class=\"menu\">"
                    + ButtonHtml(text, template, "#", "") + "</div></body></html>";
                // Named by template Id, so previews of different templates sit side by side and a
                // repeated preview of the same template overwrites its file.
                string file = Path.Combine(previewPath, (template == null ? "default" : template.Id) + ".html");
                File.WriteAllText(file, TextFormatter.ConvertString(html));
                return file;
            }
            catch (Exception ex)
            {
                // Any failure, from making the folder to writing the file, is logged, and the
                // caller gets "" instead of an exception.
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            return "";
        }
    }
}
