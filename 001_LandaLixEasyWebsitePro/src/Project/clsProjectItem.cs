using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using LandaLix.EasyWebsitePro.Translation;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// Base of the project, its sections, pages, buttons and templates: names per language,
    /// change notices and XML files.
    /// </summary>
    public class clsProjectItem : INotifyPropertyChanged
    {
        private bool isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; } = "";

        public List<clsNames> Names { get; set; } = new List<clsNames>();

        [XmlIgnore]
        public string WorkPath { get; set; }

        [XmlIgnore]
        public string ProjectPath { get; set; }

        [XmlIgnore]
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; OnPropertyChanged("IsDirty"); }
        }

        /// <summary>
        /// The name in the Translator's language, else the first name, else "".
        /// </summary>
        [XmlIgnore]
        public string CurLangName
        {
            get
            {
                clsNames name = Names.Find(n => n.LangCode == Translator.GetLanguageCode());
                if (name == null && Names.Count > 0)
                {
                    name = Names[0];
                }
                return name == null ? "" : name.Name;
            }
        }

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// An empty property name tells every binding to read again.
        /// </summary>
        public void NotifyOnLoad()
        {
            OnPropertyChanged(string.Empty);
        }

        public void SaveAs(string path, Type type)
        {
            MakeDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(type).Serialize(writer, this);
            }
        }

        public object Load(string path, Type type)
        {
            using (FileStream reader = File.OpenRead(path))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// Creates the folder when it is missing.
        /// </summary>
        public void MakeDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                CreateDirectory(path);
            }
        }

        /// <summary>
        /// Creates the folder; throws when it can't be made.
        /// </summary>
        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// A work folder and its media folder.
        /// </summary>
        public void MakeWorkDirectory(string path)
        {
            MakeDirectory(Path.Combine(path, Tools.Settings.DirHTMLWorkMedia));
        }
    }

    public class clsNames
    {
        public string LangCode { get; set; } = "";
        public string Name { get; set; } = "";

        public void CopyFrom(clsNames source)
        {
            LangCode = source.LangCode;
            Name = source.Name;
        }
    }

    public class clsDescriptions
    {
        public string LangCode { get; set; } = "";
        public string Description { get; set; } = "";

        public void CopyFrom(clsDescriptions source)
        {
            LangCode = source.LangCode;
            Description = source.Description;
        }
    }
}
