/*
 * Checks two helpers: image scaling that keeps the aspect ratio, and the upload progress texts of
 * an FTP task result. The progress texts format byte counts and switch to a connecting message.
 * That message comes from the static Translator, so these tests join the Translator collection and
 * run alone with the translation tests.
 */
using System.Globalization;
using System.Threading;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using LandaLix.EasyWebsitePro.Utilities;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    [Collection("Translator")]
    public class ComponentTests
    {
        [Fact]
        public void KeepImagePropsScalesByTheSideThatOvershootsMore()
        {
            // The width ratio 1600/800 = 2 beats the height ratio 900/600 = 1.5, so both sides are
            // divided by 2: 800 by 450.
            Assert.Equal(new[] { 800, 450 }, ImageUtilities.keepImageProps(1600, 900, 800, 600));
            // Here the height overshoots more (1600/600), so the width becomes 900*600/1600 =
            // 337.5, cut to 337.
            Assert.Equal(new[] { 337, 600 }, ImageUtilities.keepImageProps(900, 1600, 800, 600));
            Assert.Equal(new[] { 800, 300 }, ImageUtilities.keepImageProps(800, 300, 800, 600));
            // A smaller image keeps its size.
            Assert.Equal(new[] { 400, 300 }, ImageUtilities.keepImageProps(400, 300, 800, 600));
        }

        [Fact]
        public void UploadProgressShowsPercentAndDataVolume()
        {
            // Invariant culture makes the decimal separator a dot, as the expected strings need.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            clsFTPTaskResult result = new clsFTPTaskResult { TotalBytes = 2048, WrittenBytes = 512 };
            Assert.Equal("25.0%", result.PercentCompletedString);
            result.TotalBytes = 0;
            // 512 of 2048 is 25.0%; a zero total shows 0.0% instead of dividing by zero.
            Assert.Equal("0.0%", result.PercentCompletedString);

            result.CurrentAction = "index.html";
            result.CurrentActionTotalBytes = 5242880;
            result.CurrentActionWrittenBytes = 1536;
            // 1536 bytes is 1.5 KBytes, and 5242880 is 5*1024*1024, so 5.0 MBytes; below 1024 the
            // count stays in plain Bytes.
            Assert.Equal("index.html  1.5 KBytes/5.0 MBytes.", result.CurrentActionState);
            result.CurrentActionWrittenBytes = 900;
            Assert.Equal("index.html  900 Bytes/5.0 MBytes.", result.CurrentActionState);

            // Connecting with no file total yet: the connecting text replaces the action.
            result.Reset();
            result.IsConnecting = true;
            Assert.Equal(Translator.GetRegTranslation("Connecting... "), result.CurrentActionState);
            Assert.Equal("0.0%", result.PercentCompletedString);
            result.CurrentActionWrittenBytes = 1; // the first bytes end the connecting
            // After Reset there is no action name or total left, so the state is empty once
            // connecting ends.
            Assert.Equal("", result.CurrentActionState);
        }
    }
}
