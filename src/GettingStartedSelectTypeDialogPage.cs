/*
 * Shows the targets of the sample project picked earlier in the wizard and, beside them, a help
 * page describing the selected target's type. Each activation reads the sample URL from the wizard
 * property bag and rebuilds the target list only when that URL has changed. After the list is
 * filled, a choice saved in the root property bag is restored. If there is none, a target whose
 * label contains the WebHelp target's name is chosen, and failing that the first entry.
 * LoadBrowser maps the selected target's Type to a QuickHelp page, reloading it whenever the
 * selection changes.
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
	public class GettingStartedSelectTypeDialogPage : Dialog
	{
		/// <summary>
		/// Sample URL the list was last built for. It is set before loading, so a sample that fails
		/// to load is not retried on later activations until the sample changes.
		/// </summary>
		private string mLoadedSource;
		/// <summary>
		/// LoadBrowser does nothing while this is null, which is the case until a sample has been
		/// activated.
		/// </summary>
		private CatapultProject mTemplateProject;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox sync_attribute_PrimaryTarget;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.WebBrowser mBrowser;
	
	#region Construction and Destruction

		public GettingStartedSelectTypeDialogPage ()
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

			WizardDialog.WizardSubheading = "Select the primary target...";
			WizardDialog.SetNextPage ("Finish");

			string s = WizardDialog.PropertyBag.GetString ("attribute_Sample");

			if (s == mLoadedSource)
				return;

			mLoadedSource = s;

			// The old list goes first, so a sample that fails to load leaves no targets of the
			// sample before it.
			ClearList (sync_attribute_PrimaryTarget);

			Url url = new Url (s);

			try {
				mTemplateProject = new CatapultProject();
				mTemplateProject.LoadTemplate (url);
				}
			catch (Exception x) {
				UA.Format ("Failed to load sample project [{0}]", x.Message);
				UA.ReportException ();

				return;
				}

			UrlList targets = mTemplateProject.CollectTargets ();

			if (targets.Count == 0) {
				UA.Format ("Selected sample has no defined targets [{0}]", url.GetFileName ());
				UA.ReportException ();
				return;
				}

			// List values become paths relative to the project root, and LoadBrowser passes them
			// back to TryLoadTarget.
			targets.MakeRelative (mTemplateProject.RootUrl);

			foreach (Url u in targets)
				AddList (sync_attribute_PrimaryTarget, u.ToString (), u.GetFileName ());

			// This must run after the items are added, so a saved value has an item to match.
			LoadFromPropertyBag (RootDialog.PropertyBag);

			if (sync_attribute_PrimaryTarget.SelectedIndex == -1) {
				// The label match uses the first WebHelp-type target's name, or the literal
				// "WebHelp" if there is none. A label such as "MyWebHelp" would match either way.
				CatapultTargetFile ct = mTemplateProject.FindTargetOfType ("WebHelp");

				string targetName = "WebHelp";

				if (ct != null)
					targetName = ct.Name;

				foreach (Object x in sync_attribute_PrimaryTarget.Items) {
					if (x is DialogItem) {
						DialogItem di = x as DialogItem;

						if (di.Label.Contains (targetName)) {
							sync_attribute_PrimaryTarget.SelectedItem = x;
							break;
							}
						}
					}
				}

			// The list is known to be non-empty here, because an empty target set returned
			// earlier.
			if (sync_attribute_PrimaryTarget.SelectedIndex == -1)
				sync_attribute_PrimaryTarget.SelectedIndex = 0;

			LoadBrowser ();
			}



		protected override void OnDialogInit (EventArgs e)
		{
			base.OnDialogInit (e);

			// Before any sample is loaded this returns at once, because mTemplateProject is null.
			LoadBrowser ();
			}

		protected override void OnDialogVisible (EventArgs e)
		{
			base.OnDialogVisible (e);
			}

		protected override void OnSelectedIndexChanged (Control c)
		{
			// Only a change to the target list refreshes the description, and that change is not
			// passed to the base handler.
			if (c == sync_attribute_PrimaryTarget)
				LoadBrowser ();
			else
				{
				base.OnSelectedIndexChanged (c);
				}
			}

		protected override void OnUpdateUI (Control c)
		{
			base.OnUpdateUI (c);
			}

		protected override void OnValidateInput (CancelEventArgs e)
		{
			// Moving back skips the non-empty check, so the user can leave without choosing a
			// target.
			if (WizardDialog.IsGoingBack) {
				base.OnValidateInput (e);
				return;
				}

			if (!ValidateNonEmpty (sync_attribute_PrimaryTarget, "Primary target")) {
				e.Cancel = true;
				return;
				}

			base.OnValidateInput (e);
			}

	#endregion

	#region Helpers

		protected void LoadBrowser ()
		{
			if (mTemplateProject == null)
				return;

			string s = GetControlString (sync_attribute_PrimaryTarget);

			// With no selection, a fixed page is shown instead of a type description.
			if (String.IsNullOrEmpty (s)) {
				Url noTargetPage = new Url ("applanguage:/QuickHelp/TargetType_NoTarget.htm");
				mBrowser.Navigate (noTargetPage.ToSystemUri ());
				return;
				}

			CatapultTargetFile ctf = mTemplateProject.TryLoadTarget (new Url (s));

			// If the target cannot be loaded, the browser keeps whatever page it showed before.
			if (ctf == null) {
				UA.Format ("Failed to load target file [{0}]", s);
				UA.ReportException ();
				return;
				}

			String type = ctf.Type;

			// For example, a target of Type "PDF" gives applanguage:/QuickHelp/TargetType_PDF.htm.
			Url typePage = new Url ("applanguage:/QuickHelp/");
			typePage.AppendFile ("TargetType_" + type + ".htm");

			mBrowser.Navigate (typePage.ToSystemUri ());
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
			label1 = new System.Windows.Forms.Label();
			sync_attribute_PrimaryTarget = new System.Windows.Forms.ListBox();
			label2 = new System.Windows.Forms.Label();
			mBrowser = new System.Windows.Forms.WebBrowser();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(13, 13);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(112, 14);
			label1.TabIndex = 0;
			label1.Text = "Available Targets:";
			// 
			// sync_attribute_PrimaryTarget
			// 
			sync_attribute_PrimaryTarget.FormattingEnabled = true;
			sync_attribute_PrimaryTarget.Location = new System.Drawing.Point(13, 34);
			sync_attribute_PrimaryTarget.Name = "sync_attribute_PrimaryTarget";
			sync_attribute_PrimaryTarget.Size = new System.Drawing.Size(196, 95);
			sync_attribute_PrimaryTarget.TabIndex = 1;
			// 
			// label2
			// 
			label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(238, 13);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(92, 14);
			label2.TabIndex = 2;
			label2.Text = "Type Description:";
			// 
			// mBrowser
			// 
			mBrowser.AllowWebBrowserDrop = false;
			mBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			mBrowser.IsWebBrowserContextMenuEnabled = false;
			mBrowser.Location = new System.Drawing.Point(238, 34);
			mBrowser.Name = "mBrowser";
			mBrowser.Size = new System.Drawing.Size(280, 208);
			mBrowser.TabIndex = 3;
			mBrowser.TabStop = false;
			mBrowser.WebBrowserShortcutsEnabled = false;
			// 
			// GettingStartedSelectTypeDialogPage
			// 
			ClientSize = new System.Drawing.Size(542, 266);
			Controls.Add(mBrowser);
			Controls.Add(label2);
			Controls.Add(sync_attribute_PrimaryTarget);
			Controls.Add(label1);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(434, 176);
			Name = "GettingStartedSelectTypeDialogPage";
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			Text = "Start";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
