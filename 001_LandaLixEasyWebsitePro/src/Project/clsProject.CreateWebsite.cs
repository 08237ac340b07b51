using Animations;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using System;
using System.IO;
using System.Reflection;
namespace LandaLix.EasyWebsitePro.Project;

public partial class clsProject : clsProjectItem
{
	public bool CreateWebsite()
	{
		clsLogging.WriteLogString(310, $"Start creating '{ProjectSettings.ProjectSettingsCreate.LocalFolder}'", clsLogging.LogLevel.Info);
		// Uses the project's local folder and its own setting for clearing unused files;
		// singlepage is passed as null.
		bool result = CreateWebsite(ProjectSettings.ProjectSettingsCreate.LocalFolder, DoActiveXTrick: false, null, ProjectSettings.ProjectSettingsCreate.RemoveUnusedFiles);
		clsLogging.WriteLogString(311, $"Finished creating '{ProjectSettings.ProjectSettingsCreate.LocalFolder}'", clsLogging.LogLevel.Info);
		return result;
	}

	public bool CreateWebsite(string CreateFolder, bool DoActiveXTrick, clsPage singlepage, bool ClearDir)
	{
		// This overload never reports progress.
		return CreateWebsite(CreateFolder, DoActiveXTrick, singlepage, UpdateProgress: false, ClearDir);
	}

	public bool CreateWebsite(string CreateFolder, bool DoActiveXTrick, clsPage singlepage, bool UpdateProgress, bool ClearDir)
	{
		string empty = string.Empty;
		try
		{
			clsProjectManager.CreatingWebsite = true;
			// The step label in this variable is logged with code 999 if an exception occurs, so
			// the log shows which stage failed.
			empty = "Step 0";
			if (ClearDir)
			{
				FileIO.ClearDirectory(CreateFolder);
			}
			empty = "StepCW5";
			// The list is reset so files from an earlier run are not counted in this one.
			generatedFiles.Clear();
			GetTemplateFiles();
			if (UpdateProgress)
			{
				Progress = 5;
			}
			string text = Path.Combine(CreateFolder, Settings.DirSiteMedia);
			if (UpdateProgress)
			{
				Progress = 15;
			}
			string text2 = Path.Combine(CreateFolder, Settings.DirSiteJs);
			if (UpdateProgress)
			{
				Progress = 20;
			}
			string text3 = Path.Combine(CreateFolder, Settings.DirSiteCss);
			Path.Combine(CreateFolder, "img");
			if (UpdateProgress)
			{
				Progress = 25;
			}
			string rootFolder = CreateFolder;
			Content.PrepareContentTesting();
			if (UpdateProgress)
			{
				Progress = 30;
			}
			empty = "StepCW11";
			// The root, media, script and style folders must exist before the steps below write
			// into them.
			CreateDirectory(rootFolder);
			if (UpdateProgress)
			{
				Progress = 35;
			}
			empty = "StepCW10";
			CreateDirectory(text);
			if (UpdateProgress)
			{
				Progress = 40;
			}
			empty = "StepCW10_1";
			CreateDirectory(text2);
			if (UpdateProgress)
			{
				Progress = 45;
			}
			empty = "StepCW10_2";
			CreateDirectory(text3);
			if (UpdateProgress)
			{
				Progress = 50;
			}
			empty = "StepCW9";
			CreateDynamicFolders(rootFolder, text);
			if (UpdateProgress)
			{
				Progress = 55;
			}
			empty = "StepCW8";
			CreateFileNamesInFolder(rootFolder, text, text3);
			if (UpdateProgress)
			{
				Progress = 60;
			}
			empty = "StepCW7";
			GenerateAllFilesFromTemplateFiles(rootFolder, text);
			if (UpdateProgress)
			{
				Progress = 65;
			}
			empty = "StepCW6_1";
			CreateLocalPages(rootFolder, text, text3, singlepage);
			if (UpdateProgress)
			{
				Progress = 70;
			}
			empty = "StepCW6_5";
			// The copy uses overWriteAllowed false, so an existing copy of the file is kept.
			if (File.Exists(Path.Combine(Settings.PathContentEditor, "js_image-sizer.js")))
			{
				FileIO.Copy(Path.Combine(Settings.PathContentEditor, "js_image-sizer.js"), Path.Combine(text2, "js_image-sizer.js"), overWriteAllowed: false, "Copy js_image-sizer.js");
			}
			string text4 = Path.Combine(Settings.PathContentEditor, "img");
			if (Directory.Exists(text4))
			{
				string path = Path.Combine(CreateFolder, "img");
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				string[] files = Directory.GetFiles(text4, "*.*");
				foreach (string text5 in files)
				{
					string destFileName = Path.Combine(path, Path.GetFileName(text5));
					FileIO.Copy(text5, destFileName, overWriteAllowed: false, "Copy pEdit img file.");
				}
			}
			if (File.Exists(Path.Combine(Settings.PathContentEditor, "ieupdate.js")))
			{
				FileIO.Copy(Path.Combine(Settings.PathContentEditor, "ieupdate.js"), Path.Combine(text3, "ieupdate.js"), overWriteAllowed: false, "Copy ieupdate.js");
			}
			if (UpdateProgress)
			{
				Progress = 75;
			}
			// Progress jumps from 75 to 95 across this step.
			CopyProjectFiles(rootFolder, text, DoActiveXTrick, singlepage);
			if (UpdateProgress)
			{
				Progress = 95;
			}
			empty = "Step CWSIM";
			GenerateSiteMap(rootFolder, text, text3);
			if (UpdateProgress)
			{
				Progress = 100;
			}
			empty = "Step CWLG";
			clsProjectManager.CreatingWebsite = false;
			return true;
		}
		catch (Exception ex)
		{
			clsProjectManager.CreatingWebsite = false;
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Info);
			clsLogging.WriteLogString(999, empty, clsLogging.LogLevel.Info);
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
		}
		// Any exception ends the run here with false; later stages are not attempted.
		return false;
	}

	private void WriteIntroPage(string rootFolder, string fileFolder, string fileName, bool createEmpty)
	{
		try
		{
			string empty = string.Empty;
			string empty2 = string.Empty;
			string empty3 = string.Empty;
			string empty4 = string.Empty;
			string empty5 = string.Empty;
			string empty6 = string.Empty;
			string empty7 = string.Empty;
			string empty8 = string.Empty;
			string empty9 = string.Empty;
			string empty10 = string.Empty;
			string empty11 = string.Empty;
			string empty12 = string.Empty;
			string empty13 = string.Empty;
			// Only the "Hacker" intro type writes a page; any other type leaves the folder
			// unchanged.
			if (Intro.Type == "Hacker")
			{
				string text = "";
				foreach (clsPage page in Content.PageList)
				{
					if (page.Id == Intro.JumpPageId)
					{
						text = page.Name + "." + page.Extension;
						break;
					}
				}
				// With a duration of 5 and a jump page "home.html", this gives
				// NextPageTimeout=5;NextPage="home.html"; the page is empty when no page matches
				// JumpPageId.
				string text2 = "NextPageTimeout=" + Intro.JumpDuration + ";NextPage=\"" + text + "\";";
				if (Content.PageList.Count > 0)
				{
					empty = Content.PageList[0].Title;
				}
				empty3 = Intro.XmlBackColor;
				empty4 = "#000000";
				empty5 = "lucida console";
				clsPage clsPage2 = null;
				foreach (clsPage page2 in Content.PageList)
				{
					if (page2.Id == Intro.JumpPageId)
					{
						clsPage2 = page2;
						break;
					}
				}
				// If no page matches JumpPageId, the first page is the target; with no pages at
				// all, $SITE_FILE_NAME$ stays empty.
				if (clsPage2 == null && Content.PageList.Count > 0)
				{
					clsPage2 = Content.PageList[0];
				}
				if (clsPage2 != null)
				{
					empty2 = clsPage2.Name + "." + clsPage2.Extension;
				}
				// Under the newer logic, a missing sound is marked "<NA>"; the older logic uses a
				// silence file when no sound template is set.
				if (Settings.NewHakerlLogik)
				{
					if (!Intro.HasSound)
					{
						empty6 = "<NA>";
					}
					else
					{
						empty6 = Settings.DirSiteMedia + "/" + Intro.TemplateIntroSound.FileName;
					}
				}
				else if (Intro.SoundTemplate == "")
				{
					empty6 = Settings.DirSiteMedia + "/file/silence(empty).wav";
				}
				else
				{
					empty6 = Settings.DirSiteMedia + "/" + Intro.TemplateIntroSound.FileName;
				}
				empty7 = Intro.JumpDuration.ToString();
				empty8 = "silence";
				// Puzzle data is filled only with the UsePuzzle permission; otherwise the
				// placeholder becomes empty.
				if (clsLicenseManager.HasPermission(clsLicenseManager.LicensePermission.UsePuzzle))
				{
					empty10 = clsLicenseManager.Puzzle;
				}
				empty12 = Settings.DirSiteMedia + "/" + Intro.IntroImage.FileName;
				empty13 = ((!Intro.SkipButton) ? "hidden" : "visible");
				clsTemplateParser clsTemplateParser2 = new clsTemplateParser(Path.Combine(Intro.TemplateIntroTemplate.WorkPath, Intro.TemplateIntroTemplate.TemplateFile));
				if (Intro.Type != "hacker-Image")
				{
					empty11 = "<!-- Image -->";
					clsTemplateParser2.ReplaceDynPlaceHolder("$1", "Image", "imagescript", empty11);
				}
				foreach (clsDynamicField item in Intro.IntroText.DynamicField)
				{
					// The imagescript field is skipped here so the "<!-- Image -->" value set
					// above is not overwritten.
					bool flag = true;
					if (Intro.Type != "hacker-Image" && item.Name == "imagescript")
					{
						flag = false;
					}
					if (flag)
					{
						// Field values are tag-translated first, then converted to UTF-8 hex for
						// the page.
						string replaceStringSource = Translator.TryTagTranslation(item.Value);
						replaceStringSource = TextFormatter.ConvertString2Utf8Hex_UTF8(replaceStringSource);
						clsTemplateParser2.ReplaceDynPlaceHolder("$1", "Image", item.Name, replaceStringSource);
					}
				}
				clsTemplateParser2.ReplacePlaceHolder("$CustomTitle$", empty);
				clsTemplateParser2.ReplacePlaceHolder("$INTRO_BACKGROUND_COLOR$", empty3);
				clsTemplateParser2.ReplacePlaceHolder("$textColor$", empty4);
				clsTemplateParser2.ReplacePlaceHolder("$lucidaConsoleVar$", empty5);
				clsTemplateParser2.ReplacePlaceHolder("$SITE_FILE_NAME$", empty2);
				clsTemplateParser2.ReplacePlaceHolder("$INTRO_SOUND$", empty6);
				clsTemplateParser2.ReplacePlaceHolder("$jumpTime$", empty7);
				clsTemplateParser2.ReplacePlaceHolder("$hakerShortAnim$", empty8);
				clsTemplateParser2.ReplacePlaceHolder("$PuzzleData$", empty10);
				clsTemplateParser2.ReplacePlaceHolder("$IMAGE_SCRIPT$", empty11);
				clsTemplateParser2.ReplacePlaceHolder("$imagePath$", empty12);
				clsTemplateParser2.ReplacePlaceHolder("$INPUT_BUTTON_VISIBILITY$", empty13);
				clsTemplateParser2.ReplacePlaceHolder("$htmlPages$", fileName + GetIntroScriptHeader() + text2);
				foreach (clsFileNames fileName2 in Intro.TemplateIntroTemplate.FileNames)
				{
					clsTemplateParser2.ReplacePlaceHolder(fileName2.TemplateTag, Settings.DirSiteMedia + "/" + fileName2.FileName);
				}
				empty9 = clsTemplateParser2.GeneratedContent;
				if (createEmpty)
				{
					empty9 = TextFormatter.ProcessedJsScriptCode(empty9);
				}
				// This writes index.html in the site root and replaces any existing file.
				File.WriteAllText(Path.Combine(rootFolder, "index.html"), empty9);
			}
		}
		catch (Exception ex)
		{
			// Errors are only logged, so the caller cannot tell whether index.html was written.
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
		}
	}

	private string GetVersionString()
	{
		try
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			System.Version version = executingAssembly.GetName().Version;
			return version.Major.ToString() + "." + version.Minor.ToString("0") + "." + version.Build.ToString("0");
		}
		catch (Exception ex)
		{
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
		}
		// This placeholder is returned if the version cannot be read.
		return "x.y.z";
	}
}
