using System.Collections.Generic;
using System.Xml.Serialization;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The intro page: its Type names the intro template ("Hacker", ...), and it jumps to a page.
    /// </summary>
    public class clsIntro : clsSection
    {
        public string Type { get; set; } = "";
        public string JumpPageId { get; set; } = "";
        public int JumpDuration { get; set; } = 5;
        public string XmlBackColor { get; set; } = "#FFFFFF";
        public string SoundTemplate { get; set; } = "";
        public bool SkipButton { get; set; } = true;
        public IntroImage IntroImage { get; set; } = new IntroImage();
        public IntroText IntroText { get; set; } = new IntroText();

        [XmlIgnore]
        public bool HasSound
        {
            get { return TemplateIntroSound != null; }
        }

        [XmlIgnore]
        public clsTemplate TemplateIntroTemplate { get; set; }
        [XmlIgnore]
        public clsTemplate TemplateIntroSound { get; set; }

        public override void AssignTemplates(clsTemplateLibrary lib)
        {
            TemplateIntroTemplate = clsTemplateLibrary.Find(lib.ListTemplateIntroTemplate, Type);
            TemplateIntroSound = clsTemplateLibrary.Find(lib.ListTemplateIntroSound, SoundTemplate);
        }

        public void GetTemplateFiles()
        {
            GetFilesOf(TemplateIntroTemplate);
            GetFilesOf(TemplateIntroSound);
        }
    }

    /// <summary>
    /// An image of the project's media folder.
    /// </summary>
    public class IntroImage
    {
        public string FileName { get; set; } = "";
    }

    public class IntroText
    {
        public List<clsDynamicField> DynamicField { get; set; } = new List<clsDynamicField>();
    }

    /// <summary>
    /// A value the intro template shows in its field of this name.
    /// </summary>
    public class clsDynamicField
    {
        public string Name { get; set; } = "";
        public string Value { get; set; } = "";
    }
}
