/*
 * Hashes text with MD5 and returns the digest as hexadecimal text.
 */
using System.Security.Cryptography;
using System.Text;

namespace LandaLix.EasyWebsitePro.Tools
{
    public static class clsCrypt
    {
        /// <summary>
        /// MD5 digest of the UTF-8 text as 32 hex digits.
        /// </summary>
        public static string MD5(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    // "X2" writes each of the 16 bytes as two uppercase hex digits, for example 10
                    // as "0A", so the result is always 32 characters long.
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
