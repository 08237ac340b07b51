/*
 * Maps the .php extension under HKEY_CLASSES_ROOT to content type text/html, creating the key when
 * absent and reporting write failures on stderr.
 */
using System;
using Microsoft.Win32;

namespace RegisterPhp
{
    class Program
    {
        static void Main(string[] args)
        {
            var key = Registry.ClassesRoot.OpenSubKey(".php", true) ?? Registry.ClassesRoot.CreateSubKey(".php");
            try
            {
                key?.SetValue("Content Type", "text/html");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                // A nonzero exit code lets callers detect that the write failed.
                Environment.ExitCode = 1;
            }
        }
    }
}
