/*
 * Holds the layout, logo and editor sections of a project. Only the saved template names and the
 * colours are serialised. The XmlIgnore template objects are filled from a template library by
 * AssignTemplates, which must run before GetTemplateFiles or page building, since those read the
 * objects. A name that is not found in the library leaves its object null.
 */
using System.Xml.Serialization;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// The layout: template, theme and image by their saved names, and the colours.
    /// </summary>
    public class clsLayout : clsSection
    {
        public string LayoutTemplate { get; set; } = "";
        public string LayoutTheme { get; set; } = "";
        public string LayoutImage { get; set; } = "";
        public LayoutColor LayoutColor { get; set; } = new LayoutColor();

        [XmlIgnore]
        public clsTemplate TemplateLayoutTemplate { get; set; }
        [XmlIgnore]
        public clsTemplate TemplateLayoutTheme { get; set; }
        [XmlIgnore]
        public clsTemplate TemplateLayoutImage { get; set; }

        public override void AssignTemplates(clsTemplateLibrary lib)
        {
            // Each name is looked up only in the list of its own kind, so a theme name that equals
            // a layout template's Id is not found here; an empty name gives null.
            TemplateLayoutTemplate = clsTemplateLibrary.Find(lib.ListTemplateLayoutTemplate, LayoutTemplate);
            TemplateLayoutTheme = clsTemplateLibrary.Find(lib.ListTemplateLayoutTheme, LayoutTheme);
            TemplateLayoutImage = clsTemplateLibrary.Find(lib.ListTemplateLayoutImage, LayoutImage);
        }

        public void GetTemplateFiles()
        {
            GetFilesOf(TemplateLayoutTemplate);
            GetFilesOf(TemplateLayoutTheme);
            GetFilesOf(TemplateLayoutImage);
        }
    }

    /// <summary>
    /// Colours as "#RRGGBB".
    /// </summary>
    public class LayoutColor
    {
        /// <summary>
        /// The defaults give a white background, black text and #336699 for the menu and other
        /// elements; BuildPage and CreateStylesContent place these strings into the page's CSS as
        /// they stand.
        /// </summary>
        public string XmlBackColor { get; set; } = "#FFFFFF";
        public string XmlElementColor { get; set; } = "#336699";
        public string XmlLinkColor { get; set; } = "#FFFFFF";
        public string XmlTextColor { get; set; } = "#000000";
    }

    public class clsLogo : clsSection
    {
        public string LogoTemplate { get; set; } = "";

        [XmlIgnore]
        public clsTemplate TemplateLogoTemplate { get; set; }

        public override void AssignTemplates(clsTemplateLibrary lib)
        {
            TemplateLogoTemplate = clsTemplateLibrary.Find(lib.ListTemplateLogoTemplate, LogoTemplate);
        }

        public void GetTemplateFiles()
        {
            GetFilesOf(TemplateLogoTemplate);
        }
    }

    public class clsEditor : clsSection
    {
        public string XmlBackColor { get; set; } = "#FFFFFF";
    }
}
