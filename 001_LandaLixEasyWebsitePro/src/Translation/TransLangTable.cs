using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Translation
{
    /// <summary>
    /// The languages and their names in each other (Translations_ID_100_EN-EN.xml).
    /// </summary>
    [XmlRoot("TransLangTable")]
    public class TransLangTable
    {
        [XmlElement("TransLanguage")]
        public List<TransLanguage> TransLanguages { get; set; } = new List<TransLanguage>();

        /// <summary>
        /// Reads the table from path; null when the file is missing, unreadable or holds no language.
        /// </summary>
        public TransLangTable Load(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                using (FileStream stream = File.OpenRead(path))
                {
                    TransLangTable table = (TransLangTable)new XmlSerializer(typeof(TransLangTable)).Deserialize(stream);
                    return table.TransLanguages.Count > 0 ? table : null;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
                return null;
            }
        }

        public bool IsIncludedLanguageCode(string langCode)
        {
            return Find(langCode) != null;
        }

        /// <summary>
        /// The name of the language langCode in the language inLanguageCode, else its first name,
        /// else the code itself.
        /// </summary>
        public string GetLanguageName(string langCode, string inLanguageCode)
        {
            List<TransLangName> names = Find(langCode)?.TransLangNames ?? new List<TransLangName>();
            TransLangName name = names.Find(n => n.LangCode == inLanguageCode) ?? (names.Count > 0 ? names[0] : null);
            return name != null ? name.Name : langCode;
        }

        private TransLanguage Find(string langCode)
        {
            return TransLanguages.Find(l => string.Equals(l.LangCode, langCode, StringComparison.OrdinalIgnoreCase));
        }
    }
}
