// Stands in for the host's dialog framework (TELTATRO.AppKit): a working replacement. A Dialog is a
// Form that binds its sync_ controls to a PropertyBag, keeps savevalue/saveitems values in its
// registry section, and raises the page events that the wizard pages override.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.Registry;

namespace TELTATRO.AppKit
{
	public class Dialog : Form, IConsole
	{
		const string SyncPrefix = "sync_";
		PropertyBag mPropertyBag, mAcceptPropertyBag;
		readonly Dictionary<Control, Dictionary<string, object>> mControlProperties = new Dictionary<Control, Dictionary<string, object>>();
		ToolTip mToolTip;
		internal WizardDialog mOwnerWizard;
		internal Control mCaller;

		public PropertyBag PropertyBag {
			get { return mPropertyBag ?? Container?.PropertyBag; }
			set { mPropertyBag = value; }
		}
		public PropertyBag AcceptPropertyBag {
			get { return mAcceptPropertyBag ?? Container?.AcceptPropertyBag; }
			set { mAcceptPropertyBag = value; }
		}
		/// <summary>The dialog this one sits in: a page's wizard, or a child wizard's parent.</summary>
		internal virtual Dialog Container { get { return mOwnerWizard; } }
		public Dialog RootDialog { get { return Container?.RootDialog ?? this; } }
		public WizardDialog WizardDialog { get { return this as WizardDialog ?? mOwnerWizard; } }
		public bool PreviewMode { get { return false; } }
		public bool HasInit { get; internal set; }
		public RegistrySection Registry { get { return RegistrySection.Open(GetType().FullName); } }
		public int InSetControl { get; set; }
		public virtual TextBox LogBox { get { return null; } }
		public virtual ProgressBar ProgressBar { get { return null; } }

		public virtual DialogResult Run(IWin32Window owner)
		{
			mCaller = owner as Control;
			return owner == null ? ShowDialog() : ShowDialog(owner);
		}

		#region Page events
		public virtual void InitLocalizedStrings() { }
		protected virtual bool OnControlClicked(Control c) { return false; }
		protected virtual void OnDialogActivated(EventArgs e) { }
		protected virtual void OnDialogInit(EventArgs e) { }
		protected virtual void OnDialogVisible(EventArgs e) { }
		protected virtual void OnSelectedIndexChanged(Control c) { }
		protected virtual void OnUpdateUI(Control c) { }
		protected virtual void OnValidateInput(CancelEventArgs e) { }
		protected virtual void OnAcceptInput(EventArgs e) { }

		/// <summary>Keeps the savevalue and saveitems controls' values in this dialog's registry.</summary>
		protected virtual void SaveSettings()
		{
			foreach (Control c in AllControls(this)) {
				if (GetFlag(c, "saveitems") && c is ComboBox combo) {
					var items = new List<string> { combo.Text };
					items.AddRange(combo.Items.Cast<object>().Select(i => i.ToString()));
					Registry.Set(c.Name + ".Items", string.Join("\n", items.Where(i => i.Trim() != "").Distinct().Take(10)));
				}
				if (GetFlag(c, "savevalue"))
					Registry.Set(c.Name, GetControlString(c));
			}
		}

		internal bool RaiseControlClickedSync(Control c) { return OnControlClicked(c); }
		internal void RaiseActivated() { OnDialogActivated(EventArgs.Empty); }
		internal void RaiseVisible() { OnDialogVisible(EventArgs.Empty); }
		internal void RaiseUpdateUI(Control c) { OnUpdateUI(c); }
		internal void RaiseValidate(CancelEventArgs e) { OnValidateInput(e); }
		internal void RaiseSaveSettings() { SaveSettings(); }
		internal void RaiseAcceptInput() { OnAcceptInput(EventArgs.Empty); }

		/// <summary>First display: strings, stored values, OnDialogInit, then the change events.</summary>
		internal void InitDialog()
		{
			InitLocalizedStrings();
			InSetControl++;
			try {
				foreach (Control c in AllControls(this)) {
					if (GetFlag(c, "saveitems") && c is ComboBox combo) {
						string items = Registry.GetString(c.Name + ".Items", null);
						if (items != null)
							combo.Items.AddRange(items.Split('\n'));
					}
					if (!c.Name.StartsWith(SyncPrefix) && GetFlag(c, "savevalue")) {
						object value = Registry.GetString(c.Name, null) ?? GetDefaultValue(c);
						if (value != null)
							SetControl(c, value);
					}
				}
			}
			finally {
				InSetControl--;
			}
			LoadFromPropertyBag(PropertyBag);
			OnDialogInit(EventArgs.Empty);
			HasInit = true;
			Hook(this);
		}

		void Hook(Control parent)
		{
			foreach (Control c in parent.Controls) {
				if (c is ButtonBase button) {
					button.Click += (s, e) => ControlEvent(c, true, false);
					if (c is CheckBox check)
						check.CheckedChanged += (s, e) => ControlEvent(c, false, false);
					else if (c is RadioButton radio)
						radio.CheckedChanged += (s, e) => ControlEvent(c, false, false);
				}
				else if (c is ComboBox combo) {
					combo.SelectedIndexChanged += (s, e) => ControlEvent(c, false, true);
					combo.TextChanged += (s, e) => ControlEvent(c, false, false);
				}
				else if (c is ListBox list)
					list.SelectedIndexChanged += (s, e) => ControlEvent(c, false, true);
				else if (c is TextBoxBase)
					c.TextChanged += (s, e) => ControlEvent(c, false, false);
				else if (c is DataGridView grid) {
					grid.SelectionChanged += (s, e) => ControlEvent(c, false, true);
					grid.KeyDown += (s, e) => WizardDialog?.Frame.RaiseGridKeyDown(s, e);
				}
				if (!(c is UserControl))
					Hook(c);
			}
		}

		void ControlEvent(Control c, bool clicked, bool selected)
		{
			if (InSetControl > 0)
				return;
			if (GetFlag(c, "alwaysSync") && PropertyBag != null)
				PropertyBag[GetMappedSyncName(c)] = GetControl(c);
			if (clicked && !OnControlClicked(c) && WizardDialog != null && WizardDialog.Frame != this)
				WizardDialog.Frame.RaiseControlClickedSync(c);
			if (selected)
				OnSelectedIndexChanged(c);
			UpdateUITree(c);
		}
		#endregion

		#region Values
		public virtual object GetDefaultValue(Control c) { return null; }

		public virtual object GetControl1(Control c)
		{
			switch (c) {
				case CheckBox check: return check.Checked;
				case ComboBox combo when combo.SelectedItem is DialogItem item: return item.Value;
				case ComboBox combo when combo.DropDownStyle == ComboBoxStyle.DropDownList: return combo.SelectedItem;
				case ListBox list: return (list.SelectedItem as DialogItem)?.Value ?? list.SelectedItem;
				case DataGridView grid:
					return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Cells[0].Tag
						: grid.CurrentRow?.Cells[0].Tag;
				case TextBoxBase _:
				case ComboBox _: return c.Text;
				default: return FindCheckedRadioButton(c)?.Tag;
			}
		}

		public object GetControl(Control c) { return GetControl1(c); }

		public string GetControlString(Control c) { return GetControl(c)?.ToString(); }

		public void SetControl(Control c, object value)
		{
			InSetControl++;
			try {
				string text = value?.ToString() ?? "";
				switch (c) {
					case CheckBox check:
						check.Checked = value is bool b ? b : string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
						break;
					case ListControl list:
						object match = Items(list).FirstOrDefault(i => Equals(i, value) || Equals((i as DialogItem)?.Value, value)
							|| ((i as DialogItem)?.Value ?? i).ToString() == text);
						if (match != null)
							SetSelected(list, match);
						else if (list is ComboBox combo && combo.DropDownStyle != ComboBoxStyle.DropDownList)
							combo.Text = text;
						break;
					case DataGridView grid:
						foreach (DataGridViewRow row in grid.Rows)
							row.Selected = row.Cells.Count > 0 && row.Cells[0].Tag?.ToString() == text;
						break;
					case TextBoxBase _:
						c.Text = text;
						break;
					default:
						foreach (RadioButton radio in AllControls(c).OfType<RadioButton>())
							radio.Checked = radio.Tag?.ToString() == text;
						break;
				}
			}
			finally {
				InSetControl--;
			}
			if (GetFlag(c, "alwaysSync") && PropertyBag != null)
				PropertyBag[GetMappedSyncName(c)] = GetControl(c);
		}

		static IEnumerable<object> Items(ListControl list)
		{
			return list is ComboBox combo ? combo.Items.Cast<object>() : ((ListBox)list).Items.Cast<object>();
		}

		static void SetSelected(ListControl list, object item)
		{
			if (list is ComboBox combo) combo.SelectedItem = item; else ((ListBox)list).SelectedItem = item;
		}

		public void SetControlProperty(Control c, string name, object value)
		{
			if (!mControlProperties.TryGetValue(c, out var props))
				mControlProperties[c] = props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			props[name] = value;
		}

		/// <summary>A property set with SetControlProperty, or named in a "props:a;b" Tag.</summary>
		bool GetFlag(Control c, string name)
		{
			if (mControlProperties.TryGetValue(c, out var props) && props.TryGetValue(name, out object value))
				return value is bool b && b;
			return c.Tag is string tag && tag.StartsWith("props:")
				&& tag.Substring(6).Split(';').Any(p => string.Equals(p.Trim(), name, StringComparison.OrdinalIgnoreCase));
		}

		IEnumerable<Control> SyncControls()
		{
			return AllControls(this).Where(c => c.Name.StartsWith(SyncPrefix));
		}

		internal static IEnumerable<Control> AllControls(Control parent)
		{
			foreach (Control c in parent.Controls) {
				yield return c;
				if (!(c is UserControl))
					foreach (Control child in AllControls(c))
						yield return child;
			}
		}

		public DialogPropertyPath GetMappedSyncName(Control c)
		{
			return new DialogPropertyPath(c.Name.StartsWith(SyncPrefix) ? c.Name.Substring(SyncPrefix.Length) : c.Name);
		}

		/// <summary>Puts each sync_ control's value from the bag, else its saved value, else its default.</summary>
		public void LoadFromPropertyBag(PropertyBag bag)
		{
			foreach (Control c in SyncControls()) {
				object value = bag?[GetMappedSyncName(c)];
				if (value == null && GetFlag(c, "savevalue"))
					value = Registry.GetString(c.Name, null);
				if (value == null)
					value = GetDefaultValue(c);
				if (value != null)
					SetControl(c, value);
			}
		}

		internal void SaveValues(PropertyBag bag)
		{
			if (bag == null)
				return;
			foreach (Control c in SyncControls())
				bag[GetMappedSyncName(c)] = GetControl(c);
		}
		#endregion

		#region Lists and helpers
		public void ClearList(Control c)
		{
			if (c is ComboBox combo) combo.Items.Clear(); else ((ListBox)c).Items.Clear();
		}

		public void AddList(Control c, object value, string label)
		{
			var item = new DialogItem(value, label);
			if (c is ComboBox combo) combo.Items.Add(item); else ((ListBox)c).Items.Add(item);
		}

		public void SelectItemAt(Control c, int index)
		{
			if (c is ComboBox combo) combo.SelectedIndex = index; else ((ListBox)c).SelectedIndex = index;
		}

		/// <summary>Lists each URL under its file name; sorted by name when asked.</summary>
		public void AddFileNameOnlyList(Control c, UrlList urls, bool sort)
		{
			IEnumerable<IUrl> list = urls.Cast<IUrl>();
			if (sort)
				list = list.OrderBy(u => u.ToUrl().GetFileName(), StringComparer.OrdinalIgnoreCase);
			foreach (IUrl url in list)
				AddList(c, url, url.ToUrl().GetFileName());
		}

		public RadioButton FindCheckedRadioButton(Control c)
		{
			return AllControls(c).OfType<RadioButton>().FirstOrDefault(r => r.Checked);
		}

		public void SetToolTip(Control c, string text)
		{
			if (mToolTip == null)
				mToolTip = new ToolTip();
			mToolTip.SetToolTip(c, text);
		}

		/// <summary>Puts the two controls side by side in a SplitContainer that takes their place.</summary>
		public Control WrapInVerticalSplitter(Control left, Control right)
		{
			Control parent = left.Parent;
			Rectangle bounds = Rectangle.Union(left.Bounds, right.Bounds);
			var split = new SplitContainer { Orientation = Orientation.Vertical, Bounds = bounds, Anchor = left.Anchor | right.Anchor };
			parent.Controls.Add(split);
			split.SplitterDistance = Math.Max(split.Panel1MinSize, right.Left - bounds.Left - split.SplitterWidth);
			split.Panel1.Controls.Add(left);
			split.Panel2.Controls.Add(right);
			left.Dock = right.Dock = DockStyle.Fill;
			return split;
		}

		/// <summary>Changes the name box to a name under which the folder holds nothing yet.</summary>
		public void GenerateAndSetUniqueFile(Control name, Control folder, IUrl defaultFolder)
		{
			string folderText = GetControlString(folder);
			IUrl parent = string.IsNullOrWhiteSpace(folderText) ? defaultFolder : new Url(folderText);
			SetControl(name, FileSystem.Shared.GenerateUniqueUrl(parent.AddFolder(GetControlString(name))).Name);
		}
		#endregion

		#region Validation
		// A control that the page has disabled holds no input of the user's, so the helpers below
		// pass it. ValidateNonEmpty does not: GettingStartedSelectTemplateDialogPage disables its
		// list when the folder holds no template, and relies on validation refusing it.
		public bool ValidateNonEmpty(Control c, string label)
		{
			if (!string.IsNullOrWhiteSpace(GetControlString(c)))
				return true;
			return Invalid(c, string.Format("{0}: please enter a value.", label));
		}

		public bool ValidateFileName(Control c, string label, bool allowEmpty)
		{
			if (!c.Enabled)
				return true;
			string name = GetControlString(c) ?? "";
			if (name.Trim() == "")
				return allowEmpty || Invalid(c, string.Format("{0}: please enter a name.", label));
			if (name.IndexOfAny(Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray()) >= 0 || name == "." || name == "..")
				return Invalid(c, string.Format("{0}: \"{1}\" is not a valid file name.", label, name));
			return true;
		}

		public bool ValidatePath(Control c, string label, bool allowEmpty)
		{
			if (!c.Enabled)
				return true;
			string path = GetControlString(c) ?? "";
			if (path.Trim() == "")
				return allowEmpty || Invalid(c, string.Format("{0}: please enter a folder.", label));
			if (path.IndexOfAny(Path.GetInvalidPathChars().Concat("*?\"<>|").ToArray()) >= 0)
				return Invalid(c, string.Format("{0}: \"{1}\" is not a valid path.", label, path));
			return true;
		}

		public bool ValidateAbsolutePath(Control c, string label, bool allowEmpty)
		{
			if (!c.Enabled)
				return true;
			string path = GetControlString(c) ?? "";
			if (path.Trim() == "")
				return allowEmpty || Invalid(c, string.Format("{0}: please enter a folder.", label));
			if (!Path.IsPathRooted(path))
				return Invalid(c, string.Format("{0}: \"{1}\" is not an absolute path.", label, path));
			return true;
		}

		public bool ValidateExistingFile(Control c, string label)
		{
			if (!c.Enabled)
				return true;
			object value = GetControl(c);
			string path = value is IUrl url ? url.ToFileSystemPath() : value?.ToString();
			if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
				return true;
			return Invalid(c, string.IsNullOrWhiteSpace(path) ? string.Format("{0}: please choose a file.", label)
				: string.Format("{0}: the file {1} does not exist.", label, path));
		}

		bool Invalid(Control c, string message)
		{
			UA.ReportException(message);
			ShowValidationError(c);
			return false;
		}

		public void ShowValidationError(Control c)
		{
			c.Focus();
			(c as TextBoxBase)?.SelectAll();
		}
		#endregion

		#region Host
		/// <summary>The editor along the caller chain, else the application's primary editor.</summary>
		public Editor FindCallerEditor()
		{
			Control caller = RootDialog.mCaller ?? RootDialog.Owner;
			for (int depth = 0; caller != null && depth < 20; depth++) {
				Form form = caller as Form ?? caller.FindForm();
				if (form is Editor editor)
					return editor;
				Dialog dialog = (form as Dialog)?.RootDialog;
				caller = dialog?.mCaller ?? dialog?.Owner;
			}
			return Application.Shared.PrimaryEditor;
		}

		public void CloseDialog(DialogResult result)
		{
			if (Container != null) {
				Container.CloseDialog(result);
				return;
			}
			DialogResult = result;
			Close();
		}

		public void UpdateUI() { (WizardDialog?.Frame ?? this).RefreshUI(null); }

		public void UpdateUITree(Control c) { (WizardDialog?.Frame ?? this).RefreshUI(c); }

		internal virtual void RefreshUI(Control c) { OnUpdateUI(c); }
		#endregion
	}

	/// <summary>An entry of a list or combo box: the value that binding gives, and the label shown.</summary>
	public class DialogItem
	{
		public DialogItem(object value, string label)
		{
			Value = value;
			Label = label;
		}

		public object Value { get; }
		public string Label { get; }

		public override string ToString() { return Label; }
	}
}
