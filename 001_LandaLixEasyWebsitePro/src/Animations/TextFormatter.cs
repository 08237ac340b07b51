using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Animations
{
    /// <summary>
    /// The encodings the generated pages need.
    /// </summary>
    public static class TextFormatter
    {
        /// <summary>
        /// Text for the page file: every character beyond ASCII as an HTML character reference.
        /// </summary>
        public static string ConvertString(string text)
        {
            return string.Concat(text.Select(c => c > 127 ? "&#" + (int)c + ";" : c.ToString()));
        }

        /// <summary>
        /// The UTF-8 bytes as %XX, which a script reads back with decodeURIComponent.
        /// </summary>
        public static string ConvertString2Utf8Hex_UTF8(string text)
        {
            return string.Concat(Encoding.UTF8.GetBytes(text ?? "").Select(b => "%" + b.ToString("X2")));
        }

        /// <summary>
        /// Script code on one line: line breaks and the indentation around them become one space.
        /// </summary>
        public static string ProcessedJsScriptCode(string code)
        {
            return Regex.Replace(code, @"\s*[\r\n]+\s*", " ");
        }
    }
}
