using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LandaLix.EasyWebsitePro.EWP4;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Translation
{
    /// <summary>
    /// The texts of the current language, keyed by their English text. A language's file is
    /// Translations_ID_200_XX-YY.xml in Settings.PathTranslations; English needs none.
    /// </summary>
    public static class Translator
    {
        private static string languageCode = "en-EN";
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>Keys asked for that the current language lacks; GenRegKeys writes them.</summary>
        private static List<string> missingKeys = new List<string>();

        public static string GetLanguageCode()
        {
            return languageCode;
        }

        public static string GetLanguageFile(string langCode)
        {
            return Path.Combine(Settings.PathTranslations, "Translations_ID_200_" + langCode.ToUpperInvariant() + ".xml");
        }

        /// <summary>
        /// Makes langCode the current language and loads its texts (none without a file).
        /// </summary>
        public static void SetLanguage(string langCode)
        {
            languageCode = langCode;
            texts = new Dictionary<string, string>();
            missingKeys.Clear();
            try
            {
                string path = GetLanguageFile(langCode);
                if (File.Exists(path))
                {
                    foreach (XElement text in XDocument.Load(path).Root.Elements("Text"))
                    {
                        texts[(string)text.Attribute("Key")] = (string)text.Attribute("Value");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// The current language's text for the English text, else the English text.
        /// </summary>
        public static string GetRegTranslation(string text)
        {
            string result;
            if (texts.TryGetValue(text, out result) && !string.IsNullOrEmpty(result))
            {
                return result;
            }
            if (!texts.ContainsKey(text) && !missingKeys.Contains(text))
            {
                missingKeys.Add(text);
            }
            return text;
        }

        /// <summary>
        /// A text tagged as [[English text]] gives its translation; any other text stays as it is.
        /// </summary>
        public static string TryTagTranslation(string text)
        {
            if (text != null && text.Length >= 4 && text.StartsWith("[[") && text.EndsWith("]]"))
            {
                return GetRegTranslation(text.Substring(2, text.Length - 4));
            }
            return text;
        }

        /// <summary>The current language's texts (Key = English text, Data = translation).</summary>
        public static List<clsTextImportItem> GetTexts()
        {
            return texts.Select(t => new clsTextImportItem() { Key = t.Key, Data = t.Value }).ToList();
        }

        /// <summary>Takes the items' texts into the current language and writes its file.</summary>
        public static bool ImportTexts(IEnumerable<clsTextImportItem> items)
        {
            foreach (clsTextImportItem item in items)
            {
                texts[item.Key] = item.Data;
                missingKeys.Remove(item.Key);
            }
            return Save();
        }

        /// <summary>
        /// Writes the keys asked for that the current language lacks into its file, with the
        /// English text as their text until translated; returns how many.
        /// </summary>
        public static int WriteMissingKeys()
        {
            int count = missingKeys.Count;
            return ImportTexts(missingKeys.Select(k => new clsTextImportItem() { Key = k, Data = k }).ToList()) ? count : 0;
        }

        private static bool Save()
        {
            try
            {
                Directory.CreateDirectory(Settings.PathTranslations);
                new XElement("Texts", new XAttribute("LangCode", languageCode),
                    texts.Select(t => new XElement("Text", new XAttribute("Key", t.Key), new XAttribute("Value", t.Value ?? ""))))
                    .Save(GetLanguageFile(languageCode));
                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
                return false;
            }
        }
    }
}
