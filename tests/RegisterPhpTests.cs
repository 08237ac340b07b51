/*
 * Runs RegisterPhp.exe under Mono with its registry redirected to a random temp folder, then
 * checks that the .php key got a text/html Content Type.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    public class RegisterPhpTests
    {
        [Fact]
        public void RegistersTheContentTypeOfPhp()
        {
            string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ProcessStartInfo info = new ProcessStartInfo("mono", "RegisterPhp.exe") { UseShellExecute = false };
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            // WaitForExit makes sure the registry files are written before they are read.
            Process.Start(info).WaitForExit();

            string values = File.ReadAllText(Path.Combine(registry, "ClassesRoot", ".php", "values.xml"));
            Assert.Contains("Content Type", values);
            Assert.Contains("text/html", values);
        }
    }
}
