/*
 * Wizard page where the user picks where a new project comes from: a template chosen in an
 * embedded file browser, an existing project file typed or browsed for, or an import. The three
 * radio buttons decide which input is enabled (OnUpdateUI), which URL GetSourceUrl returns, and
 * which page the wizard moves to next ("Finish", "Branding" or "SelectImport"). Each change of
 * selection reruns LoadDescription, which reads the chosen file's XML into the description label
 * and then calls LoadPreview for a branding preview. CheckTemplateUrl looks for a branding
 * stylesheet beside the template and hands it to the wizard. The file patterns and extension list
 * are only set in OnDialogInit, so the members that read them depend on it having run.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Text;
using TELTATRO.CoreKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.AppKit;
using TELTATRO.AppKit.WebBrowser;
using System.Windows.Forms;
using TELTATRO.Registry;
using System.Linq;
using TELTATRO.CatapultProjectTemplateKit;
using TELTATRO.FileBrowserKit;
using TELTATRO.SharePointKit;
using System.IO;
using TELTATRO.AppKit.Persistence;
using TELTATRO.XmlKit;

namespace TELTATRO.CatapultGettingStartedKit
{
	public partial class NewProjectSelectTemplateDialogPage : Dialog
	{
		/// <summary>
		/// Template browser hosted in mFromTemplatePanel; its Enabled state also decides whether
		/// GetSourceUrl reads the browser or the text box.
		/// </summary>
		TemplateSelectorFileBrowser mBrowser;
		string mTypeFolder = "Projects";
		/// <summary>
		/// Filter patterns for the Browse dialog. OnDialogInit always overwrites this from the
		/// branding, so a value set through Patterns before init is replaced.
		/// </summary>
		string mPatterns;
		IUrl mTargetFolder;
		/// <summary>
		/// Extensions accepted as project files by GetControl1 and OnValidateInput; chosen by
		/// branding in OnDialogInit.
		/// </summary>
		string mExtensionList;

		public string Patterns
		{
			get { return mPatterns; }
			set { mPatterns = value; }
		}
		public IUrl TargetFolder
		{
			get { return mTargetFolder; }
			set { mTargetFolder = value; }
		}
		public string TypeFolder
		{
			get { return mTypeFolder; }
			set { mTypeFolder = value;}
		}
        public ProjectSourceType SourceType
        {
            get
            {
                // Falls through to FromImport whenever neither of the other two radios is checked.
                return mFromTemplate.Checked ? ProjectSourceType.FromTemplate : mFromExisting.Checked ? ProjectSourceType.FromExisting : ProjectSourceType.FromImport;
            }
        }

		public NewProjectSelectTemplateDialogPage()
		{
			InitializeComponent();
			this.WrapInVerticalSplitter(mLeftGroup,mRightGroup).Name = "mSplitContainer";
			// Only these two radios are marked for saved values; GetDefaultValue supplies their
			// defaults of true and false.
			SetControlProperty(mFromTemplate, "savevalue", true);
			SetControlProperty(mFromExisting, "savevalue", true);

			mManageTemplates.Image = ExternalImageManager.Shared.GetImageDpiScaled(
				new Url(@"resources:/Images/Commands/ToolsManageTemplatesCommand.Image.bmp"));

			mBrowser = new TemplateSelectorFileBrowser();
			// Nothing is loaded here; OnDialogInit later calls Run and Open to fill the browser.
			mBrowser.DelayLoadUntilOpen = true;
			mBrowser.ShowFileExtensions = false;
			mBrowser.Init(null, null, true);
			mFromTemplatePanel.Controls.Add(mBrowser);

			// Clicking the empty area of either panel selects the matching radio button.
			mFromTemplatePanel.MouseDown += new MouseEventHandler(mFromTemplatePanel_MouseDown);
			mFromExistingPanel.MouseDown += new MouseEventHandler(mFromExistingPanel_MouseDown);			
			mRightGroup.SizeChanged += new EventHandler(mRightGroup_SizeChanged);
			SetToolTip(mManageTemplates,S.Get(StringId.NplManageTemplatesUI, "Manage templates..."));
			SetToolTip(mBrowse,S.Get(StringId.BrwBrowseForFileUI, "Browse for file..."));
		}

		private void mRightGroup_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the wrapped description inside the group: a 290-pixel group gives a maximum
			// width of 264. Math.Max stops a negative width when the group is narrower than 26.
			mDescription.MaximumSize = new System.Drawing.Size(Math.Max(mRightGroup.Width - 26, 0),0);
		}

		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			mFromExisting.Text = S.Get(StringId.NplNewFromExisting, "New from existing:");
			mFromTemplate.Text = S.Get(StringId.NplNewFromTemplate, "New from template:");
			this.Text = S.Get(StringId.DefNewItemUI, "Add New Item");
			mRightGroup.Text = S.Get(StringId.GcDescriptionColumn, "Description");
			mLeftGroup.Text = S.Get(StringId.TalCoCaSourceUI, "Source");
			mFromImport.Text = S.Get(StringId.NplNewFromImport, "New from import");
			linkLabel1.Text = S.Get(StringId.NplDownloadAdditionalProjectTemplatesUI, "Download additional project templates");
		}

		void mFromExistingPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (!mFromExisting.Checked)
			{
				mFromExisting.Checked = true;
				OnUpdateUI(null);
			}
		}

		void mFromTemplatePanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (!mFromTemplate.Checked)
			{
				mFromTemplate.Checked = true;
				// Goes through OnControlClicked so the template path also reruns UpdateUI,
				// CheckTemplateUrl and LoadDescription.
				OnControlClicked(mFromTemplate);
				OnUpdateUI(null);
			}
		}

        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the download page with the system's default handler.
            System.Diagnostics.Process.Start("https://www.vendor.example/downloads/project-templates/");
        }

		public override object GetDefaultValue(Control c)
		{
			if (c == mFromTemplate)
			{
				return true;
			}
			else if (c == mFromExisting)
			{
				return false;
			}
			return base.GetDefaultValue(c);
		}

		protected override bool OnControlClicked(Control c)
		{
			// The wizard is closed with Cancel and hidden before the manage-templates command is
			// invoked.
			if (c == mManageTemplates)
			{
				this.RootDialog.CloseDialog(DialogResult.Cancel);
				this.RootDialog.Visible = false;
				CommandRouter.TryInvoke(this, this, new ToolsManageTemplatesCommand(), null);
				return true;
			}
			else if (c == mBrowse && !PreviewMode)
			{
				// Browsing implies an existing source, so that radio is selected first and
				// OnUpdateUI enables mSource for GetSourceUrl to read.
				if (!mFromExisting.Checked)
				{
					mFromExisting.Checked = true;
					OnUpdateUI(null);
				}

				using (FileExplorerFileDialog dlg = new FileExplorerFileDialog())
				{
					string lastFolderName = "LastNewProjectFolder";
					string lastFolder = this.Registry.GetString(lastFolderName, null);
					// The remembered folder is only used when it still exists.
					if (lastFolder != null && FileSystem.Shared.DoesDirectoryExist(new Url(lastFolder)))
					{
						dlg.InitialDirectory = lastFolder;
					}

					// The filter is cleared so the dialog offers only the single project-file
					// entry built from mPatterns.
					dlg.Filter = "";
					dlg.AddFilterExtensionList(S.Get(StringId.DlgProjectFlt, "Project Files"),
						mPatterns);

					if (dlg.Run(this) == DialogResult.OK)
					{
						mSource.Text = dlg.FileName;
						string folderPath = new Url(dlg.FileName).ToFolderPath();
						// Stores the chosen file's folder so the next Browse starts there.
						this.Registry.Set(lastFolderName, folderPath);
						OnUpdateUI(mSource);
						LoadDescription();
					}
				}
				return true;
			}
			else if (c == mFromTemplate)
			{
				UpdateUI();
                // CheckTemplateUrl picks "Finish" or "Branding" for the template path.
                CheckTemplateUrl();
				LoadDescription();
				return true;
			}
			else if (c == mFromExisting)
			{
				// An existing project skips straight to the last page.
				this.WizardDialog.SetNextPage("Finish");
				UpdateUI();
				LoadDescription();
				return true;
			}
			else if (c == mFromImport)
			{
				this.WizardDialog.SetNextPage("SelectImport");
				UpdateUI();
				LoadDescription();
				return true;
			}
			return base.OnControlClicked(c);
		}

		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated(e);
			// Each activation recomputes the next page: import keeps "SelectImport", anything else
			// goes through CheckTemplateUrl, which sends to "Finish" unless a stylesheet was found
			// and the wizard reports a template source.
			if (!PreviewMode)
			{
				this.WizardDialog.WizardSubheading = S.Get(StringId.DefSelectTemplate, "Select a project template...");
				if (mFromImport.Checked)
					this.WizardDialog.SetNextPage("SelectImport");
				else
					CheckTemplateUrl();
			}
			// Cleared whether or not the page is in PreviewMode.
			this.WizardDialog.CurrentChildWizard = null;
		}

        protected override void OnUpdateUI(Control c)
        {
            // Exactly one input is enabled per mode; with no radio checked the enabled states are
            // left as they were.
            if (mFromTemplate.Checked)
            {
                mSource.Enabled = false;
                mBrowser.Enabled = true;
            }
            else if (mFromExisting.Checked)
            {
                mBrowser.Enabled = false;
                mSource.Enabled = true;
            }
            else if (mFromImport.Checked)
            {
                mBrowser.Enabled = false;
                mSource.Enabled = false;
            }
            if (c == mSource)
                LoadDescription();
            base.OnUpdateUI(c);
        }

        protected override void OnDialogInit(EventArgs e)
        {
            base.OnDialogInit(e);
            // Next stays disabled while templates load and is re-enabled only at the end of this
            // method.
            this.WizardDialog.NextButton.Enabled = false;

            TELTATRO.CatapultProjectTemplateKit.TemplateFolderManager.ReloadShared();

            // Branding decides both the Browse filter patterns and the accepted extensions.
            if (Branding.Name == Brand.Blaze)
            {
                mPatterns = TELTATRO.CatapultProjectKit.CatapultProject.BlazeFilePatterns;
                mExtensionList = CatapultProject.BlazeExtensionList;
            }
            else
            {
                mPatterns = TELTATRO.CatapultProjectKit.CatapultProject.FlareFilePatterns;
                mExtensionList = CatapultProject.FlareExtensionList;
            }

            mPreviewBrowser.WebBrowser.HideBrowserScrollbars = true;
            mBrowser.Dock = DockStyle.Fill;

            mBrowser.Run();
            mBrowser.Open(null);

            // Reselects the folder of the template stored by OnAcceptInput when the wizard shows
            // this page again.
            if (this.RootDialog.PropertyBag["attribute_Template"] != null)
            {
                mBrowser.Select((this.RootDialog.PropertyBag["attribute_Template"] as IUrl).ToFolder());
            }
            // Subscribed after the initial Select, so any AfterSelect that Select raises does not
            // reach LoadNode.
            mBrowser.TreeView.AfterSelect += LoadNode;
            if (TELTATRO.AppKit.Application.Shared.PrimaryEditor.GetCurrentProject() == null)
            {
                // Managing templates is not offered when the editor has no current project.
                mManageTemplates.Enabled = false;
            }
            mFromTemplate.Checked = true;
            this.WizardDialog.NextButton.Enabled = true;
        }

        private void CheckTemplateUrl()
        {
            IUrl sourceUrl = GetSourceUrl();
            IUrl cssFileUrl = null;
            if (sourceUrl != null)
            {
                // Three separate folder URLs are taken because AppendFolder and AppendFile change
                // the Url in place; sharing one would stack the segments.
                Url previewBranding = sourceUrl.ToFolder() as Url;
                Url path = sourceUrl.ToFolder() as Url;
                Url settingsUrl = sourceUrl.ToFolder() as Url;
               
                // For a template in folder T, T/Preview/Branding.css is tried first, then the top
                // level of T/Content/Resources/Branding for the first .css of branding type.
                previewBranding.AppendFolder("Preview");
                previewBranding.AppendFile("Branding.css");
                if (previewBranding.DoesFileExist())
                    cssFileUrl = previewBranding;
                if(cssFileUrl == null)
                {
                    path.AppendFolder("Content/Resources/Branding");
                    foreach (Url u in FileSystem.Shared.CollectFiles(path, "*.css", FileTreeOperation.Top))
                    {
                        if (FileSystem.GetCssFileType(u) == CssFileType.Branding)
                        {
                            cssFileUrl = u;
                            break;
                        }
                    }
                }

                // A Branding-Template.xml whose ShowInNewProjectWizard attribute is false drops
                // the stylesheet even if one was found; a missing attribute counts as true.
                settingsUrl.AppendFolder("Preview");
                settingsUrl.AppendFile("Branding-Template.xml");
                if (settingsUrl.DoesFileExist())
                {
                    XmlDocument settings = new XmlDocument();
                    XmlDocumentWrapper.Load(settings, settingsUrl);
                    if (XmlNodeWrapper.GetAttributeBool(settings.DocumentElement, "ShowInNewProjectWizard", true) == false)
                        cssFileUrl = null;
                }
            }
            var wizard = this.WizardDialog as NewProjectWizardDialog;
            // The Branding page follows only when a stylesheet was found and the wizard's source
            // type is template.
            wizard.BrandingFileUrl = cssFileUrl;
            wizard.IsBrandingPageActive = cssFileUrl != null;
            if (cssFileUrl == null || wizard.SourceType != ProjectSourceType.FromTemplate)
                this.WizardDialog.SetNextPage("Finish");
            else
                this.WizardDialog.SetNextPage("Branding");
        }

        void LoadNode(object sender, TreeViewEventArgs e)
		{
			LoadDescription();
            CheckTemplateUrl();

        }

		protected override void OnDialogVisible(EventArgs e)
		{
			LoadDescription();
			base.OnDialogVisible(e);			
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			// Going back skips this page's checks.
			if (this.WizardDialog.IsGoingBack)
			{
				base.OnValidateInput(e);
				return;
			}
			// The browser selection is validated unless existing is chosen; with import selected
			// the browser is still the control checked.
			Control control = mBrowser;
			if (mFromExisting.Checked)
			{
				control = mSource;
			}
			if (!ValidateExistingFile(control, S.Get(StringId.DstSourceFileLbl, "Source File")))
			{
				e.Cancel = true;
				return;
			}
			if (mFromTemplate.Checked)
			{
                IUrl url = GetSourceUrl();
                // A template must carry one of the branding's project extensions before the empty
                // check runs.
                if (!url.HasExtensionIn(mExtensionList))
                {
                    UA.Format(S.Get(StringId.UaPrjInvalidProjectFile, "The file {0} is not a valid project file."), url.GetFileNameAndExtension());
                    UA.ReportException();
                    ShowValidationError(control);
                    e.Cancel = true;
                    return;
                }
                else if (!ValidateNonEmpty(control, S.Get(StringId.PpwCoPrTemplateUI, "Template")))
				{
					e.Cancel = true;
					return;
				}
			}
			base.OnValidateInput(e);
		}

		private void LoadDescription()
		{
			IUrl sourceUrl = GetSourceUrl();
			// With no readable file, a per-mode explanation is shown and the preview is still
			// refreshed so it hides outside template mode.
			if (sourceUrl == null || !sourceUrl.DoesFileExist())
			{
				if (mFromExisting.Checked)
				{
					mDescription.Text = S.Get(StringId.WtNewProjectExplanation, "This lets you choose an existing Flare project—that you've already created and stored somewhere—as a starting point for your new project. As with templates, your new project will take on all of the files and settings contained in the project you select. To use this option, click the browse button, use the Open File dialog to find a Flare project file (.flprj), and double-click it.");
				}
                else if (mFromImport.Checked)
                {
                    mDescription.Text = S.Get(StringId.WtNewProjectImportExplanation, "This lets you choose legacy files (e.g., Word, FrameMaker, HTML, DITA, HTML Help, RoboHelp) to import. If you select this option and click Next, a list of import options is displayed. You can select the file type, click Next again, and complete the options in the wizard.");
                }
				else
				{
					mDescription.Text = S.Get(StringId.WtNewProjectTemplateExplanation, "[There is no selected template]");
				}
				LoadPreview();
				return;
			}
			// The root's Comment attribute wins; otherwise the first "title" descendant's text is
			// used; if neither exists the no-description message is shown. A load failure shows
			// the exception message instead.
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(sourceUrl.ToFileSystemPath());
				bool foundDescription = false;

				string comment = XmlNodeWrapper.GetAttributeString(document.DocumentElement, "Comment", null, true);
				if (comment != null)
				{
					mDescription.Text = comment;
					foundDescription = true;
				}
				else
				{
                    var title = XmlNodeWrapper.LookupDecendant(document.DocumentElement, "title");
                    if (title != null)
                    {
                        mDescription.Text = title.InnerText;
                        foundDescription = true;
					}
				}
				if (foundDescription)
				{
					LoadPreview();
					return;
				}
			}
			catch (Exception ex)
			{
				mDescription.Text = string.Format(S.Get(StringId.WtNewProjectInternalError, "[Internal error loading template file: {0}]"), ex.Message);
				LoadPreview();
				return;
			}
			mDescription.Text = S.Get(StringId.WtNewProjectNoDescription, "[No description found in template file]");
			LoadPreview();
		}

		private void LoadPreview()
		{
            // The null-conditional guards against the preview panel being gone.
            IWebBrowser browser = mPreviewBrowser?.WebBrowser;
            if ( browser != null){
				var previewUrl = BrandingEditorHelper.GetPreviewUrl(GetTemplateFolder(), null);
				// Removing before adding leaves one handler attached, however often LoadPreview
				// runs.
				browser.DocumentCompleted -= new TELTATRO.AppKit.WebBrowser.Events.WebBrowserDocumentCompletedEventHandler(this.PreviewBrowser_DocumentCompleted);
				browser.DocumentCompleted += new TELTATRO.AppKit.WebBrowser.Events.WebBrowserDocumentCompletedEventHandler(this.PreviewBrowser_DocumentCompleted);
				browser.ScriptErrorsSuppressed = true;
				
				// A preview is shown only in template mode with a non-blank preview URL.
				if (mFromTemplate.Checked && !string.IsNullOrWhiteSpace(previewUrl))
				{
					mPreviewBrowser.Visible = true;
					browser.Navigate(previewUrl);
				}
				else
				{
					mPreviewBrowser.Visible = false;
				}
			}
		}

		private void PreviewBrowser_DocumentCompleted(object sender, TELTATRO.AppKit.WebBrowser.Events.WebBrowserDocumentCompletedEventArgs e)
		{
			// Injects the two scripts into the loaded preview, then detaches so this runs once per
			// LoadPreview call.
			BrandingEditorHelper.LoadScript(@"resources:English/Templates/Assets/jquery.min.js", mPreviewBrowser.WebBrowser);
			BrandingEditorHelper.LoadScript(@"resources:English/Templates/Assets/scripts.js", mPreviewBrowser.WebBrowser);
			mPreviewBrowser.WebBrowser.DocumentCompleted -= new TELTATRO.AppKit.WebBrowser.Events.WebBrowserDocumentCompletedEventHandler(this.PreviewBrowser_DocumentCompleted);
		}


		public override object GetControl1(Control c)
		{
			if (c == mBrowser)
			{
				// Returns the selected node's URL only when its extension is in mExtensionList;
				// folders and other files give null.
				FileBrowserNode node = mBrowser.SelectedNode;
				if (node != null)
				{
                    if (node.DisplayUrl.HasExtensionIn(mExtensionList))
						return node.DisplayUrl;
                }
                return null;
			}
			return base.GetControl1(c);
		}

		protected override void SaveSettings()
		{
			// Browser settings are saved before the base page saves its own.
			mBrowser.SaveRegistrySettings();
			base.SaveSettings();
		}

		private IUrl GetSourceUrl()
		{
			// The browser is enabled only in template mode, so existing and import both read the
			// text box through Url.TryCreate.
			if (mBrowser.Enabled)
			{
				return GetControl(mBrowser) as IUrl;
			}
			return Url.TryCreate(mSource.Text);
		}

		private string GetTemplateFolder()
		{
			// Returns the source's folder as a string, or null when there is no source;
			// LoadPreview builds the preview URL from it.
			IUrl sourceUrl = GetSourceUrl();
			if (sourceUrl == null)
			{
				return null;
			}
			return sourceUrl.ToFolder().ToString();
		}

		protected override void OnAcceptInput(EventArgs e)
		{
			// Stored so OnDialogInit can reselect it; in existing or import mode this is the URL
			// built from the text box.
			this.RootDialog.PropertyBag["attribute_Template"] = GetSourceUrl();
            
            base.OnAcceptInput(e);
		}
	}
}
