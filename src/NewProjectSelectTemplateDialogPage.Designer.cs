namespace TELTATRO.CatapultGettingStartedKit
{
	partial class NewProjectSelectTemplateDialogPage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mRightGroup = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.mPreviewBrowser = new TELTATRO.AppKit.WebBrowser.WebBrowserPanel();
			this.mDescription = new System.Windows.Forms.Label();
			this.mLeftGroup = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.mFromTemplate = new System.Windows.Forms.RadioButton();
			this.mFromImport = new System.Windows.Forms.RadioButton();
			this.mFromTemplatePanel = new System.Windows.Forms.Panel();
			this.mBrowse = new System.Windows.Forms.Button();
			this.mFromExistingPanel = new System.Windows.Forms.Panel();
			this.mSource = new System.Windows.Forms.TextBox();
			this.mManageTemplates = new System.Windows.Forms.Button();
			this.mFromExisting = new System.Windows.Forms.RadioButton();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.mRightGroup.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.mLeftGroup.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.mFromExistingPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mRightGroup
			// 
			this.mRightGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mRightGroup.Controls.Add(this.tableLayoutPanel2);
			this.mRightGroup.Location = new System.Drawing.Point(306, 12);
			this.mRightGroup.Name = "mRightGroup";
			this.mRightGroup.Padding = new System.Windows.Forms.Padding(10);
			this.mRightGroup.Size = new System.Drawing.Size(290, 315);
			this.mRightGroup.TabIndex = 1;
			this.mRightGroup.TabStop = false;
			this.mRightGroup.Text = "Description";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.mPreviewBrowser, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.mDescription, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 34);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(270, 271);
			this.tableLayoutPanel2.TabIndex = 3;
			// 
			// mPreviewBrowser
			// 
			this.mPreviewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mPreviewBrowser.WebBrowser.HideBrowserScrollbars = true;
			this.mPreviewBrowser.BackColor = System.Drawing.Color.Transparent;
			this.mPreviewBrowser.Location = new System.Drawing.Point(3, 266);
			this.mPreviewBrowser.Name = "mPreviewBrowser";
			this.mPreviewBrowser.Size = new System.Drawing.Size(264, 14);
			this.mPreviewBrowser.TabIndex = 1;
			// 
			// mDescription
			// 
			this.mDescription.AutoSize = true;
			this.mDescription.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mDescription.Location = new System.Drawing.Point(3, 0);
			this.mDescription.MaximumSize = new System.Drawing.Size(264, 0);
			this.mDescription.Name = "mDescription";
			this.mDescription.Size = new System.Drawing.Size(0, 32);
			this.mDescription.TabIndex = 2;
			this.mDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
			// 
			// mLeftGroup
			// 
			this.mLeftGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mLeftGroup.Controls.Add(this.tableLayoutPanel1);
			this.mLeftGroup.Location = new System.Drawing.Point(12, 12);
			this.mLeftGroup.Name = "mLeftGroup";
			this.mLeftGroup.Padding = new System.Windows.Forms.Padding(10);
			this.mLeftGroup.Size = new System.Drawing.Size(288, 315);
			this.mLeftGroup.TabIndex = 0;
			this.mLeftGroup.TabStop = false;
			this.mLeftGroup.Text = "Source";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.mFromTemplate, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.mFromImport, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.mFromTemplatePanel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.mBrowse, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.mFromExistingPanel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.mManageTemplates, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.mFromExisting, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.linkLabel1, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 34);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(268, 271);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// mFromTemplate
			// 
			this.mFromTemplate.AutoSize = true;
			this.mFromTemplate.Location = new System.Drawing.Point(3, 3);
			this.mFromTemplate.Name = "mFromTemplate";
			this.mFromTemplate.Size = new System.Drawing.Size(227, 29);
			this.mFromTemplate.TabIndex = 0;
			this.mFromTemplate.TabStop = true;
			this.mFromTemplate.Text = "New from template:";
			this.mFromTemplate.UseVisualStyleBackColor = true;
			// 
			// mFromImport
			// 
			this.mFromImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mFromImport.AutoSize = true;
			this.mFromImport.Location = new System.Drawing.Point(3, 239);
			this.mFromImport.Name = "mFromImport";
			this.mFromImport.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.mFromImport.Size = new System.Drawing.Size(198, 29);
			this.mFromImport.TabIndex = 22;
			this.mFromImport.TabStop = true;
			this.mFromImport.Text = "New from import";
			this.mFromImport.UseVisualStyleBackColor = true;
			// 
			// mFromTemplatePanel
			// 
			this.mFromTemplatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mFromTemplatePanel.Location = new System.Drawing.Point(24, 38);
			this.mFromTemplatePanel.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.mFromTemplatePanel.Name = "mFromTemplatePanel";
			this.mFromTemplatePanel.Size = new System.Drawing.Size(207, 114);
			this.mFromTemplatePanel.TabIndex = 1;
			// 
			// mBrowse
			// 
			this.mBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mBrowse.Location = new System.Drawing.Point(237, 215);
			this.mBrowse.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.mBrowse.Name = "mBrowse";
			this.mBrowse.Size = new System.Drawing.Size(28, 20);
			this.mBrowse.TabIndex = 4;
			this.mBrowse.Text = "...";
			// 
			// mFromExistingPanel
			// 
			this.mFromExistingPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mFromExistingPanel.Controls.Add(this.mSource);
			this.mFromExistingPanel.Location = new System.Drawing.Point(24, 213);
			this.mFromExistingPanel.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.mFromExistingPanel.Name = "mFromExistingPanel";
			this.mFromExistingPanel.Size = new System.Drawing.Size(207, 20);
			this.mFromExistingPanel.TabIndex = 21;
			// 
			// mSource
			// 
			this.mSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mSource.Location = new System.Drawing.Point(0, 0);
			this.mSource.Name = "mSource";
			this.mSource.Size = new System.Drawing.Size(207, 31);
			this.mSource.TabIndex = 0;
			// 
			// mManageTemplates
			// 
			this.mManageTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mManageTemplates.Location = new System.Drawing.Point(237, 129);
			this.mManageTemplates.Name = "mManageTemplates";
			this.mManageTemplates.Size = new System.Drawing.Size(28, 23);
			this.mManageTemplates.TabIndex = 2;
			this.mManageTemplates.UseVisualStyleBackColor = true;
			// 
			// mFromExisting
			// 
			this.mFromExisting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mFromExisting.AutoSize = true;
			this.mFromExisting.Location = new System.Drawing.Point(3, 178);
			this.mFromExisting.Name = "mFromExisting";
			this.mFromExisting.Size = new System.Drawing.Size(219, 29);
			this.mFromExisting.TabIndex = 3;
			this.mFromExisting.TabStop = true;
			this.mFromExisting.Text = "New from existing:";
			this.mFromExisting.UseVisualStyleBackColor = true;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkLabel1.Location = new System.Drawing.Point(22, 155);
			this.linkLabel1.Margin = new System.Windows.Forms.Padding(22, 0, 3, 0);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(209, 20);
			this.linkLabel1.TabIndex = 23;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Download additional project templates";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// NewProjectSelectTemplateDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(609, 338);
			this.Controls.Add(this.mLeftGroup);
			this.Controls.Add(this.mRightGroup);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(574, 236);
			this.Name = "NewProjectSelectTemplateDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Add New Item";
			this.mRightGroup.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.mLeftGroup.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.mFromExistingPanel.ResumeLayout(false);
			this.mFromExistingPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox mRightGroup;
		private System.Windows.Forms.GroupBox mLeftGroup;
		private System.Windows.Forms.Panel mFromTemplatePanel;
		private System.Windows.Forms.RadioButton mFromExisting;
		private System.Windows.Forms.RadioButton mFromTemplate;
		private System.Windows.Forms.Button mBrowse;
		private System.Windows.Forms.Button mManageTemplates;
		private System.Windows.Forms.Panel mFromExistingPanel;
		private System.Windows.Forms.TextBox mSource;
		private System.Windows.Forms.RadioButton mFromImport;
		private TELTATRO.AppKit.WebBrowser.WebBrowserPanel mPreviewBrowser;
		private System.Windows.Forms.Label mDescription;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.LinkLabel linkLabel1;
	}
}
