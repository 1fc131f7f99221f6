/*
 * Exercises WizardDialog paging and Dialog's binding of sync controls through a test Page that
 * holds one control of each kind it binds and records its lifecycle events. A control named sync_X
 * reads bag key X when shown and writes back when the page is left forward. The Page's Next field
 * feeds SetNextPage on each activation, and CancelValidation vetoes forward moves. The first test
 * covers loading, saving, alwaysSync, defaults and folder values kept across wizards; the second
 * covers paging, the Back history and button states.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using Xunit;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	public class WizardFrameworkTests : IDisposable
	{
		/// <summary>
		/// Created while fields initialise, so the folder exists before the constructor points the
		/// registry at it.
		/// </summary>
		readonly string mTemp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		public WizardFrameworkTests()
		{
			RegistrySection.Folder = mTemp;
			UA.ShowMessageBox = false;
		}

		public void Dispose() { Directory.Delete(mTemp, true); }

		class Page : Dialog
		{
			/// <summary>
			/// Passed to SetNextPage on every activation; null leaves Next disabled and Finish
			/// enabled.
			/// </summary>
			public string Next;
			/// <summary>
			/// CancelValidation blocks forward moves only; SawGoingBack records whether validation
			/// ever ran during Back.
			/// </summary>
			public bool CancelValidation, SawGoingBack;
			public string Events = "";
			/// <summary>
			/// The names carry the binding: the sync_ prefix is dropped, so sync_Bind maps to bag
			/// key Bind and sync_attribute_Name to attribute_Name.
			/// </summary>
			public readonly TextBox sync_attribute_Name = new TextBox { Name = "sync_attribute_Name" };
			public readonly TextBox sync_attribute_Db = new TextBox { Name = "sync_attribute_Db" };
			public readonly ComboBox sync_attribute_Folder = new ComboBox { Name = "sync_attribute_Folder" };
			public readonly ListBox sync_attribute_Sample = new ListBox { Name = "sync_attribute_Sample" };
			public readonly CheckBox sync_Bind = new CheckBox { Name = "sync_Bind" };
			/// <summary>
			/// The GroupBox binds through its radio buttons' Tags, taking the Tag of the checked
			/// one as its value.
			/// </summary>
			public readonly GroupBox sync_attribute_Action = new GroupBox { Name = "sync_attribute_Action" };
			public readonly RadioButton Create = new RadioButton { Tag = "Create" }, Generate = new RadioButton { Tag = "Generate" };
			/// <summary>
			/// The grid binds through the cell Tag of the selected row, so selecting row 0 yields
			/// "en-us".
			/// </summary>
			public readonly DataGridView sync_attribute_Language = new DataGridView { Name = "sync_attribute_Language" };

			public Page()
			{
				sync_attribute_Action.Controls.AddRange(new Control[] { Create, Generate });
				// Moved down so the two radio buttons do not overlap.
				Generate.Top = 30;
				sync_attribute_Language.Columns.Add("Language", "Language");
				foreach (string code in new[] { "en-us", "fr-fr" })
					sync_attribute_Language.Rows[sync_attribute_Language.Rows.Add(code)].Cells[0].Tag = code;
				Controls.AddRange(new Control[] { sync_attribute_Name, sync_attribute_Db, sync_attribute_Folder, sync_attribute_Sample, sync_Bind, sync_attribute_Action, sync_attribute_Language });
				// Each entry pairs a stored value with display text, so bag value b.flprj shows as
				// b.
				AddList(sync_attribute_Sample, "a.flprj", "a");
				AddList(sync_attribute_Sample, "b.flprj", "b");
				// alwaysSync writes to the bag at once rather than on Next.
				SetControlProperty(sync_attribute_Db, "alwaysSync", true);
				// savevalue and saveitems let a later wizard restore the folder text and list it
				// among its items.
				SetControlProperty(sync_attribute_Folder, "savevalue", true);
				SetControlProperty(sync_attribute_Folder, "saveitems", true);
			}

			/// <summary>
			/// Used when the bag has no key for the control: Folder shows /default.
			/// </summary>
			public override object GetDefaultValue(Control c) { return c == sync_attribute_Folder ? "/default" : base.GetDefaultValue(c); }
			protected override void OnDialogVisible(EventArgs e) { Events += "V"; }
			/// <summary>
			/// Records A and chooses the next page each time the page becomes current.
			/// </summary>
			protected override void OnDialogActivated(EventArgs e) { Events += "A"; WizardDialog.SetNextPage(Next); }
			protected override void OnValidateInput(CancelEventArgs e)
			{
				SawGoingBack |= WizardDialog.IsGoingBack;
				// Back is never blocked; the veto applies only while the wizard is not going back.
				e.Cancel = CancelValidation && !WizardDialog.IsGoingBack;
			}
		}

		/// <summary>
		/// Pages are named P0, P1 and so on, the names SetNextPage refers to.
		/// </summary>
		static WizardDialog Wizard(params Page[] pages)
		{
			var wizard = new WizardDialog();
			wizard.PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
			wizard.AcceptPropertyBag = wizard.PropertyBag;
			for (int i = 0; i < pages.Length; i++)
				wizard.AddPage(pages[i], "P" + i);
			return wizard;
		}

		[Fact]
		public void SyncControlsLoadFromTheBagAndSaveWhenLeftForward()
		{
			var page = new Page { Next = "P1" };
			WizardDialog wizard = Wizard(page, new Page());
			PropertyBag bag = wizard.PropertyBag;
			bag["attribute_Name"] = "Doc";
			bag["attribute_Sample"] = "b.flprj";
			bag["Bind"] = true;
			bag["attribute_Action"] = "Generate";
			bag["attribute_Language"] = "fr-fr";
			wizard.Show();

			Assert.Equal("Doc", page.sync_attribute_Name.Text);
			Assert.Equal("b", page.sync_attribute_Sample.Text);
			Assert.True(page.sync_Bind.Checked);
			Assert.True(page.Generate.Checked);
			Assert.Equal("/default", page.sync_attribute_Folder.Text);

			page.sync_attribute_Name.Text = "Manual";
			page.sync_attribute_Db.Text = "remote";
			page.Create.Checked = true;
			page.sync_attribute_Language.Rows[0].Selected = true;
			page.sync_attribute_Folder.Text = "/work/docs";
			// Name has no alwaysSync, so it stays "Doc" until the page is left forward, while Db
			// already holds "remote".
			Assert.Equal("Doc", bag.GetString("attribute_Name"));
			Assert.Equal("remote", bag.GetString("attribute_Db"));

			wizard.NextButton.PerformClick();
			Assert.Equal("Manual", bag.GetString("attribute_Name"));
			Assert.Equal("Create", bag.GetString("attribute_Action"));
			Assert.Equal("en-us", bag.GetString("attribute_Language"));
			// The unchanged list selection is saved as its stored value, not its display text.
			Assert.Equal("b.flprj", bag.GetString("attribute_Sample"));
			wizard.Close();

			// A separate wizard gets the folder the first one saved, as its text and in its items.
			var again = new Page();
			WizardDialog second = Wizard(again);
			second.Show();
			Assert.Equal("/work/docs", again.sync_attribute_Folder.Text);
			Assert.Contains("/work/docs", again.sync_attribute_Folder.Items.Cast<object>());
			second.Close();
		}

		[Fact]
		public void PagingFollowsSetNextPageBackWalksTheHistoryAndACancelledPageStays()
		{
			Page first = new Page { Next = "P1" }, second = new Page { Next = null };
			WizardDialog wizard = Wizard(first, second);
			wizard.Show();
			// The first page has no history, so Back starts disabled.
			Assert.False(wizard.BackButton.Enabled);
			// A page shows before it is activated, the first page too.
			Assert.Equal("VA", first.Events);

			// A cancelled validation keeps the wizard on the first page.
			first.CancelValidation = true;
			wizard.NextButton.PerformClick();
			Assert.Same(first, wizard.CurrentPage);

			first.CancelValidation = false;
			wizard.NextButton.PerformClick();
			Assert.Same(second, wizard.CurrentPage);
			Assert.Equal("VA", second.Events);
			Assert.False(wizard.NextButton.Enabled);
			Assert.True(wizard.FinishButton.Enabled);

			wizard.BackButton.PerformClick();
			Assert.Same(first, wizard.CurrentPage);
			// Back ran validation with IsGoingBack set, and the flag is cleared again afterwards.
			Assert.True(second.SawGoingBack);
			Assert.False(wizard.IsGoingBack);

			wizard.NextButton.PerformClick();
			// Finish closes with DialogResult.OK.
			wizard.FinishButton.PerformClick();
			Assert.Equal(DialogResult.OK, wizard.DialogResult);
		}
	}
}
