/*
 * Holds the program's folders and file names as settable static properties, which are read
 * throughout the program.
 */
using System;
using System.IO;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Folders and names the program uses. Shipped data lies under the program's folder, user data
    /// under the user's application-data folder; every value can be set (tests use temp folders).
    /// </summary>
    public static class Settings
    {
        public static string PathApp { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Derived paths are computed once, when the class is first used, from the values above
        /// them. Setting PathApp later does not move PathResources, PathTemplates or
        /// StandardProjectFile, so a test that changes a root must also set the paths that depend
        /// on it.
        /// </summary>
        public static string PathResources { get; set; } = Path.Combine(PathApp, "resources");
        public static string PathTranslations { get; set; } = Path.Combine(PathApp, "translations");
        public static string PathTemplates { get; set; } = Path.Combine(PathApp, "templates");
        public static string PathContentEditor { get; set; } = Path.Combine(PathApp, "editor");
        /// <summary>
        /// Built from PathTemplates at start-up, giving templates/projects/Standard/Standard.ewp
        /// under the program folder.
        /// </summary>
        public static string StandardProjectFile { get; set; } = Path.Combine(PathTemplates, "projects", "Standard", "Standard.ewp");

        public static string PathUserData { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LandaLix", "EasyWebsitePro");
        /// <summary>
        /// The work, project settings and websites folders all sit under PathUserData and are
        /// likewise fixed at start-up.
        /// </summary>
        public static string PathWorkDir { get; set; } = Path.Combine(PathUserData, "work");
        public static string PathProjectSettings { get; set; } = Path.Combine(PathUserData, "projectsettings");
        public static string PathWebsites { get; set; } = Path.Combine(PathUserData, "websites");

        public static string ProjectFileExtension { get; set; } = ".ewp";
        public static string TempDir { get; set; } = "temp";
        /// <summary>
        /// DirSiteMedia names the media folder in the written site and in page links;
        /// DirHTMLWorkMedia names the one under a project's work folder. Both are "media" but are
        /// read separately.
        /// </summary>
        public static string DirSiteMedia { get; set; } = "media";
        public static string DirSiteJs { get; set; } = "js";
        public static string DirSiteCss { get; set; } = "css";
        public static string DirHTMLWorkMedia { get; set; } = "media";
        public static string LastDirHTMLWorkMedia { get; set; } = "media";
        public static string DirButtonPreview { get; set; } = "buttonpreview";
        public static string FileSiteLightbox { get; set; } = "lightbox.js";
        public static string FileWorkAddScriptPreview { get; set; } = "preview.html";
        public static string FileWorkPreview { get; set; } = "preview media";
        public static bool NewHakerlLogik { get; set; } = true;
    }
}
