using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultGettingStartedKit {
	/// <summary>
	/// Summary description for NewProjectGenerateDialogPage.
	/// </summary>
	public partial class NewProjectGenerateDialogPage : Dialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// The base dialog writes build messages here and moves this bar while the project is being
		/// created.
		/// </summary>
		public override TextBox LogBox {
			get { return textBox1; }
		}
		public override ProgressBar ProgressBar {
			get { return progressBar1; }
		}
		public NewProjectGenerateDialogPage(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Localization support. This code updates all controls.
		///<summary>
		///Initializes the localized strings of the dialog box.
		///</summary>
		public override void InitLocalizedStrings(){
			base.InitLocalizedStrings();
			Text = S.Get( 13, "Start" );
		}
		#endregion
		#region UI event callbacks. Generic version. PropertyBag is updated automatically.
		protected override bool OnControlClicked( Control c ){
			return base.OnControlClicked( c );
		}
		/// <summary>
		/// Project creation starts every time this page is activated outside preview mode, so
		/// coming back to the page runs it again.
		/// </summary>
		protected override void OnDialogActivated( EventArgs e ){
			base.OnDialogActivated( e );
			if( !PreviewMode ){
				// Set presets or do other initialization based on what we got:
				WizardDialog.WizardSubheading = S.Get( 19, "Creating the project...");
				// This call is made on the activation path, so the page may not finish drawing
				// until it returns.
				CreateProject();
			}
		}
		protected override void OnDialogInit( EventArgs e ){
			base.OnDialogInit( e );
			// Perform additional setup here (do not remove base.OnDialogInit( e )) 
		}
		protected override void OnDialogVisible( EventArgs e ){
			base.OnDialogVisible( e );
			// Update tha UI controls with user data here (do not remove the base.OnDialogVisible() call):
		}
		protected override void OnSelectedIndexChanged( Control c ){
			base.OnSelectedIndexChanged( c );
		}
		protected override void OnUpdateUI( Control c ){
			base.OnUpdateUI( c );
		}
		protected override void OnValidateInput( CancelEventArgs e ){
			// Perform dialog-specific input validation or throw/catch errors from a submodule
			base.OnValidateInput( e );
		}
		/// <summary>
		/// This method is empty and does nothing.
		/// </summary>
		protected void Sleep(){
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing && components != null ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			textBox1 = new System.Windows.Forms.TextBox();
			progressBar1 = new System.Windows.Forms.ProgressBar();
			SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBox1.Location = new System.Drawing.Point(13, 39);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(491, 154);
            textBox1.TabIndex = 0;
            // 
            // progressBar1
            // 
            progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBar1.Location = new System.Drawing.Point(13, 13);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(491, 10);
            progressBar1.TabIndex = 1;
            // 
            // NewProjectGenerateDialogPage
            // 
            ClientSize = new System.Drawing.Size(516, 331);
            Controls.Add(progressBar1);
            Controls.Add(textBox1);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(434, 243);
            Name = "NewProjectGenerateDialogPage";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            Text = "Start";
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion
	}
}
