/*
 * A wizard page where the user enters a project name and the folder that will hold it. The name
 * defaults to the file name of the project file chosen on the previous page, and the folder
 * defaults to MyProjects under the user's documents. When the provider type is "custom", the name,
 * folder and folder button are disabled. Going forward trims both values and validates them in
 * turn. For any other provider, it then rejects a folder-plus-name path that already exists.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using Gui = TELTATRO.AppKit;
using Util = TELTATRO.CoreKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class SelectProjectFolderDialogPage : Gui.Dialog
	{
		private IContainer									components;
		private System.Windows.Forms.Label					label4;
		private System.Windows.Forms.Label					label1;
		private System.Windows.Forms.ComboBox				sync_attribute_Folder;
		private System.Windows.Forms.Button					mPickFolder;
		private System.Windows.Forms.ComboBox				sync_attribute_Name;

		public	SelectProjectFolderDialogPage()
		{
			InitializeComponent();

			SetControlProperty (sync_attribute_Folder, "savevalue", true);
			SetControlProperty (sync_attribute_Folder, "saveitems", true);
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings ();
			label4.Text = S.Get ( 8, "Project name:"); //: {Flare.NewProjectFolder.Name}
			label1.Text = S.Get ( 9, "Project folder:"); //: {Flare.NewProjectFolder.Location}
			Text = S.Get ( 13, "Start"); //: {Flare.NewProjectFolder.Title}
		}

		/// <summary>
		/// The folder default is the documents path with SharedStrings.MyProjects appended, as a
		/// file system path. The name default is the file name taken from attribute_ProjectFile,
		/// but only when a property bag exists; other controls use the base default.
		/// </summary>
		public override object GetDefaultValue(Control c)
		{
			if (c == sync_attribute_Folder) {
				Url u = Url.UserDocumentsPath.ToUrl ();
				u.AppendFile (SharedStrings.MyProjects);
                return u.ToFileSystemPath ();
			} else if (c == sync_attribute_Name && RootDialog.PropertyBag != null) {
				Url u = new Url (RootDialog.PropertyBag.GetString ("attribute_ProjectFile"), UrlParseOptions.None, UriKind.RelativeOrAbsolute);
				return u.GetFileName ();
			}
			return base.GetDefaultValue (c);
		}

		/// <summary>
		/// Returns true whether or not the folder picker is confirmed, so the base handler never
		/// sees mPickFolder; on OK, UpdateUITree refreshes the controls that depend on the new
		/// folder.
		/// </summary>
		protected override bool OnControlClicked(Control c)
		{
			if (c == mPickFolder) {
				using FolderBrowserDialog fbd = new FolderBrowserDialog ();
				fbd.ShowNewFolderButton = true;
				fbd.Description = S.Get (148, "Select a folder for the project:"); //: {Flare.PickProjectFolder.Summary}
				if (fbd.ShowDialog () == DialogResult.OK) {
					SetControl (sync_attribute_Folder, fbd.SelectedPath);
					RootDialog.UpdateUITree (mPickFolder);
					return true;
				}
				// done processing - whether cancelled or not
				return true;
			}
			return base.OnControlClicked (c);
		}

		/// <summary>
		/// On each activation outside preview mode, the name box is reset from
		/// attribute_ProjectFile, replacing any earlier edit.
		/// </summary>
		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated (e);
			bool is_ssp_plugin;
					
			if (!PreviewMode) {
				WizardDialog.WizardSubheading = S.Get (120, "Enter project name and project folder...");
                WizardDialog.SetNextPage(null);
				Url u = new Url (RootDialog.PropertyBag.GetString ("attribute_ProjectFile"), UrlParseOptions.None, UriKind.RelativeOrAbsolute);
				SetControl (sync_attribute_Name, u.GetFileName ());
			}
			// Read in preview mode too; preview mode and custom providers both take the disabling
			// branch below.
			is_ssp_plugin = RootDialog.PropertyBag.GetString ("attribute_Provider") == "custom";
			if (!PreviewMode && !is_ssp_plugin) {
				sync_attribute_Name.Select ();
			} else {
				sync_attribute_Name.Enabled = false;
				// Absolute path changes if SCC provider performs an update
				sync_attribute_Folder.Enabled = false;
				mPickFolder.Enabled = false;
			}
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
		}
		
		/// <summary>
		/// Builds the folder-plus-name path from the current control texts;
		/// GenerateAndSetUniqueFile receives both controls and the documents MyProjects folder.
		/// </summary>
		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible (e);
			IUrl full_project_folder = new Url (sync_attribute_Folder.Text, UrlParseOptions.None, UriKind.RelativeOrAbsolute).AddFile (sync_attribute_Name.Text);
			// If user editted the location, we may now need to generate a new unique project name.
			if (full_project_folder.DoesDirectoryExist ()) {
				GenerateAndSetUniqueFile (sync_attribute_Name, sync_attribute_Folder, Url.UserDocumentsPath.AddFolder (SharedStrings.MyProjects));
			}
		}
		
		protected override void OnSelectedIndexChanged (Control c)
		{
			base.OnSelectedIndexChanged (c);
		}
		
		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
			bool is_ssp_plugin = RootDialog.PropertyBag.GetString ("attribute_Provider") == "custom";

			if (!PreviewMode && !is_ssp_plugin) {
				string name = GetControlString (sync_attribute_Name);
			    new Url (GetControlString(sync_attribute_Folder), UrlParseOptions.None, UriKind.RelativeOrAbsolute).AppendFolder (name);
            }
		}

		/// <summary>
		/// Trimming comes first, so each validator and the existence check see the trimmed text.
		/// Checks run in order: file name, absolute path, then path; the first one that fails
		/// cancels the event and stops.
		/// </summary>
		protected override void OnValidateInput (System.ComponentModel.CancelEventArgs e)
		{
			if (WizardDialog.IsGoingBack) {
				base.OnValidateInput (e);
				return;
			}
			sync_attribute_Folder.Text = sync_attribute_Folder.Text.Trim ();
			sync_attribute_Name.Text = sync_attribute_Name.Text.Trim ();	// failure to trim just confuses users
			if (!ValidateFileName (sync_attribute_Name, S.Get (151, "Project name"), false)) { e.Cancel = true; return; }
			if (!ValidateAbsolutePath (sync_attribute_Folder, S.Get (152, "Project folder"), false)) { e.Cancel = true; return; }
			if (!ValidatePath (sync_attribute_Folder, S.Get (152, "Project folder"), false)) { e.Cancel = true; return; }

			bool is_ssp_plugin = RootDialog.PropertyBag.GetString ("attribute_Provider") == "custom";

			// Validate that the new project's folder is brand new and does not overlap with an existing project.
			if (!is_ssp_plugin) {
				string name = GetControlString (sync_attribute_Name);
				Url projectFolder = new Url (GetControlString (sync_attribute_Folder), UrlParseOptions.None, UriKind.RelativeOrAbsolute);
				projectFolder.AppendFolder (name);
				// For example, folder "C:\Projects" and name "Manual" check "C:\Projects\Manual".
				// If it exists, the message is shown, the name box is marked and the page stays.
				if (FileSystem.Shared.DoesDirectoryExist (projectFolder)) {
					UA.Format (S.Get (7, "The folder {0} already exists.\nPlease enter another project name or pick another folder."), projectFolder.ToFileSystemPath (), name); //: {Flare.NewProjectFolder.InvalidProjectName}
					UA.ReportException ();
					ShowValidationError (sync_attribute_Name);
					e.Cancel = true; return;
				}
			}
			
			// Onto the normal validation.
			base.OnValidateInput (e);
		}
		
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order puts the name box first (1), then the folder box (4) and the folder button
        /// (5).
        /// </summary>
        private void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.sync_attribute_Folder = new System.Windows.Forms.ComboBox();
			this.mPickFolder = new System.Windows.Forms.Button();
			this.sync_attribute_Name = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Project name:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Project folder:";
			// 
			// sync_attribute_Folder
			// 
			this.sync_attribute_Folder.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_Folder.FormattingEnabled = true;
			this.sync_attribute_Folder.Location = new System.Drawing.Point(119, 49);
			this.sync_attribute_Folder.Name = "sync_attribute_Folder";
			this.sync_attribute_Folder.Size = new System.Drawing.Size(299, 21);
			this.sync_attribute_Folder.TabIndex = 4;
			// 
			// mPickFolder
			// 
			this.mPickFolder.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mPickFolder.Location = new System.Drawing.Point(424, 49);
			this.mPickFolder.Name = "mPickFolder";
			this.mPickFolder.Size = new System.Drawing.Size(30, 21);
			this.mPickFolder.TabIndex = 5;
			this.mPickFolder.Text = "...";
			// 
			// sync_attribute_Name
			// 
			this.sync_attribute_Name.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_Name.FormattingEnabled = true;
			this.sync_attribute_Name.Location = new System.Drawing.Point(119, 12);
			this.sync_attribute_Name.Name = "sync_attribute_Name";
			this.sync_attribute_Name.Size = new System.Drawing.Size(299, 21);
			this.sync_attribute_Name.TabIndex = 1;
			// 
			// SelectProjectFolderDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(466, 236);
			this.Controls.Add(this.sync_attribute_Name);
			this.Controls.Add(this.mPickFolder);
			this.Controls.Add(this.sync_attribute_Folder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "SelectProjectFolderDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
