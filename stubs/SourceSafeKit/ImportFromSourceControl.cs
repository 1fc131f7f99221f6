// Stands in for the source-control kit's import wizard parts (TELTATRO.SourceSafeKit): the provider
// page and the wizard base that takes the chosen project out of source control and opens it.
// Working replacement (Git and Subversion for real; the other providers fail as their stand-ins do).
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CommonInterfacesKit.SourceControl;

namespace TELTATRO.SourceSafeKit
{
	/// <summary>The provider and its fields, as the bag keys that BrowseFlareProjectDialogPage reads.
	/// The first field of a provider is its server field, which Next requires.</summary>
	public class PickSourceControlProviderDialogPage : Dialog
	{
		const string Tfs = "Microsoft Team Foundation Server";
		static readonly (string key, string label, string providers)[] Fields = {
			("attribute_DistributedRemote", "Remote repository:", "Git"),
			("attribute_DistributedName", "Name:", "Git"),
			("attribute_DistributedEmail", "Email:", "Git"),
			("attribute_DistributedSavePer", "Commit every N saves:", "Git"),
			("attribute_SubversionServer", "Repository URL:", "Subversion"),
			("attribute_PerforceServer", "Server:", "Perforce"),
			("attribute_PerforceStream", "Stream:", "Perforce"),
			("attribute_PerforceUser", "User:", "Perforce"),
			("attribute_TeamFoundationServer", "Server:", Tfs),
			("TeamProjectName", "Team project:", Tfs),
			("SccProviders", "Plug-in:", "custom"),
			("attribute_User", "User name:", "Git|Subversion|" + Tfs),
			("attribute_UserPass", "Password:", "Git|Subversion|" + Tfs),
		};
		readonly ComboBox sync_attribute_Provider = new ComboBox { Name = "sync_attribute_Provider", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
		readonly TableLayoutPanel mFields = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Location = new System.Drawing.Point(8, 8) };

		public PickSourceControlProviderDialogPage()
		{
			Text = "Source Control";
			ClientSize = new System.Drawing.Size(466, 300);
			MinimumSize = new System.Drawing.Size(434, 300);
			mFields.Controls.Add(SimpleForm.Label("Provider:"));
			mFields.Controls.Add(sync_attribute_Provider);
			foreach (var f in Fields) {
				mFields.Controls.Add(SimpleForm.Label(f.label));
				mFields.Controls.Add(new TextBox { Name = "sync_" + f.key, Width = 300, UseSystemPasswordChar = f.key == "attribute_UserPass" });
			}
			Controls.Add(mFields);
			foreach (string p in new[] { "Git", "Subversion", "Perforce", Tfs })
				AddList(sync_attribute_Provider, p, p);
			AddList(sync_attribute_Provider, "custom", "Source control plug-in");
		}

		public override object GetDefaultValue(Control c)
		{
			return c == sync_attribute_Provider ? "Git" : base.GetDefaultValue(c);
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated(e);
			WizardDialog.WizardSubheading = "Choose the source control provider and its repository...";
			WizardDialog.SetNextPage("BrowseFlareProject");
		}

		/// <summary>Shows the fields of the chosen provider only.</summary>
		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI(c);
			string provider = GetControlString(sync_attribute_Provider);
			for (int i = 0; i < Fields.Length; i++) {
				bool shown = Fields[i].providers.Split('|').Contains(provider);
				mFields.Controls[2 + 2 * i].Visible = mFields.Controls[3 + 2 * i].Visible = shown;
			}
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			if (!WizardDialog.IsGoingBack) {
				string provider = GetControlString(sync_attribute_Provider);
				int server = Array.FindIndex(Fields, f => f.providers.Split('|').Contains(provider));
				if (!ValidateNonEmpty(sync_attribute_Provider, "Provider")
					|| !ValidateNonEmpty(mFields.Controls[3 + 2 * server], Fields[server].label.TrimEnd(':'))) {
					e.Cancel = true;
					return;
				}
			}
			base.OnValidateInput(e);
		}
	}

	/// <summary>On Finish, checks the repository out into &lt;folder&gt;/&lt;name&gt;, loads the chosen
	/// project file, keeps the binding in the project's SourceControlFolder and opens the project in
	/// the caller's editor.</summary>
	public class ImportFromSourceControlWizardDialogBase : WizardDialog
	{
		protected virtual string SourceControlFolder { get { return "SourceControl"; } }

		protected virtual ISourceControlProject LoadProject(IUrl url) { return null; }

		protected override void OnAcceptInput(EventArgs e)
		{
			base.OnAcceptInput(e);
			PropertyBag bag = AcceptPropertyBag ?? PropertyBag;
			string type = bag.GetString("attribute_Provider");
			string database = type == "Git" ? bag.GetString("attribute_DistributedRemote")
				: type == "Subversion" ? bag.GetString("attribute_SubversionServer") : null;
			IUrl target = new Url(bag.GetString("attribute_Folder")).AddFolder(bag.GetString("attribute_Name"));
			using (ISourceControlProvider scc = SourceControlProvider.Create(this, database == null ? null : new Url(database), target, null,
				type == "custom" ? bag.GetString("SccProviders") : type, this, null)) {
				if (scc.Failed)
					return;
				try {
					ISourceControlProject project = LoadProject(target.AddFile(bag.GetString("attribute_ProjectFile")));
					if (project == null)
						throw new InvalidDataException("Cannot load the project " + bag.GetString("attribute_ProjectFile") + ".");
					string folder = Path.Combine(Path.GetDirectoryName(project.BaseUrl.ToFileSystemPath()), SourceControlFolder);
					Directory.CreateDirectory(folder);
					new XElement("SourceControl", new XAttribute("Provider", type), new XAttribute("Database", database ?? ""),
						new XAttribute("WorkingFolder", target.ToFileSystemPath())).Save(Path.Combine(folder, "SourceControl.xml"));
					FindCallerEditor().Open(project.BaseUrl);
				} catch (Exception ex) {
					UA.ReportException(ex.Message);
				}
			}
		}
	}
}
