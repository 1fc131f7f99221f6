// Stands in for the host's wizard frame (TELTATRO.AppKit): a working replacement. A header, the page
// area and the Back / Next / Finish / Cancel buttons; pages are named, the current page names the
// next one, Back walks the history. A child wizard lends its pages to the frame of its parent.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	public class WizardDialog : Dialog
	{
		readonly Dictionary<string, Dialog> mPages = new Dictionary<string, Dialog>();
		readonly List<string> mPageOrder = new List<string>();
		readonly Stack<string> mHistory = new Stack<string>();
		readonly List<WizardDialog> mChildren = new List<WizardDialog>();
		readonly Panel mPageArea, mHeader;
		readonly Label mHeading, mSubheading;
		readonly Button mBack, mNext, mFinish, mCancel;
		readonly CheckBox mShowCheckBox;
		string mCurrentName, mNextPageName;
		bool mInRefresh, mIsGoingBack, mShown;
		WizardDialog mParentWizard, mCurrentChildWizard;

		public WizardDialog()
		{
			ClientSize = new Size(600, 450);
			StartPosition = FormStartPosition.CenterParent;
			mHeading = new Label { AutoSize = true, Location = new Point(12, 10), Font = new Font(Font, FontStyle.Bold) };
			mSubheading = new Label { AutoSize = true, Location = new Point(24, 32) };
			mHeader = new Panel { Dock = DockStyle.Top, Height = 58, BackColor = Color.White };
			mHeader.Controls.AddRange(new Control[] { mHeading, mSubheading });
			var buttons = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 44) };
			mShowCheckBox = new CheckBox { AutoSize = true, Location = new Point(12, 13), Visible = false };
			mBack = FrameButton(S("< Back"), 4);
			mNext = FrameButton(S("Next >"), 3);
			mFinish = FrameButton(S("Finish"), 2);
			mCancel = FrameButton(S("Cancel"), 1);
			buttons.Controls.AddRange(new Control[] { mShowCheckBox, mBack, mNext, mFinish, mCancel });
			mShowCheckBox.Click += (s, e) => FrameClicked(mShowCheckBox);
			mPageArea = new Panel { Dock = DockStyle.Fill };
			Controls.Add(mPageArea);
			Controls.Add(buttons);
			Controls.Add(mHeader);
			AcceptButton = mFinish;
			CancelButton = mCancel;
			mFinish.DialogResult = mCancel.DialogResult = DialogResult.None;
		}

		static string S(string text) { return StringManager.Get(typeof(WizardDialog), 0, text); }

		Button FrameButton(string text, int fromRight)
		{
			var button = new Button { Text = text, Size = new Size(80, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			button.Location = new Point(ClientSize.Width - fromRight * 86 - 6, 10);
			button.Click += (s, e) => FrameClicked(button);
			return button;
		}

		#region Frame state (a child wizard's pages use its parent's frame)
		internal WizardDialog Frame { get { return mParentWizard?.Frame ?? this; } }
		internal override Dialog Container { get { return mParentWizard; } }
		public bool CancelWithAnimation { get; set; }
		public string HelpSystemCSHID { get; set; }
		public CheckBox ShowCheckBox { get { return Frame.mShowCheckBox; } }
		public Button NextButton { get { return Frame.mNext; } }
		public Button BackButton { get { return Frame.mBack; } }
		public Button FinishButton { get { return Frame.mFinish; } }
		public string WizardHeading { get { return Frame.mHeading.Text; } set { Frame.mHeading.Text = value; } }
		public string WizardSubheading { get { return Frame.mSubheading.Text; } set { Frame.mSubheading.Text = value; } }
		public string FinishAction { get; set; }
		public bool IsGoingBack { get { return Frame.mIsGoingBack; } }
		public Control Caller { get { return RootDialog.mCaller ?? RootDialog.Owner ?? Application.Shared.PrimaryEditor; } }
		public Dialog CurrentPage { get { return Frame.mCurrentName == null ? null : Frame.FindPage(Frame.mCurrentName); } }
		public WizardDialog CurrentChildWizard {
			get { return mCurrentChildWizard; }
			set { mCurrentChildWizard = value; }
		}
		#endregion

		#region Pages
		public void AddPage(Dialog page, string name)
		{
			page.mOwnerWizard = this;
			page.TopLevel = false;
			page.FormBorderStyle = FormBorderStyle.None;
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			mPages[name] = page;
			mPageOrder.Add(name);
		}

		Dialog FindPage(string name)
		{
			if (name == null)
				return null;
			if (mPages.TryGetValue(name, out Dialog page))
				return page;
			return mCurrentChildWizard?.FindPage(name);
		}

		public void SetNextPage(string name)
		{
			Frame.mNextPageName = name;
			Frame.UpdateButtons();
		}

		/// <summary>The page that Next leads to from the named page.</summary>
		public virtual string GetNextPageName(string name) { return mNextPageName; }

		public void SelectPage(string name)
		{
			WizardDialog frame = Frame;
			Dialog page = frame.FindPage(name);
			if (page == null)
				return;
			if (frame.CurrentPage?.ContainsFocus == true)
				frame.FocusButtons();
			frame.CurrentPage?.Hide();
			frame.mCurrentName = name;
			if (page.Parent != frame.mPageArea)
				frame.mPageArea.Controls.Add(page);
			if (!page.HasInit)
				page.InitDialog();
			if (page.ActiveControl == null)
				page.ActiveControl = AllControls(page).FirstOrDefault(c => c.TabStop && c.Enabled
					&& !(c is RadioButton || c is Label || c is GroupBox || c is Panel));
			page.Show();
			page.BringToFront();
			// The first page waits until the frame shows.
			if (frame.mShown)
				EnterPage(page);
			frame.RefreshUI(null);
		}

		/// <summary>A page shows before it is activated.</summary>
		static void EnterPage(Dialog page)
		{
			page.RaiseVisible();
			page.RaiseActivated();
		}

		public void ClearPageHistory() { Frame.mHistory.Clear(); }

		public void MakeCancelButtonCloseButton() { Frame.mCancel.Text = S("Close"); }

		public void EnableOkButton(bool enable) { Frame.mFinish.Enabled = enable; }

		public void SaveToPropertyBag(PropertyBag bag) { CurrentPage?.SaveValues(bag); }

		public virtual Size ComputeMinimumSize()
		{
			Size size = Size.Empty;
			foreach (Dialog page in mPages.Values)
				size = new Size(Math.Max(size.Width, page.MinimumSize.Width), Math.Max(size.Height, page.MinimumSize.Height));
			return new Size(size.Width, size.Height + mHeader.Height + 44);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (mParentWizard != null)
				return;
			Size min = ComputeMinimumSize();
			MinimumSize = new Size(Math.Max(MinimumSize.Width, min.Width), Math.Max(MinimumSize.Height, min.Height));
			InitLocalizedStrings();
			OnDialogInit(EventArgs.Empty);
			HasInit = true;
			if (mCurrentName == null && mPageOrder.Count > 0)
				SelectPage(mPageOrder[0]);
			if (ActiveControl == null)
				FocusButtons();
		}

		/// <summary>Gives the focus to the frame's buttons rather than to a radio button of a page: under
		/// Mono a radio button that gets the focus gets checked.</summary>
		void FocusButtons()
		{
			ActiveControl = new[] { mNext, mFinish, mCancel }.FirstOrDefault(b => b.Visible && b.Enabled) ?? mCancel;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			mShown = true;
			if (CurrentPage != null)
				EnterPage(CurrentPage);
			RefreshUI(null);
		}

		internal override void RefreshUI(Control c)
		{
			if (mInRefresh)
				return;
			mInRefresh = true;
			try {
				UpdateButtons();
				CurrentPage?.RaiseUpdateUI(c);
				OnUpdateUI(c);
			}
			finally {
				mInRefresh = false;
			}
		}

		void UpdateButtons()
		{
			bool hasNext = Frame.FindPage(GetNextPageName(mCurrentName)) != null;
			mNext.Enabled = hasNext;
			mFinish.Enabled = !hasNext;
			mBack.Enabled = mHistory.Count > 0;
		}
		#endregion

		#region Buttons
		public void RaiseControlClicked(Control c) { RunClickAsync(c); }

		async void RunClickAsync(Control c)
		{
			try {
				await OnControlClickedAsync(c);
			}
			catch (Exception ex) {
				UA.ReportException(ex.Message);
			}
		}

		protected virtual Task<bool> OnControlClickedAsync(Control c) { return Task.FromResult(false); }

		protected virtual void OnBeforeGoBack(EventArgs e) { }

		protected virtual void OnCancelDialog(CancelEventArgs e) { }

		protected virtual void DataGridView_OnKeyDown(object sender, KeyEventArgs args) { }

		internal void RaiseGridKeyDown(object sender, KeyEventArgs args) { DataGridView_OnKeyDown(sender, args); }

		void FrameClicked(Control c)
		{
			if (!OnControlClicked(c)) {
				if (c == mNext)
					GoNext();
				else if (c == mBack)
					GoBack();
				else if (c == mFinish)
					Finish();
				else if (c == mCancel)
					Cancel();
			}
			if (!IsDisposed)
				RefreshUI(c);
		}

		/// <summary>Validates the page, keeps its values, and accepts its input.</summary>
		static bool LeavePage(Dialog page)
		{
			if (page == null)
				return true;
			var e = new CancelEventArgs();
			page.RaiseValidate(e);
			if (e.Cancel)
				return false;
			page.SaveValues(page.PropertyBag);
			page.RaiseSaveSettings();
			page.RaiseAcceptInput();
			return true;
		}

		void GoNext()
		{
			if (FindPage(GetNextPageName(mCurrentName)) == null || !LeavePage(CurrentPage))
				return;
			string next = GetNextPageName(mCurrentName);
			if (FindPage(next) == null)
				return;
			mHistory.Push(mCurrentName);
			SelectPage(next);
		}

		void GoBack()
		{
			OnBeforeGoBack(EventArgs.Empty);
			if (mHistory.Count == 0)
				return;
			mIsGoingBack = true;
			try {
				var e = new CancelEventArgs();
				CurrentPage?.RaiseValidate(e);
				if (!e.Cancel)
					SelectPage(mHistory.Pop());
			}
			finally {
				mIsGoingBack = false;
			}
		}

		void Finish()
		{
			if (!LeavePage(CurrentPage))
				return;
			OnAcceptInput(EventArgs.Empty);
			CloseDialog(DialogResult.OK);
		}

		void Cancel()
		{
			var e = new CancelEventArgs();
			OnCancelDialog(e);
			if (!e.Cancel)
				CloseDialog(DialogResult.Cancel);
		}
		#endregion

		#region Child wizards
		/// <summary>True when a child wizard of the type is attached; that wizard becomes the current one.</summary>
		public bool HasWizard(Type type)
		{
			WizardDialog child = mChildren.FirstOrDefault(type.IsInstanceOfType);
			if (child != null)
				mCurrentChildWizard = child;
			return child != null;
		}

		public void AddChildWizard(WizardDialog wizard)
		{
			wizard.mParentWizard = this;
			if (!mChildren.Contains(wizard))
				mChildren.Add(wizard);
			mCurrentChildWizard = wizard;
		}

		/// <summary>Lets Next go on into the current child wizard's first page.</summary>
		public void PrepareNextWizard()
		{
			if (mCurrentChildWizard != null && mCurrentChildWizard.mPageOrder.Count > 0)
				SetNextPage(mCurrentChildWizard.mPageOrder[0]);
		}

		/// <summary>Cancels a child wizard: its own cancel check, then the frame's.</summary>
		public void RunCancel()
		{
			var e = new CancelEventArgs();
			OnCancelDialog(e);
			if (!e.Cancel)
				Frame.Cancel();
		}

		/// <summary>Finishes a child wizard shown in the frame: its current page, then its own accept.</summary>
		public Task RunFinishAsync(Control c)
		{
			Finish();
			return Task.CompletedTask;
		}

		public void UpdateUI(Control c) { OnUpdateUI(c); }
		#endregion
	}
}
