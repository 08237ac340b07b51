using System.IO;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// Reads a template's HTML and replaces its placeholders (tags written literally in the file).
    /// </summary>
    public class clsTemplateParser
    {
        public string GeneratedContent { get; private set; }

        public clsTemplateParser(string path)
        {
            GeneratedContent = File.ReadAllText(path);
        }

        /// <summary>
        /// Replaces every occurrence of tag; returns how many there were.
        /// </summary>
        public int ReplacePlaceHolder(string tag, string value)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return 0;
            }
            string replaced = GeneratedContent.Replace(tag, "");
            int count = (GeneratedContent.Length - replaced.Length) / tag.Length;
            GeneratedContent = GeneratedContent.Replace(tag, value ?? "");
            return count;
        }

        /// <summary>
        /// A field of a group, written in the template as prefix + group + "." + name + "$",
        /// for example "$1Image.text$".
        /// </summary>
        public int ReplaceDynPlaceHolder(string prefix, string group, string name, string value)
        {
            return ReplacePlaceHolder(prefix + group + "." + name + "$", value);
        }
    }
}
