/*
 * Builds websites from the standard project, freshly loaded for each test into temp folders. The
 * checks cover the written pages, intro, media and site map, the case without an intro, a
 * single-page build, a build into an unwritable folder and the preview pages. The last test covers
 * the template parser's placeholder rules and the text formatting helpers.
 */
using System.IO;
using System.Linq;
using Animations;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    /// <summary>
    /// Shares the Project collection because it also rewrites the Settings folders.
    /// </summary>
    [Collection("Project")]
    public class WebsiteTests
    {
        readonly clsProject project;
        /// <summary>
        /// Only the parent temp folder exists; CreateWebsite makes site itself.
        /// </summary>
        readonly string site = Path.Combine(StandardProject.NewTemp(), "site");

        public WebsiteTests()
        {
            StandardProject.UseTempUserData();
            project = StandardProject.Load(Settings.StandardProjectFile);
        }

        string Read(string name)
        {
            return File.ReadAllText(Path.Combine(site, name));
        }

        [Fact]
        public void CreateWebsiteWritesPagesIntroMediaAndSiteMap()
        {
            // A null page builds every page; true means the build succeeded.
            Assert.True(project.CreateWebsite(site, false, null, true));

            foreach (string page in new[] { "home.html", "about.html" })
            {
                string html = Read(page);
                // Each page carries the layout color, the title style and a styled link for every
                // button.
                Assert.Contains("#336699", html);
                Assert.Contains(".title { background-color: #F0F0F0;", html);
                Assert.Contains("href=\"home.html\" style", html);
                Assert.Contains("href=\"about.html\" style", html);
                Assert.Contains(">About</a>", html);
            }
            Assert.Contains("This is the home page", Read("home.html"));
            Assert.Contains("<div class=\"title\">About me</div>", Read("about.html"));
            string intro = Read("index.html");
            // The intro is written as index.html and moves on to home.html after the timeout.
            Assert.Contains("NextPage=\"home.html\"", intro);
            Assert.Contains("NextPageTimeout=5", intro);
            // The intro text is stored in its UTF-8 hex form.
            Assert.Contains(TextFormatter.ConvertString2Utf8Hex_UTF8("Welcome to my website..."), intro);
            Assert.True(File.Exists(Path.Combine(site, "media", "welcome.png")));
            string map = Read("sitemap.xml");
            Assert.Contains("<loc>home.html</loc>", map);
            Assert.Contains("<loc>about.html</loc>", map);
        }

        [Fact]
        public void WithoutTheHackerIntroTheFirstPageIsIndexAndNamesAreMadeUnique()
        {
            // Clearing the intro type drops the intro page, so the first page takes index.html.
            project.Intro.Type = "";
            // Home differs from home only in case, so the second page is written as Home_2.html.
            project.Content.PageList[1].Name = "Home";
            // A button without a template is written as a plain link with no style attribute.
            project.Buttons.ButtonList[1].HasTemplate = false;

            Assert.True(project.CreateWebsite(site, false, null, false));

            Assert.Contains("This is the home page", Read("index.html"));
            Assert.Contains("About me", Read("Home_2.html"));
            Assert.Contains("href=\"Home_2.html\">About</a>", Read("home.html"));
        }

        [Fact]
        public void SinglePageWritesOnlyThatPage()
        {
            // Given a page, only that page and the site map are written, and no media files are
            // copied.
            Assert.True(project.CreateWebsite(site, false, project.Content.PageList[1], false));

            Assert.Equal(new[] { "about.html", "sitemap.xml" }, Directory.GetFiles(site).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Empty(Directory.GetFiles(Path.Combine(site, "media")));
        }

        [Fact]
        public void CreateWebsiteIntoAFolderThatCantBeWrittenFails()
        {
            // A file named like the site folder makes the sub folder impossible to create.
            File.WriteAllText(site, "a file, not a folder");

            Assert.False(project.CreateWebsite(Path.Combine(site, "sub"), false, null, false));
            Assert.False(clsProjectManager.CreatingWebsite); // else the next Load waits forever
        }

        [Fact]
        public void PreviewsWriteTheirPages()
        {
            string layout = project.CreateLayoutSite();
            Assert.Contains("#336699", File.ReadAllText(layout));
            Assert.Contains(".title { background-color: #F0F0F0;", File.ReadAllText(layout));

            // The content preview copies the page's media next to it.
            string content = project.CreateContentPreview(project.Content.PageList[0].ContentFilePath);
            Assert.Contains("This is the home page", File.ReadAllText(content));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(content), "media", "welcome.png")));

            clsButton button = project.Buttons.ButtonList[1];
            string preview = project.MakeButtonPreview(StandardProject.NewTemp(), button, button, StandardProject.Library.ListTemplateButtonTemplate[0]);
            Assert.Contains("class=\"ewp-button\" href=\"#\"", File.ReadAllText(preview));
            Assert.Contains(">About</a>", File.ReadAllText(preview));
            // A path containing a NUL character is invalid, so the preview returns an empty
            // string.
            Assert.Equal("", project.MakeButtonPreview(site + "\0", button, button, null));
        }

        [Fact]
        public void ParserAndFormatterRules()
        {
            string file = Path.Combine(StandardProject.NewTemp(), "t.html");
            File.WriteAllText(file, "A $x$ B $x$ $1Image.text$");
            clsTemplateParser parser = new clsTemplateParser(file);

            // ReplacePlaceHolder returns how many times the text was replaced: twice for $x$, none
            // for $y$.
            Assert.Equal(2, parser.ReplacePlaceHolder("$x$", "1"));
            Assert.Equal(0, parser.ReplacePlaceHolder("$y$", "1"));
            // The dynamic placeholder is the prefix, name, a dot, the field and a closing $, here
            // $1Image.text$.
            Assert.Equal(1, parser.ReplaceDynPlaceHolder("$1", "Image", "text", "t"));
            Assert.Equal("A 1 B 1 t", parser.GeneratedContent);
            // Non-ASCII characters become numeric HTML entities: ä is 228.
            Assert.Equal("&#228;b", TextFormatter.ConvertString("äb"));
            // ä is the UTF-8 bytes C3 A4, each written as %XX.
            Assert.Equal("%C3%A4", TextFormatter.ConvertString2Utf8Hex_UTF8("ä"));
            // Line breaks and the indentation after them collapse to one space.
            Assert.Equal("a(); b();", TextFormatter.ProcessedJsScriptCode("a();\r\n   b();"));
        }
    }
}
