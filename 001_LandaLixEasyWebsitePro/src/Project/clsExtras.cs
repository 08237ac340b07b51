using System.IO;
using System.Xml.Serialization;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// Extras: a style sheet of the user's own for the site.
    /// </summary>
    public class clsExtras : clsSection
    {
        public bool HasCSS { get; set; }
        public CSS CSS { get; set; } = new CSS();

        protected override string[] OwnFiles()
        {
            return HasCSS ? new[] { CSS.FileName } : new string[0];
        }

        public override void CopyFilesToWorkDir(string workPath)
        {
            base.CopyFilesToWorkDir(workPath);
            CSS.WorkPath = workPath;
        }
    }

    /// <summary>
    /// The style sheet FileName in the work folder WorkPath.
    /// </summary>
    public class CSS
    {
        public string FileName { get; set; } = "extras.css";

        [XmlIgnore]
        public string WorkPath { get; set; } = "";
    }
}
