/*
 * Reads the shipped templates and project templates from a folder, one list per template kind, and
 * resolves saved template names against them. Load builds each list with LoadList, which makes a
 * template of every subfolder holding a template.xml and takes the folder's name as its Id. Find
 * then matches a saved name to that Id. The sections call Find from AssignTemplates with the list
 * of their own kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The shipped template library: folder/&lt;kind&gt;/&lt;Id&gt;/template.xml per template,
    /// folder/projects/&lt;name&gt;/*.ewp per project template, folder/categories.xml.
    /// </summary>
    public class clsTemplateLibrary
    {
        public List<clsProject> ListProjects { get; } = new List<clsProject>();
        public List<clsTemplate> ListTemplateLayoutTemplate { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateLayoutTheme { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateLayoutImage { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateLogoTemplate { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateButtonSound { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateIntroTemplate { get; private set; } = new List<clsTemplate>();
        public List<clsTemplate> ListTemplateIntroSound { get; private set; } = new List<clsTemplate>();
        public List<clsTemplateButtonTemplate> ListTemplateButtonTemplate { get; private set; } = new List<clsTemplateButtonTemplate>();
        public clsCategories TemplateCategories { get; private set; } = new clsCategories();

        public static clsTemplateLibrary Load(string folder)
        {
            // The lists start empty, so a missing folder or a missing kind folder gives empty
            // lists rather than null.
            clsTemplateLibrary lib = new clsTemplateLibrary();
            // One try covers every step. A failure, such as an unreadable categories.xml, is
            // logged, and Load returns the library with the lists read so far; categories keep
            // their default and the project list stays empty.
            try
            {
                lib.ListTemplateLayoutTemplate = LoadList<clsTemplate>(folder, "layouttemplate");
                lib.ListTemplateLayoutTheme = LoadList<clsTemplate>(folder, "layouttheme");
                lib.ListTemplateLayoutImage = LoadList<clsTemplate>(folder, "layoutimage");
                lib.ListTemplateLogoTemplate = LoadList<clsTemplate>(folder, "logotemplate");
                lib.ListTemplateButtonSound = LoadList<clsTemplate>(folder, "buttonsound");
                lib.ListTemplateIntroTemplate = LoadList<clsTemplate>(folder, "introtemplate");
                lib.ListTemplateIntroSound = LoadList<clsTemplate>(folder, "introsound");
                lib.ListTemplateButtonTemplate = LoadList<clsTemplateButtonTemplate>(folder, "buttontemplate");

                string categories = Path.Combine(folder, "categories.xml");
                if (File.Exists(categories))
                {
                    using (FileStream reader = File.OpenRead(categories))
                    {
                        lib.TemplateCategories = (clsCategories)new XmlSerializer(typeof(clsCategories)).Deserialize(reader);
                    }
                }

                string projects = Path.Combine(folder, "projects");
                if (Directory.Exists(projects))
                {
                    foreach (string file in Directory.GetFiles(projects, "*" + Settings.ProjectFileExtension, SearchOption.AllDirectories))
                    {
                        // The header alone (the sections are not in the project file), with its
                        // ProjectType, which LoadHeader leaves out.
                        clsProject project = (clsProject)new clsProject().Load(file, typeof(clsProject));
                        // ProjectPath records which file each listed project came from; the search
                        // covers all subfolders of projects.
                        project.ProjectPath = file;
                        lib.ListProjects.Add(project);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            return lib;
        }

        static List<T> LoadList<T>(string folder, string kind) where T : clsTemplate
        {
            List<T> list = new List<T>();
            string kindFolder = Path.Combine(folder, kind);
            if (!Directory.Exists(kindFolder))
            {
                return list;
            }
            string[] dirs = Directory.GetDirectories(kindFolder);
            // Sorted ordinally so that the lists come out in the same order everywhere; for
            // example, "B" sorts before "a" because uppercase letters come first.
            Array.Sort(dirs, StringComparer.Ordinal);
            foreach (string dir in dirs)
            {
                string file = Path.Combine(dir, "template.xml");
                if (File.Exists(file))
                {
                    // The XML is read as T, so buttontemplate folders yield
                    // clsTemplateButtonTemplate objects. Id and WorkPath are then set from the
                    // folder, overriding anything loaded from the file, since Find matches saved
                    // names against the folder name.
                    T template = (T)new clsTemplate().Load(file, typeof(T));
                    template.Id = Path.GetFileName(dir);
                    template.WorkPath = dir;
                    list.Add(template);
                }
            }
            return list;
        }

        /// <summary>
        /// The template saved under this name (its Id); null for "" or an unknown name.
        /// </summary>
        public static T Find<T>(List<T> list, string name) where T : clsTemplate
        {
            // Id is compared exactly, including case. With several matches, the first one in the
            // sorted list wins, and no match also gives null.
            return string.IsNullOrEmpty(name) ? null : list.Find(t => t.Id == name);
        }
    }
}
