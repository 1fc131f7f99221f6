#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
	/// <summary>
	/// Summary description for GettingStartedFinishDialogPage.
	/// </summary>
	public class GettingStartedFinishDialogPage : Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// The group box's prefix marks the property that records the chosen action; each radio
		/// button's Tag ("Create" or "Generate") is the value the generate page compares against.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox sync_attribute_Action;
		private System.Windows.Forms.RadioButton radioButton2;

		public GettingStartedFinishDialogPage ()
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

			WizardDialog.WizardSubheading	= "Ready to create the project.";
			// A null next page makes this the last page before the project is created.
			WizardDialog.SetNextPage (null);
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
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.sync_attribute_Action = new System.Windows.Forms.GroupBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.sync_attribute_Action.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(21, 34);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(105, 17);
			this.radioButton1.TabIndex = 22;
			this.radioButton1.Tag = "Create";
			this.radioButton1.Text = "Create the project";
			// 
			// sync_attribute_Action
			// 
			this.sync_attribute_Action.Controls.Add(this.radioButton2);
			this.sync_attribute_Action.Controls.Add(this.radioButton1);
			this.sync_attribute_Action.Location = new System.Drawing.Point(13, 13);
			this.sync_attribute_Action.Name = "sync_attribute_Action";
			this.sync_attribute_Action.Size = new System.Drawing.Size(276, 122);
			this.sync_attribute_Action.TabIndex = 23;
			this.sync_attribute_Action.TabStop = false;
			this.sync_attribute_Action.Text = "Action:";
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(21, 69);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(229, 17);
			this.radioButton2.TabIndex = 23;
			this.radioButton2.Tag = "Generate";
			this.radioButton2.Text = "Create the project, generate selected output";
			// 
			// GettingStartedFinishDialogPage
			// 
			this.ClientSize = new System.Drawing.Size(594, 359);
			this.Controls.Add(this.sync_attribute_Action);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(434, 176);
			this.Name = "GettingStartedFinishDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Start";
			this.sync_attribute_Action.ResumeLayout(false);
			this.sync_attribute_Action.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
