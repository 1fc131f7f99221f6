#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using TextBox=System.Windows.Forms.TextBox;

#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
	/// <summary>
	/// Summary description for GettingStartedGenerateDialogPage.
	/// </summary>
	public class GettingStartedGenerateDialogPage : Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// Progress messages from the creation steps are written into this text box.
		/// </summary>
		public override TextBox LogBox {
			get {
				return this.textBox1;
			}
		}

		/// <summary>
		/// The creation steps advance this bar.
		/// </summary>
		public override ProgressBar ProgressBar {
			get {
				return this.progressBar1;
			}
		}

		public GettingStartedGenerateDialogPage ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
		}

		/// <summary>
		/// This should be overriden by derived dialogs, and should return true if
		/// control was understood, and false otherwise. The default behavior is to return
		/// false.
		/// </summary>
		protected override bool OnControlClicked (Control c)
		{
			return base.OnControlClicked (c);
		}

		/// <summary>
		/// Called when dialog is activated.
		/// </summary>
		protected override void OnDialogActivated (EventArgs e)
		{
			base.OnDialogActivated (e);

			WizardDialog.WizardSubheading = "Creating the project...";
			// Creation is queued with BeginInvoke so the page can finish activating and paint
			// before the work runs on the UI thread.
			BeginInvoke (new CreateProjectDelegate (CreateProject));
		}

		/// <summary>
		/// Called after all controls have been created. This is not called when the
		/// dialog is initialized from preferences.
		/// </summary>
		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);
		}

		/// <summary>
		/// Called when dialog is visible.
		/// </summary>
		protected override void OnDialogVisible (EventArgs e)
		{
			base.OnDialogVisible (e);
		}

		protected override void OnSelectedIndexChanged (Control c)
		{
			base.OnSelectedIndexChanged (c);
		}

		/// <summary>
		/// Updates the state of an existing control without the need to call
		/// UpdateUITree
		/// </summary>
		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
		}

		/// <summary>
		/// Called whenever user attempts to leave a dialog that was not started with
		/// StartByUser
		/// </summary>
		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput (e);
		}

		private delegate void CreateProjectDelegate ();

		public void CreateProject ()
		{
			// These values come from the property bag the earlier pages filled, keyed by their
			// control names.
			var			dict			= RootDialog.PropertyBag;
			string		primaryTarget	= dict.GetString ("attribute_PrimaryTarget");
			string		action			= dict.GetString ("attribute_Action");
			string		samplePath		= dict.GetString ("attribute_Sample");
			string		projectName		= dict.GetString ("attribute_Name");
			string		projectFolder	= dict.GetString ("attribute_Folder");

			ExecContext	context	= new ExecContext (this);
			// The range is six: five creation steps plus opening the project.
			context.SetProgress (0, 6);
			(this.RootDialog.CancelButton as System.Windows.Forms.Button).Enabled = false;

			Url			projectFile = null;
			try
			{
				FileSystem	fileSystem		= new FileSystem ();
				Url			sampleProjectFile = new Url (samplePath);
				IUrl		sampleProjectFolder = sampleProjectFile.ToFolder ();

				Url			newProjectFolder	= new Url (projectFolder);
				newProjectFolder.AppendFolder (projectName);

				projectFile	= new Url (newProjectFolder);
				// The new project file takes the project name, so the copied sample is renamed,
				// for example "Demo" becomes "Demo\Demo.flprj".
				projectFile.AppendFile (projectName + ".flprj");

				context.LogStandard ("Creating project folder...");
				fileSystem.CreateDirectory (newProjectFolder);
				context.IncProgress (1);
				Sleep ();

				context.LogStandard ("Creating project file...");
				fileSystem.CopyFile (sampleProjectFile, projectFile);
				// The read-only flag is cleared because the copy is loaded and saved below.
				fileSystem.SetReadOnly (projectFile, false);
				context.IncProgress (1);
				Sleep ();

				context.LogStandard ("Copying content...");
				IUrl	sampleContentFolder	= sampleProjectFolder.AddFolder (CatapultTopicFile.TypeFolder);
				IUrl	contentFolder		= newProjectFolder.AddFolder (CatapultTopicFile.TypeFolder);
				// Each folder is copied flat with source control ".scc" files left out, and
				// read-only flags are removed afterwards so the new project can be edited.
				fileSystem.CopyContents (
											FileCopy.Flat,
											sampleContentFolder,
											contentFolder,
											"*",
											"*.scc",
											FileTreeOperation.DirectoryOnly,
											FolderCopy.Discard,
											ReadOnlyAction.Preserve,
											PostCopyAction.RemoveReadOnly
										);

				context.IncProgress (1);
				Sleep ();

				context.LogStandard ("Copying project info...");
				IUrl	sampleDataFolder	= sampleProjectFolder.AddFolder (CatapultProject.ProjectDataFolderName);
				IUrl	dataFolder			= newProjectFolder.AddFolder (CatapultProject.ProjectDataFolderName);
				fileSystem.CopyContents (
											FileCopy.Flat,
											sampleDataFolder,
											dataFolder,
											"*",
											"*.scc",
											FileTreeOperation.DirectoryOnly,
											FolderCopy.Discard,
											ReadOnlyAction.Preserve,
											PostCopyAction.RemoveReadOnly
										);

				context.IncProgress (1);
				Sleep ();

				context.LogStandard ("Configuring project...");
				CatapultProject	newProject		= new CatapultProject ();
				newProject.Load (projectFile);

				// Only the current user's settings are changed, with the primary target chosen
				// earlier in the wizard.
				CatapultUserFile	user	= newProject.LoadCurrentUser ();
				user.PrimaryTarget			= primaryTarget;
				user.Save ();

				context.IncProgress (1);
				Sleep ();
				context.LogStandard ("Done...");
			}
			catch (Exception ex)
			{
				// A failure during creation stops here and does not try to open a half-built
				// project; Cancel is enabled again so the wizard can be closed.
				(this.RootDialog.CancelButton as System.Windows.Forms.Button).Enabled = true;
				UA.Format ("Failed to create new project: {0}", ex.Message);
				UA.ReportException ();
				return;
			}

			try
			{
				context.LogStandard ("Opening project...");
				TELTATRO.AppKit.Editor	editor	= FindCallerEditor ();
				editor.Open (projectFile);
				context.IncProgress (1);
				Sleep ();

				// The wizard closes before the optional build so the build runs with the project
				// already open in the editor.
				RootDialog.CloseDialog (DialogResult.Cancel);

				if (action == "Generate")
				{
					ProjectBuildPrimaryTargetCommand	cmd	= new ProjectBuildPrimaryTargetCommand ();
					// The build command is routed to the editor's main thread rather than run
					// inside this dialog.
					editor.TryInvokeInMainThread (editor, null, cmd);
				}
			}
			catch (Exception ex)
			{
				(this.RootDialog.CancelButton as System.Windows.Forms.Button).Enabled = true;
				UA.Format ("Failed to open new project: {0}", ex.Message);
				UA.ReportException ();
				return;
			}
		}

		/// <summary>
		/// This runs between steps and currently does nothing.
		/// </summary>
		protected void Sleep ()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.AutoSize = false;
			this.textBox1.Location = new System.Drawing.Point(13, 39);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(460, 59);
			this.textBox1.TabIndex = 0;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(13, 13);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(460, 10);
			this.progressBar1.TabIndex = 1;
			// 
			// GettingStartedGenerateDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(485, 359);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.textBox1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "GettingStartedGenerateDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
