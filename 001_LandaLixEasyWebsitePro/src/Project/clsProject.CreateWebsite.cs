/*
 * Generates a website into a target folder from the project's templates, pages and content-editor
 * assets, and writes an intro page. CreateWebsite runs its stages in a fixed order: clear the
 * folder if asked, reset the generated-file list, load templates, create the root, media, js and
 * css folders, then generate files, pages, copied assets and the site map. A static flag on
 * clsProjectManager is raised for the whole run and lowered on both success and failure.
 * WriteIntroPage fills an intro template's placeholders and writes index.html, and
 * GetVersionString formats the running assembly's version.
 */
using Animations;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;
using System;
using System.IO;
using System.Reflection;
namespace LandaLix.EasyWebsitePro.Project;

public partial class clsProject : clsProjectItem
{
	/// <summary>
	/// Builds into the project's configured local folder with no ActiveX trick and no single page,
	/// and clears the folder only when RemoveUnusedFiles is set. The finish message (code 310 for
	/// start, 311 for finish) is logged even when generation returns false.
	/// </summary>
	public bool CreateWebsite()
	{
		clsLogging.WriteLogString(310, $"Start creating '{ProjectSettings.ProjectSettingsCreate.LocalFolder}'", clsLogging.LogLevel.Info);
		bool result = CreateWebsite(ProjectSettings.ProjectSettingsCreate.LocalFolder, DoActiveXTrick: false, null, ProjectSettings.ProjectSettingsCreate.RemoveUnusedFiles);
		clsLogging.WriteLogString(311, $"Finished creating '{ProjectSettings.ProjectSettingsCreate.LocalFolder}'", clsLogging.LogLevel.Info);
		return result;
	}

	public bool CreateWebsite(string CreateFolder, bool DoActiveXTrick, clsPage singlepage, bool ClearDir)
	{
		// Delegates with UpdateProgress false, so Progress is left untouched.
		return CreateWebsite(CreateFolder, DoActiveXTrick, singlepage, UpdateProgress: false, ClearDir);
	}

	/// <summary>
	/// Returns true only if every stage runs without throwing. Any exception is logged and yields
	/// false, so a caller cannot tell which stage failed except from the log.
	/// </summary>
	public bool CreateWebsite(string CreateFolder, bool DoActiveXTrick, clsPage singlepage, bool UpdateProgress, bool ClearDir)
	{
		// The step label records the last stage reached and is logged with code 999 when an
		// exception is caught.
		string step = string.Empty;
		try
		{
			clsProjectManager.CreatingWebsite = true;
			step = "Step 0";
			if (ClearDir)
			{
				FileIO.ClearDirectory(CreateFolder);
			}
			step = "StepCW5";
			// The list is emptied first so entries from an earlier run do not carry into this one.
			generatedFiles.Clear();
			GetTemplateFiles();
			if (UpdateProgress)
			{
				Progress = 5;
			}
			string mediaFolder = Path.Combine(CreateFolder, Settings.DirSiteMedia);
			if (UpdateProgress)
			{
				Progress = 15;
			}
			string jsFolder = Path.Combine(CreateFolder, Settings.DirSiteJs);
			if (UpdateProgress)
			{
				Progress = 20;
			}
			string cssFolder = Path.Combine(CreateFolder, Settings.DirSiteCss);
			if (UpdateProgress)
			{
				Progress = 25;
			}
			string rootFolder = CreateFolder;
			// Progress advances from 5 to 100 in fixed increments and is set only when
			// UpdateProgress is true. It measures stages reached, not work done.
			Content.PrepareContentTesting();
			if (UpdateProgress)
			{
				Progress = 30;
			}
			step = "StepCW11";
			// The root is created before the media, js and css subfolders that are combined
			// beneath it.
			CreateDirectory(rootFolder);
			if (UpdateProgress)
			{
				Progress = 35;
			}
			step = "StepCW10";
			CreateDirectory(mediaFolder);
			if (UpdateProgress)
			{
				Progress = 40;
			}
			step = "StepCW10_1";
			CreateDirectory(jsFolder);
			if (UpdateProgress)
			{
				Progress = 45;
			}
			step = "StepCW10_2";
			CreateDirectory(cssFolder);
			if (UpdateProgress)
			{
				Progress = 50;
			}
			step = "StepCW9";
			CreateDynamicFolders(rootFolder, mediaFolder);
			if (UpdateProgress)
			{
				Progress = 55;
			}
			step = "StepCW8";
			CreateFileNamesInFolder(rootFolder, mediaFolder, cssFolder);
			if (UpdateProgress)
			{
				Progress = 60;
			}
			step = "StepCW7";
			GenerateAllFilesFromTemplateFiles(rootFolder, mediaFolder);
			if (UpdateProgress)
			{
				Progress = 65;
			}
			step = "StepCW6_1";
			CreateLocalPages(rootFolder, mediaFolder, cssFolder, singlepage);
			if (UpdateProgress)
			{
				Progress = 70;
			}
			step = "StepCW6_5";
			// Each editor asset is copied only if it exists in the content-editor folder, and
			// overWriteAllowed is passed as false.
			if (File.Exists(Path.Combine(Settings.PathContentEditor, "js_image-sizer.js")))
			{
				FileIO.Copy(Path.Combine(Settings.PathContentEditor, "js_image-sizer.js"), Path.Combine(jsFolder, "js_image-sizer.js"), overWriteAllowed: false, "Copy js_image-sizer.js");
			}
			string editorImgFolder = Path.Combine(Settings.PathContentEditor, "img");
			if (Directory.Exists(editorImgFolder))
			{
				// The image folder sits directly under the output folder, not under the media
				// folder.
				string imgFolder = Path.Combine(CreateFolder, "img");
				if (!Directory.Exists(imgFolder))
				{
					Directory.CreateDirectory(imgFolder);
				}
				// Without a SearchOption, GetFiles returns top-level files only, so subfolders of
				// the editor's img folder are not copied.
				string[] files = Directory.GetFiles(editorImgFolder, "*.*");
				foreach (string file in files)
				{
					string destFileName = Path.Combine(imgFolder, Path.GetFileName(file));
					FileIO.Copy(file, destFileName, overWriteAllowed: false, "Copy pEdit img file.");
				}
			}
			if (File.Exists(Path.Combine(Settings.PathContentEditor, "ieupdate.js")))
			{
				// This script is placed in the css folder, not the js folder.
				FileIO.Copy(Path.Combine(Settings.PathContentEditor, "ieupdate.js"), Path.Combine(cssFolder, "ieupdate.js"), overWriteAllowed: false, "Copy ieupdate.js");
			}
			if (UpdateProgress)
			{
				Progress = 75;
			}
			// This stage spans the largest progress range, from 75 to 95.
			CopyProjectFiles(rootFolder, mediaFolder, DoActiveXTrick, singlepage);
			if (UpdateProgress)
			{
				Progress = 95;
			}
			step = "Step CWSIM";
			GenerateSiteMap(rootFolder, mediaFolder, cssFolder);
			if (UpdateProgress)
			{
				Progress = 100;
			}
			step = "Step CWLG";
			clsProjectManager.CreatingWebsite = false;
			return true;
		}
		catch (Exception ex)
		{
			clsProjectManager.CreatingWebsite = false;
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Info);
			clsLogging.WriteLogString(999, step, clsLogging.LogLevel.Info);
			clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
		}
		return false;
	}

	/// <summary>
	/// Writes nothing unless Intro.Type equals "Hacker" exactly, because the string comparison is
	/// case-sensitive. Output always goes to index.html in rootFolder. Exceptions are logged and
	/// swallowed, so the caller gets no signal of failure.
	/// </summary>
	private void WriteIntroPage(string rootFolder, string fileFolder, string fileName, bool createEmpty)
	{
		try
		{
			string customTitle = string.Empty;
			string siteFileName = string.Empty;
			string backgroundColor = string.Empty;
			string textColor = string.Empty;
			string fontName = string.Empty;
			string introSound = string.Empty;
			string jumpTime = string.Empty;
			string shortAnim = string.Empty;
			string html = string.Empty;
			string puzzleData = string.Empty;
			string imageScript = string.Empty;
			string imagePath = string.Empty;
			string buttonVisibility = string.Empty;
			if (Intro.Type == "Hacker")
			{
				string jumpPage = "";
				// jumpPage stays empty when no page matches JumpPageId.
				foreach (clsPage page in Content.PageList)
				{
					if (page.Id == Intro.JumpPageId)
					{
						jumpPage = page.Name + "." + page.Extension;
						break;
					}
				}
				// With JumpDuration 5 and a page named home with extension html, this gives
				// NextPageTimeout=5;NextPage="home.html";
				string pageScript = "NextPageTimeout=" + Intro.JumpDuration + ";NextPage=\"" + jumpPage + "\";";
				if (Content.PageList.Count > 0)
				{
					customTitle = Content.PageList[0].Title;
				}
				backgroundColor = Intro.XmlBackColor;
				textColor = "#000000";
				fontName = "lucida console";
				clsPage targetPage = null;
				foreach (clsPage page in Content.PageList)
				{
					if (page.Id == Intro.JumpPageId)
					{
						targetPage = page;
						break;
					}
				}
				// Unlike jumpPage, the site file name falls back to the first page when no page
				// matches. With no pages at all, it stays empty.
				if (targetPage == null && Content.PageList.Count > 0)
				{
					targetPage = Content.PageList[0];
				}
				if (targetPage != null)
				{
					siteFileName = targetPage.Name + "." + targetPage.Extension;
				}
				// Under the newer logic, a missing sound is marked "<NA>". The older logic instead
				// points to a silence file when no sound template is set.
				if (Settings.NewHakerlLogik)
				{
					if (!Intro.HasSound)
					{
						introSound = "<NA>";
					}
					else
					{
						introSound = Settings.DirSiteMedia + "/" + Intro.TemplateIntroSound.FileName;
					}
				}
				else if (Intro.SoundTemplate == "")
				{
					introSound = Settings.DirSiteMedia + "/file/silence(empty).wav";
				}
				else
				{
					introSound = Settings.DirSiteMedia + "/" + Intro.TemplateIntroSound.FileName;
				}
				jumpTime = Intro.JumpDuration.ToString();
				shortAnim = "silence";
				if (clsLicenseManager.HasPermission(clsLicenseManager.LicensePermission.UsePuzzle))
				{
					puzzleData = clsLicenseManager.Puzzle;
				}
				imagePath = Settings.DirSiteMedia + "/" + Intro.IntroImage.FileName;
				// A true SkipButton makes the button visible.
				buttonVisibility = !Intro.SkipButton ? "hidden" : "visible";
				clsTemplateParser parser = new clsTemplateParser(Path.Combine(Intro.TemplateIntroTemplate.WorkPath, Intro.TemplateIntroTemplate.TemplateFile));
				if (Intro.Type != "hacker-Image")
				{
					imageScript = "<!-- Image -->";
					parser.ReplaceDynPlaceHolder("$1", "Image", "imagescript", imageScript);
				}
				// Each dynamic field is translated and UTF-8 hex encoded before replacement,
				// except imagescript when the type is not "hacker-Image", which keeps the comment
				// marker set above.
				foreach (clsDynamicField item in Intro.IntroText.DynamicField)
				{
					bool replace = true;
					if (Intro.Type != "hacker-Image" && item.Name == "imagescript")
					{
						replace = false;
					}
					if (replace)
					{
						string value = Translator.TryTagTranslation(item.Value);
						value = TextFormatter.ConvertString2Utf8Hex_UTF8(value);
						parser.ReplaceDynPlaceHolder("$1", "Image", item.Name, value);
					}
				}
				parser.ReplacePlaceHolder("$CustomTitle$", customTitle);
				parser.ReplacePlaceHolder("$INTRO_BACKGROUND_COLOR$", backgroundColor);
				parser.ReplacePlaceHolder("$textColor$", textColor);
				parser.ReplacePlaceHolder("$lucidaConsoleVar$", fontName);
				parser.ReplacePlaceHolder("$SITE_FILE_NAME$", siteFileName);
				parser.ReplacePlaceHolder("$INTRO_SOUND$", introSound);
				parser.ReplacePlaceHolder("$jumpTime$", jumpTime);
				parser.ReplacePlaceHolder("$hakerShortAnim$", shortAnim);
				parser.ReplacePlaceHolder("$PuzzleData$", puzzleData);
				parser.ReplacePlaceHolder("$IMAGE_SCRIPT$", imageScript);
				parser.ReplacePlaceHolder("$imagePath$", imagePath);
				parser.ReplacePlaceHolder("$INPUT_BUTTON_VISIBILITY$", buttonVisibility);
				// The value combines the passed fileName, the intro script header and the jump
				// script built above.
				parser.ReplacePlaceHolder("$htmlPages$", fileName + GetIntroScriptHeader() + pageScript);
				// Every template file tag is mapped to the file's path under the media folder.
				foreach (clsFileNames file in Intro.TemplateIntroTemplate.FileNames)
				{
					parser.ReplacePlaceHolder(file.TemplateTag, Settings.DirSiteMedia + "/" + file.FileName);
				}
				html = parser.GeneratedContent;
				// When createEmpty is set, the generated HTML is passed through the JS script
				// processor before it is written.
				if (createEmpty)
				{
					html = TextFormatter.ProcessedJsScriptCode(html);
				}
				File.WriteAllText(Path.Combine(rootFolder, "index.html"), html);
			}
		}
		catch (Exception ex)
		{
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
		return "x.y.z";
	}
}
