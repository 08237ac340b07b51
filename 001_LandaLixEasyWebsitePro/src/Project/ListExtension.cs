/*
 * Keeps four extension strings in one static list filled by the static constructor; GetExtensions
 * returns that same list, so edits through it reach all callers.
 */
using System.Collections.Generic;

namespace LandaLix.EasyWebsitePro.Project
{
    public static class ListExtension
    {
        static readonly List<string> extensions = new List<string>();

        static ListExtension()
        {
            extensions.Add("pdf");
            extensions.Add("x-shockwave-flash");
            extensions.Add("jpg");
            extensions.Add("wav");
        }

        public static IList<string> GetExtensions()
        {
            return extensions;
        }

    }
}
