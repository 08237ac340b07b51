/*
 * Checks how help links are built and that the licence stays fixed at the trial edition. The help
 * test points Settings.PathUserData at a fresh folder, so the installation id kept there is new,
 * and it restores the folder in finally. The UserData collection keeps such tests from running at
 * the same time.
 */
using System;
using System.IO;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    /// <summary>These tests point Settings.PathUserData at a temp folder: they run alone.</summary>
    [CollectionDefinition("UserData", DisableParallelization = true)]
    public class UserDataCollection
    {
    }

    [Collection("UserData")]
    public class HelpLicenseTests
    {
        [Fact]
        public void HelpUrlJoinsItsPartsAndCarriesTheInstallationId()
        {
            string saved = Settings.PathUserData;
            Settings.PathUserData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                string url = clsHelpManager.MakeHelpUrl(HelpTopic.EWP_Extras_Metatags, HelpGroup.Reference);
                // MakeHelpUrl has stored the installation id in iid.txt of the user data folder;
                // reading it back gives the value the URL must end with.
                string iid = File.ReadAllText(Path.Combine(Settings.PathUserData, "iid.txt"));
                Assert.EndsWith("?", Web.webpage_helpbase);
                // Topic EWP_Extras_Metatags is written as 2 and group Reference as 1, after the
                // language code.
                Assert.Equal(Web.webpage_helpbase + Translator.GetLanguageCode() + Web.webpage_help_1 + "2" + Web.webpage_help_2 + "1&iid=" + iid, url);

                // With a statistic group: group, version and edition follow, and the id stays the same.
                Version ver = typeof(clsHelpManager).Assembly.GetName().Version;
                string stats = clsHelpManager.MakeHelpUrl(HelpTopic.None, HelpGroup.Help, StatisticGroup.Tutorials);
                // The version is Major.Minor.Build with a two-digit minor and build, so 5.3.7
                // would read 5.03.07; the edition is the licence type as a number.
                Assert.Contains(Web.webpage_help_2 + "0" + Web.webpage_stats + "1" + Web.webpage_prodver + ver.Major + "." + ver.Minor.ToString("00") + "." + ver.Build.ToString("00")
                    + Web.webpage_edition + (int)clsLicenseManager.LicenseType.Trial + "&iid=" + iid, stats);
                Assert.DoesNotContain(Web.webpage_stats, url);

                // Another installation (user data folder) gets its own id.
                Settings.PathUserData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // The new folder has no iid.txt yet, so a fresh id is made and the URL differs.
                Assert.NotEqual(url, clsHelpManager.MakeHelpUrl(HelpTopic.EWP_Extras_Metatags, HelpGroup.Reference));
            }
            finally
            {
                Settings.PathUserData = saved;
            }
        }

        [Fact]
        public void LicenceRefusesAnEditionChangeAndGrantsNoPermission()
        {
            Assert.Equal(clsLicenseManager.LicenseType.Trial, clsLicenseManager.CurrentLicenseType);
            // Every edition other than the current Trial is refused with
            // InvalidOperationException.
            foreach (clsLicenseManager.LicenseType type in new[] { clsLicenseManager.LicenseType.SE_PC_Praxis, clsLicenseManager.LicenseType.Premium, clsLicenseManager.LicenseType.Unlimited })
                Assert.Throws<InvalidOperationException>(() => clsLicenseManager.SetLicenseType(type));
            clsLicenseManager.SetLicenseType(clsLicenseManager.LicenseType.Trial); // no change: allowed
            Assert.Equal(clsLicenseManager.LicenseType.Trial, clsLicenseManager.CurrentLicenseType);
            // The trial grants no puzzle permission, has an empty puzzle and links to the plain
            // buy-now page.
            Assert.False(clsLicenseManager.HasPermission(clsLicenseManager.LicensePermission.UsePuzzle));
            Assert.Equal("", clsLicenseManager.Puzzle);
            Assert.Equal(Web.webpage_buynow, clsLicenseManager.GetBuyNowLink());
        }
    }
}
