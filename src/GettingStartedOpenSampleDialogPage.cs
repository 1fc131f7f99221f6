/*
 * Lets the user pick a sample project, name the copy and choose a parent folder, and blocks moving
 * forward until those values pass checks. OnDialogInit fills the sample list once and restores
 * saved values. OnControlClicked fills the folder box from a folder browser. OnValidateInput trims
 * and checks the fields, then refuses a target folder that already exists, except when the user is
 * going back.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using Button=System.Windows.Forms.Button;

#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
	/// <summary>
	/// Summary description for GettingStartedOpenSampleDialogPage.
	/// </summary>
	public class GettingStartedOpenSampleDialogPage : Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		public GettingStartedOpenSampleDialogPage ()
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
			// The folder button is handled here and not passed to the base, so the result is true
			// whether or not a folder was chosen.
			if (c == this.mPickFolder)
			{
				using FolderBrowserDialog dlg = new FolderBrowserDialog ();
				dlg.ShowNewFolderButton = true;
				dlg.Description		= "Select a folder for the sample project:";
				// ShowDialog blocks until the browser closes; only OK writes the chosen path into
				// the folder box, while Cancel leaves the box as it was.
				DialogResult result = dlg.ShowDialog ();
				if (result == DialogResult.OK)
				{
					SetControl (this.sync_attribute_Folder, dlg.SelectedPath);
					RootDialog.UpdateUITree (this.mPickFolder);
					return true;
				}
				return true;
			}

			return base.OnControlClicked (c);
		}

		/// <summary>
		/// Called when dialog is activated.
		/// </summary>
		protected override void OnDialogActivated (EventArgs e)
		{
			base.OnDialogActivated (e);

			WizardDialog.WizardHeading		= "Open a sample project...";
			WizardDialog.WizardSubheading	= "Select a sample project to copy and open";
			WizardDialog.SetNextPage ("SelectType");

			// Focus goes to the name box, so the user can type a name as soon as the page appears.
			this.sync_attribute_Name.Select ();
		}

		/// <summary>
		/// Called after all controls have been created. This is not called when the
		/// dialog is initialized from preferences.
		/// </summary>
		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);

			// When HasInit is already set, the filling and loading below are skipped, so the
			// samples are not added to the list a second time.
			if (HasInit)
				return;

			UrlList	samples;
			Url		baseFolder = new Url ("applanguage:SampleProjects");
			samples = FileSystem.Shared.CollectFiles (baseFolder, "*.flprj", FileTreeOperation.DirectoryOnly);
			AddFileNameOnlyList (this.sync_attribute_Sample, samples, true);

			// Saved values are loaded after the list is filled so a stored sample selection can
			// match an entry; if none matches, the first sample, if there is one, is picked.
			LoadFromPropertyBag (RootDialog.AcceptPropertyBag);
			if (this.sync_attribute_Sample.SelectedIndex == -1 && this.sync_attribute_Sample.Items.Count > 0)
				this.sync_attribute_Sample.SelectedIndex = 0;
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
			// Going back skips every check, so the user can leave this page with incomplete input.
			if (WizardDialog.IsGoingBack)
			{
				base.OnValidateInput (e);
				return;
			}

			// The text is trimmed first, so the checks and the existence test see what will be
			// used; for example " Demo " becomes "Demo".
			sync_attribute_Folder.Text		= sync_attribute_Folder.Text.Trim ();
			sync_attribute_Name.Text		= sync_attribute_Name.Text.Trim ();

			// Checks run in order and stop at the first failure; setting e.Cancel keeps the wizard
			// on this page.
			if (!ValidateNonEmpty (sync_attribute_Sample, "Sample project"))
			{
				e.Cancel	= true;
				return;
			}

			if (!ValidateFileName (sync_attribute_Name, "Project name", false))
			{
				e.Cancel	= true;
				return;
			}

			if (!ValidatePath (sync_attribute_Folder, "Project folder", false))
			{
				e.Cancel	= true;
				return;
			}

			string	projectName		= GetControlString (sync_attribute_Name);
			string	folder			= GetControlString (sync_attribute_Folder);
			// The destination is the folder plus the name, as the generate page builds it; for
			// example folder C:\Work and name Demo give C:\Work\Demo, and if that exists the page
			// reports it and stays.
			Url		destinationFolder= new Url (folder);
			destinationFolder.AppendFolder (projectName);
			if (FileSystem.Shared.DoesDirectoryExist (destinationFolder))
			{
				UA.Format ("The folder {0} already exists." +
							"\nPlease enter another project name or pick another folder.",
							destinationFolder.ToFileSystemPath (),
							projectName);
				UA.ReportException ();
				// The error points at the name box, since a new name is one way to get a free
				// folder.
				ShowValidationError (sync_attribute_Name);
				e.Cancel	= true;
				return;
			}

			// The base is reached only after every check above has passed.
			base.OnValidateInput (e);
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
			this.label4 = new System.Windows.Forms.Label();
			this.sync_attribute_Name = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.sync_attribute_Folder = new System.Windows.Forms.ComboBox();
			this.mPickFolder = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.sync_attribute_Sample = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 190);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(74, 14);
			this.label4.TabIndex = 21;
			this.label4.Text = "Project name:";
			// 
			// sync_attribute_Name
			// 
			this.sync_attribute_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_Name.Location = new System.Drawing.Point(94, 187);
			this.sync_attribute_Name.Name = "sync_attribute_Name";
			this.sync_attribute_Name.Size = new System.Drawing.Size(360, 20);
			this.sync_attribute_Name.TabIndex = 22;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 226);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 14);
			this.label1.TabIndex = 23;
			this.label1.Text = "Project folder:";
			// 
			// sync_attribute_Folder
			// 
			this.sync_attribute_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_Folder.FormattingEnabled = true;
			this.sync_attribute_Folder.Location = new System.Drawing.Point(94, 223);
			this.sync_attribute_Folder.Name = "sync_attribute_Folder";
			this.sync_attribute_Folder.Size = new System.Drawing.Size(265, 21);
			this.sync_attribute_Folder.TabIndex = 24;
			this.sync_attribute_Folder.Tag = "props:saveItems";
			// 
			// mPickFolder
			// 
			this.mPickFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mPickFolder.Location = new System.Drawing.Point(366, 223);
			this.mPickFolder.Name = "mPickFolder";
			this.mPickFolder.Size = new System.Drawing.Size(88, 21);
			this.mPickFolder.TabIndex = 25;
			this.mPickFolder.Text = "Pick Folder...";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 155);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(402, 14);
			this.label2.TabIndex = 26;
			this.label2.Text = "A new copy of the selected sample project is created using these preset values:";
			// 
			// sync_attribute_Sample
			// 
			this.sync_attribute_Sample.FormattingEnabled = true;
			this.sync_attribute_Sample.Location = new System.Drawing.Point(13, 34);
			this.sync_attribute_Sample.Name = "sync_attribute_Sample";
			this.sync_attribute_Sample.Size = new System.Drawing.Size(295, 95);
			this.sync_attribute_Sample.TabIndex = 27;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 14);
			this.label3.TabIndex = 28;
			this.label3.Text = "Sample Projects:";
			// 
			// GettingStartedOpenSampleDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(466, 296);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.sync_attribute_Sample);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.mPickFolder);
			this.Controls.Add(this.sync_attribute_Folder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.sync_attribute_Name);
			this.Controls.Add(this.label4);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "GettingStartedOpenSampleDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox sync_attribute_Name;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox sync_attribute_Folder;
		private System.Windows.Forms.Button mPickFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox sync_attribute_Sample;
		private System.Windows.Forms.Label label3;
    }
}
