/*
 * Loads the shipped standard project section by section into a temporary work folder and checks
 * what it holds. It also checks that Save As writes a copy that loads back the same, and that a
 * failed save keeps the unsaved flag. Further tests cover project settings, new ids and copied
 * properties. StandardProject repeats the loading steps and gives each test fresh temp folders.
 * Those folders live in the static Settings paths, so the Project collection runs these tests one
 * after another.
 */
using System.IO;
using System.Linq;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using Xunit;

namespace LandaLix.EasyWebsitePro.Tests
{
    /// <summary>The shipped standard project, loaded by the steps of clsProject.Load without its presenter.</summary>
    static class StandardProject
    {
        /// <summary>
        /// Loaded once and shared by every test; template assignment and button previews read from
        /// it.
        /// </summary>
        public static readonly clsTemplateLibrary Library = clsTemplateLibrary.Load(Settings.PathTemplates);

        public static string NewTemp()
        {
            // Creates and returns a new, uniquely named folder under the system temp path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ewp" + Path.GetRandomFileName())).FullName;
        }

        /// <summary>User data (work, settings, websites) in a fresh temp folder.</summary>
        public static void UseTempUserData()
        {
            // Only the parent folder is created here; the three Settings paths point into it, so
            // nothing left by an earlier test is seen.
            string temp = NewTemp();
            Settings.PathWorkDir = Path.Combine(temp, "work");
            Settings.PathProjectSettings = Path.Combine(temp, "projectsettings");
            Settings.PathWebsites = Path.Combine(temp, "websites");
        }

        public static clsProject Load(string path)
        {
            clsProject p = new clsProject();
            // The header must load first; it gives the project id that names the work folder
            // below.
            Assert.True(p.LoadHeader(path));
            p.Layout.Load(path);
            p.Logo.Load(path);
            p.Buttons.Load(path);
            p.Content.Load(path);
            p.Intro.Load(path);
            p.Extras.Load(path);
            p.Editor.Load(path);
            // Each page is linked to the same button set loaded above.
            foreach (clsPage page in p.Content.PageList) page.ProjectButtons = p.Buttons;
            p.Layout.AssignTemplates(Library);
            p.Logo.AssignTemplates(Library);
            p.Buttons.AssignTemplates(Library);
            p.Intro.AssignTemplates(Library);
            // Runs after AssignTemplates, since it reads the layout template that assignment set.
            p.Buttons.InitButtonMenuSet(p.Layout.LayoutTemplate);
            // The work folder is named by project id, so two loads of the same project under one
            // PathWorkDir share a folder.
            p.WorkPath = Path.Combine(Settings.PathWorkDir, p.Id);
            p.MakeWorkDirectory(p.WorkPath);
            // Section files are copied only after the folder exists; the content and media checks
            // look for them here.
            p.Layout.CopyFilesToWorkDir(p.WorkPath);
            p.Logo.CopyFilesToWorkDir(p.WorkPath);
            p.Buttons.CopyFilesToWorkDir(p.WorkPath);
            p.Content.CopyFilesToWorkDir(p.WorkPath);
            p.Intro.CopyFilesToWorkDir(p.WorkPath);
            p.Extras.CopyFilesToWorkDir(p.WorkPath);
            return p;
        }
    }

    /// <summary>The project tests share the Settings folders, so they run one after another.</summary>
    [CollectionDefinition("Project", DisableParallelization = true)]
    public class ProjectCollection
    {
    }

    [Collection("Project")]
    public class ProjectTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with fresh user data
        /// folders.
        /// </summary>
        public ProjectTests()
        {
            StandardProject.UseTempUserData();
        }

        [Fact]
        public void LibraryListsTheStandardProjectAndTemplates()
        {
            // Single fails unless the library lists exactly one project.
            clsProject header = StandardProject.Library.ListProjects.Single();
            Assert.Equal(clsProject.EnumProjectType.LocalTemplate, header.ProjectType);
            Assert.True(header.IsStandardProject);
            // Full paths are compared, so a relative and an absolute form of the same file match.
            Assert.Equal(Path.GetFullPath(Settings.StandardProjectFile), Path.GetFullPath(header.ProjectPath));
            Assert.Equal("Simple", StandardProject.Library.ListTemplateButtonTemplate.Single().Id);
            Assert.Equal(3, StandardProject.Library.TemplateCategories.Category.Count);
        }

        [Fact]
        public void StandardProjectHeaderAndSectionsLoad()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);

            Assert.Equal("4D2A1DC0A1BF4f8cB897C7DBAF5B878B", p.Id);
            Assert.Equal("Standard", p.CurLangName);
            Assert.Equal(new[] { 1 }, p.Categories);
            Assert.Equal(new[] { "home", "about" }, p.Content.PageList.Select(x => x.Name));
            Assert.Equal(new[] { "P1", "P2" }, p.Buttons.ButtonList.Select(b => b.ButtonHyperlink.IdContent));
            Assert.All(p.Buttons.ButtonList, b => Assert.Equal("Simple", b.TemplateButtonTemplate.Id));
            Assert.Equal("Plain", p.Layout.TemplateLayoutTemplate.Id);
            Assert.Null(p.Layout.TemplateLayoutTheme);
            Assert.Equal("Hacker", p.Intro.TemplateIntroTemplate.Id);
            Assert.Equal("Plain", p.Buttons.MenuSet);
            // CopyFilesToWorkDir puts pages under content and images under media of the work
            // folder.
            Assert.True(File.Exists(Path.Combine(p.WorkPath, "content", "home.html")));
            Assert.True(File.Exists(Path.Combine(p.WorkPath, "media", "welcome.png")));
        }

        [Fact]
        public void SaveAsAndLoadAgainKeepsTheProject()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);
            // The edits touch different sections, so the reload below shows that each section was
            // written.
            p.Content.PageList[1].Title = "Changed title";
            p.Layout.LayoutColor.XmlElementColor = "#123456";
            p.Categories.Add(3);
            p.IsDirty = true;
            string file = Path.Combine(StandardProject.NewTemp(), "My.ewp");

            p.SaveAs(file);

            Assert.False(p.IsDirty);
            // SaveAs writes the content and media folders next to the project file.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "content", "about.html")));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "media", "welcome.png")));
            // The same id means the same work folder; a new PathWorkDir keeps the reload from
            // seeing p's copied files.
            Settings.PathWorkDir = Path.Combine(StandardProject.NewTemp(), "work");
            clsProject q = StandardProject.Load(file);
            Assert.Equal(p.Id, q.Id);
            Assert.Equal(p.Names.Select(n => n.Name), q.Names.Select(n => n.Name));
            Assert.Equal("Changed title", q.Content.PageList[1].Title);
            Assert.Equal(new[] { "Home", "About" }, q.Buttons.ButtonList.Select(b => b.Text));
            Assert.Equal("#123456", q.Layout.LayoutColor.XmlElementColor);
            Assert.Equal(new[] { 1, 3 }, q.Categories);
            // The reloaded page points at a content file that exists in the new work folder.
            Assert.True(File.Exists(q.Content.PageList[0].ContentFilePath));
        }

        [Fact]
        public void SaveAsThatFailsLeavesTheProjectChanged()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);
            // A plain file stands where the target folder should be, so SaveAs cannot create its
            // folder.
            string notAFolder = Path.Combine(StandardProject.NewTemp(), "file");
            File.WriteAllText(notAFolder, "a file, not a folder");
            p.IsDirty = true;

            // SaveAs returns without throwing, and the test goes on to the assertion.
            p.SaveAs(Path.Combine(notAFolder, "My.ewp"));

            Assert.True(p.IsDirty); // so closing the window still offers to save
        }

        [Fact]
        public void SettingsAreStoredUnderTheIdAndLocalFolderUnderWebsites()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);
            clsProjectSettings settings = new clsProjectSettings();
            // The settings folder is fresh, so nothing is stored yet for this id.
            Assert.False(settings.Load(Settings.PathProjectSettings, p.Id));
            string file = Path.Combine(StandardProject.NewTemp(), "Keyed.ewp");

            p.SaveAs(file);

            // SaveAs writes the settings as the id plus .xml in PathProjectSettings, holding the
            // saved file path and the categories.
            Assert.True(File.Exists(Path.Combine(Settings.PathProjectSettings, p.Id + ".xml")));
            Assert.True(settings.Load(Settings.PathProjectSettings, p.Id));
            Assert.Equal(file, settings.FilePath);
            Assert.Equal(new[] { 1 }, settings.Categories);
            // A relative local folder reads back joined to Settings.PathWebsites.
            settings.ProjectSettingsCreate.LocalFolder = "site";
            Assert.Equal(Path.Combine(Settings.PathWebsites, "site"), settings.ProjectSettingsCreate.LocalFolder);
        }

        [Fact]
        public void AdjustProjectSettingsGivesANewId()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);

            // Turns the loaded standard project into a new one: a new id, not standard, the given
            // project file, and a local folder under websites named by the new id.
            p.AdjustProjectSettings("new.ewp");

            Assert.NotEqual("4D2A1DC0A1BF4f8cB897C7DBAF5B878B", p.Id);
            Assert.False(p.IsStandardProject);
            Assert.Equal("new.ewp", p.ProjectSettings.ProjectFile);
            Assert.Equal(Path.Combine(Settings.PathWebsites, p.Id), p.ProjectSettings.ProjectSettingsCreate.LocalFolder);
        }

        [Fact]
        public void CopyPropertiesFromSetsTitleChangedOnlyWhenTheNameChanges()
        {
            clsProject p = StandardProject.Load(Settings.StandardProjectFile);
            clsProject edited = new clsProject();
            // edited starts as a copy of p, so the names are equal and only the author differs.
            edited.CopyPropertiesFrom(p);
            edited.Author = "Me";

            // Unchanged names leave TitleChanged false, while other properties such as Author are
            // still copied.
            p.CopyPropertiesFrom(edited);
            Assert.False(p.TitleChanged);
            Assert.Equal("Me", p.Author);

            edited.Names.ForEach(n => n.Name = "Renamed");
            // Every name now differs, so TitleChanged turns true and the current language name
            // follows.
            p.CopyPropertiesFrom(edited);
            Assert.True(p.TitleChanged);
            Assert.Equal("Renamed", p.CurLangName);
        }
    }
}
