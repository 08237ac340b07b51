using System;
using System.Diagnostics;
using System.IO;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Calls into the system: opening files and pages, the installation id.
    /// </summary>
    public static class clsSystem
    {
        /// <summary>
        /// Opens a file or url with its registered program (shell start).
        /// </summary>
        /// <returns>false when the shell could not start it (logged)</returns>
        public static bool OpenFileExtern(string pathOrUrl)
        {
            try
            {
                Process.Start(pathOrUrl);
                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLogString("OpenFileExtern " + pathOrUrl + ": " + ex.Message, clsLogging.LogLevel.Warning);
                return false;
            }
        }

        /// <summary>
        /// Appends this installation's id to a url that already has a query part.
        /// </summary>
        public static string AppendIid(string url)
        {
            // made once, then kept in the user data folder
            string iidFile = Path.Combine(Settings.PathUserData, "iid.txt");
            if (!File.Exists(iidFile))
            {
                Directory.CreateDirectory(Settings.PathUserData);
                File.WriteAllText(iidFile, Guid.NewGuid().ToString("N"));
            }
            return url + "&iid=" + File.ReadAllText(iidFile).Trim();
        }
    }
}
