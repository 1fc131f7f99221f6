using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using TELTATRO.AppKit;
using TELTATRO.CatapultWpfKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultGettingStartedKit {
	/// <summary>
	/// Summary description for NewProjectBrandingDialogPage.
	/// </summary>
	public class NewProjectBrandingDialogPage : Dialog {
		private BrandingEditor _brandingEditor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		private TELTATRO.CatapultWpfKit.BrandingEditorView brandingEditorView1;

		#region NewProjectBrandingDialogPage members
		/// <summary>
		/// The editor is created on first use, so the constructor, the designer view and
		/// OnDialogVisible all share one instance.
		/// </summary>
		public BrandingEditor BrandingEditor {
			get {
				if(_brandingEditor is null)
					_brandingEditor = new BrandingEditor();
				return _brandingEditor;
			}
		}
		#endregion

		public NewProjectBrandingDialogPage() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The BrandingEditor getter never returns null, so this flag is always set.
			if(BrandingEditor is not null)
				BrandingEditor.IsInNewProjectWizard = true;
		}

		#region Localization support. This code updates all controls.
		///<summary>
		///Initializes the localized strings of the dialog box.
		///</summary>
		public override void InitLocalizedStrings() {
			base.InitLocalizedStrings();
			Text = S.Get(236, "Add New Item");
			elementHost1.Text = S.Get(238, "elementHost1");
		}
		#endregion

		#region UI event callbacks. Generic version. PropertyBag is updated automatically.
		/// <summary>
		/// Any click on the page sets the next page back to Finish before the base handling runs.
		/// </summary>
		protected override bool OnControlClicked(Control c) {
			WizardDialog.SetNextPage("Finish");
			return base.OnControlClicked(c);
		}
		protected override void OnDialogActivated(EventArgs e) {
			base.OnDialogActivated(e);
			if(!PreviewMode) {
				// Set presets or do other initialization based on what we got:
				WizardDialog.WizardSubheading = S.Get(237, "Customize your project's look...");
				WizardDialog.SetNextPage("Finish");
			}
			// This runs in preview mode too, so any child wizard is cleared every time the page is
			// activated.
			WizardDialog.CurrentChildWizard = null;
		}
		protected override void OnDialogInit(EventArgs e) {
			base.OnDialogInit(e);
			// Perform additional setup here (do not remove base.OnDialogInit( e )) 
			WizardDialog.NextButton.Enabled = true;
		}
		protected override void OnDialogVisible(EventArgs e) {
			// The template comes from a page earlier in the wizard. If it is not an IUrl, the
			// editor keeps what it had.
			IUrl template = this.RootDialog.PropertyBag["attribute_Template"] as IUrl;
			IUrl brandingFileUrl = (WizardDialog as NewProjectWizardDialog).BrandingFileUrl;
			if(template is not null && BrandingEditor is not null) {
				string templateDir = template.ToFolder().ToString();
				// The branding file is reopened only when the template folder has changed, so
				// going back and forth with the same template keeps the user's edits.
				if(!Url.EqualPaths(BrandingEditor.TemplateFolder, templateDir)) {
					BrandingEditor.TemplateFolder = template.ToFolder().ToString();
					BrandingEditor.Open(brandingFileUrl);
				}
			}
			// The editor is loaded before the base call, so the base visibility handling sees the
			// file that was just opened.
			base.OnDialogVisible(e);
		}
		protected override void OnValidateInput(CancelEventArgs e) {
			// Perform dialog-specific input validation or throw/catch errors from a submodule
			base.OnValidateInput(e);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components is not null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			brandingEditorView1 = new TELTATRO.CatapultWpfKit.BrandingEditorView(BrandingEditor);
			SuspendLayout();
            // 
            // elementHost1
            // 
            elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            elementHost1.Location = new System.Drawing.Point(0, 0);
            elementHost1.Name = "elementHost1";
            elementHost1.Padding = new System.Windows.Forms.Padding(5);
            elementHost1.Size = new System.Drawing.Size(1083, 543);
            elementHost1.TabIndex = 0;
            elementHost1.Text = "elementHost1";
            elementHost1.Child = brandingEditorView1;
            // 
            // NewProjectBrandingDialogPage
            // 
            ClientSize = new System.Drawing.Size(1083, 543);
            Controls.Add(elementHost1);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(574, 236);
            Name = "NewProjectBrandingDialogPage";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            Text = "Add New Item";
            ResumeLayout(false);
		}
		#endregion
	}
}
