/*
 * Runs the first page of the new-project wizard, which collects a project name, a folder, a
 * language and whether to bind the project to source control. The constructor sets the name and
 * folder boxes to keep their values and item lists. GetDefaultValue supplies the starting name and
 * folder. When the page becomes visible, a name that already exists as a folder is replaced with a
 * unique one and written to the wizard's property bag. Both a click on the source-control check
 * box and page activation choose the next page, "SourceControl" or "SelectTemplate". Validation
 * cancels the step on the first bad field, and OnDialogInit gathers the language indices the
 * owner-drawn combo box shows in bold.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.XmlKit;
using TELTATRO.LexiconKit;
using TELTATRO.ControlsKit;
#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
    /// <summary>
    /// NewProjectStartDialogPage
    /// Dialog page for specification of project name and folder.
    /// </summary>
    public class NewProjectStartDialogPage : Dialog
    {

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblProjectName;
        private Label lblProjectFolder;
        private ComboBox sync_attribute_Folder;
        private Button mPickFolder;
        private ComboBox sync_attribute_Name;
        private CheckBox sync_BindToSourceControl;
        private GroupBox gbxProject;
        private GroupBox gbxLanguage;
        private LanguageComboBox sync_attribute_Language;
        private Label lblLanguageSelect;
        private Label lblLanguageInfo;

        /// <summary>
        /// Combo box item positions, not language codes, that the draw handler renders in bold;
        /// SetSupportedLangIndices fills the list, and its values must line up with the order of
        /// the combo box items.
        /// </summary>
        private List<int> mLanguageIndices = new List<int>();

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public NewProjectStartDialogPage()
        {
            // Must run first, because the combo box fields are null until InitializeComponent
            // creates them.
            InitializeComponent();

            //Save the values and items of the Folder and Name combo boxes
            //since we don't want to lose these values between wizard runs.
            SetControlProperty(sync_attribute_Folder, "savevalue", true);
            SetControlProperty(sync_attribute_Folder, "saveitems", true);

            // The name box gets the same two settings as the folder box, so both the last name and
            // the earlier entries are kept.
            SetControlProperty(sync_attribute_Name, "savevalue", true);
            SetControlProperty(sync_attribute_Name, "saveitems", true);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Init Localized Strings
        /// </summary>
        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();

            // Each S.Get call takes a string id and the text to fall back on.
            lblProjectName.Text = S.Get(8, "Project name:");
            lblProjectFolder.Text = S.Get(9, "Project folder:");
            lblLanguageSelect.Text = S.Get(95, "Language:");

            sync_BindToSourceControl.Text = S.Get( 183, "Bind to Source Control");

            gbxLanguage.Text = S.Get(71, "Language");
            gbxProject.Text = S.Get(96, "Project");

            // Page title.
            Text = S.Get(13, "Start");

            lblLanguageInfo.Text = S.Get(206, "Languages with installed spell check dictionaries are displayed in bold.");
        }

        /// <summary>
        /// Get Default Value
        /// </summary>
        public override object GetDefaultValue(Control c)
        {
            if (c == sync_attribute_Folder)
            {
                // The default folder is the user's Documents folder with the localized "My
                // Projects" name appended, returned as a file-system path.
                Url url = Url.UserDocumentsPath.ToUrl();
                url.AppendFile(SharedStrings.MyProjects);
                return url.ToFileSystemPath();
            }

            if (c == sync_attribute_Name)
            {
                return S.Get(139, "NewProject");
            }

            // Controls other than name and folder use the base default.
            return base.GetDefaultValue(c);
        }

        /// <summary>
        /// On Control Clicked
        /// </summary>
        protected override bool OnControlClicked(Control c)
        {
            // Both branches return true, so a click on the browse button never reaches
            // base.OnControlClicked, whether or not the user picks a folder.
            if (c == mPickFolder)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.ShowNewFolderButton = true;
                    dlg.Description = S.Get(118, "Select a folder for the new project:");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        SetControl(sync_attribute_Folder, dlg.SelectedPath);
                        // Refreshes the UI from the root dialog after the folder changes, so the
                        // wizard recomputes its state with the new value.
                        this.RootDialog.UpdateUITree(mPickFolder);
                        return true;
                    }
                }
                return true;
            }

            // Unlike the browse button, this case falls through to base.OnControlClicked after it
            // sets the next page.
            if (c == sync_BindToSourceControl)
            {
                // Determine the next wizard stage. Either
                // SourceControl or SelectTemplate
                if (sync_BindToSourceControl.Checked)
                    WizardDialog.SetNextPage("SourceControl");
                else
                    WizardDialog.SetNextPage("SelectTemplate");
            }

            return base.OnControlClicked(c);
        }

        /// <summary>
        /// On Dialog Activated.
        /// </summary>
        protected override void OnDialogActivated(EventArgs e)
        {
            base.OnDialogActivated(e);

            // In preview mode the wizard heading and next page are left alone, but focus still
            // moves to the name box.
            if (!PreviewMode)
            {
                // Reset the header messages for the new page.
                WizardDialog.WizardSubheading = S.Get(120, "Enter project name and project folder...");

                // Determine the next wizard stage. Either
                // SourceControl or SelectTemplate
                if (sync_BindToSourceControl.Checked)
                    WizardDialog.SetNextPage("SourceControl");
                else
                    WizardDialog.SetNextPage("SelectTemplate");

            }
            // Move focus to the project name text box.
            sync_attribute_Name.Select();
        }

        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);
            // Runs at init so the bold indices exist before the language combo box draws its
            // items.
            SetSupportedLangIndices();
        }

        #region Override of OnDialogVisible
        /// <summary>
        /// Override of OnDialogVisible
        /// </summary>
        protected override void OnDialogVisible(EventArgs e)
        {
            base.OnDialogVisible(e);

            // If this page is visible make sure to change project name
            // if it is already in use in specified project folder.
            IUrl folder = new Url(sync_attribute_Folder.Text, UrlParseOptions.None, UriKind.RelativeOrAbsolute);
            // Example: folder "C:\Work" and name "NewProject" give "C:\Work\NewProject"; if that
            // directory exists, a new name is generated.
            IUrl projectFolder = folder.AddFile(sync_attribute_Name.Text);
            if (projectFolder.DoesDirectoryExist())
            {
                // The third argument is the same My Projects location that GetDefaultValue uses
                // for the folder.
                GenerateAndSetUniqueFile(sync_attribute_Name, sync_attribute_Folder, Url.UserDocumentsPath.AddFolder(SharedStrings.MyProjects));
                DialogPropertyPath syncName = GetMappedSyncName(sync_attribute_Name);
                // Stores the regenerated name under this control's mapped property path, so later
                // pages and the root wizard's checks read the new name and not the old one.
                WizardDialog.PropertyBag[syncName] = GetControl(sync_attribute_Name);
            }
        }
        #endregion

        #region Override of OnSelectedIndexChanged
        /// <summary>
        /// Override of OnSelectedIndexChanged
        /// </summary>
        protected override void OnSelectedIndexChanged(Control c)
        {
            base.OnSelectedIndexChanged(c);
        }
        #endregion

        #region Override of OnUpdateUI
        /// <summary>
        /// Override of OnUpdateUI
        /// </summary>
        protected override void OnUpdateUI(Control c)
        {
            base.OnUpdateUI(c);
        }
        #endregion

        #region Override of OnValidateInput
        /// <summary>
        /// Override of OnValidateInput
        /// </summary>
        protected override void OnValidateInput(CancelEventArgs e)
        {
            // Going back skips every check, so the user can leave the page with incomplete input.
            if (WizardDialog.IsGoingBack)
            {
                base.OnValidateInput(e);
                return;
            }

            // Get rid of front and trailing spaces in Url's.
            sync_attribute_Folder.Text = sync_attribute_Folder.Text.Trim();
            sync_attribute_Name.Text = sync_attribute_Name.Text.Trim();

            // Check that project name is valid.
            if (!ValidateFileName(sync_attribute_Name, S.Get(5, "Project name"), false))
            {
                e.Cancel = true;
                return;
            }

            // Check that project folder is valid.
            if (!ValidateAbsolutePath(sync_attribute_Folder, S.Get(6, "Project folder"), false))
            {
                e.Cancel = true;
                return;
            }

            // Check that project folder is valid.
            if (!ValidatePath(sync_attribute_Folder, S.Get(6, "Project folder"), false))
            {
                e.Cancel = true;
                return;
            }

            string projectName = GetControlString(sync_attribute_Name);
            // The project folder is the chosen folder plus the project name, e.g. "C:\Work" and
            // "Manual" give "C:\Work\Manual".
            Url projectFolder = new Url(GetControlString(sync_attribute_Folder), projectName);

            // Check that project folder doesn't already exist.
            if (FileSystem.Shared.DoesDirectoryExist(projectFolder))
            {
                // Formats the message with the full path, reports it, marks the name box and
                // cancels the step.
                UA.Format(S.Get(7, "The folder {0} already exists.\nPlease enter another project name or pick another folder."), projectFolder.ToFileSystemPath(), projectName);
                UA.ReportException();
                ShowValidationError(sync_attribute_Name);
                e.Cancel = true;
                return;
            }
            
            // Reached only when every check above has passed.
            base.OnValidateInput(e);
        }
        #endregion

        /// <summary>
        /// Language combo box DrawItem override, necessary to make items of
        /// supported languages bold
        /// </summary>
        private void sync_attribute_Language_DrawItem(object sender, DrawItemEventArgs e)
        {
            // f starts as the event's font and becomes a new bold font only for indices in
            // mLanguageIndices.
            Font f = e.Font;
            // With OwnerDrawVariable, e.Index can be -1 when there is no item to draw.
            if (e.Index < 0)
                return;
            DialogItem item = sync_attribute_Language.Items[e.Index] as DialogItem;
            e.DrawBackground();
            try
            {
                // The bold font is built from the page's Font property, not from e.Font.
                if (mLanguageIndices.Contains(e.Index))
                {
                    f = new Font(Font, FontStyle.Bold);
                }

                // Set text color.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.DrawString(item.Label, f, SystemBrushes.HighlightText, e.Bounds);
                }
                else
                {
                    e.Graphics.DrawString(item.Label, f, SystemBrushes.WindowText, e.Bounds);
                }
            }
            finally
            {
                // Only a font created here is disposed; e.Font belongs to the event and is left
                // alone.
                if (f != null && f != e.Font)
                {
                    f.Dispose();
                }
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Collects the combo box indices of languages that support spell checking.
        /// </summary>
        private void SetSupportedLangIndices()
        {
            XmlLanguageManager languageManager = XmlLanguageManager.Shared;
            DictionaryController dictionaryController = DictionaryController.GetInstance();
            // index follows the combo box position of each language as the manager enumerates
            // them.
            int index = 0;
            foreach (XmlLanguage language in languageManager)
            {
                // The "none" entry does not take up a combo box slot, so the index steps back by
                // one here and the increment below brings it back to where it was. If "none" is
                // the third language, the fourth language gets index 2.
                if (language.Code == "none")
                {
                    index--;
                }

                // A language counts as spell-checkable if it has SSCE dictionaries or a dictionary
                // with spell check.
                if (language.SSCEDictionaries.Count > 0 ||
                    (dictionaryController.GetDictionary(language.Code) != null && dictionaryController.GetDictionary(language.Code).HasSpellCheck))
                {
                    mLanguageIndices.Add(index);
                }
                // Every language, "none" included, advances the index by one.
                index++;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base dialog disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialize Component

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProjectName = new Label();
            this.lblProjectFolder = new Label();
            this.sync_attribute_Folder = new ComboBox();
            this.mPickFolder = new Button();
            this.sync_attribute_Name = new ComboBox();
            this.sync_BindToSourceControl = new CheckBox();
            this.gbxProject = new GroupBox();
            this.gbxLanguage = new GroupBox();
            this.sync_attribute_Language = new LanguageComboBox();
            this.lblLanguageInfo = new Label();
            this.lblLanguageSelect = new Label();
            this.gbxProject.SuspendLayout();
            this.gbxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new Point(21, 34);
            this.lblProjectName.Margin = new Padding(3, 3, 3, 0);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Padding = new Padding(0, 3, 0, 0);
            this.lblProjectName.Size = new Size(72, 16);
            this.lblProjectName.TabIndex = 0;
            this.lblProjectName.Text = "Project name:";
            // 
            // lblProjectFolder
            // 
            this.lblProjectFolder.AutoSize = true;
            this.lblProjectFolder.Location = new Point(21, 74);
            this.lblProjectFolder.Margin = new Padding(3, 3, 3, 0);
            this.lblProjectFolder.Name = "lblProjectFolder";
            this.lblProjectFolder.Padding = new Padding(0, 3, 0, 0);
            this.lblProjectFolder.Size = new Size(72, 16);
            this.lblProjectFolder.TabIndex = 2;
            this.lblProjectFolder.Text = "Project folder:";
            // 
            // sync_attribute_Folder
            // 
            this.sync_attribute_Folder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sync_attribute_Folder.FormattingEnabled = true;
            this.sync_attribute_Folder.Location = new Point(107, 74);
            this.sync_attribute_Folder.Name = "sync_attribute_Folder";
            this.sync_attribute_Folder.Size = new Size(345, 21);
            this.sync_attribute_Folder.TabIndex = 3;
            // 
            // mPickFolder
            // 
            this.mPickFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mPickFolder.Location = new Point(458, 73);
            this.mPickFolder.Name = "mPickFolder";
            this.mPickFolder.Size = new Size(32, 23);
            this.mPickFolder.TabIndex = 4;
            this.mPickFolder.Text = "...";
            // 
            // sync_attribute_Name
            // 
            this.sync_attribute_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sync_attribute_Name.FormattingEnabled = true;
            this.sync_attribute_Name.Location = new Point(107, 34);
            this.sync_attribute_Name.Name = "sync_attribute_Name";
            this.sync_attribute_Name.Size = new Size(345, 21);
            this.sync_attribute_Name.TabIndex = 1;
            // 
            // sync_BindToSourceControl
            // 
            this.sync_BindToSourceControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sync_BindToSourceControl.AutoSize = true;
            this.sync_BindToSourceControl.Location = new Point(12, 294);
            this.sync_BindToSourceControl.Name = "sync_BindToSourceControl";
            this.sync_BindToSourceControl.Size = new Size(132, 17);
            this.sync_BindToSourceControl.TabIndex = 1;
            this.sync_BindToSourceControl.Text = "Bind to Source Control";
            this.sync_BindToSourceControl.UseVisualStyleBackColor = true;
            // 
            // gbxProject
            // 
            this.gbxProject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbxProject.Controls.Add(this.lblProjectFolder);
            this.gbxProject.Controls.Add(this.sync_attribute_Name);
            this.gbxProject.Controls.Add(this.lblProjectName);
            this.gbxProject.Controls.Add(this.sync_attribute_Folder);
            this.gbxProject.Controls.Add(this.mPickFolder);
            this.gbxProject.Location = new Point(12, 12);
            this.gbxProject.Name = "gbxProject";
            this.gbxProject.Size = new Size(535, 124);
            this.gbxProject.TabIndex = 0;
            this.gbxProject.TabStop = false;
            this.gbxProject.Text = "Project";
            // 
            // gbxLanguage
            // 
            this.gbxLanguage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbxLanguage.Controls.Add(this.sync_attribute_Language);
            this.gbxLanguage.Controls.Add(this.lblLanguageInfo);
            this.gbxLanguage.Controls.Add(this.lblLanguageSelect);
            this.gbxLanguage.Location = new Point(12, 153);
            this.gbxLanguage.Name = "gbxLanguage";
            this.gbxLanguage.Size = new Size(535, 108);
            this.gbxLanguage.TabIndex = 1;
            this.gbxLanguage.TabStop = false;
            this.gbxLanguage.Text = "Language";
            // 
            // sync_attribute_Language
            // 
            this.sync_attribute_Language.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sync_attribute_Language.DisplayMember = "Label";
            this.sync_attribute_Language.DrawMode = DrawMode.OwnerDrawVariable;
            this.sync_attribute_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sync_attribute_Language.FormattingEnabled = true;
            this.sync_attribute_Language.Location = new Point(107, 56);
            this.sync_attribute_Language.MaxDropDownItems = 10;
            this.sync_attribute_Language.Name = "sync_attribute_Language";
            this.sync_attribute_Language.Size = new Size(345, 21);
            this.sync_attribute_Language.TabIndex = 0;
            this.sync_attribute_Language.ValueMember = "Value";
            this.sync_attribute_Language.DrawItem += new DrawItemEventHandler(this.sync_attribute_Language_DrawItem);
            // 
            // lblLanguageInfo
            // 
            this.lblLanguageInfo.AutoSize = true;
            this.lblLanguageInfo.Location = new Point(21, 31);
            this.lblLanguageInfo.Margin = new Padding(3);
            this.lblLanguageInfo.Name = "lblLanguageInfo";
            this.lblLanguageInfo.Size = new Size(338, 13);
            this.lblLanguageInfo.TabIndex = 0;
            this.lblLanguageInfo.Text = "Languages with installed spell check dictionaries are displayed in bold.";
            // 
            // lblLanguageSelect
            // 
            this.lblLanguageSelect.AutoSize = true;
            this.lblLanguageSelect.Location = new Point(35, 59);
            this.lblLanguageSelect.Margin = new Padding(3);
            this.lblLanguageSelect.Name = "lblLanguageSelect";
            this.lblLanguageSelect.Size = new Size(58, 13);
            this.lblLanguageSelect.TabIndex = 2;
            this.lblLanguageSelect.Text = "Language:";
            // 
            // NewProjectStartDialogPage
            // 
            this.ClientSize = new Size(559, 323);
            this.Controls.Add(this.sync_BindToSourceControl);
            this.Controls.Add(this.gbxLanguage);
            this.Controls.Add(this.gbxProject);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(575, 300);
            this.Name = "NewProjectStartDialogPage";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.gbxProject.ResumeLayout(false);
            this.gbxProject.PerformLayout();
            this.gbxLanguage.ResumeLayout(false);
            this.gbxLanguage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
