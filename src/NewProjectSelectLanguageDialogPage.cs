/*
 * Lists the languages known to the shared XmlLanguageManager in a one-column grid, for the wizard
 * to take a language choice. Languages that have spell-checker dictionaries, plus the "none"
 * entry, are shown in bold. A checkbox can hide all other languages. Toggling that checkbox
 * rebuilds the table and reselects the previous choice by its string value. Each activation
 * restores the saved choice from the root property bag before moving on to SelectTemplate.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using TELTATRO.XmlKit;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class NewProjectSelectLanguageDialogPage : Dialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridView sync_attribute_Language;
		private System.Windows.Forms.CheckBox mHide;
		/// <summary>The one bold font that every reload of the table shares.</summary>
		private Font mBoldFont;
	
	#region Construction and Destruction

		public NewProjectSelectLanguageDialogPage ()
		{
			InitializeComponent ();
			SetControlProperty (mHide, "savevalue", true);
			}

	#endregion

	#region Event Handlers

		protected override bool OnControlClicked (Control c)
		{
			// The current selection is read before LoadTable clears the rows, then set again
			// afterwards. Returning true keeps the base handler from also processing the click.
			if (mHide == c) {
				string s = GetControlString (sync_attribute_Language);

				LoadTable ();

				SetControl (sync_attribute_Language, s);
				return true;
				}

			return base.OnControlClicked (c);
			}

		protected override void OnDialogActivated (EventArgs e)
		{
			base.OnDialogActivated (e);

			WizardDialog.WizardSubheading = "Select the language...";
			WizardDialog.SetNextPage ("SelectTemplate");

			LoadFromPropertyBag (RootDialog.PropertyBag);
			}

		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);

			// These settings make the grid behave as a plain list: one whole row is selected at a
			// time, and there are no headers or visible grid lines.
			sync_attribute_Language.MultiSelect = false;
			sync_attribute_Language.AllowUserToAddRows = false;
			sync_attribute_Language.AllowUserToDeleteRows = false;
			sync_attribute_Language.AllowUserToResizeRows = false;
			sync_attribute_Language.BackgroundColor = Color.White;
			sync_attribute_Language.RowHeadersVisible = false;
			sync_attribute_Language.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			sync_attribute_Language.GridColor = Color.White;
			sync_attribute_Language.ColumnHeadersVisible = false;

			// LoadTable finds each row's cell by this column name.
			DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn ();
			dc.Name = "Language";
			dc.HeaderText = "Language";
			dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dc.ReadOnly = true;
			dc.DefaultCellStyle = new DataGridViewCellStyle ();

			sync_attribute_Language.Columns.Add (dc);

			LoadTable ();
			}

		protected override void OnDialogVisible (EventArgs e)
		{
			base.OnDialogVisible (e);
			}

		protected override void OnSelectedIndexChanged (Control c)
		{
			// Selection changes in the grid are absorbed here and never reach the base handler.
			if (c == sync_attribute_Language) {
				}
			else
				base.OnSelectedIndexChanged (c);
			}

		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
			}

		protected override void OnValidateInput (CancelEventArgs e)
		{
			if (WizardDialog.IsGoingBack) {
				base.OnValidateInput (e);
				return;
				}

			if (!ValidateNonEmpty (sync_attribute_Language, "Language")) {
				e.Cancel = true;
				return;
				}

			base.OnValidateInput (e);
			}

	#endregion

	#region Helpers

		protected void LoadTable ()
		{
			sync_attribute_Language.Rows.Clear ();

			XmlLanguageManager xlm = XmlLanguageManager.Shared;

			// The counter is raised around the row additions and lowered afterwards, so each call
			// leaves it where it started.
			++InSetControl;

			foreach (XmlLanguage xl in xlm) {
				// Rows are skipped only when hiding is on, the language has no dictionaries, and
				// its code is not "none".
				if (xl.SSCEDictionaries.Count == 0 && xl.Code != "none" && mHide.Checked)
					continue;

				// The new row's index is the count before Add, because AllowUserToAddRows is off
				// and there is no trailing placeholder row.
				int i = sync_attribute_Language.RowCount;

				sync_attribute_Language.Rows.Add ();

				DataGridViewRow dr = sync_attribute_Language.Rows[i];

				DataGridViewTextBoxCell dc = dr.Cells["Language"] as DataGridViewTextBoxCell;

				dc.Value = xl.Language;
				dc.Tag = xl.Code;

				// This is the reverse of the skip test, so while hiding is on every row shown is
				// bold.
				if (xl.SSCEDictionaries.Count > 0 || xl.Code == "none") {
					dc.Style = new DataGridViewCellStyle ();
					// The bold font is built once from the page font on first use, and then reused
					// on every reload.
					dc.Style.Font = mBoldFont ??= new Font (Font, FontStyle.Bold);
					}
				}

			--InSetControl;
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
				// The shared bold font is released here, if it was ever created.
				mBoldFont?.Dispose ();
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
			label1 = new System.Windows.Forms.Label();
			sync_attribute_Language = new System.Windows.Forms.DataGridView();
			mHide = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(sync_attribute_Language)).BeginInit();
			SuspendLayout();
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(13, 12);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(395, 13);
			label1.TabIndex = 0;
			label1.Text = "Languages supported by the spell checker are displayed in bold.";
			// 
			// sync_attribute_Language
			// 
			sync_attribute_Language.AllowUserToAddRows = false;
			sync_attribute_Language.AllowUserToDeleteRows = false;
			sync_attribute_Language.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left)));
			sync_attribute_Language.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			sync_attribute_Language.Location = new System.Drawing.Point(16, 40);
			sync_attribute_Language.Name = "sync_attribute_Language";
			sync_attribute_Language.ReadOnly = true;
			sync_attribute_Language.Size = new System.Drawing.Size(359, 191);
			sync_attribute_Language.TabIndex = 1;
			// 
			// mHide
			// 
			mHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			mHide.AutoSize = true;
			mHide.Location = new System.Drawing.Point(16, 237);
			mHide.Name = "mHide";
			mHide.Size = new System.Drawing.Size(162, 17);
			mHide.TabIndex = 2;
			mHide.Text = "Hide unsupported languages";
			mHide.UseVisualStyleBackColor = true;
			// 
			// NewProjectSelectLanguageDialogPage
			// 
			ClientSize = new System.Drawing.Size(542, 266);
			Controls.Add(mHide);
			Controls.Add(sync_attribute_Language);
			Controls.Add(label1);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(434, 176);
			Name = "NewProjectSelectLanguageDialogPage";
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			Text = "Start";
			((System.ComponentModel.ISupportInitialize)(sync_attribute_Language)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
