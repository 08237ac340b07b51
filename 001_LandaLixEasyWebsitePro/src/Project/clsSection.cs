using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// A project section: its own XML file beside the project file (Standard.ewp ->
    /// Standard.layout.xml), and its own files copied between work and project folder.
    /// </summary>
    public class clsSection : clsProjectItem
    {
        string SectionFile(string projectPath)
        {
            return Path.ChangeExtension(projectPath, "." + GetType().Name.Substring(3).ToLower() + ".xml");
        }

        public void SaveAs(string projectPath)
        {
            ProjectPath = projectPath;
            SaveAs(SectionFile(projectPath), GetType());
        }

        /// <summary>
        /// Takes every saved property of the file; a missing file keeps the defaults.
        /// </summary>
        public void Load(string projectPath)
        {
            ProjectPath = projectPath;
            string file = SectionFile(projectPath);
            if (!File.Exists(file))
            {
                return;
            }
            object loaded = Load(file, GetType());
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.CanRead && p.CanWrite && !p.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    p.SetValue(this, p.GetValue(loaded, null), null);
                }
            }
        }

        /// <summary>
        /// This section's own files (a folder stands for all files in it), relative to the work
        /// and the project folder.
        /// </summary>
        protected virtual string[] OwnFiles()
        {
            return new string[0];
        }

        /// <summary>
        /// Finds the section's template objects by their saved names.
        /// </summary>
        public virtual void AssignTemplates(clsTemplateLibrary lib)
        {
        }

        public void AssignTemplates(ApplicationPresenter ap)
        {
            AssignTemplates(ap.Library);
        }

        public void CopyFilesToProjectDir()
        {
            CopyFiles(WorkPath, Path.GetDirectoryName(ProjectPath));
        }

        public virtual void CopyFilesToWorkDir(string workPath)
        {
            WorkPath = workPath;
            CopyFiles(Path.GetDirectoryName(ProjectPath), workPath);
        }

        public void CopyFilesToWorkDir(string workPath, ApplicationPresenter ap)
        {
            CopyFilesToWorkDir(workPath);
        }

        void CopyFiles(string from, string to)
        {
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to) || Path.GetFullPath(from) == Path.GetFullPath(to))
            {
                return;
            }
            foreach (string rel in OwnFiles())
            {
                string source = Path.Combine(from, rel);
                string[] files = Directory.Exists(source) ? Directory.GetFiles(source, "*.*", SearchOption.AllDirectories) : new[] { source };
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        FileIO.Copy(file, Path.Combine(to, file.Substring(from.Length).TrimStart('\\', '/')), true, "Copy project file");
                    }
                }
            }
        }

        /// <summary>
        /// Copies a template's media (its FileName and FileNames) into the work media folder.
        /// </summary>
        protected void GetFilesOf(clsTemplate template)
        {
            if (template == null || WorkPath == null)
            {
                return;
            }
            foreach (string name in template.MediaFiles())
            {
                FileIO.Copy(Path.Combine(template.WorkPath, name), Path.Combine(WorkPath, Settings.DirHTMLWorkMedia, name), true, "Copy template file");
            }
        }
    }
}
