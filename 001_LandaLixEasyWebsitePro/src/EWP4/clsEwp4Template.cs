/*
 * Parses template text line by line into clsTextImportItem records in input order, with a single
 * regex deciding which lines count and how they split.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LandaLix.EasyWebsitePro.EWP4
{
    /// <summary>
    /// Reads the template text of the older version (EWP4): lines Key=Data, Key[Index]=Data or
    /// Key[Index][Index2]=Data; other lines are skipped.
    /// </summary>
    public static class clsEwp4Template
    {
        /// <summary>
        /// Example: ' Color [2][5] = red' gives Key 'Color', Index 2, Index2 5 and Data ' red'.
        /// Data keeps everything after the first '=' untrimmed.
        /// </summary>
        private static readonly Regex line = new Regex(@"^\s*([^\[\]=]+?)\s*(?:\[(\d+)\])?\s*(?:\[(\d+)\])?\s*=(.*)$");

        public static List<clsTextImportItem> ReadText(string text)
        {
            List<clsTextImportItem> items = new List<clsTextImportItem>();
            foreach (string row in text.Replace("\r", "").Split('\n'))
            {
                Match m = line.Match(row);
                if (m.Success)
                {
                    // An absent index becomes -1, and an index with more digits than an int holds
                    // makes int.Parse throw.
                    items.Add(new clsTextImportItem()
                    {
                        Key = m.Groups[1].Value,
                        Data = m.Groups[4].Value,
                        Index = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : -1,
                        Index2 = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : -1
                    });
                }
            }
            return items;
        }
    }
}
