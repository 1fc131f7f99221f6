using System;
using System.IO;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CommonInterfacesKit.SourceControl;
using TELTATRO.CoreKit;
using TELTATRO.SourceSafeKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public partial class NewProjectGenerateDialogPage
	{
		/// <summary>
		/// Creates the project the wizard's bag describes: copies the folder of the chosen template
		/// (or existing project) into &lt;folder&gt;/&lt;name&gt; with the project file renamed after the
		/// project, sets the language and the current user's primary target, keeps the stylesheet of
		/// the Branding page, checks the files in when the project is bound to source control, then
		/// opens the project in the caller's editor, closes the wizard and builds when the action is
		/// "Generate".
		/// </summary>
		public void CreateProject()
		{
			PropertyBag bag = RootDialog.PropertyBag;
			object template = bag["attribute_Template"];
			string name = bag.GetString("attribute_Name");
			string folder = bag.GetString("attribute_Folder");
			string action = bag.GetString("attribute_Action");

			ExecContext context = new ExecContext(this);
			context.SetProgress(0, 6);
			(RootDialog.CancelButton as Button).Enabled = false;

			IUrl projectFile;
			try
			{
				IUrl templateFile = template as IUrl ?? Url.TryCreate(template as string);
				if (templateFile == null)
					throw new ArgumentException("No template is chosen.");
				Url projectFolder = new Url(folder, name);
				projectFile = projectFolder.AddFile(name + Path.GetExtension(templateFile.Name));

				// Binding to source control may have made the folder already.
				context.LogStandard("Creating project folder...");
				FileSystem.Shared.CreateDirectory(projectFolder);
				context.IncProgress(1);

				// Source control files and folders (.scc, .git, .svn) stay behind; the top project
				// file is copied under the new name.
				context.LogStandard("Copying project files...");
				FileSystem.Shared.CopyContents(FileCopy.Flat, templateFile.ToFolder(), projectFolder, "*", "*.scc;.*",
					FileTreeOperation.DirectoryOnly, FolderCopy.Discard, ReadOnlyAction.Preserve, PostCopyAction.RemoveReadOnly);
				File.Delete(projectFolder.AddFile(templateFile.Name).ToFileSystemPath());
				FileSystem.Shared.CopyFile(templateFile, projectFile);
				FileSystem.Shared.SetReadOnly(projectFile, false);
				context.IncProgress(1);

				context.LogStandard("Configuring project...");
				CatapultProject project = new CatapultProject();
				project.Load(projectFile);
				project.Language = bag.GetString("attribute_Language");
				project.Save();
				CatapultUserFile user = project.LoadCurrentUser();
				user.PrimaryTarget = KeepTarget(projectFolder, bag.GetString("attribute_PrimaryTarget"));
				user.Save();
				context.IncProgress(1);

				NewProjectWizardDialog wizard = RootDialog as NewProjectWizardDialog;
				if (wizard != null && wizard.IsBrandingPageActive && wizard.SourceType == ProjectSourceType.FromTemplate)
				{
					context.LogStandard("Saving branding...");
					SaveBranding(wizard, projectFolder);
				}
				context.IncProgress(1);

				if (bag.GetBoolean("BindToSourceControl", false))
				{
					context.LogStandard("Checking in to source control...");
					using (ISourceControlProvider provider = SourceControlProvider.Create(null,
						new Url(bag.GetString("attribute_SourceControlDatabase")), new Url(bag.GetString("attribute_SourceControlDatabaseRoot")),
						null, bag.GetString("attribute_SourceControlProviderType"), this, null))
					{
						if (!(provider as SourceControlProvider).CheckInAll(bag.GetString("InitialComment")))
							throw new InvalidOperationException("the files could not be checked in.");
					}
				}
				context.IncProgress(1);
				context.LogStandard("Done...");
			}
			catch (Exception ex)
			{
				// Nothing is opened when the project could not be made; Cancel closes the wizard again.
				(RootDialog.CancelButton as Button).Enabled = true;
				UA.Format("Failed to create new project: {0}", ex.Message);
				UA.ReportException();
				return;
			}

			try
			{
				context.LogStandard("Opening project...");
				Editor editor = FindCallerEditor();
				editor.Open(projectFile);
				context.IncProgress(1);

				// The wizard closes before the build, which runs with the project open.
				RootDialog.CloseDialog(DialogResult.Cancel);
				if (action == "Generate")
					editor.TryInvokeInMainThread(editor, null, new ProjectBuildPrimaryTargetCommand());
			}
			catch (Exception ex)
			{
				(RootDialog.CancelButton as Button).Enabled = true;
				UA.Format("Failed to open new project: {0}", ex.Message);
				UA.ReportException();
			}
		}

		/// <summary>
		/// The stylesheet as edited on the Branding page goes where a project keeps its branding. (A
		/// method of its own: the Branding page holds WPF elements, which Mono cannot load.)
		/// </summary>
		static void SaveBranding(NewProjectWizardDialog wizard, IUrl projectFolder)
		{
			IUrl folder = projectFolder.AddFolder(CatapultTopicFile.TypeFolder).AddFolder("Resources").AddFolder("Branding");
			wizard.BrandingDialogPage.BrandingEditor.SaveTo(folder.AddFile(wizard.BrandingFileUrl.Name));
		}

		/// <summary>
		/// A primary target from outside the project (the first factory target, offered for a
		/// template without targets) is copied into the project's targets; others stay as they are.
		/// </summary>
		static string KeepTarget(IUrl projectFolder, string target)
		{
			Url url = Url.TryCreate(target);
			if (url == null || !Path.IsPathRooted(url.ToFileSystemPath()) || !url.DoesFileExist())
				return target;
			IUrl targets = projectFolder.AddFolder(CatapultProject.ProjectDataFolderName).AddFolder(CatapultTargetFile.TypeFolder);
			FileSystem.Shared.CreateDirectory(targets);
			FileSystem.Shared.CopyFile(url, targets.AddFile(url.Name));
			return CatapultProject.ProjectDataFolderName + "/" + CatapultTargetFile.TypeFolder + "/" + url.Name;
		}
	}
}
