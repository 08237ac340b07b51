using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The pages. Their content files and the project's media folder are this section's files.
    /// </summary>
    public class clsContent : clsSection
    {
        public ObservableCollection<clsPage> PageList { get; set; } = new ObservableCollection<clsPage>();

        protected override string[] OwnFiles()
        {
            List<string> files = new List<string> { Settings.DirHTMLWorkMedia };
            foreach (clsPage page in PageList)
            {
                files.Add(page.ContentFile);
            }
            return files.ToArray();
        }

        public override void CopyFilesToWorkDir(string workPath)
        {
            base.CopyFilesToWorkDir(workPath);
            foreach (clsPage page in PageList)
            {
                page.WorkPath = workPath;
            }
        }

        /// <summary>
        /// A page without a content file gets an empty one, so the site shows an empty page.
        /// </summary>
        public void PrepareContentTesting()
        {
            foreach (clsPage page in PageList)
            {
                if (!File.Exists(page.ContentFilePath))
                {
                    clsLogging.WriteLogString("Missing content file: " + page.ContentFilePath, clsLogging.LogLevel.Warning);
                    Directory.CreateDirectory(Path.GetDirectoryName(page.ContentFilePath));
                    File.WriteAllText(page.ContentFilePath, "");
                }
            }
        }

        /// <summary>
        /// The CSS files of the content editor's templates, "" when there are none.
        /// </summary>
        public string ReadEditorTemplatesCss()
        {
            string css = "";
            if (Directory.Exists(Settings.PathContentEditor))
            {
                foreach (string file in Directory.GetFiles(Settings.PathContentEditor, "*.css"))
                {
                    css += File.ReadAllText(file);
                }
            }
            return css;
        }

        public void GetTemplateFiles()
        {
            foreach (clsPage page in PageList)
            {
                GetFilesOf(page.TemplatePageMusic);
            }
        }
    }

    /// <summary>
    /// A page: its file is Name.Extension in the site; its content lies in ContentFile (relative to
    /// the work and the project folder).
    /// </summary>
    public class clsPage : clsProjectItem
    {
        public string Name { get; set; } = "";
        public string Extension { get; set; } = "html";
        public string Title { get; set; } = "";
        public string ContentFile { get; set; } = "";

        [XmlIgnore]
        public string ContentFilePath
        {
            get { return Path.Combine(WorkPath ?? "", ContentFile); }
        }

        [XmlIgnore]
        public clsTemplate TemplatePageMusic { get; set; }

        [XmlIgnore]
        public clsButtons ProjectButtons { get; set; }
    }
}
