/*
 * A wizard page for choosing the primary target of a new project built from a template. When the
 * page becomes visible, it reads the template path from the wizard's property bag, loads that
 * template into mTemplateProject and fills the target combo box from the template's targets,
 * picking a default. Each selection change stores the chosen target under the combo's source
 * attribute and shows a help page for that target's type in the embedded browser. LoadBrowser does
 * nothing until PopulateTargetTypes has created mTemplateProject. Validation blocks moving forward
 * until a target is chosen.
 */
using TELTATRO.AppKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CatapultProjectTemplateKit;
using TELTATRO.CoreKit;
using TELTATRO.WpfKit;
using TELTATRO.WpfKit.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TELTATRO.WpfKit.Extensions;

namespace TELTATRO.CatapultGettingStartedKit {
    public partial class NewProjectSelectTypeDialogPage : Dialog {
        #region Construction

        public NewProjectSelectTypeDialogPage() {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the template path last populated, so showing the page again for the same template
        /// skips reloading and keeps the user's current selection.
        /// </summary>
        private string mLoadedSource;
        /// <summary>
        /// Created by PopulateTargetTypes and reused by LoadBrowser to resolve the selected
        /// target's type.
        /// </summary>
        private CatapultProject mTemplateProject;
        /// <summary>
        /// A target URL string used as the selection when nothing is selected after populating. It
        /// is empty when no default was found.
        /// </summary>
        private string mDefaultTargetType;

        #endregion

        #region Methods

        #region Override Methods

        public override void InitLocalizedStrings() {
            base.InitLocalizedStrings();
            this.label1.Text = S.Get(SG.CatapultGettingStartedNewDialog_TargetList);
            this.Text = S.Get(SG.CatapultGettingStartedNewDialog_Name);
            this.comboBoxHost.Text = S.Get(SG.CatapultGettingStartedNewDialog_HostName);
        }

        protected override void OnDialogActivated (EventArgs e)
        {
            base.OnDialogActivated (e);
            if (PreviewMode) {
                return;
            }
            WizardDialog.WizardSubheading = S.Get(SG.CatapultGettingStartedNewDialog_ObjListPrompt);
            // With no next page set, this is the last page, and the wizard's finish action is
            // labelled "Create".
            WizardDialog.SetNextPage (null);
            WizardDialog.FinishAction = "Create";
        }

        protected override void OnDialogInit (EventArgs e)
        {
            base.OnDialogInit (e);
            // Subscribing here rather than on activation attaches the handler once, not on every
            // visit to the page.
            sync_attribute_PrimaryTarget.ComboBox.SelectionChanged += this.TargetListComboBox_SelectionChanged;
        }

        private void TargetListComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            LoadBrowser();
            if (e.AddedItems.Count > 0 && e.AddedItems[0] != null) {
                // After population, an item's Type holds the target's URL string, so that URL is
                // what lands in the property bag.
                var typeValue = (e.AddedItems[0] as TargetListComboBox.ComboBoxItem)?.Type;
                WizardDialog.PropertyBag[sync_attribute_PrimaryTarget.SourceAttribute!] = typeValue;
            }

            WizardDialog.UpdateUI();
        }

        protected override void OnDialogVisible(EventArgs e) {
            base.OnDialogVisible (e);
            // The comparison with mLoadedSource uses the string form of the property bag entry.
            var templateText = WizardDialog.PropertyBag["attribute_Template"].ToString();
            if (templateText == mLoadedSource) {
                return;
            }

            mLoadedSource = templateText;
            var templateUrl = new Url(templateText, UrlParseOptions.Modern, UriKind.RelativeOrAbsolute);
            PopulateTargetTypes(templateUrl);

            sync_attribute_PrimaryTarget.ComboBox.ToggleIsDropDownOpen();
            // An existing selection is kept. Only an empty selection falls back to
            // mDefaultTargetType.
            if (sync_attribute_PrimaryTarget.ComboBox.SelectedValue == null) {
                sync_attribute_PrimaryTarget.ComboBox.SelectedValue= mDefaultTargetType;
            }

            LoadBrowser();
        }

        protected override void OnValidateInput(CancelEventArgs e) {
            // Going back skips the target check, so the user can leave the page without choosing.
            if (WizardDialog.IsGoingBack) {
                base.OnValidateInput (e);
                return;
            }

            var targetType = sync_attribute_PrimaryTarget.ComboBox.SelectedValue as string;
            // A null or empty selection cancels validation, which keeps the wizard on this page.
            if (string.IsNullOrEmpty(targetType)) {
                e.Cancel = true;
                return;
            }
            base.OnValidateInput (e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// For a selected target, the page name comes from the loaded target's Type. For example,
        /// "WebHelp2" navigates to applanguage:/QuickHelp/TargetType_WebHelp2.htm. With no
        /// selection, the no-target page is shown instead.
        /// </summary>
        protected void LoadBrowser () {
            if (mTemplateProject == null) return;
            var targetType = sync_attribute_PrimaryTarget.ComboBox.SelectedValue as string;
            Url normalizedUrl;
            if (string.IsNullOrEmpty(targetType)) {
                normalizedUrl = new Url("applanguage:/QuickHelp/TargetType_NoTarget.htm", UrlParseOptions.Modern, UriKind.RelativeOrAbsolute);
                webBrowserPanel.WebBrowser.Navigate(normalizedUrl.ToString());
                return;
            }

            var targetFile = mTemplateProject.TryLoadTarget(new Url(targetType, UrlParseOptions.Modern, UriKind.RelativeOrAbsolute));
            if (targetFile == null) {
                // If the target cannot be loaded, a formatted error is reported and the browser
                // keeps whatever it was showing.
                UA.Format(S.Get(SG.CatapultProjectNewDialog_FailedTargetLoad), targetType);
                UA.ReportException();
                return;
            }

            var type = targetFile.Type;
            normalizedUrl = new Url($"applanguage:/QuickHelp/TargetType_{type}.htm", UrlParseOptions.Modern, UriKind.RelativeOrAbsolute);
            webBrowserPanel.WebBrowser.Navigate(normalizedUrl.ToString());
        }
        
        /// <summary>
        /// Templates whose base file name is "Empty" filter the control's default item list. Any
        /// other template builds a new list from its own target files.
        /// </summary>
        private void PopulateTargetTypes (IUrl url) {
            try {
                mTemplateProject = new CatapultProject();
                mTemplateProject.LoadTemplate (url);
            }
            catch (Exception ex) {
                UA.Format (S.Get (SG.CatapultProjectNewDialog_FailedTemplateLoad), ex.Message);
                UA.ReportException ();
                return;
            }

            // The full default list is restored first, so filtering for an earlier template does
            // not carry over.
            sync_attribute_PrimaryTarget.RestoreDefaultList();
            if ( mTemplateProject.BaseUrl.NameWithoutExtension == "Empty") {
                mDefaultTargetType = string.Empty;
                var targetUrlList = mTemplateProject.CollectTargets();
                targetUrlList.MakeRootFrom(mTemplateProject.BaseUrl);
                var templateTargetTypes = new List<string>();
                // Each loaded template target rewrites the Type of each item whose Type matches
                // the target's type to that target's URL string. For example, a target of type
                // WebHelp2 turns the WebHelp2 item's Type into its URL, and that URL becomes the
                // default.
                foreach(Url targetUrl in targetUrlList) {
                    var target = mTemplateProject.TryLoadTarget(targetUrl);
                    if (target == null) {
                        continue;
                    }

                    foreach (TargetListComboBox.ComboBoxItem comboBoxItem in sync_attribute_PrimaryTarget.ComboBox.Items) {
                        if (comboBoxItem.Type != target.Type) {
                            continue;
                        }

                        if (comboBoxItem.Type == "WebHelp2") {
                            mDefaultTargetType = targetUrl.ToString();
                        }

                        templateTargetTypes.Add(targetUrl.ToString());
                        comboBoxItem.Type = targetUrl.ToString();
                    }
                }

                // Items are gathered first and removed afterwards, because the Items collection is
                // being enumerated. Only non-header items that matched no template target are
                // dropped.
                var itemsToRemove = new List<TELTATRO.WpfKit.Controls.TargetListComboBox.ComboBoxItem>();
                foreach (TargetListComboBox.ComboBoxItem comboBoxItem in sync_attribute_PrimaryTarget.ComboBox.Items) {
                    if (!templateTargetTypes.Contains(comboBoxItem.Type) && !comboBoxItem.IsHeader) {
                        itemsToRemove.Add(comboBoxItem);
                    }
                }

                var comboBoxItemList = this.sync_attribute_PrimaryTarget.DataContext as IList<TargetListComboBox.ComboBoxItem>;
                // Removal happens only when the DataContext is an IList of items. Otherwise the
                // list is left unfiltered.
                if (comboBoxItemList != null) {
                    foreach (var comboBoxItem in itemsToRemove) {
                        comboBoxItemList.Remove(comboBoxItem);
                    }
                }

                this.sync_attribute_PrimaryTarget.RemoveDeprecated();
                return;
            }
            
            mDefaultTargetType = string.Empty;
            var templateTargetUrlList = mTemplateProject.CollectTargets();
            templateTargetUrlList.MakeRootFrom(mTemplateProject.BaseUrl);
            // A template with no targets falls back to the first file in the factory target
            // templates folder that matches the target file patterns. If no such file exists, the
            // list stays empty.
            if (templateTargetUrlList.Count == 0) {
                var targetTemplatesFolder = TemplateFolderManager.Shared.FactoryTemplates.AddFolder(CatapultTargetFile.TypeFolder);
                var firstAvailableTarget = FileSystem.Shared.FindFirstFile(targetTemplatesFolder, CatapultTargetFile.FilePatterns);
                if (firstAvailableTarget != null)
                    templateTargetUrlList.Add(firstAvailableTarget.ToUrl());
            }

            var items = new ObservableCollection<TargetListComboBox.ComboBoxItem>();
            foreach(Url targetUrl in templateTargetUrlList) {
                var targetFile = mTemplateProject.TryLoadTarget(targetUrl);
                if (targetFile == null)
                    continue;

                // Unsupported target types are reported with their type name and skipped, so they
                // never appear in the list.
                if (!targetFile.IsSupportedType) {
                    UA.Format(S.Get(SG.CatapultGettingStartedNewDialog_UnrecognizedTarget) + "\n\n{0}", targetFile.Type);
                    UA.ReportException();
                    continue;
                }

                // The item's Type is the target's URL, its text is the target's name, and its icon
                // is looked up by target type under Images/Targets.
                items.Add(new TargetListComboBox.ComboBoxItem
                {
                    Type = targetUrl.ToString(), 
                    DisplayText = targetFile.Name, 
                    ImageSource = new BitmapImage(new Url($@"resources:Images/Targets/{targetFile.Type}.png", UrlParseOptions.Modern, UriKind.RelativeOrAbsolute).ToSystemUri())
                });
                // When several WebHelp2 targets exist, the loop overwrites the default, so the
                // last one wins.
                if (targetFile.Type == "WebHelp2") {
                    mDefaultTargetType = targetUrl.ToString();
                }
            }
            
            // Assigning the new collection as DataContext replaces the combo's items before the
            // fallback default below reads them.
            this.sync_attribute_PrimaryTarget.DataContext = items;
            // An empty list, when every target failed to load or was unsupported, leaves no
            // default.
            if (string.IsNullOrEmpty(mDefaultTargetType) && sync_attribute_PrimaryTarget.ComboBox.Items.Count > 0) {
                // Without a WebHelp2 target, the first item in the combo becomes the default.
                mDefaultTargetType = (sync_attribute_PrimaryTarget.ComboBox.Items[0] as TargetListComboBox.ComboBoxItem)?.Type;
            }
        }
        #endregion
        #endregion
    }
}
