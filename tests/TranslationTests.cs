/*
 * Checks the language table, switching the static Translator between languages, and writing
 * missing keys and imported texts to a language file. It also covers the CSV text format and
 * reading indexed keys from EWP4 template text. Tests that switch the language restore English in
 * finally, and the Translator collection runs them alone so other tests see English.
 */
using System.Collections.Generic;
using System.IO;
using LandaLix.EasyWebsitePro.EWP4;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    /// <summary>The Translator is static: its tests run alone, so others see English.</summary>
    [CollectionDefinition("Translator", DisableParallelization = true)]
    public class TranslatorCollection
    {
    }

    [Collection("Translator")]
    public class TranslationTests
    {
        [Fact]
        public void LanguageTableLoadsAndNamesLanguages()
        {
            // Load returns the table itself, or null when the file is missing.
            TransLangTable table = new TransLangTable().Load(Path.Combine(Settings.PathTranslations, "Translations_ID_100_EN-EN.xml"));

            Assert.True(table.IsIncludedLanguageCode("it-IT"));
            // Only full codes such as it-IT count; ID is not one.
            Assert.False(table.IsIncludedLanguageCode("ID"));
            // Names are given in the second language; an unknown one falls back to English, and an
            // unknown code comes back as itself.
            Assert.Equal("German", table.GetLanguageName("de-DE", "en-EN"));
            Assert.Equal("Deutsch", table.GetLanguageName("de-DE", "de-DE"));
            Assert.Equal("German", table.GetLanguageName("de-DE", "xx-XX"));
            Assert.Equal("xx-XX", table.GetLanguageName("xx-XX", "en-EN"));
            Assert.Null(new TransLangTable().Load(Path.Combine(Settings.PathTranslations, "missing.xml")));
        }

        [Fact]
        public void SwitchingToAShippedLanguageGivesItsTextsElseTheKey()
        {
            try
            {
                Translator.SetLanguage("de-DE");
                Assert.Equal("de-DE", Translator.GetLanguageCode());
                Assert.Equal("Projekt", Translator.GetRegTranslation("Project"));
                // A missing translation returns the key unchanged.
                Assert.Equal("Load EWP4 template", Translator.GetRegTranslation("Load EWP4 template"));
                // Only text wrapped in [[ ]] is translated; plain text comes back as given.
                Assert.Equal("Projekt", Translator.TryTagTranslation("[[Project]]"));
                Assert.Equal("Project", Translator.TryTagTranslation("Project"));
            }
            finally
            {
                Translator.SetLanguage("en-EN");
            }
            Assert.Equal("Project", Translator.GetRegTranslation("Project"));
        }

        [Fact]
        public void GenRegKeysAndImportWriteTheLanguageFile()
        {
            string shipped = Settings.PathTranslations;
            // A random, empty translations folder means fr-FR has no shipped file and every key is
            // missing.
            Settings.PathTranslations = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                Translator.SetLanguage("fr-FR");
                Assert.Equal("Project", Translator.GetRegTranslation("Project"));
                // Only Project was looked up since the switch, so one missing key is written.
                Assert.Equal(1, Translator.WriteMissingKeys());
                Translator.ImportTexts(new[] { new clsTextImportItem() { Key = "Open", Data = "Ouvrir" } });

                // Loading fr-FR again reads the written file: the missing key Project plus the
                // imported Open.
                Translator.SetLanguage("fr-FR");
                Assert.Equal(2, Translator.GetTexts().Count);
                Assert.Equal("Ouvrir", Translator.GetRegTranslation("Open"));
            }
            finally
            {
                Settings.PathTranslations = shipped;
                Translator.SetLanguage("en-EN");
            }
        }

        [Fact]
        public void TextsWrittenAsCsvReadBackTheSame()
        {
            string path = Path.GetTempFileName();
            // The texts cover a trailing space, quotes, a comma and empty data.
            List<clsTextImportItem> texts = new List<clsTextImportItem>()
            {
                new clsTextImportItem() { Key = "Connecting... ", Data = "Verbinde... " },
                new clsTextImportItem() { Key = "Say \"Hi\", then go", Data = "" },
            };
            TransCsv.Write(path, texts);

            List<clsTextImportItem> read = TransCsv.Read(path);
            // Key and data joined with | compare both lists in order.
            Assert.Equal(texts.ConvertAll(t => t.Key + "|" + t.Data), read.ConvertAll(t => t.Key + "|" + t.Data));
        }

        [Fact]
        public void Ewp4TextReadsIndexedKeys()
        {
            // Both CRLF and LF split lines. The blank line and the line without = give no item,
            // and only the first = splits, so a=b stays data.
            List<clsTextImportItem> items = clsEwp4Template.ReadText("Title=My site\r\nPage[2]=Home\n\nButton[3][1]=a=b\nno key line");

            Assert.Equal(3, items.Count);
            // A missing index reads as -1; Button[3][1] fills both indexes.
            Assert.Equal(new[] { "Title", "-1", "-1", "My site" }, new[] { items[0].Key, items[0].Index.ToString(), items[0].Index2.ToString(), items[0].Data });
            Assert.Equal(new[] { "Page", "2", "-1", "Home" }, new[] { items[1].Key, items[1].Index.ToString(), items[1].Index2.ToString(), items[1].Data });
            Assert.Equal(new[] { "Button", "3", "1", "a=b" }, new[] { items[2].Key, items[2].Index.ToString(), items[2].Index2.ToString(), items[2].Data });
        }
    }
}
