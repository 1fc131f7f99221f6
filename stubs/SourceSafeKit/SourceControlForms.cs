// Stands in for the source-control kit's small dialogs (TELTATRO.SourceSafeKit): the repository
// file browser and the host's Git binder with its bind dialog.
// Working replacement: real WinForms dialogs, and the binder runs Debian's `git`.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CommonInterfacesKit.SourceControl;

namespace TELTATRO.SourceSafeKit
{
	static class SimpleForm
	{
		/// <summary>A fixed dialog with a label and a control per row, and OK / Cancel.</summary>
		public static Form Make(string title, params (string label, Control control)[] rows)
		{
			var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
				MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
			var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
			foreach (var (label, control) in rows) {
				table.Controls.Add(Label(label ?? ""));
				control.Width = 320;
				table.Controls.Add(control);
			}
			var ok = new Button { Text = "OK", Name = "mOK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", Name = "mCancel", DialogResult = DialogResult.Cancel };
			var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			table.Controls.Add(buttons);
			table.SetColumnSpan(buttons, 2);
			f.Controls.Add(table);
			f.AcceptButton = ok;
			f.CancelButton = cancel;
			return f;
		}

		/// <summary>A row's label, lowered to the line of the control beside it.</summary>
		public static Label Label(string text) { return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 3) }; }
	}

	/// <summary>Lists the provider's repository files that have one of ExtensionsToFilter.</summary>
	public class BrowseSourceControlFileDialog : IDisposable
	{
		public ISourceControlProvider SourceControlProvider { get; set; }
		public StringList ExtensionsToFilter { get; set; }
		public string SelectedFile { get; private set; }

		public DialogResult Run(IWin32Window owner)
		{
			string extensions = ExtensionsToFilter == null ? null : string.Join(";", ExtensionsToFilter);
			var files = new ListBox { Name = "mFiles", Height = 200 };
			foreach (string file in ((SourceControlProvider)SourceControlProvider).ListFiles())
				if (extensions == null || new Url(file).HasExtensionIn(extensions))
					files.Items.Add(file);
			using (Form f = SimpleForm.Make("Browse Source Control", ("Files:", files))) {
				files.DoubleClick += delegate { f.DialogResult = DialogResult.OK; };
				DialogResult result = f.ShowDialog(owner);
				SelectedFile = files.SelectedItem as string;
				return result;
			}
		}

		public void Dispose() { }
	}

	/// <summary>The host's binder for Git: the bind dialog asks the remote repository and an initial
	/// comment, and makes the project folder a Git repository with that remote.</summary>
	public class SourceControlBinder : ISourceControlBinder
	{
		public string Database { get; private set; }
		public string DatabaseRoot { get; private set; }
		public string ProviderTypeUI { get; private set; }
		public string ProviderType { get; private set; }
		public bool CheckOutNow { get; private set; }
		public string Comment { get; private set; }

		public bool RunBindDialog(Dialog owner, IUrl projectUrl, object options, UrlList files, bool p4, bool p5)
		{
			var remote = new TextBox { Name = "mRemote" };
			var comment = new TextBox { Name = "mComment", Multiline = true, Height = 60 };
			var checkOut = new CheckBox { Name = "mCheckOutNow", Text = "Check out now", Checked = true };
			using (Form f = SimpleForm.Make("Bind Project to Git", ("Remote repository:", remote), ("Initial comment:", comment), (null, checkOut))) {
				if (f.ShowDialog(owner) != DialogResult.OK || remote.Text.Trim() == "")
					return false;
			}
			string folder = projectUrl.ToFileSystemPath(), output;
			if (!SourceControlProvider.Run(null, "git", null, out output, "init", "-q", folder)
				|| !SourceControlProvider.Run(null, "git", folder, out output, "remote", "add", "origin", remote.Text.Trim())) {
				UA.ReportException("Cannot make " + folder + " a git repository:\n" + output);
				return false;
			}
			Database = remote.Text.Trim();
			DatabaseRoot = folder;
			ProviderType = ProviderTypeUI = "Git";
			CheckOutNow = checkOut.Checked;
			Comment = comment.Text;
			return true;
		}

		public void UnbindProject(IUrl database)
		{
			Database = DatabaseRoot = ProviderType = ProviderTypeUI = Comment = null;
		}
	}
}
