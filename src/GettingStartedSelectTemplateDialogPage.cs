/*
 * Lets the user pick a project template from a list of template folders, a list of template files
 * in the chosen folder, and a read-only description of the picked file. OnDialogInit fills the
 * folders, then the files, then the description. OnSelectedIndexChanged rebuilds the file list and
 * description when the folder changes, and only the description when the template changes. Moving
 * forward needs a template.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;
using Region=System.Drawing.Region;
using TextBox=System.Windows.Forms.TextBox;

#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
	/// <summary>
	/// Summary description for GettingStartedSelectTemplateDialogPage.
	/// </summary>
	public class GettingStartedSelectTemplateDialogPage : Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer	components = null;
		private TextBox		mDescription;
		/// <summary>
		/// This is the file mask LoadFolder passes to CollectFiles, so by default only files ending
		/// in .flprjtemplate are listed.
		/// </summary>
		private string		mPatterns	= "*.flprjtemplate";
		private ListBox		mFolders;
		private Label label1;
		private ListBox sync_attribute_Template;
		private Label label2;
		private Label label3;
		private IUrl		mTargetFolder;
		/// <summary>
		/// This subfolder is appended under both template roots. LoadFolders runs only from
		/// OnDialogInit, so a change made after init does not reload the folder list.
		/// </summary>
		private string		mTypeFolder	= "Projects";

		public string Patterns {
			get {
				return this.mPatterns;
			}
			set {
				this.mPatterns	= value;
			}
		}

		public IUrl TargetFolder {
			get {
				return this.mTargetFolder;
			}
			set {
				this.mTargetFolder	= value;
			}
		}

		public string TypeFolder {
			get {
				return this.mTypeFolder;
			}
			set {
				this.mTypeFolder = value;
			}
		}


		public GettingStartedSelectTemplateDialogPage ()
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

			WizardDialog.WizardSubheading	= "Select a project template...";
			WizardDialog.SetNextPage("SelectType");
		}


		/// <summary>
		/// Called after all controls have been created. This is not called when the
		/// dialog is initialized from preferences.
		/// </summary>
		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);

			// Order matters here: LoadFolder reads the folder that LoadFolders selected, and
			// LoadDescription reads the template list that LoadFolder just filled.
			LoadFolders ();
			LoadFolder ();
			LoadDescription ();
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
			// A new folder rebuilds the template list, so the description must be recomputed from
			// the new selection, not from the old one.
			if (c == this.mFolders)
			{
				LoadFolder ();
				LoadDescription ();
				return;
			}

			if (c == this.sync_attribute_Template)
			{
				LoadDescription ();
				return;
			}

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
			if (WizardDialog.IsGoingBack)
			{
				base.OnValidateInput (e);
				return;
			}

			if (!ValidateNonEmpty (this.sync_attribute_Template, "Template"))
			{
				e.Cancel	= true;
				return;
			}

			base.OnValidateInput (e);
		}


		private void LoadFolders ()
		{
			ClearList (this.mFolders);

			// With TypeFolder "Projects", the two entries are applanguage:/Templates/Projects and
			// then My Templates/Projects under the user documents path. Selecting index 0 makes
			// the factory folder the default.
			Url		applangFolder	= new Url ("applanguage:/Templates");
			applangFolder.AppendFolder (this.mTypeFolder);
			
			AddList (this.mFolders, applangFolder, "Factory Templates");

			Url		myFolder		= new Url (Url.UserDocumentsPath);
			myFolder.AppendFolder ("My Templates");
			myFolder.AppendFolder (this.mTypeFolder);
			AddList (this.mFolders, myFolder, "My Templates");

			SelectItemAt (this.mFolders, 0);
		}


		private void LoadFolder ()
		{
			ClearList (this.sync_attribute_Template);
			// The as-cast gives null both when nothing is selected and when the selected value is
			// not a Url; both cases lead to the placeholder branch.
			Url		folder		= GetControl (this.mFolders) as Url;
			if (folder == null)
			{
				this.sync_attribute_Template.Enabled	= false;
				// A disabled list holding one placeholder entry is how this page marks that there
				// is nothing to choose; LoadDescription relies on Enabled to recognise it.
				AddList (this.sync_attribute_Template, folder, "[No folder is selected]");
				return;
			}

			UrlList		list	= new UrlList ();
			FileSystem.Shared.CollectFiles (folder, list, mPatterns, FileTreeOperation.DirectoryOnly);
			// An empty folder gets the same disabled placeholder treatment, only with a different
			// message.
			if (list.Count == 0)
			{
				this.sync_attribute_Template.Enabled	= false;
				AddList (this.sync_attribute_Template, folder, "[Selected folder is empty]");
				return;
			}

			this.sync_attribute_Template.Enabled	= true;
			AddFileNameOnlyList (this.sync_attribute_Template, list, false);
		}


		private void LoadDescription ()
		{
			mDescription.Text	= "";
			IUrl	url	= GetControl (this.sync_attribute_Template) as IUrl;
			// A disabled list counts as no template even if its placeholder item carries a value,
			// so a placeholder is never loaded as a template file.
			if (!this.sync_attribute_Template.Enabled  ||  url == null)
			{
				mDescription.Text	= "[There is no selected template]";
				return;
			}

			try
			{
				XmlDocument	doc	= new XmlDocument ();
				// With no resolver, the document loads without fetching external resources such as
				// DTDs that the file refers to.
				doc.XmlResolver	= null;
				doc.Load (url.ToFileSystemPath ());
				// Lookup order: first a Comment attribute on the root element, then the text of
				// the first title descendant, otherwise the fallback message at the end.
				string	comment	= XmlNodeWrapper.GetAttributeString (doc.DocumentElement, "Comment", null);
				if (comment != null)
				{
					mDescription.Text	= comment;
					return;
				}

				XmlNode	titleNode	= XmlNodeWrapper.LookupDecendant (doc.DocumentElement, "title");
				if (titleNode != null)
				{
					mDescription.Text	= titleNode.InnerText;
					return;
				}
			}
			catch (Exception e)
			{
				// Any load or parse error is shown in the description box rather than thrown, so a
				// bad template file does not stop the page.
				mDescription.Text	= string.Format ("[Internal error loading template file: {0}]", e.Message);
				return;
			}

			mDescription.Text	= "[No description found in template file]";
		}


		protected bool CopyTemplate ()
		{
			return true;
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
			this.mDescription = new System.Windows.Forms.TextBox();
			this.mFolders = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.sync_attribute_Template = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mDescription
			// 
			this.mDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
							| System.Windows.Forms.AnchorStyles.Left)));
			this.mDescription.AutoSize = false;
			this.mDescription.BackColor = System.Drawing.SystemColors.Info;
			this.mDescription.Location = new System.Drawing.Point(13, 160);
			this.mDescription.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.mDescription.Multiline = true;
			this.mDescription.Name = "mDescription";
			this.mDescription.ReadOnly = true;
			this.mDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.mDescription.Size = new System.Drawing.Size(231, 161);
			this.mDescription.TabIndex = 14;
			// 
			// mFolders
			// 
			this.mFolders.FormattingEnabled = true;
			this.mFolders.Location = new System.Drawing.Point(13, 34);
			this.mFolders.Name = "mFolders";
			this.mFolders.Size = new System.Drawing.Size(231, 82);
			this.mFolders.TabIndex = 16;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 14);
			this.label1.TabIndex = 17;
			this.label1.Text = "Template Folders";
			// 
			// sync_attribute_Template
			// 
			this.sync_attribute_Template.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
							| System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.sync_attribute_Template.FormattingEnabled = true;
			this.sync_attribute_Template.IntegralHeight = false;
			this.sync_attribute_Template.Location = new System.Drawing.Point(256, 34);
			this.sync_attribute_Template.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.sync_attribute_Template.Name = "sync_attribute_Template";
			this.sync_attribute_Template.Size = new System.Drawing.Size(298, 287);
			this.sync_attribute_Template.TabIndex = 18;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(255, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 14);
			this.label2.TabIndex = 19;
			this.label2.Text = "Templates";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
							| System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 139);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(111, 14);
			this.label3.TabIndex = 20;
			this.label3.Text = "Template Description";
			// 
			// GettingStartedSelectTemplateDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(566, 333);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.sync_attribute_Template);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mFolders);
			this.Controls.Add(this.mDescription);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "GettingStartedSelectTemplateDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Add New Item";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
