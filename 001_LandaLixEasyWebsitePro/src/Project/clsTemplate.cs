using System.Collections.Generic;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// A template of the library: its folder (WorkPath; Id is the folder name), its HTML file
    /// (TemplateFile), its main media file (FileName, a sound for example) and the media files its
    /// HTML names by tag (FileNames).
    /// </summary>
    public class clsTemplate : clsProjectItem
    {
        public string TemplateFile { get; set; } = "";
        public string FileName { get; set; } = "";
        public List<clsFileNames> FileNames { get; set; } = new List<clsFileNames>();

        public List<string> MediaFiles()
        {
            List<string> files = FileNames.ConvertAll(f => f.FileName);
            if (FileName != "")
            {
                files.Add(FileName);
            }
            return files;
        }
    }

    public class clsTemplateButtonTemplate : clsTemplate
    {
    }

    /// <summary>
    /// A tag in the template's HTML and the media file it stands for.
    /// </summary>
    public class clsFileNames
    {
        public string TemplateTag { get; set; } = "";
        public string FileName { get; set; } = "";
    }

    public class clsCategory
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";

        [System.Xml.Serialization.XmlIgnore]
        public bool IsChecked { get; set; }

        public void CopyFrom(clsCategory source)
        {
            Id = source.Id;
            Name = source.Name;
            IsChecked = source.IsChecked;
        }
    }

    public class clsCategories
    {
        public List<clsCategory> Category { get; set; } = new List<clsCategory>();
    }
}
