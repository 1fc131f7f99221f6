/*
 * Hosts the new-project wizard: it registers the pages by name, seeds a property bag with "Create"
 * and "en-us", and uses that bag as the accept bag too. Each UI update saves control values to the
 * root bag and enables OK only when the required project attributes are set, plus the three
 * source-control values when binding is on. Accept with a FinishAction set saves the bag, clears
 * history and jumps to "Generate". While a child import wizard runs, Accept, Cancel and UI updates
 * go to it. Going back from the source-control page unbinds and deletes the created folder, and
 * the minimum size is the largest needed by the embedded import wizards.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CatapultD2HImportKit;

using TELTATRO.CatapultProjectKit;
using TELTATRO.CatapultDitaImportUserInterfaceKit;
using TELTATRO.CatapultFrameImportUserInterfaceKit;
using TELTATRO.CatapultHtmlImportUserInterfaceKit;
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
using TELTATRO.CatapultMsExcelImportUserInterfaceKit;
using TELTATRO.CatapultConfluenceImportUserInterfaceKit;
using TELTATRO.CatapultMarkdownImportUserInterfaceKit;
using TELTATRO.CatapultRhtKit;
#endregion

namespace TELTATRO.CatapultGettingStartedKit
{
    public class NewProjectWizardDialog : WizardDialog
    {
        public bool IsBrandingPageActive { get; set; }
        public IUrl BrandingFileUrl { get; set; }
        /// <summary>
        /// Set in the constructor and also added as the "Branding" page.
        /// </summary>
        public NewProjectBrandingDialogPage BrandingDialogPage { get; set; }
        public NewProjectSelectTemplateDialogPage SelectTemplateDialogPage { get; set; }

        /// <summary>
        /// Reads the source type from the template page, so SelectTemplateDialogPage has to be set.
        /// </summary>
        public ProjectSourceType SourceType {
            get { return SelectTemplateDialogPage.SourceType; }
        }

        public NewProjectWizardDialog()
        {
            HelpSystemCSHID = "Start_New_Project_Wizard";
            // This wizard hides the base dialog's check box.
            ShowCheckBox.Visible = false;

            // Define dialog pages for new project wizard
            BrandingDialogPage = new NewProjectBrandingDialogPage();
            SelectTemplateDialogPage = new NewProjectSelectTemplateDialogPage(); 

            // These names are the keys for SetNextPage and SelectPage; the start page's
            // "SourceControl" and "SelectTemplate" must match them.
            AddPage(new NewProjectStartDialogPage(), "Start");
            AddPage(new NewProjectBindToSourceControlDialogPage(), "SourceControl");
            AddPage(SelectTemplateDialogPage, "SelectTemplate");
            AddPage(new NewProjectImportSelectDialogPage(), "SelectImport");
            AddPage(new NewProjectSelectTypeDialogPage(), "Finish");
            AddPage(BrandingDialogPage, "Branding");
            AddPage(new NewProjectGenerateDialogPage(), "Generate");

            WizardHeading = S.Get(130, "Start a new project...");
            // Left empty here; the start page sets its own subheading when it is activated.
            WizardSubheading = "";
            // With FinishAction null, the Accept branch in OnControlClicked stays inactive until
            // something assigns it.
            FinishAction = null;
            Text = S.Get(131, "Start New Project Wizard");

            // Seeds defaults before any page runs; AcceptPropertyBag then refers to this same bag
            // object.
            PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
            PropertyBag["attribute_Action"] = "Create";
            PropertyBag["attribute_Language"] = "en-us";
            AcceptPropertyBag = PropertyBag;
        }

        protected override void OnAcceptInput(EventArgs e)
        {
            base.OnAcceptInput(e);
        }

        #region Override of OnControlClicked

        /// <summary>
        /// Override of OnControlClicked
        /// </summary>
        protected override bool OnControlClicked(Control c)
        {
            // Handles Accept for this wizard only when no child import wizard is active.
            if (c == AcceptButton && FinishAction != null && WizardDialog.CurrentChildWizard == null)
            {
                //Copy propertybag.
                SaveToPropertyBag(AcceptPropertyBag);
                //Make sure we regenerate project next time Finish is clicked.
                ClearPageHistory();
                //We don't allow any more pages in the new project wizard.
                SetNextPage(null);

                // Clearing FinishAction stops a second Accept click from entering this branch
                // again.
                FinishAction = null;
                SelectPage("Generate");
                // Passing null recomputes OK-button state for the whole wizard after the jump to
                // "Generate".
                OnUpdateUI(null);
                return true;
            }
            // Cancel and Accept go to an active child wizard, and both branches return true.
            if (c == CancelButton && WizardDialog.CurrentChildWizard != null)
            {
                CurrentChildWizard.RunCancel();
                return true;
            }
            if (c == AcceptButton && WizardDialog.CurrentChildWizard != null)
            {
                RaiseControlClicked(c);
                return true;
            }

            return base.OnControlClicked(c);
        }

        protected override async Task<bool> OnControlClickedAsync(Control control)
        {
            // The async path completes the Accept click that the sync handler raised again by
            // awaiting the child wizard's finish.
            if (control == AcceptButton && WizardDialog.CurrentChildWizard != null)
            {
                await CurrentChildWizard.RunFinishAsync(control);
                return true;
            }

            return await base.OnControlClickedAsync(control);
        }

        public override string GetNextPageName(string name)
        {
            // The Word, Confluence and Markdown import views have no following page.
            if (name == WordImportWizardView.DefaultName ||
                name == ConfluenceImportWizardView.DefaultName ||
                name == MarkdownImportWizardView.DefaultName)
            {
                return null;
            }

            return base.GetNextPageName(name);
        }

        #endregion

        #region Override of OnDialogInit
        /// <summary>
        /// Override of OnDialogInit
        /// </summary>
        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);
        }
        #endregion

        #region Override of OnUpdateUI
        /// <summary>
        /// Override of OnUpdateUI
        /// </summary>
        protected override void OnUpdateUI(Control c)
        {
            base.OnUpdateUI(c);

            // Example: name, folder, template and action are set but PrimaryTarget is empty, so
            // canFinish is false and OK stays disabled.
            if (CurrentChildWizard == null)
            {
                //Save control values to root wizard's propertybag.
                SaveToPropertyBag(RootDialog.PropertyBag);

                //Get project properties.
                string primaryTarget = RootDialog.PropertyBag.GetString("attribute_PrimaryTarget");
                string action = RootDialog.PropertyBag.GetString("attribute_Action");
                string template = RootDialog.PropertyBag.GetString("attribute_Template");
                string name = RootDialog.PropertyBag.GetString("attribute_Name");
                string projectfolder = RootDialog.PropertyBag.GetString("attribute_Folder");

                //Check that all required Project properties are valid.
                bool canFinish = !String.IsNullOrEmpty(primaryTarget) && !String.IsNullOrEmpty(action) &&
                            !String.IsNullOrEmpty(template) && !String.IsNullOrEmpty(name) &&
                            !String.IsNullOrEmpty(projectfolder);

                // Add in an additional check to see whether the BindToSourceControl is true.
                // This is set by NewProjectBindToSourceControlDialogPage.
                if (RootDialog.PropertyBag.GetBoolean("BindToSourceControl", false) && canFinish)
                {
                    // Get the SourceControl Propertybag items.
                    string sourceControlDb = RootDialog.PropertyBag.GetString("attribute_SourceControlDatabase");
                    string sourceControlUrl = RootDialog.PropertyBag.GetString("attribute_SourceControlDatabaseRoot");
                    string sourceControlProvider = RootDialog.PropertyBag.GetString("attribute_SourceControlProviderType");

                    // Evaluated only when canFinish is already true, so a missing project
                    // attribute keeps OK disabled; all three source-control values must then be
                    // non-empty.
                    canFinish = !String.IsNullOrEmpty(sourceControlDb) && !String.IsNullOrEmpty(sourceControlUrl) &&
                           !String.IsNullOrEmpty(sourceControlProvider);
                }

                //Enable OK button.
                EnableOkButton(canFinish);
            }
            else
                CurrentChildWizard.UpdateUI(c);
        }
        #endregion

        #region Override of OnBeforeGoBack
        /// <summary>
        /// Override of OnBeforeGoBack
        /// </summary>
        protected override void OnBeforeGoBack(EventArgs e)
        {
            base.OnBeforeGoBack(e);

            // Exact type match, so a subclass of the binding page does not trigger this cleanup.
            if (CurrentPage.GetType() == typeof(NewProjectBindToSourceControlDialogPage))
            {
                //Do cleanup on project, unbind project from source control.
                var bindPage = CurrentPage as NewProjectBindToSourceControlDialogPage;
                // Clicking the enabled unbind button runs that page's own unbind handling.
                if (bindPage.UnbindButton != null && bindPage.UnbindButton.Enabled)
                    bindPage.UnbindButton.PerformClick();

                //Delete project if exist,
                Url url = new Url(PropertyBag.GetString(new PropertyPath("attribute/Folder")), UrlParseOptions.None, UriKind.RelativeOrAbsolute)
                                  .AddFolder(PropertyBag.GetString(new PropertyPath("attribute/Name"))).ToUrl();
                // The folder is built from attribute/Folder plus attribute/Name, e.g. "C:\Work"
                // and "Manual" give "C:\Work\Manual", and is deleted only if it exists.
                if (url.DoesDirectoryExist())
                {
                    try
                    {
                        FileSystem.Shared.DeleteFolder(url);
                    }
                    catch (Exception)
                    {
                        //Do not bother to show message if we cannot cleanup, we might not have write access.
                    }
                }
            }
        }
        #endregion

        protected override void DataGridView_OnKeyDown(object sender, KeyEventArgs args)
        {
            // Enter in the grid is sent to ProcessDialogKey, so the dialog handles it instead of
            // the grid; other keys are left alone.
            if (args.KeyData == Keys.Return)
            {
                args.Handled = true; //the canonical preferred way to do this rather than args.SuppressKeyPress which also impacts key press operations
                this.ProcessDialogKey(args.KeyData);
            }
        }

        #region Compute minimum size
        /// <summary>
        /// Compute min dialog size
        /// </summary>
        public override Size ComputeMinimumSize()
        {
            // Each embedded import wizard can only enlarge the size, per dimension; e.g. a base of
            // 500x400 and a wizard needing 560x380 give 560x400.
            Size minSize = base.ComputeMinimumSize();
            using (TELTATRO.CatapultRhtKit.ImportProjectWizardDialog dlg = new TELTATRO.CatapultRhtKit.ImportProjectWizardDialog())
            {
                minSize = GetMinSize(dlg, minSize);
            }
            // The Word import view is a WPF element, so it goes through the MinWidth/MinHeight
            // overload.
            minSize = GetMinSize(new WordImportWizardView(), minSize);
            using (TELTATRO.CatapultFrameImportUserInterfaceKit.ImportWizardDialog dlg = new TELTATRO.CatapultFrameImportUserInterfaceKit.ImportWizardDialog(false))
            {
                minSize = GetMinSize(dlg, minSize);
            }
            using (TELTATRO.CatapultDitaImportUserInterfaceKit.ImportWizardDialog dlg = new TELTATRO.CatapultDitaImportUserInterfaceKit.ImportWizardDialog(false))
            {
                minSize = GetMinSize(dlg, minSize);
            }
            using (TELTATRO.CatapultHtmlImportUserInterfaceKit.ImportWizardDialog dlg = new TELTATRO.CatapultHtmlImportUserInterfaceKit.ImportWizardDialog(true, false))
            {
                minSize = GetMinSize(dlg, minSize);
            }
            using (DocToHelpImportWizardDialog dlg = new DocToHelpImportWizardDialog())
            {
                minSize = GetMinSize(dlg, minSize);
            }

            // Convert this size to Windows coordinates.
            minSize = SizeFromClientSize(minSize);
            return minSize;
        }

        private Size GetMinSize(TELTATRO.AppKit.WizardDialog wizard, Size baseSize)
        {
            // Asks the child wizard for its own computed minimum and merges it with baseSize.
            Size minSize = wizard.ComputeMinimumSize();
            return GetMinSize(minSize, baseSize);
        }

        /// <summary>
        /// HACK: because of #CTL-12921 and #SPT-3634 the minimum size for
        /// WPF controls does not contain the whole content of the control.
        /// </summary>
        private Size GetMinSize(System.Windows.FrameworkElement element, Size baseSize)
        {
            int margin = 3; //Windows doesn't allow the dialogs to be resized smaller if external window is snapped to the dialog within 3px margin, therefore we need to increase the window a bit if WPF control is embedded
            // Example: MinWidth 400 and MinHeight 300 give 406x306 before DPI scaling.
            Size minSize = new Size((int)element.MinWidth + 2 * margin, (int)element.MinHeight + 2 * margin);
            // The padded size is scaled for the current DPI before the per-dimension maximum.
            return GetMinSize(DpiScaleHelper.GetScaledSize(minSize, true), baseSize);
        }

        private Size GetMinSize(Size size, Size baseSize)
        {
            // Example: (600, 300) and (500, 450) give (600, 450).
            return new Size(Math.Max(size.Width, baseSize.Width), Math.Max(size.Height, baseSize.Height));
        }
        #endregion

        #region Initialize Component

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // NewProjectWizardDialog
            //
            this.ClientSize = new Size(578, 462);
            this.MinimumSize = new Size(594, 500);
            this.Name = "NewProjectWizardDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        protected override void OnCancelDialog(CancelEventArgs e)
        {
            // Cleanup if Doc to Help import was canceled
            if (CurrentChildWizard is DocToHelpImportWizardDialog)
            {
                DocToHelpImportWizardDialog dialog = (DocToHelpImportWizardDialog)CurrentChildWizard;
                if (dialog.Importer != null)    //  Cleanup the temp folder if the importer exists
                {
                    dialog.Importer.CleanUp();
                }
            }

            base.OnCancelDialog(e);
        }
    }

}
