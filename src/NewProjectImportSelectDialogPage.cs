/*
 * Shows a first wizard page that lets the user pick an import source from radio buttons, with a
 * quick-help browser beside them. The selected radio button's Tag string, read through the group
 * box, picks a branch in OnControlClicked. Each branch shows the matching help page, adds the
 * matching child wizard only if the wizard does not already hold one of that type, and may set its
 * ProjectFilter. It then calls PrepareNextWizard. On activation the page replays that click, so
 * the child wizard matches the current selection when the page is shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.AppKit.Design;
using TELTATRO.CoreKit;
using TELTATRO.CoreKit.Design;
using TELTATRO.AppKit.Design.MDI;
using TELTATRO.ControlsKit;
using TELTATRO.LexiconKit;
using TELTATRO.AppKit.StatusBoy;
using TELTATRO.WpfKit.XBook.Layout;
using TELTATRO.WpfKit.PropertyEditing;
using TELTATRO.WpfKit.PropertyEditing.Controls;
using TELTATRO.WpfKit;
using TELTATRO.AppKit.WebBrowser;
using TELTATRO.CatapultRhtKit;
using TELTATRO.CatapultD2HImportKit;
using TELTATRO.CatapultFrameImportUserInterfaceKit;
using TELTATRO.CatapultDitaImportUserInterfaceKit;
using TELTATRO.CatapultHtmlImportUserInterfaceKit;
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
using TELTATRO.CatapultMsExcelImportUserInterfaceKit;
using TELTATRO.CatapultConfluenceImportUserInterfaceKit;
using TELTATRO.CatapultMarkdownImportUserInterfaceKit;
using TELTATRO.CatapultProjectKit;

namespace TELTATRO.CatapultGettingStartedKit
{
public class NewProjectImportSelectDialogPage : Dialog
{
private WebBrowserPanel mWebBrowserPanel;
/// <summary>
/// Group box around the radio table; GetControlString on it yields the checked button's Tag, which
/// OnControlClicked compares against.
/// </summary>
private GroupBox sync_attribute_StartAction;
private RadioButton mImportRoboHelp;
private RadioButton mImportMSWord;
private RadioButton mImportFrame;
private TableLayoutPanel mTable;
private RadioButton mImportDita;
private RadioButton mImportHHP;
private RadioButton mImportCHM;
private RadioButton mImportHtml;
private RadioButton mImportDocToHelp;
private TableLayoutPanel tableLayoutPanel1;
private RadioButton mImportMSExcel;
private RadioButton mImportConfluence;
private RadioButton mImportMarkdown;

public NewProjectImportSelectDialogPage()
{
	InitializeComponent();
}
/// <summary>
/// Replaces the designer's fixed English texts with localized strings, looked up by number with the
/// English text as default.
/// </summary>
public override void InitLocalizedStrings()
{
	base.InitLocalizedStrings();

	mImportDita.Text = S.Get(84, "Create a project from DITA files");
	mImportMSWord.Text = S.Get(85, "Create a project from MS Word files");
	mImportRoboHelp.Text = S.Get(86, "Import a RoboHelp project");
	mImportFrame.Text = S.Get(87, "Create a project from FrameMaker files");
	mImportHHP.Text = S.Get(88, "Import a HTML Help project");
	mImportCHM.Text = S.Get(89, "Import a HTML Help file");
	sync_attribute_StartAction.Text = S.Get(99, "Import Options");
this.Text = S.Get(13, "Start");
	mImportHtml.Text = S.Get(202, "Create a project from HTML files");
	mImportDocToHelp.Text = S.Get(209, "Import a Doc-To-Help project");
	mImportMSExcel.Text = S.Get(230, "Create a project from MS Excel files");
	mImportConfluence.Text = S.Get(233, "Create a project from Confluence pages");
	mImportMarkdown.Text = S.Get(234, "Create a project from Markdown documents");

}
/// <summary>
/// Returns true once a known selection has its child wizard ready. For example, Tag "HHP" reuses or
/// adds an ImportProjectWizardDialog, sets its ProjectFilter to "hhp" and prepares it as the next
/// wizard.
/// </summary>
protected override bool OnControlClicked(Control c)
{
	string selected = GetControlString(sync_attribute_StartAction);

	// "Import" is the RoboHelp button's Tag. RoboHelp, HHP and CHM share one
	// ImportProjectWizardDialog, so switching between them only changes ProjectFilter. The cast
	// assumes CurrentChildWizard is that dialog.
	if (selected == "Import")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(ImportProjectWizardDialog)))
		{
			ImportProjectWizardDialog wizard = new ImportProjectWizardDialog();
			WizardDialog.AddChildWizard(wizard);
		}
		((ImportProjectWizardDialog) WizardDialog.CurrentChildWizard).ProjectFilter = "rh";
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "MSWord")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(WordImportWizard)))
		{
			// The Word importer starts with no project and uses the calling editor's
			// OperationManager. The wizard also gets RootDialog.PropertyBag, so its settings go
			// into the root dialog's shared bag; Confluence and Markdown follow the same pattern.
			CatapultImportWordFile importFile = new CatapultImportWordFile((CatapultProject)null);
			importFile.OperationManager = FindCallerEditor().OperationManager;
			WizardDialog.AddChildWizard(new WordImportWizard(importFile, RootDialog.PropertyBag, false, true));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "MSExcel")
	{
		LoadBrowser(selected);

		// Fully qualified because several import kits each define a class named
		// ImportWizardDialog.
		if (!WizardDialog.HasWizard(typeof(TELTATRO.CatapultMsExcelImportUserInterfaceKit.ImportWizardDialog)))
		{
			WizardDialog.AddChildWizard(new TELTATRO.CatapultMsExcelImportUserInterfaceKit.ImportWizardDialog(false));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "Frame")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(TELTATRO.CatapultFrameImportUserInterfaceKit.ImportWizardDialog)))
		{
			WizardDialog.AddChildWizard(new TELTATRO.CatapultFrameImportUserInterfaceKit.ImportWizardDialog(false));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "Dita")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(TELTATRO.CatapultDitaImportUserInterfaceKit.ImportWizardDialog)))
		{
			WizardDialog.AddChildWizard(new TELTATRO.CatapultDitaImportUserInterfaceKit.ImportWizardDialog(false));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "Confluence")
	{
		LoadBrowser(selected);
		if (!WizardDialog.HasWizard(typeof(ConfluenceImportWizard))) {
			CatapultImportConfluenceFile importFile = new CatapultImportConfluenceFile((CatapultProject)null);
			importFile.OperationManager = FindCallerEditor().OperationManager;
			WizardDialog.AddChildWizard(new ConfluenceImportWizard(importFile, RootDialog.PropertyBag, false, true));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "Markdown")
	{
		LoadBrowser(selected);
		if (!WizardDialog.HasWizard(typeof(MarkdownImportWizard))) {
			CatapultImportMarkdownFile importFile = new CatapultImportMarkdownFile((CatapultProject)null);
			importFile.OperationManager = FindCallerEditor().OperationManager;
			WizardDialog.AddChildWizard(new MarkdownImportWizard(importFile, RootDialog.PropertyBag, false, true));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "Html")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(TELTATRO.CatapultHtmlImportUserInterfaceKit.ImportWizardDialog)))
		{
			WizardDialog.AddChildWizard(new TELTATRO.CatapultHtmlImportUserInterfaceKit.ImportWizardDialog(true, false));
		}
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "HHP")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(ImportProjectWizardDialog)))
		{
			ImportProjectWizardDialog wizard = new ImportProjectWizardDialog();
			WizardDialog.AddChildWizard(wizard);
		}
		((ImportProjectWizardDialog) WizardDialog.CurrentChildWizard).ProjectFilter = "hhp";
		WizardDialog.PrepareNextWizard();
				
		return true;
	}
	else if (selected == "CHM")
	{
		LoadBrowser(selected);

		if (!WizardDialog.HasWizard(typeof(ImportProjectWizardDialog)))
		{
			ImportProjectWizardDialog wizard = new ImportProjectWizardDialog();
			WizardDialog.AddChildWizard(wizard);
		}
		((ImportProjectWizardDialog) WizardDialog.CurrentChildWizard).ProjectFilter = "chm";
		WizardDialog.PrepareNextWizard();

		return true;
	}
	else if (selected == "D2H")
	{
		LoadBrowser(selected);

		// Doc-To-Help gets its own wizard type, but the same filter-setting step as the
		// RoboHelp-style branches, here with "d2h".
		if (!WizardDialog.HasWizard(typeof(DocToHelpImportWizardDialog)))
		{
			DocToHelpImportWizardDialog wizard = new DocToHelpImportWizardDialog();
			WizardDialog.AddChildWizard(wizard);
		}
		((DocToHelpImportWizardDialog) WizardDialog.CurrentChildWizard).ProjectFilter = "d2h";
		WizardDialog.PrepareNextWizard();

		return true;
	}
	
	// When no Tag matches, the page offers no next page and clears the finish action before
	// deferring to the base handler.
	WizardDialog.SetNextPage(null);
	WizardDialog.FinishAction = null;
	return base.OnControlClicked(c);
}
/// <summary>
/// Skipped in preview mode: the subheading is set and the click is replayed so a child wizard is
/// prepared. The checkbox and Finish button visibility is set in both modes.
/// </summary>
protected override void OnDialogActivated(EventArgs e)
{
	base.OnDialogActivated(e);

	if (!PreviewMode)
	{
		WizardDialog.WizardSubheading = S.Get(90, "What would you like to import?");
		OnControlClicked(sync_attribute_StartAction);
	}

	WizardDialog.ShowCheckBox.Visible = false;
	WizardDialog.FinishButton.Visible = true;
}
protected override void OnDialogInit(EventArgs e)
{
	base.OnDialogInit(e);
	
	// The DITA button is only hidden; it stays in the table, so its row remains laid out.
	if (!GlobalVariables.IsDitaSupported) {
		mImportDita.Visible = false;		
	}
}
/// <summary>
/// Checks the Word button when nothing is checked. The help panel is loaded with the Word page here
/// whichever button is checked.
/// </summary>
protected override void OnDialogVisible(EventArgs e)
{
	base.OnDialogVisible(e);
	if (FindCheckedRadioButton(mTable) == null)
	{
		mImportMSWord.Checked = true;
	}
	LoadBrowser("MSWord");
}
/// <summary>
/// This override, and the two after it, only delegate to the base class.
/// </summary>
protected override void OnSelectedIndexChanged(Control c)
{
	base.OnSelectedIndexChanged(c);
}
protected override void OnUpdateUI(Control c)
{
	base.OnUpdateUI(c);
}
protected override void OnValidateInput(CancelEventArgs e)
{
	base.OnValidateInput(e);
}
/// <summary>
/// Builds a help URL from the selection string: "Dita" gives
/// applanguage:/QuickHelp/GettingStarted_Dita.htm, which is then shown in the browser panel.
/// </summary>
protected void LoadBrowser(string what)
{
	Url url = new Url("applanguage:/QuickHelp/GettingStarted_" + what + ".htm", UrlParseOptions.DeepParse, UriKind.RelativeOrAbsolute);
	mWebBrowserPanel.WebBrowser.Navigate(url.ToString());
}
#region Windows Form Designer

/// <summary> 
/// Clean up any resources being used.
/// </summary>
protected override void Dispose(bool disposing)
{
	if (disposing)
	{
		if (components != null)
		{
			components.Dispose();
		}
	}
	base.Dispose(disposing);
}
/// <summary>
/// Container checked in Dispose; InitializeComponent never assigns it, so the null check there is
/// what lets Dispose run.
/// </summary>
private System.ComponentModel.IContainer components;

/// <summary>
/// The outer table puts the group box in the left, auto-sized column and the browser in the right,
/// stretching column. Radio buttons are placed by row index, not by field order: Word, Excel, HTML,
/// Markdown, Confluence, Frame, RoboHelp, Doc-To-Help, CHM, HHP, DITA. Their Tag values are the
/// strings OnControlClicked matches.
/// </summary>
private void InitializeComponent()
{
	this.mWebBrowserPanel = new TELTATRO.AppKit.WebBrowser.WebBrowserPanel();
	this.sync_attribute_StartAction = new System.Windows.Forms.GroupBox();
	this.mTable = new System.Windows.Forms.TableLayoutPanel();
	this.mImportMSWord = new System.Windows.Forms.RadioButton();
	this.mImportMSExcel = new System.Windows.Forms.RadioButton();
	this.mImportHtml = new System.Windows.Forms.RadioButton();
	this.mImportConfluence = new System.Windows.Forms.RadioButton();
	this.mImportMarkdown = new System.Windows.Forms.RadioButton();
	this.mImportFrame = new System.Windows.Forms.RadioButton();
	this.mImportRoboHelp = new System.Windows.Forms.RadioButton();
	this.mImportDocToHelp = new System.Windows.Forms.RadioButton();
	this.mImportCHM = new System.Windows.Forms.RadioButton();
	this.mImportHHP = new System.Windows.Forms.RadioButton();
	this.mImportDita = new System.Windows.Forms.RadioButton();
	this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
	this.sync_attribute_StartAction.SuspendLayout();
	this.mTable.SuspendLayout();
	this.tableLayoutPanel1.SuspendLayout();
	this.SuspendLayout();
	// 
	// mWebBrowserPanel
	// 
	this.mWebBrowserPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
	this.mWebBrowserPanel.BackColor = System.Drawing.Color.White;
	this.mWebBrowserPanel.BrowserType = TELTATRO.AppKit.WebBrowser.BrowserType.Internal;
	this.mWebBrowserPanel.Location = new System.Drawing.Point(356, 3);
	this.mWebBrowserPanel.MinimumSize = new System.Drawing.Size(250, 0);
	this.mWebBrowserPanel.Name = "mWebBrowserPanel";
	this.mWebBrowserPanel.Size = new System.Drawing.Size(250, 393);
	this.mWebBrowserPanel.TabIndex = 0;
	// 
	// sync_attribute_StartAction
	// 
	this.sync_attribute_StartAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
	this.sync_attribute_StartAction.AutoSize = true;
	this.sync_attribute_StartAction.Controls.Add(this.mTable);
	this.sync_attribute_StartAction.Location = new System.Drawing.Point(3, 3);
	this.sync_attribute_StartAction.Name = "sync_attribute_StartAction";
	this.sync_attribute_StartAction.Size = new System.Drawing.Size(347, 393);
	this.sync_attribute_StartAction.TabIndex = 0;
	this.sync_attribute_StartAction.TabStop = false;
	this.sync_attribute_StartAction.Text = "Import Options";
	// 
	// mTable
	// 
	this.mTable.AutoSize = true;
	this.mTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
	this.mTable.ColumnCount = 1;
	this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	this.mTable.Controls.Add(this.mImportMSWord, 0, 0);
	this.mTable.Controls.Add(this.mImportMSExcel, 0, 1);
	this.mTable.Controls.Add(this.mImportHtml, 0, 2);
	this.mTable.Controls.Add(this.mImportFrame, 0, 5);
	this.mTable.Controls.Add(this.mImportRoboHelp, 0, 6);
	this.mTable.Controls.Add(this.mImportDocToHelp, 0, 7);
	this.mTable.Controls.Add(this.mImportCHM, 0, 8);
	this.mTable.Controls.Add(this.mImportHHP, 0, 9);
	this.mTable.Controls.Add(this.mImportDita, 0, 10);
	this.mTable.Controls.Add(this.mImportConfluence, 0, 4);
	this.mTable.Controls.Add(this.mImportMarkdown, 0, 3);
	this.mTable.Location = new System.Drawing.Point(15, 19);
	this.mTable.Margin = new System.Windows.Forms.Padding(5);
	this.mTable.Name = "mTable";
	this.mTable.Padding = new System.Windows.Forms.Padding(10, 10, 5, 5);
	this.mTable.RowCount = 10;
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
	this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	this.mTable.Size = new System.Drawing.Size(324, 312);
	this.mTable.TabIndex = 0;
	// 
	// mImportMSWord
	// 
	this.mImportMSWord.AutoSize = true;
	this.mImportMSWord.Location = new System.Drawing.Point(13, 13);
	this.mImportMSWord.Name = "mImportMSWord";
	this.mImportMSWord.Size = new System.Drawing.Size(253, 21);
	this.mImportMSWord.TabIndex = 0;
	this.mImportMSWord.Tag = "MSWord";
	this.mImportMSWord.Text = "Create a project from MS Word files";
	// 
	// mImportMSExcel
	// 
	this.mImportMSExcel.AutoSize = true;
	this.mImportMSExcel.Location = new System.Drawing.Point(13, 40);
	this.mImportMSExcel.Name = "mImportMSExcel";
	this.mImportMSExcel.Size = new System.Drawing.Size(252, 21);
	this.mImportMSExcel.TabIndex = 1;
	this.mImportMSExcel.TabStop = true;
	this.mImportMSExcel.Tag = "MSExcel";
	this.mImportMSExcel.Text = "Create a project from MS Excel files";
	this.mImportMSExcel.UseVisualStyleBackColor = true;
	// 
	// mImportHtml
	// 
	this.mImportHtml.AutoSize = true;
	this.mImportHtml.Location = new System.Drawing.Point(13, 67);
	this.mImportHtml.Name = "mImportHtml";
	this.mImportHtml.Size = new System.Drawing.Size(233, 21);
	this.mImportHtml.TabIndex = 3;
	this.mImportHtml.Tag = "Html";
	this.mImportHtml.Text = "Create a project from HTML files";
	// 
	// mImportConfluence
	// 
	this.mImportConfluence.AutoSize = true;
	this.mImportConfluence.Location = new System.Drawing.Point(13, 121);
	this.mImportConfluence.Name = "mImportConfluence";
	this.mImportConfluence.Size = new System.Drawing.Size(280, 21);
	this.mImportConfluence.TabIndex = 9;
	this.mImportConfluence.Tag = "Confluence";
	this.mImportConfluence.Text = "Create a project from Confluence pages";
	// 
	// mImportMarkdown
	// 
	this.mImportMarkdown.AutoSize = true;
	this.mImportMarkdown.Location = new System.Drawing.Point(13, 94);
	this.mImportMarkdown.Name = "mImportMarkdown";
	this.mImportMarkdown.Size = new System.Drawing.Size(303, 21);
	this.mImportMarkdown.TabIndex = 9;
	this.mImportMarkdown.Tag = "Markdown";
	this.mImportMarkdown.Text = "Create a project from Markdown documents";
	// 
	// mImportFrame
	// 
	this.mImportFrame.AutoSize = true;
	this.mImportFrame.Location = new System.Drawing.Point(13, 148);
	this.mImportFrame.Name = "mImportFrame";
	this.mImportFrame.Size = new System.Drawing.Size(274, 21);
	this.mImportFrame.TabIndex = 2;
	this.mImportFrame.Tag = "Frame";
	this.mImportFrame.Text = "Create a project from FrameMaker files";
	// 
	// mImportRoboHelp
	// 
	this.mImportRoboHelp.AutoSize = true;
	this.mImportRoboHelp.Location = new System.Drawing.Point(13, 175);
	this.mImportRoboHelp.Name = "mImportRoboHelp";
	this.mImportRoboHelp.Size = new System.Drawing.Size(194, 21);
	this.mImportRoboHelp.TabIndex = 8;
	this.mImportRoboHelp.Tag = "Import";
	this.mImportRoboHelp.Text = "Import a RoboHelp project";
	// 
	// mImportDocToHelp
	// 
	this.mImportDocToHelp.AutoSize = true;
	this.mImportDocToHelp.Location = new System.Drawing.Point(13, 202);
	this.mImportDocToHelp.Name = "mImportDocToHelp";
	this.mImportDocToHelp.Size = new System.Drawing.Size(212, 21);
	this.mImportDocToHelp.TabIndex = 7;
	this.mImportDocToHelp.Tag = "D2H";
	this.mImportDocToHelp.Text = "Import a Doc-To-Help project";
	this.mImportDocToHelp.UseVisualStyleBackColor = true;
	// 
	// mImportCHM
	// 
	this.mImportCHM.AutoSize = true;
	this.mImportCHM.Location = new System.Drawing.Point(13, 229);
	this.mImportCHM.Name = "mImportCHM";
	this.mImportCHM.Size = new System.Drawing.Size(177, 21);
	this.mImportCHM.TabIndex = 6;
	this.mImportCHM.Tag = "CHM";
	this.mImportCHM.Text = "Import a HTML Help file";
	// 
	// mImportHHP
	// 
	this.mImportHHP.AutoSize = true;
	this.mImportHHP.Location = new System.Drawing.Point(13, 256);
	this.mImportHHP.Name = "mImportHHP";
	this.mImportHHP.Size = new System.Drawing.Size(202, 21);
	this.mImportHHP.TabIndex = 5;
	this.mImportHHP.Tag = "HHP";
	this.mImportHHP.Text = "Import a HTML Help project";
	// 
	// mImportDita
	// 
	this.mImportDita.AutoSize = true;
	this.mImportDita.Location = new System.Drawing.Point(13, 283);
	this.mImportDita.Name = "mImportDita";
	this.mImportDita.Size = new System.Drawing.Size(226, 21);
	this.mImportDita.TabIndex = 4;
	this.mImportDita.Tag = "Dita";
	this.mImportDita.Text = "Create a project from DITA files";
	// 
	// tableLayoutPanel1
	// 
	this.tableLayoutPanel1.ColumnCount = 2;
	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	this.tableLayoutPanel1.Controls.Add(this.sync_attribute_StartAction, 0, 0);
	this.tableLayoutPanel1.Controls.Add(this.mWebBrowserPanel, 1, 0);
	this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
	this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
	this.tableLayoutPanel1.Name = "tableLayoutPanel1";
	this.tableLayoutPanel1.RowCount = 1;
	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
	this.tableLayoutPanel1.Size = new System.Drawing.Size(583, 399);
	this.tableLayoutPanel1.TabIndex = 2;
	// 
	// NewProjectImportSelectDialogPage
	// 
	this.ClientSize = new System.Drawing.Size(583, 399);
	this.Controls.Add(this.tableLayoutPanel1);
	this.MinimizeBox = false;
	this.MinimumSize = new System.Drawing.Size(560, 401);
	this.Name = "NewProjectImportSelectDialogPage";
	this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
	this.Text = "Start";
	this.sync_attribute_StartAction.ResumeLayout(false);
	this.sync_attribute_StartAction.PerformLayout();
	this.mTable.ResumeLayout(false);
	this.mTable.PerformLayout();
	this.tableLayoutPanel1.ResumeLayout(false);
	this.tableLayoutPanel1.PerformLayout();
	this.ResumeLayout(false);

}
#endregion
}
}
