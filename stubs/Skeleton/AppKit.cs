using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.AppKit
{
    public class Command
    {
        public object DefaultArgument { get; set; }
    }

    public class Application
    {
        public static Application Shared { get { throw new System.NotImplementedException(); } }
        public Editor PrimaryEditor { get { throw new System.NotImplementedException(); } }
        public ISourceControlBinder CreateSourceControlBinder() { throw new System.NotImplementedException(); }
    }

    public static class CommandRouter
    {
        public static void TryInvoke(object p0, object p1, Command p2, object p3) { }
        public static void TryInvoke(object p0, object p1, Command p2, object p3, ref bool p4) { }
    }

    public class Dialog : System.Windows.Forms.Form, TELTATRO.CoreKit.IConsole
    {
        public PropertyBag PropertyBag { get; set; }
        public PropertyBag AcceptPropertyBag { get; set; }
        public Dialog RootDialog { get { throw new System.NotImplementedException(); } }
        public WizardDialog WizardDialog { get { throw new System.NotImplementedException(); } }
        public bool PreviewMode { get { throw new System.NotImplementedException(); } }
        public bool HasInit { get { throw new System.NotImplementedException(); } }
        public RegistrySection Registry { get { throw new System.NotImplementedException(); } }
        public int InSetControl { get; set; }
        public virtual TextBox LogBox { get { throw new System.NotImplementedException(); } }
        public virtual ProgressBar ProgressBar { get { throw new System.NotImplementedException(); } }
        public virtual void InitLocalizedStrings() { }
        protected virtual bool OnControlClicked(Control p0) { throw new System.NotImplementedException(); }
        protected virtual void OnDialogActivated(EventArgs p0) { }
        protected virtual void OnDialogInit(EventArgs p0) { }
        protected virtual void OnDialogVisible(EventArgs p0) { }
        protected virtual void OnSelectedIndexChanged(Control p0) { }
        protected virtual void OnUpdateUI(Control p0) { }
        protected virtual void OnValidateInput(CancelEventArgs p0) { }
        protected virtual void OnAcceptInput(EventArgs p0) { }
        protected virtual void SaveSettings() { }
        public virtual object GetDefaultValue(Control p0) { throw new System.NotImplementedException(); }
        public virtual object GetControl1(Control p0) { throw new System.NotImplementedException(); }
        public Editor FindCallerEditor() { throw new System.NotImplementedException(); }
        public void CloseDialog(DialogResult p0) { }
        public void UpdateUITree(Control p0) { }
        public void UpdateUI() { }
        public void SetControlProperty(Control p0, string p1, object p2) { }
        public void SetControl(Control p0, object p1) { }
        public object GetControl(Control p0) { throw new System.NotImplementedException(); }
        public string GetControlString(Control p0) { throw new System.NotImplementedException(); }
        public void ClearList(Control p0) { }
        public void AddList(Control p0, object p1, string p2) { }
        public void SelectItemAt(Control p0, int p1) { }
        public void AddFileNameOnlyList(Control p0, UrlList p1, bool p2) { }
        public void LoadFromPropertyBag(PropertyBag p0) { }
        public bool ValidateNonEmpty(Control p0, string p1) { throw new System.NotImplementedException(); }
        public bool ValidateFileName(Control p0, string p1, bool p2) { throw new System.NotImplementedException(); }
        public bool ValidatePath(Control p0, string p1, bool p2) { throw new System.NotImplementedException(); }
        public bool ValidateAbsolutePath(Control p0, string p1, bool p2) { throw new System.NotImplementedException(); }
        public bool ValidateExistingFile(Control p0, string p1) { throw new System.NotImplementedException(); }
        public void ShowValidationError(Control p0) { }
        public void GenerateAndSetUniqueFile(Control p0, Control p1, IUrl p2) { }
        public DialogPropertyPath GetMappedSyncName(Control p0) { throw new System.NotImplementedException(); }
        public RadioButton FindCheckedRadioButton(Control p0) { throw new System.NotImplementedException(); }
        public Control WrapInVerticalSplitter(Control p0, Control p1) { throw new System.NotImplementedException(); }
        public void SetToolTip(Control p0, string p1) { }
    }

    public class DialogItem
    {
        public string Label { get { throw new System.NotImplementedException(); } }
    }

    public class DialogPropertyPath : TELTATRO.CoreKit.PropertyPath
    {
        public DialogPropertyPath(string p0) : base(p0) { }
        public static char Delimiter { get { throw new System.NotImplementedException(); } }
    }

    public static class DpiScaleHelper
    {
        public static Size GetScaledSize(Size p0, bool p1) { throw new System.NotImplementedException(); }
    }

    public class Editor
    {
        public RegistrySection Registry { get { throw new System.NotImplementedException(); } }
        public object OperationManager { get { throw new System.NotImplementedException(); } }
        public void Open(IUrl p0) { }
        public void TryInvokeInMainThread(object p0, object p1, Command p2) { }
        public object GetCurrentProject() { throw new System.NotImplementedException(); }
    }

    public class ExternalImageManager
    {
        public static ExternalImageManager Shared { get { throw new System.NotImplementedException(); } }
        public Image GetSmallImageForExtension(IUrl p0) { throw new System.NotImplementedException(); }
        public Image GetImageDpiScaled(IUrl p0) { throw new System.NotImplementedException(); }
    }

    public interface ISourceControlBinder
    {
        bool RunBindDialog(Dialog p0, IUrl p1, object p2, UrlList p3, bool p4, bool p5);
        string Database { get; }
        string DatabaseRoot { get; }
        string ProviderTypeUI { get; }
        string ProviderType { get; }
        bool CheckOutNow { get; }
        string Comment { get; }
        void UnbindProject(IUrl p0);
    }

    public class WizardDialog : TELTATRO.AppKit.Dialog
    {
        public bool CancelWithAnimation { get; set; }
        public string HelpSystemCSHID { get; set; }
        public CheckBox ShowCheckBox { get { throw new System.NotImplementedException(); } }
        public Button NextButton { get { throw new System.NotImplementedException(); } }
        public Button BackButton { get { throw new System.NotImplementedException(); } }
        public Button FinishButton { get { throw new System.NotImplementedException(); } }
        public string WizardHeading { get; set; }
        public string WizardSubheading { get; set; }
        public string FinishAction { get; set; }
        public bool IsGoingBack { get { throw new System.NotImplementedException(); } }
        public Control Caller { get { throw new System.NotImplementedException(); } }
        public WizardDialog CurrentChildWizard { get; set; }
        public Dialog CurrentPage { get { throw new System.NotImplementedException(); } }
        public void AddPage(Dialog p0, string p1) { }
        public void SetNextPage(string p0) { }
        public void SelectPage(string p0) { }
        public void ClearPageHistory() { }
        public void MakeCancelButtonCloseButton() { }
        public bool HasWizard(Type p0) { throw new System.NotImplementedException(); }
        public void AddChildWizard(WizardDialog p0) { }
        public void PrepareNextWizard() { }
        public void SaveToPropertyBag(PropertyBag p0) { }
        public void EnableOkButton(bool p0) { }
        public void RaiseControlClicked(Control p0) { }
        public void RunCancel() { }
        public Task RunFinishAsync(Control p0) { throw new System.NotImplementedException(); }
        public void UpdateUI(Control p0) { }
        protected virtual Task<bool> OnControlClickedAsync(Control p0) { throw new System.NotImplementedException(); }
        public virtual string GetNextPageName(string p0) { throw new System.NotImplementedException(); }
        protected virtual void OnBeforeGoBack(EventArgs p0) { }
        protected virtual void OnCancelDialog(CancelEventArgs p0) { }
        protected virtual void DataGridView_OnKeyDown(object p0, KeyEventArgs p1) { }
        public virtual Size ComputeMinimumSize() { throw new System.NotImplementedException(); }
    }
}
