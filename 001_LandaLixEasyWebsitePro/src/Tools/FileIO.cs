using System;
using System.IO;

namespace LandaLix.EasyWebsitePro.Tools
{
    public static class FileIO
    {
        /// <summary>
        /// Creates a new, empty folder under the work folder and returns its path.
        /// </summary>
        public static string CreateTempDirectory()
        {
            string path = Path.Combine(Settings.PathWorkDir, Settings.TempDir, Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Copies a file, creating the target folder; an existing target is kept unless
        /// overWriteAllowed. Failures are logged with logText and give false.
        /// </summary>
        public static bool Copy(string source, string dest, bool overWriteAllowed, string logText)
        {
            try
            {
                if (File.Exists(dest) && !overWriteAllowed)
                {
                    return true;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(source, dest, overWriteAllowed);
                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLogString(logText, clsLogging.LogLevel.Warning);
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
            return false;
        }

        /// <summary>
        /// Deletes every file and folder inside path; the folder itself stays.
        /// </summary>
        public static void ClearDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
