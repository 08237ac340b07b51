/*
 * Writes and reads text items as a two-column UTF-8 CSV file, so that texts can be exported and
 * imported again. Write quotes every field, and Read undoes that with SplitRow.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LandaLix.EasyWebsitePro.EWP4;

namespace LandaLix.EasyWebsitePro.Translation
{
    /// <summary>
    /// Texts as CSV: one row per text, "Key","Data", each field quoted, quotes doubled.
    /// </summary>
    public static class TransCsv
    {
        public static void Write(string path, IEnumerable<clsTextImportItem> items)
        {
            // Quote doubles inner quotes, so He said "hi" is written as "He said ""hi""", and a
            // null key or text is written as "".
            File.WriteAllLines(path, items.Select(i => Quote(i.Key) + "," + Quote(i.Data)), Encoding.UTF8);
        }

        /// <summary>Reads the rows with a key; Index is the row's number.</summary>
        public static List<clsTextImportItem> Read(string path)
        {
            List<clsTextImportItem> items = new List<clsTextImportItem>();
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int row = 0; row < lines.Length; row++)
            {
                List<string> fields = SplitRow(lines[row]);
                // Rows with fewer than two fields or an empty key, such as blank lines, are
                // skipped but still counted, so Index is the zero-based line number in the file.
                // Fields after the second are ignored.
                if (fields.Count >= 2 && fields[0] != "")
                {
                    items.Add(new clsTextImportItem() { Key = fields[0], Data = fields[1], Index = row });
                }
            }
            return items;
        }

        private static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\"", "\"\"") + "\"";
        }

        private static List<string> SplitRow(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside quotes, a doubled quote is one literal quote. Any other quote opens or
                // closes quoting, and only commas outside quotes split fields, so "a,b","c""d"
                // gives a,b and c"d.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append(c);
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
