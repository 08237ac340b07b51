using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The menu: one button per entry, each linking to a page.
    /// </summary>
    public class clsButtons : clsSection
    {
        public ObservableCollection<clsButton> ButtonList { get; set; } = new ObservableCollection<clsButton>();

        /// <summary>
        /// The layout whose menu set the buttons use.
        /// </summary>
        public string MenuSet { get; set; } = "";

        public void InitButtonMenuSet(string layoutTemplate)
        {
            MenuSet = layoutTemplate;
        }

        public override void AssignTemplates(clsTemplateLibrary lib)
        {
            foreach (clsButton button in ButtonList)
            {
                button.TemplateButtonTemplate = clsTemplateLibrary.Find(lib.ListTemplateButtonTemplate, button.ButtonTemplate);
                button.TemplateButtonSound = clsTemplateLibrary.Find(lib.ListTemplateButtonSound, button.ButtonSound);
            }
        }

        public override void CopyFilesToWorkDir(string workPath)
        {
            base.CopyFilesToWorkDir(workPath);
            foreach (clsButton button in ButtonList)
            {
                button.WorkPath = workPath;
            }
        }

        public void GetTemplateFiles()
        {
            foreach (clsButton button in ButtonList)
            {
                GetFilesOf(button.TemplateButtonTemplate);
                GetFilesOf(button.TemplateButtonSound);
            }
        }
    }

    public class clsButton : clsProjectItem
    {
        private bool hasTemplate;

        public string Text { get; set; } = "";

        /// <summary>
        /// Name (Id) of the button template; "" for the default background.
        /// </summary>
        public string ButtonTemplate { get; set; } = "";

        public bool HasTemplate
        {
            get { return hasTemplate; }
            set { hasTemplate = value; OnPropertyChanged("HasTemplate"); }
        }

        public string ButtonSound { get; set; } = "";
        public clsButtonHyperlink ButtonHyperlink { get; set; } = new clsButtonHyperlink();

        [XmlIgnore]
        public clsTemplateButtonTemplate TemplateButtonTemplate { get; set; }
        [XmlIgnore]
        public clsTemplate TemplateButtonSound { get; set; }
    }

    /// <summary>
    /// The page a button links to, by the page's Id.
    /// </summary>
    public class clsButtonHyperlink
    {
        public string IdContent { get; set; } = "";
    }
}
