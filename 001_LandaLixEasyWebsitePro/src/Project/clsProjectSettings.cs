using System;
using System.Collections.Generic;
using System.IO;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// What the program keeps about a project outside its file, as folder/Id.xml (the recent
    /// list reads these).
    /// </summary>
    public class clsProjectSettings : clsProjectItem
    {
        public string ProjectFile { get; set; } = "";
        public string FilePath { get; set; } = "";
        public string Name { get; set; } = "";
        public DateTime SaveDate { get; set; }
        public List<int> Categories { get; set; } = new List<int>();
        public ProjectSettingsCreate ProjectSettingsCreate { get; set; } = new ProjectSettingsCreate();

        public void SaveAs(string folder, string id)
        {
            SaveAs(Path.Combine(folder, id + ".xml"), typeof(clsProjectSettings));
        }

        /// <summary>
        /// False when nothing is stored for this Id.
        /// </summary>
        public bool Load(string folder, string id)
        {
            string file = Path.Combine(folder, id + ".xml");
            if (!File.Exists(file))
            {
                return false;
            }
            clsProjectSettings loaded = (clsProjectSettings)Load(file, typeof(clsProjectSettings));
            ProjectFile = loaded.ProjectFile;
            FilePath = loaded.FilePath;
            Name = loaded.Name;
            SaveDate = loaded.SaveDate;
            Categories = loaded.Categories;
            ProjectSettingsCreate = loaded.ProjectSettingsCreate;
            return true;
        }
    }

    public class ProjectSettingsCreate
    {
        /// <summary>
        /// Stored as given; a relative folder lies under Settings.PathWebsites.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LocalFolder")]
        public string LocalFolderValue { get; set; } = "";

        [System.Xml.Serialization.XmlIgnore]
        public string LocalFolder
        {
            get { return Path.Combine(Settings.PathWebsites, LocalFolderValue); }
            set { LocalFolderValue = value; }
        }

        public bool RemoveUnusedFiles { get; set; }
    }
}
