/*
 * A wizard page that lets the user pick a project file from source control and shows its name in a
 * read-only text box. The Browse button reads the provider type chosen earlier from the root
 * dialog's property bag. For "custom", the source control plugin runs its own project setup, which
 * also writes the folder, name and source control values back into the bag. For any other type, a
 * provider is created inside a progress dialog, the user logs in, and a file browser filtered to
 * project extensions opens. Moving forward requires a non-empty project file.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using Gui = TELTATRO.AppKit;
using Util = TELTATRO.CoreKit;
using Sto = TELTATRO.WpfKit;
using Ssc = TELTATRO.SourceSafeKit;
using Scd = TELTATRO.CommonInterfacesKit.SourceControl;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.SourceSafeKit;
using TELTATRO.CommonInterfacesKit.SourceControl;
using TELTATRO.CatapultProjectKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class BrowseFlareProjectDialogPage : Gui.Dialog
	{
		private IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button mBrowse;
		/// <summary>
		/// Read-only in the designer, so the user fills it through the Browse button, which writes
		/// it with SetControl.
		/// </summary>
		private System.Windows.Forms.TextBox sync_attribute_ProjectFile;

		public BrowseFlareProjectDialogPage()
		{
			InitializeComponent();

			// This looks crazy, we make sure the resource manager doesn't
			// change the value for this control.
			SetControlProperty(sync_attribute_ProjectFile, "alwaysSync", true);
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings ();
			label1.Text = S.Get (144, "Project file:"); //: {Flare.ProjectFile}
			Text = S.Get (146, "Browse for Flare Project"); //: {Wizard.NewFile.BrowseForFile.Title}
			mBrowse.Text = S.Get (145, "Browse..."); //: {Flare.ProjectFile/File/Browse.* | stripexcessperiods}
		}

		/// <summary>
		/// If SccInitializeProject in Create mode succeeds, the project file becomes a file with
		/// extension "flprj" named after the working folder. The folder path, folder name,
		/// AuxProjectPath and SccProjectName are also stored in the bag. It returns true even when
		/// initialization fails, so the click counts as handled and the base handler is not called;
		/// the using disposes the provider once the values have been copied.
		/// </summary>
		private bool BrowseSccPlugin ()
		{
			using (ISourceControlProvider ssp = SourceControlProvider.Create(null, null, null, null, RootDialog.PropertyBag.GetString ("SccProviders"), RootDialog, null)) {
				if (ssp.SccInitializeProject (SccInitializeMode.Create)) {
					IUrl u = ssp.WorkingFolder.AddFile (ssp.WorkingFolder.Name, "flprj");
					RootDialog.PropertyBag[new DialogPropertyPath("attribute_Folder")] = ssp.WorkingFolder.ToFolder().ToFileSystemPath ();
					RootDialog.PropertyBag[new DialogPropertyPath("attribute_Name")] = ssp.WorkingFolder.Name;
					SetControl (sync_attribute_ProjectFile, u.GetFileNameAndExtension ());
					RootDialog.PropertyBag[new PropertyPath("AuxProjectPath")] = ssp.AuxProjectPath;
					RootDialog.PropertyBag[new PropertyPath("SccProjectName")] = ssp.SccProjectName;
				}
			}
			return true;
		}

		protected override bool OnControlClicked (Control c)
		{
			if (c == mBrowse) {
				string provider_type = RootDialog.PropertyBag.GetString ("attribute_Provider");
				if (provider_type == "custom")
					return BrowseSccPlugin ();
				// Defaults used for any provider type not matched below: no database path, root
				// "$" and an empty user.
				string db_path = null;
				string db_rootpath = "$";
				string user = String.Empty;
				if (provider_type == "Microsoft Team Foundation Server") {
					db_path = RootDialog.PropertyBag.GetString ("attribute_TeamFoundationServer");
					// For example, a TeamProjectName of "Docs" gives the root "$/Docs".
					db_rootpath = "$/" + RootDialog.PropertyBag.GetString ("TeamProjectName");
				} else if (provider_type == "Subversion") {
					db_path = RootDialog.PropertyBag.GetString ("attribute_SubversionServer");
					db_path = new Url (db_path, UrlParseOptions.None, UriKind.RelativeOrAbsolute).NormalizedFolderPath;
				} else if (provider_type == "Perforce") {
					// The stream goes into db_path and the server into db_rootpath, which is the
					// order Create receives them in.
					db_path = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_PerforceStream"));
					db_rootpath = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_PerforceServer"));
					user = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_PerforceUser"));
				} else if (provider_type == "Git") {
					db_rootpath = db_path = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_DistributedRemote"));
				}
				// Declared outside the progress job so the background delegate's assignment can be
				// read after Run returns.
				ISourceControlProvider provider = null;
				using (ProgressDialog pd = new ProgressDialog()) {
					pd.BackgroundJob += delegate(object sender, EventArgs e) {

						// The log call is marshalled onto the page's thread with Invoke because it
						// is made from inside the background job.
						base.Invoke(new Action(delegate ()
						{
							if (provider_type == "Git")
								pd.Log("Output", new LogEntry() { Message = S.Get(227, "Cloning git repository...") });
							else
								pd.Log("Output", new LogEntry() { Message = S.Get(228, "Querying repository...") });
						}
						));

						pd.SetProgress(0, 1);
						// Creating the provider can take a while, for example when cloning Git, so
						// it runs inside the progress dialog. "provider" is captured and read after Run
						// returns.
						provider = SourceControlProvider.Create(null, new Url(db_path, UrlParseOptions.None, UriKind.RelativeOrAbsolute), new Url(db_rootpath, UrlParseOptions.None, UriKind.RelativeOrAbsolute), null, provider_type, pd, user);
						// A null or failed provider aborts the background thread rather than
						// reaching IncProgress.
						if (provider == null) {
							pd.BackgroundThread.Abort();
						} else {
							if (provider.Failed) {
								pd.BackgroundThread.Abort();
							}
						}
						pd.IncProgress(1);
					};
					// Any result other than OK disposes a provider that was made, falls back to
					// the base handler and leaves the project file unchanged.
					if (pd.Run(ExecContext.Win32RefWindow as IWin32Window) != DialogResult.OK) {
						provider?.Dispose ();
						return base.OnControlClicked (c);
					}
				}

				if (provider != null) {
					if (provider_type == "Git") {
						(provider as GitProvider).SavePer = RootDialog.PropertyBag.GetInt (new DialogPropertyPath ("attribute_DistributedSavePer"), 3);
						(provider as GitProvider).Name = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_DistributedName"));
						(provider as GitProvider).Email = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_DistributedEmail"));
					}
					if (provider is SourceControlProvider) {
						(provider as SourceControlProvider).User = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_User"));
						(provider as SourceControlProvider).Password = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_UserPass"));
					}
					// attribute_User was applied above for SourceControlProvider instances, so the
					// Perforce user is used only when the provider's User is still null.
					if (provider_type == "Perforce" && provider.User == null) {
						provider.User = RootDialog.PropertyBag.GetString (new DialogPropertyPath ("attribute_PerforceUser"));
					}
					// Disposes the provider on every exit below, including the early returns after
					// a failed or throwing login.
					using (provider) {
						try {
							(provider as SourceControlProvider).ExecContext.IConsole = this;
							if (!provider.LoginWithUI ())
								return false;
						} catch (Exception ex) {
							// A login exception is reported with its message and the click is not
							// passed to the base handler.
							UA.ReportException (ex.Message);
							return false;
						}
						BrowseSourceControlFileDialog browseDialog = new BrowseSourceControlFileDialog();
						browseDialog.SourceControlProvider = provider;
						browseDialog.ExtensionsToFilter = new StringList (CatapultProject.AllExtensionList, false);
                        using (browseDialog)
                        {
                            // Only an OK result with a non-empty selection updates the project
                            // file; otherwise control falls through to the base handler at the
                            // end.
                            if (browseDialog.Run(this) == DialogResult.OK && !String.IsNullOrEmpty(browseDialog.SelectedFile))
                            {
                                SetControl(sync_attribute_ProjectFile, browseDialog.SelectedFile);
                                OnUpdateUI(null);
                                return true;
                            }
                        }
					}
				}
			}
			return base.OnControlClicked (c);
		}

		/// <summary>
		/// Outside preview mode, sets the branded subheading and makes "SelectProjectFolder" the
		/// next page; focus moves to the project file box in both modes.
		/// </summary>
		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated (e);

			if (!PreviewMode) {
				WizardDialog.WizardSubheading = Branding.GetBrandedString (S.Get (169, "Browse for the Flare project file..."));
				WizardDialog.SetNextPage ("SelectProjectFolder");
			}

			sync_attribute_ProjectFile.Select ();
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
		}

		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible (e);
		}
		
		protected override void OnSelectedIndexChanged (Control c)
		{
			base.OnSelectedIndexChanged (c);
		}
		
		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
		}

		/// <summary>
		/// Going back skips the check; going forward with an empty project file cancels the event,
		/// which keeps the wizard on this page.
		/// </summary>
		protected override void OnValidateInput (System.ComponentModel.CancelEventArgs e)
		{
			if (WizardDialog.IsGoingBack) {
				base.OnValidateInput (e);
				return;
			}
			// Validate that user has entered a project file.
			if (!ValidateNonEmpty (sync_attribute_ProjectFile, S.Get (143, "Project file"))) { e.Cancel = true; return; }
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
        /// Designer layout; the label, button and window texts set here are replaced by
        /// InitLocalizedStrings.
        /// </summary>
        private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.mBrowse = new System.Windows.Forms.Button();
			this.sync_attribute_ProjectFile = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "Project file:";
			// 
			// mBrowse
			// 
			this.mBrowse.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mBrowse.Location = new System.Drawing.Point(379, 49);
			this.mBrowse.Name = "mBrowse";
			this.mBrowse.Size = new System.Drawing.Size(75, 21);
			this.mBrowse.TabIndex = 25;
			this.mBrowse.Text = "Browse...";
			// 
			// sync_attribute_ProjectFile
			// 
			this.sync_attribute_ProjectFile.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_ProjectFile.Location = new System.Drawing.Point(129, 49);
			this.sync_attribute_ProjectFile.Name = "sync_attribute_ProjectFile";
			this.sync_attribute_ProjectFile.ReadOnly = true;
			this.sync_attribute_ProjectFile.Size = new System.Drawing.Size(241, 20);
			this.sync_attribute_ProjectFile.TabIndex = 26;
			// 
			// BrowseFlareProjectDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(466, 236);
			this.Controls.Add(this.sync_attribute_ProjectFile);
			this.Controls.Add(this.mBrowse);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "BrowseFlareProjectDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Browse for Flare Project";
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
