/*
 * Coordinates one website project: a header that is XML-serialized through the base class, seven
 * parts (Layout, Logo, Buttons, Content, Intro, Extras, Editor) that each save and load themselves
 * under the same project path, and a settings entry stored apart, keyed by Id. Load reads the
 * header, then the parts, links pages to the shared buttons, assigns templates, builds the work
 * folder and finally loads or creates the settings. The preview builders write HTML pages into
 * temporary folders. The static flags CreatingWebsite and LoadingProject on clsProjectManager keep
 * a project load waiting while a content preview is being built. Errors are logged and swallowed,
 * so callers see only false or an empty path.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Presenters;



namespace LandaLix.EasyWebsitePro.Project
{
    public partial class clsProject : LandaLix.EasyWebsitePro.Project.clsProjectItem
    {
/// <summary>
/// These part properties are XmlIgnore, so serializing the project writes only header fields; each
/// part is persisted by its own SaveAs/Load with the project path. The accessors do no null check,
/// so a null part makes the next save or load throw, which is caught and logged there.
/// </summary>
[System.Xml.Serialization.XmlIgnore()]
        public clsLayout Layout
        {
            get
            {
                return this.layout;
            }
            set
            {
                this.layout = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsLogo Logo
        {
            get
            {
                return this.logo;
            }
            set
            {
                this.logo = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsButtons Buttons
        {
            get
            {
                return this.buttons;
            }
            set
            {
                this.buttons = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsContent Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsIntro Intro
        {
            get
            {
                return this.intro;
            }
            set
            {
                this.intro = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsExtras Extras
        {
            get
            {
                return this.extras;
            }
            set
            {
                this.extras = value;
            }
        }
[System.Xml.Serialization.XmlIgnore()]
        public clsEditor Editor
        {
            get
            {
                return this.editor;
            }
            set
            {
                this.editor = value;
            }
        }
/// <summary>
/// Settings are not kept in the project file but in a separate entry under
/// Settings.PathProjectSettings, keyed by Id.
/// </summary>
[System.Xml.Serialization.XmlIgnore()]
        public clsProjectSettings ProjectSettings
        {
            get
            {
                return this.projectSettings;
            }
            set
            {
                this.projectSettings = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsStandardProject
        {
            get
            {
                // True only when Id matches one fixed built-in Id; once MakeNewId runs, for
                // example through AdjustProjectSettings, the project no longer counts as standard.
                if (Id == "4D2A1DC0A1BF4f8cB897C7DBAF5B878B")
                {
                    return true;
                }

                return false;
            }
        }

        public void Save()
        {
            SaveAs(ProjectPath);
        }

        public void SaveAs(string sProjectPath)
        {
            try
            {
                // ProjectPath is set first so that SaveProjectSettings records the new location as
                // the settings FilePath.
                ProjectPath = sProjectPath;
                // Template files are gathered before anything is written, so the parts' saves and
                // asset copies see the current files.
                GetTemplateFiles();

                // The base-class overload serializes the header fields as clsProject; the parts
                // then follow, each writing under the same path.
                SaveAs(sProjectPath, typeof(clsProject));

                Layout.SaveAs(sProjectPath);
                Logo.SaveAs(sProjectPath);
                Buttons.SaveAs(sProjectPath);
                Content.SaveAs(sProjectPath);
                Intro.SaveAs(sProjectPath);
                Extras.SaveAs(sProjectPath);
                Editor.SaveAs(sProjectPath);
                SaveProjectSettings();
                CopyAssetsToProjectDir();
                // Reached only if no earlier call threw; a throw skips all later steps and leaves
                // IsDirty set. SaveProjectSettings and CopyAssetsToProjectDir catch their own
                // errors, so their failures still let IsDirty be cleared.
                IsDirty = false;
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Reads only the header fields, leaving the parts as they are. Returns true on success and
        /// false after logging. ProjectPath is changed even when reading fails.
        /// </summary>
        public bool LoadHeader(string sProjectPath)
        {
            try
            {
                ProjectPath = sProjectPath;
                clsProject cProject = (clsProject)Load(sProjectPath, typeof(clsProject));

                CopyHeaderFrom(cProject);

                return true;
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

            return false;
        }

        public bool Load(string sProjectPath, ApplicationPresenter AppPresenter)
        {
            try
            {
                ProjectPath = sProjectPath;

                // Spins until a running CreateContentPreview clears CreatingWebsite, so that a
                // project is not swapped in while a preview is being assembled.
                while (clsProjectManager.CreatingWebsite == true)
                {
                }

                // LoadingProject stays true until either the success path or the catch block
                // clears it.
                clsProjectManager.LoadingProject = true;
                // The deserialized object is a separate instance; only its header is copied onto
                // this one, so this instance keeps its own part objects.
                clsProject cProject = (clsProject)Load(sProjectPath, typeof(clsProject));

                CopyHeaderFrom(cProject);

                clsLogging.WriteLogString(0, "Project Presenter: Loading Layout XMLContents: " + Id, clsLogging.LogLevel.Info);
                // Every part loads from the same path. The Id in these log lines is the one
                // CopyHeaderFrom just copied in.
                Layout.Load(sProjectPath);
                clsLogging.WriteLogString(0, "Project Presenter: Loading Logo XMLContents: " + Id, clsLogging.LogLevel.Info);
                Logo.Load(sProjectPath);
                clsLogging.WriteLogString(0, "Project Presenter: Loading Buttons XMLContents: " + Id, clsLogging.LogLevel.Info);
                Buttons.Load(sProjectPath);
                clsLogging.WriteLogString(0, "Project Presenter: Loading Content XMLContents: " + Id, clsLogging.LogLevel.Info);
                Content.Load(sProjectPath);

                clsLogging.WriteLogString(0, "Project Presenter: Loading Intro XMLContents: " + Id, clsLogging.LogLevel.Info);
                Intro.Load(sProjectPath);

                clsLogging.WriteLogString(0, "Project Presenter: Loading Extras XMLContents: " + Id, clsLogging.LogLevel.Info);
                Extras.Load(sProjectPath);

                clsLogging.WriteLogString(0, "Project Presenter: Loading Editor XMLContents: " + Id, clsLogging.LogLevel.Info);
                Editor.Load(sProjectPath);

                // All pages get this project's Buttons object. This must run after both Content
                // and Buttons have loaded, or pages would point at stale buttons.
                foreach (clsPage cPage in Content.PageList)
                {
                    cPage.ProjectButtons = Buttons;
                }

                // Templates are assigned only after all parts have loaded. Content, Extras and
                // Editor get no template assignment here.
                Layout.AssignTemplates(AppPresenter);
                Logo.AssignTemplates(AppPresenter);
                Buttons.AssignTemplates(AppPresenter);
                Intro.AssignTemplates(AppPresenter);

                clsLogging.WriteLogString(0, "Project Presenter: Assign Menu to Template: " + Id, clsLogging.LogLevel.Info);
                // Uses Layout.LayoutTemplate, which depends on Layout.AssignTemplates having run
                // just above.
                Buttons.InitButtonMenuSet(Layout.LayoutTemplate);
                // The work folder is named after Id, so this must follow CopyHeaderFrom.
                PrepareWorkDirectory(AppPresenter);

                clsLogging.WriteLogString(0, "Project Presenter: Loading Settings for Project: " + Id, clsLogging.LogLevel.Info);
                LoadOrCreateProjectSettings();

                NotifyOnLoad();

                IsDirty = false;

                clsLogging.WriteLogString(0, "Project Presenter: Project loaded: " + Id, clsLogging.LogLevel.Info);
                clsProjectManager.LoadingProject = false;
                return true;
            }
            catch (System.Exception ex)
            {
                // Cleared on failure as well, so the flag does not stay set after an error.
                clsProjectManager.LoadingProject = false;
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

            return false;
        }

        /// <summary>
        /// A new Id also moves the settings entry, the work folder and the website folder, all keyed
        /// by Id, away from those of the project this one came from.
        /// </summary>
        public void AdjustProjectSettings(string NewProjectFile)
        {
            // Order matters: the new Id is made before LocalFolder is set, so the folder name
            // matches the new Id rather than the old one.
            ProjectSettings.ProjectFile = NewProjectFile;
            MakeNewId();
            ProjectSettings.ProjectSettingsCreate.LocalFolder = Id;
        }

        void SaveProjectSettings()
        {
            try
            {
                // The list is rebuilt from the project's categories. An empty list is stored as a
                // single -1, so the saved entry is never empty: {} saves as {-1}, while {3,5}
                // saves as {3,5}.
                ProjectSettings.Categories.Clear();

                foreach (int cat in Categories)
                {
                    ProjectSettings.Categories.Add(cat);
                }

                if (ProjectSettings.Categories.Count == 0)
                {
                    ProjectSettings.Categories.Add(-1);
                }

                ProjectSettings.FilePath = ProjectPath;
                ProjectSettings.Name = CurLangName;
                // A DateTime built from the current tick count has the same clock value as
                // DateTime.Now, but its Kind is Unspecified.
                ProjectSettings.SaveDate = new System.DateTime(System.DateTime.Now.Ticks);
                // Stored under the settings folder with Id as the key, so two projects that share
                // an Id share one settings entry.
                ProjectSettings.SaveAs(Settings.PathProjectSettings, Id);
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        void LoadOrCreateProjectSettings()
        {
            try
            {
                // Cleared before loading, so when no stored entry exists, the entry created below
                // is saved with an empty ProjectFile.
                ProjectSettings.ProjectFile = "";

                // When no entry can be loaded, defaults are filled in: the local folder is the Id
                // and unused files are not removed. They are saved right away so the next load
                // finds an entry.
                if (!ProjectSettings.Load(Settings.PathProjectSettings, Id))
                {
                    ProjectSettings.ProjectSettingsCreate.LocalFolder = Id;
                    ProjectSettings.ProjectSettingsCreate.RemoveUnusedFiles = false;
                    SaveProjectSettings();
                }
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        void CopyAssetsToProjectDir()
        {
            try
            {
                // Each part copies its own files into the project folder; Editor is not among
                // them. A throw from one part skips the parts after it.
                Layout.CopyFilesToProjectDir();
                Logo.CopyFilesToProjectDir();
                Buttons.CopyFilesToProjectDir();
                Content.CopyFilesToProjectDir();
                Intro.CopyFilesToProjectDir();
                Extras.CopyFilesToProjectDir();
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        public void GetTemplateFiles()
        {
            try
            {
                // Intro is fetched before Content; Extras and Editor take no part here. A throw
                // from one part skips the rest.
                Layout.GetTemplateFiles();
                Logo.GetTemplateFiles();
                Buttons.GetTemplateFiles();
                Intro.GetTemplateFiles();
                Content.GetTemplateFiles();
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        void PrepareWorkDirectory(ApplicationPresenter AppPresenter)
        {
            try
            {
                // The work folder is PathWorkDir joined with Id; for Id "abc" it becomes
                // PathWorkDir\abc, so each project gets its own folder.
                WorkPath = System.IO.Path.Combine(Settings.PathWorkDir, Id);
                MakeWorkDirectory(WorkPath);

                Layout.CopyFilesToWorkDir(WorkPath, AppPresenter);
                Logo.CopyFilesToWorkDir(WorkPath, AppPresenter);
                Buttons.CopyFilesToWorkDir(WorkPath, AppPresenter);
                // Content and Extras take only the folder; the other parts also receive the
                // presenter.
                Content.CopyFilesToWorkDir(WorkPath);
                Intro.CopyFilesToWorkDir(WorkPath, AppPresenter);
                Extras.CopyFilesToWorkDir(WorkPath);
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Replaces this object's header with the other's. The lists are cleared and refilled
        /// rather than replaced, so this object keeps its own list instances, but the entries added
        /// are the source's own objects. Unlike CopyPropertiesFrom, it also copies Id,
        /// ProgramVersion, SaveDate, PreviewImage and the eight saved colors.
        /// </summary>
        void CopyHeaderFrom(clsProject cProject)
        {
            try
            {
                Id = cProject.Id;

                Names.Clear();

                foreach (clsNames cName in cProject.Names)
                {
                    Names.Add(cName);
                }

                Categories.Clear();

                foreach (int cat in cProject.Categories)
                {
                    Categories.Add(cat);
                }

                ProgramVersion = cProject.ProgramVersion;
                SaveDate = cProject.SaveDate;
                Author = cProject.Author;
                Copyright = cProject.Copyright;
                EMail = cProject.EMail;
                Website = cProject.Website;
                Version = cProject.Version;

                Descriptions.Clear();

                foreach (clsDescriptions cDesc in cProject.Descriptions)
                {
                    Descriptions.Add(cDesc);
                }

                PreviewImage = cProject.PreviewImage;
                CreatePreview = cProject.CreatePreview;

                SaveColor1 = cProject.SaveColor1;
                SaveColor2 = cProject.SaveColor2;
                SaveColor3 = cProject.SaveColor3;
                SaveColor4 = cProject.SaveColor4;
                SaveColor5 = cProject.SaveColor5;
                SaveColor6 = cProject.SaveColor6;
                SaveColor7 = cProject.SaveColor7;
                SaveColor8 = cProject.SaveColor8;
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Copies the user-editable metadata only; Id, ProgramVersion, SaveDate, PreviewImage and
        /// the saved colors stay as they are. Name and description entries are new objects filled
        /// by CopyFrom, not the source's own entries.
        /// </summary>
        public void CopyPropertiesFrom(clsProject cProject)
        {
            try
            {
                // The name is captured before Names is replaced, so the comparison below can
                // detect a title change.
                string OldName = CurLangName;

                Names.Clear();

                foreach (clsNames cName in cProject.Names)
                {
                    clsNames cnNew = new clsNames();

                    cnNew.CopyFrom(cName);
                    Names.Add(cnNew);
                }

                if (OldName != CurLangName)
                {
                    // TitleChanged is only ever set to true here, never reset.
                    TitleChanged = true;
                }

                Categories.Clear();

                foreach (int cat in cProject.Categories)
                {
                    Categories.Add(cat);
                }

                Author = cProject.Author;
                Copyright = cProject.Copyright;
                EMail = cProject.EMail;
                Website = cProject.Website;
                Version = cProject.Version;

                Descriptions.Clear();

                foreach (clsDescriptions cDesc in cProject.Descriptions)
                {
                    clsDescriptions cnDescription = new clsDescriptions();

                    cnDescription.CopyFrom(cDesc);
                    Descriptions.Add(cnDescription);
                }

                CreatePreview = cProject.CreatePreview;
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        public void MakeNewId()
        {
            // The Id is the MD5 of "Project " followed by the current tick count, so it depends
            // only on the clock value at the moment of the call.
            Id = clsCrypt.MD5(string.Format("Project {0}", System.DateTime.Now.Ticks.ToString()));
        }

        /// <summary>
        /// Wraps a page's content file in a standalone HTML page with head, script and styles, and
        /// writes it to a fresh temp folder together with the media it uses. Returns the page path,
        /// or "" on error. CreatingWebsite is set for the duration, so Load waits until it is
        /// cleared.
        /// </summary>
        public string CreateContentPreview(string PageContentFile)
        {
            try
            {
                string Content = "";

                clsProjectManager.CreatingWebsite = true;

                // An empty or missing content path yields an empty body instead of an error.
                if (PageContentFile != "" && File.Exists(PageContentFile))
                {
                    Content = File.ReadAllText(PageContentFile);
                }

                string Css = "";

                if (Extras.HasCSS == true)
                {
                    string CssFile = System.IO.Path.Combine(Extras.CSS.WorkPath, Extras.CSS.FileName);
                    // Reading a missing CSS file throws, which is caught below and leads to an
                    // empty return.
                    Css = File.ReadAllText(CssFile);
                }

                string StylesS = this.Content.ReadEditorTemplatesCss();

                string StylesP = CreateStylesContent();

                // The style blocks follow each other in this order: editor template CSS, project
                // styles, extras CSS. For equal selectors, later blocks win by the CSS cascade.
                // The lightbox script is referenced one folder up from the page.
                string AddHeader = 
                    "<html>"
                    + CreateHeadContent()
                    + "<script type=\"text/javascript\" src=\"../"
                    + Settings.DirSiteJs
                    + "/" + Settings.FileSiteLightbox + "\"></script><style>"
                    + StylesS + "</style><style>"
                    + StylesP
                    + "</style><style>" + Css + "</style></head>"
                    + "<body bgcolor=\""
                    + Editor.XmlBackColor
                    + "\">";

                string AddFooter = "</body></html>";

                // The returned folder is created here if it does not exist yet.
                string TmpDir = FileIO.CreateTempDirectory();

                if (Directory.Exists(TmpDir) == false)
                {
                    Directory.CreateDirectory(TmpDir);
                }

                string AddFilePath = System.IO.Path.Combine(TmpDir, Settings.FileWorkAddScriptPreview);

                Content = AddHeader + Content + AddFooter;
                File.WriteAllText(AddFilePath, Content);

                // Copy the media files used for preview
                string DestPath = System.IO.Path.Combine(TmpDir, Settings.LastDirHTMLWorkMedia);
                // Media is copied from this work folder into DestPath under the temp folder,
                // which is where the preview page's relative references look.
                string SourcePath = System.IO.Path.Combine(WorkPath, Settings.DirHTMLWorkMedia);

                if (Directory.Exists(SourcePath))
                {
                    string[] Files = Directory.GetFiles(SourcePath, "*.*");

                    // A media file is copied only if its file name appears in the assembled page
                    // text. The match is a plain substring test, so "a.png" also matches inside
                    // "banana.png".
                    foreach (string FilePath in Files)
                    {
                        if (Content.IndexOf(Path.GetFileName(FilePath)) > 0)
                        {
                            FileIO.Copy(FilePath, Path.Combine(DestPath, Path.GetFileName(FilePath)), false, Settings.FileWorkPreview);

                            // Waits until the copied file exists at its destination before moving
                            // on to the next file.
                            while (File.Exists(Path.Combine(DestPath, Path.GetFileName(FilePath))) == false)
                            { 
                                // Wait until copied
                            }
                        }
                    }
                }

                // The flag is cleared on both the success and the error path, so a waiting Load
                // can continue.
                clsProjectManager.CreatingWebsite = false;
                return AddFilePath;
            }
            catch (System.Exception ex)
            {
                clsProjectManager.CreatingWebsite = false;
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

            return "";
        }

        /// <summary>
        /// Builds a layout-only sample site under WorkPath's temp folder and returns the path of
        /// its index.html, or "" on error. It relies on WorkPath, which Load's PrepareWorkDirectory
        /// sets.
        /// </summary>
        public string CreateLayoutSite()
        {
            try
            {
                string TmpDir = System.IO.Path.Combine(WorkPath, Settings.TempDir);

                if (Directory.Exists(TmpDir) == false)
                {
                    Directory.CreateDirectory(TmpDir);
                }

                // Layout template files are refreshed before they are copied into the sample site.
                Layout.GetTemplateFiles();
                
                string DestDirMedia = System.IO.Path.Combine(TmpDir, Settings.DirSiteMedia);
                string DestDirJs = System.IO.Path.Combine(TmpDir, Settings.DirSiteJs);
                string DestDirCss = System.IO.Path.Combine(TmpDir, Settings.DirSiteCss);

                // The media, js and css subfolders are made inside the temp folder, where the page
                // and copied files expect them.
                MakeDirectory(TmpDir);
                MakeDirectory(DestDirMedia);
                MakeDirectory(DestDirJs);
                MakeDirectory(DestDirCss);

                CopyLayoutFilesTo(TmpDir, DestDirMedia);
                // Layout files are copied into the folders first, and then the page that
                // references them is written.
                return BuildLayoutPage(TmpDir, DestDirMedia);
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

            return "";
        }

        /// <summary>
        /// The page is written to the folder passed in, not to the project's WorkPath.
        /// </summary>
        string BuildLayoutPage(string SitePath, string SitePathMedia)
        {
            try
            {
                // The parser reads the layout template from the template's work folder. Each
                // placeholder below is replaced by a value from the layout's colors.
                clsTemplateParser cLayoutParser = new clsTemplateParser(System.IO.Path.Combine(Layout.TemplateLayoutTemplate.WorkPath, Layout.TemplateLayoutTemplate.TemplateFile));
                cLayoutParser.ReplacePlaceHolder("LAYOUT_BACKCOLOR", Layout.LayoutColor.XmlBackColor);

                cLayoutParser.ReplacePlaceHolder("LAYOUT_MAINTCOLOR", Layout.LayoutColor.XmlElementColor);
                cLayoutParser.ReplacePlaceHolder("LAYOUT_LINKCOLOR", Layout.LayoutColor.XmlLinkColor);
                cLayoutParser.ReplacePlaceHolder("LAYOUT_TEXTCOLOR", Layout.LayoutColor.XmlTextColor);

                // The text and title styles are built the same way and differ only in their
                // leading class selector. Both also carry the same rules for link states.
                string sTextStyle =
                    ".text {" +
                    "	background-color:" + Layout.LayoutColor.XmlBackColor + ";" +
                    "	color: " + Layout.LayoutColor.XmlTextColor + ";" +
                    "}" +
                    "a:link, a:visited, a:hover, a:active {" +
                    "color: " + Layout.LayoutColor.XmlLinkColor + ";" +
                    "text-decoration:none;" +
                    "background-color:" + Layout.LayoutColor.XmlLinkColor + "; padding:2px" +
                    Layout.LayoutColor.XmlLinkColor +
                    "}";

                cLayoutParser.ReplacePlaceHolder("LAYOUT_TEXTSTYLE", sTextStyle);

                string sTitleStyle =
                    ".title {" +
                    "	background-color:" + Layout.LayoutColor.XmlBackColor + ";" +
                    "	color: " + Layout.LayoutColor.XmlTextColor + ";" +
                    "}" +
                    "a:link, a:visited, a:hover, a:active {" +
                    "color: " + Layout.LayoutColor.XmlLinkColor + ";" +
                    "text-decoration:none;" +
                    "background-color:" + Layout.LayoutColor.XmlLinkColor + "; padding:2px" +
                    Layout.LayoutColor.XmlLinkColor +
                    "}";

                cLayoutParser.ReplacePlaceHolder("LAYOUT_TITLESTYLE", sTitleStyle);

                // The menu placeholder always gets this one fixed stylesheet name.
                cLayoutParser.ReplacePlaceHolder("MENU_JS_CSS", "RowColorsButtons.css");

                string FilePathHtml = System.IO.Path.Combine(SitePath, "index.html");
                string html = cLayoutParser.GeneratedContent;

                // ConvertString runs over the whole generated HTML before it is written. Each call
                // overwrites index.html in the given folder.
                html = Animations.TextFormatter.ConvertString(html);
                File.WriteAllText(FilePathHtml, html);

                return FilePathHtml;
            }
            catch (System.Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            return "";
        }
    }
}
