/*
 * Closes the new-project wizard. On activation it sets the subheading and passes null to
 * SetNextPage, whereas the other pages pass a page name. The page holds an Action group with two
 * radio buttons, tagged "Create" and "Generate". Every other handler here only forwards to the
 * base class.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using TELTATRO.CatapultProjectKit;
using TELTATRO.XmlKit;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class NewProjectFinishDialogPage : Dialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox sync_attribute_Action;
		private System.Windows.Forms.RadioButton radioButton2;
	
	#region Construction and Destruction

		public NewProjectFinishDialogPage ()
		{
			InitializeComponent ();
			}

	#endregion

	#region Event Handlers

		protected override bool OnControlClicked (Control c)
		{
			return base.OnControlClicked (c);
			}

		protected override void OnDialogActivated (EventArgs e)
		{
			base.OnDialogActivated (e);

			WizardDialog.WizardSubheading = "Ready to create the project.";
			// Null, rather than a page name, leaves no page to follow this one.
			WizardDialog.SetNextPage (null);
			}

		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);
			}

		protected override void OnDialogVisible (EventArgs e)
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

		protected override void OnValidateInput (CancelEventArgs e)
		{
			base.OnValidateInput (e);
			}

	#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			radioButton1 = new System.Windows.Forms.RadioButton();
			sync_attribute_Action = new System.Windows.Forms.GroupBox();
			radioButton2 = new System.Windows.Forms.RadioButton();
			sync_attribute_Action.SuspendLayout();
			SuspendLayout();
			// 
			// radioButton1
			// 
			radioButton1.AutoSize = true;
			radioButton1.Location = new System.Drawing.Point(21, 34);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(105, 17);
			radioButton1.TabIndex = 22;
			radioButton1.Tag = "Create";
			radioButton1.Text = "Create the project";
			// 
			// sync_attribute_Action
			// 
			sync_attribute_Action.Controls.Add(radioButton2);
			sync_attribute_Action.Controls.Add(radioButton1);
			sync_attribute_Action.Location = new System.Drawing.Point(13, 13);
			sync_attribute_Action.Name = "sync_attribute_Action";
			sync_attribute_Action.Size = new System.Drawing.Size(276, 122);
			sync_attribute_Action.TabIndex = 23;
			sync_attribute_Action.TabStop = false;
			sync_attribute_Action.Text = "Action:";
			// 
			// radioButton2
			// 
			radioButton2.AutoSize = true;
			radioButton2.Location = new System.Drawing.Point(21, 69);
			radioButton2.Name = "radioButton2";
			radioButton2.Size = new System.Drawing.Size(229, 17);
			radioButton2.TabIndex = 23;
			radioButton2.Tag = "Generate";
			radioButton2.Text = "Create the project, generate selected output";
			// 
			// NewProjectFinishDialogPage
			// 
			ClientSize = new System.Drawing.Size(594, 359);
			Controls.Add(sync_attribute_Action);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(434, 176);
			Name = "NewProjectFinishDialogPage";
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			Text = "Start";
			sync_attribute_Action.ResumeLayout(false);
			sync_attribute_Action.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
	}
}
