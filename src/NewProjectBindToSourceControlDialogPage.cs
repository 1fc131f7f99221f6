/*
 * Runs a wizard page that binds a new project to source control before the template page. Clicking
 * Bind runs the shared source-control binder on the folder and name already in the root dialog's
 * property bag. It then copies the chosen provider, database and database root into text boxes,
 * and stores the check-out and comment choices in that bag. Unbind releases the binding, deletes a
 * Git repository's .git folder and clears the boxes. OnUpdateUI and OnValidateInput both key off
 * whether all three settings are filled in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.CatapultGettingStartedKit {
	/// <summary>
	/// Summary description for NewProjectBindToSourceControlDialogPage.
	/// </summary>
	public class NewProjectBindToSourceControlDialogPage : Dialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button mUnbind;
		private System.Windows.Forms.Button mBind;
		private System.Windows.Forms.TextBox sync_attribute_SourceControlDatabase;
		private System.Windows.Forms.TextBox sync_attribute_SourceControlDatabaseRoot;
		private System.Windows.Forms.Label mDatabaseRootLabel;
		private System.Windows.Forms.Label mDatabaseLabel;
		private System.Windows.Forms.TextBox mDisplayProvider;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Hidden box holding the raw provider type that Unbind compares against, while
		/// mDisplayProvider shows the binder's user-facing provider name.
		/// </summary>
		private System.Windows.Forms.TextBox sync_attribute_SourceControlProviderType;

		public Button UnbindButton { get { return mUnbind; } }

		public NewProjectBindToSourceControlDialogPage() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetControlProperty(sync_attribute_SourceControlProviderType, "alwaysSync", true);
			SetControlProperty(sync_attribute_SourceControlDatabase, "alwaysSync", true);
			SetControlProperty(sync_attribute_SourceControlDatabaseRoot, "alwaysSync", true);
		}

		#region Localization support. This code updates all controls.
		///<summary>
		///Initializes the localized strings of the dialog box.
		///</summary>
		public override void InitLocalizedStrings() {
			base.InitLocalizedStrings();
			mUnbind.Text = S.Get(177, "Unbind Project");
			mBind.Text = S.Get(178, "Bind Project...");
			mDatabaseRootLabel.Text = S.Get(179, "Database Folder:");
			mDatabaseLabel.Text = S.Get(168, "Database:");
			label1.Text = S.Get(187, "Provider Name:");
			this.Text = S.Get(181, "Bind To Source Control");
		}
		#endregion

		#region UI event callbacks. Generic version. PropertyBag is updated automatically.
		protected override bool OnControlClicked(Control c) {
			if (mBind == c) {
				ISourceControlBinder binder = TELTATRO.AppKit.Application.Shared.CreateSourceControlBinder();
				string folder = RootDialog.PropertyBag.GetString("attribute_Folder");
				string name = RootDialog.PropertyBag.GetString("attribute_Name");
				IUrl docUrl = new Url(folder, name);
				// The project URL is built from the folder and name in the property bag. Fields
				// change only when the dialog returns true, so a cancelled bind keeps any earlier
				// settings.
				if (binder.RunBindDialog(RootDialog, docUrl, null, new UrlList(), false, false)) {
					sync_attribute_SourceControlDatabase.Text = binder.Database;
					sync_attribute_SourceControlDatabaseRoot.Text = binder.DatabaseRoot;
					mDisplayProvider.Text = binder.ProviderTypeUI;
					sync_attribute_SourceControlProviderType.Text = binder.ProviderType;
					RootDialog.PropertyBag["attribute_CheckOutNow"] = binder.CheckOutNow;
					RootDialog.PropertyBag["InitialComment"] = binder.Comment;
				}
				// Returning true marks the click as handled, so the base handler runs only for
				// controls other than the two buttons.
				return true;
			} else if (mUnbind == c) {
				TELTATRO.AppKit.Application.Shared.CreateSourceControlBinder().UnbindProject(new Url(sync_attribute_SourceControlDatabase.Text));
				// Only the Git provider gets its repository folder removed, and the string match
				// is exact and case-sensitive. Example: a root of C:\Proj gives C:\Proj\.git.
				if ("Git" == sync_attribute_SourceControlProviderType.Text) {
					IUrl gitUrl = new Url(sync_attribute_SourceControlDatabaseRoot.Text).AddFolder(".git");
					if (gitUrl.DoesDirectoryExist()) {
						try {
							TELTATRO.CoreKit.FileSystem.Shared.DeleteFolder(gitUrl, true);
						}
						catch (Exception) {
							// If the first delete fails, the folder may be held open for a moment,
							// so one more try follows a short wait. A second failure is ignored.
							System.Threading.Thread.Sleep(500);
							try {
								TELTATRO.CoreKit.FileSystem.Shared.DeleteFolder(gitUrl, true);
							}
							catch (Exception) {
							}
						}
					}
				}
				// All four boxes are cleared even when both .git deletes failed, so the next UI
				// update enables Bind again.
				sync_attribute_SourceControlDatabase.Text = "";
				sync_attribute_SourceControlDatabaseRoot.Text = "";
				sync_attribute_SourceControlProviderType.Text = "";
				mDisplayProvider.Text = "";
				return true;
			}
			return base.OnControlClicked(c);
		}
		protected override void OnDialogActivated(EventArgs e) {
			base.OnDialogActivated(e);
			if (PreviewMode)
				return;
			// Set presets or do other initialization based on what we got:
			WizardDialog.WizardSubheading = S.Get(176, "Bind project to Source Control...");
			// Next always leads to template selection from this page, whichever page was set as
			// next before.
			WizardDialog.SetNextPage("SelectTemplate");
		}
		protected override void OnDialogInit(EventArgs e) {
			base.OnDialogInit(e);
		}
		protected override void OnDialogVisible(EventArgs e) {
			base.OnDialogVisible(e);
		}
		protected override void OnSelectedIndexChanged(Control c) {
			base.OnSelectedIndexChanged(c);
		}
		protected override void OnUpdateUI(Control c) {
			base.OnUpdateUI(c);
			// Unbind is enabled only when provider type, database and root are all non-empty; if
			// any is empty, Bind is enabled instead, so the two buttons are never enabled
			// together.
			if (!string.IsNullOrEmpty(sync_attribute_SourceControlDatabase.Text) && !string.IsNullOrEmpty(sync_attribute_SourceControlDatabaseRoot.Text) && !string.IsNullOrEmpty(sync_attribute_SourceControlProviderType.Text)) {
				mUnbind.Enabled = true;
				mBind.Enabled = false;
			} else {
				mUnbind.Enabled = false;
				mBind.Enabled = true;
			}
		}
		protected override void OnValidateInput(CancelEventArgs e) {
			// Going back skips the check, so the user can leave this page without binding.
			if (WizardDialog.IsGoingBack) {
				base.OnValidateInput(e);
				return;
			}
			// A single empty setting is enough to show the message and cancel the step. Example: a
			// database with an empty root still blocks Next.
			if (string.IsNullOrEmpty(sync_attribute_SourceControlDatabase.Text) || string.IsNullOrEmpty(sync_attribute_SourceControlDatabaseRoot.Text) || string.IsNullOrEmpty(sync_attribute_SourceControlProviderType.Text)) {
				UA.ConfirmOK(S.Get(199, "Click Bind Project button to set up source control settings."), S.Get(200, "Bind Project"));
				e.Cancel = true;
			}
			else {
				base.OnValidateInput(e);
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			mUnbind = new System.Windows.Forms.Button();
			mBind = new System.Windows.Forms.Button();
			sync_attribute_SourceControlDatabase = new System.Windows.Forms.TextBox();
			sync_attribute_SourceControlDatabaseRoot = new System.Windows.Forms.TextBox();
			mDatabaseRootLabel = new System.Windows.Forms.Label();
			mDatabaseLabel = new System.Windows.Forms.Label();
			mDisplayProvider = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			sync_attribute_SourceControlProviderType = new System.Windows.Forms.TextBox();
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			SuspendLayout();
            // 
            // mUnbind
            // 
            mUnbind.Location = new System.Drawing.Point(143, 3);
            mUnbind.Name = "mUnbind";
            mUnbind.Size = new System.Drawing.Size(129, 23);
            mUnbind.TabIndex = 1;
            mUnbind.Text = "Unbind Project";
            mUnbind.UseVisualStyleBackColor = true;
            // 
            // mBind
            // 
            mBind.Location = new System.Drawing.Point(3, 3);
            mBind.Name = "mBind";
            mBind.Size = new System.Drawing.Size(134, 23);
            mBind.TabIndex = 0;
            mBind.Text = "Bind Project...";
            mBind.UseVisualStyleBackColor = true;
            // 
            // sync_attribute_SourceControlDatabase
            // 
            sync_attribute_SourceControlDatabase.Dock = DockStyle.Fill;
            sync_attribute_SourceControlDatabase.Location = new System.Drawing.Point(97, 29);
            sync_attribute_SourceControlDatabase.Name = "sync_attribute_SourceControlDatabase";
            sync_attribute_SourceControlDatabase.ReadOnly = true;
            sync_attribute_SourceControlDatabase.Size = new System.Drawing.Size(275, 20);
            sync_attribute_SourceControlDatabase.TabIndex = 3;
            // 
            // sync_attribute_SourceControlDatabaseRoot
            // 
            sync_attribute_SourceControlDatabaseRoot.Dock = DockStyle.Fill;
            sync_attribute_SourceControlDatabaseRoot.Location = new System.Drawing.Point(97, 55);
            sync_attribute_SourceControlDatabaseRoot.Name = "sync_attribute_SourceControlDatabaseRoot";
            sync_attribute_SourceControlDatabaseRoot.ReadOnly = true;
            sync_attribute_SourceControlDatabaseRoot.Size = new System.Drawing.Size(275, 20);
            sync_attribute_SourceControlDatabaseRoot.TabIndex = 5;
            // 
            // mDatabaseRootLabel
            // 
            mDatabaseRootLabel.AutoSize = true;
            mDatabaseRootLabel.Location = new System.Drawing.Point(3, 57);
            mDatabaseRootLabel.Margin = new Padding(3, 5, 3, 3);
            mDatabaseRootLabel.Name = "mDatabaseRootLabel";
            mDatabaseRootLabel.Size = new System.Drawing.Size(88, 13);
            mDatabaseRootLabel.TabIndex = 4;
            mDatabaseRootLabel.Text = "Database Folder:";
            // 
            // mDatabaseLabel
            // 
            mDatabaseLabel.AutoSize = true;
            mDatabaseLabel.Location = new System.Drawing.Point(3, 31);
            mDatabaseLabel.Margin = new Padding(3, 5, 3, 3);
            mDatabaseLabel.Name = "mDatabaseLabel";
            mDatabaseLabel.Size = new System.Drawing.Size(56, 13);
            mDatabaseLabel.TabIndex = 2;
            mDatabaseLabel.Text = "Database:";
            // 
            // mDisplayProvider
            // 
            mDisplayProvider.Dock = DockStyle.Fill;
            mDisplayProvider.Location = new System.Drawing.Point(97, 3);
            mDisplayProvider.Name = "mDisplayProvider";
            mDisplayProvider.ReadOnly = true;
            mDisplayProvider.Size = new System.Drawing.Size(275, 20);
            mDisplayProvider.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 5);
            label1.Margin = new Padding(3, 5, 3, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 0;
            label1.Text = "Provider Name:";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            tableLayoutPanel1.Controls.Add(mDatabaseRootLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(mDatabaseLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(mDisplayProvider, 1, 0);
            tableLayoutPanel1.Controls.Add(sync_attribute_SourceControlDatabaseRoot, 1, 2);
            tableLayoutPanel1.Controls.Add(sync_attribute_SourceControlDatabase, 1, 1);
            tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(375, 113);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(mBind, 0, 0);
            tableLayoutPanel2.Controls.Add(mUnbind, 1, 0);
            tableLayoutPanel2.Location = new System.Drawing.Point(97, 81);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(275, 29);
            tableLayoutPanel2.TabIndex = 6;
            // 
            // sync_attribute_SourceControlProviderType
            // 
            sync_attribute_SourceControlProviderType.Location = new System.Drawing.Point(12, 131);
            sync_attribute_SourceControlProviderType.Name = "sync_attribute_SourceControlProviderType";
            sync_attribute_SourceControlProviderType.Size = new System.Drawing.Size(100, 20);
            sync_attribute_SourceControlProviderType.TabIndex = 1;
            sync_attribute_SourceControlProviderType.Visible = false;
            // 
            // NewProjectBindToSourceControlDialogPage
            // 
            AutoSize = true;
            ClientSize = new System.Drawing.Size(397, 133);
            Controls.Add(sync_attribute_SourceControlProviderType);
            Controls.Add(tableLayoutPanel1);
            MinimizeBox = false;
            Name = "NewProjectBindToSourceControlDialogPage";
            SizeGripStyle = SizeGripStyle.Show;
            Text = "Bind To Source Control";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion
	}
}
