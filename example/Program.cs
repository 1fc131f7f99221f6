// The host's part, and no more: the application with its editor window, the wizard opened over it,
// and the host's commands handed on as the host would. See README.md.
using System;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultGettingStartedKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CoreKit;
using WinApp = System.Windows.Forms.Application;

namespace TELTATRO.Example
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			WinApp.EnableVisualStyles();
			var editor = new Editor();
			new TELTATRO.AppKit.Application(editor);
			CommandRouter.Handlers[typeof(FileNewProjectCommand)] = c => Open(editor, () => new NewProjectWizardDialog());
			CommandRouter.Handlers[typeof(FileOpenRecentFileCommand)] = c => {
				editor.Open((IUrl)c.DefaultArgument);
				return true;
			};

			string mode = args.Length > 0 ? args[0] : "";
			editor.Shown += (s, e) => editor.BeginInvoke(new Action(() => {
				if (mode == "--new-project")
					Open(editor, () => new NewProjectWizardDialog());
				else if (mode == "--import-from-source-control")
					Open(editor, () => new ImportFromSourceControlWizardDialog());
				else {
					// The recent projects as the host keeps them: oldest first.
					var recent = new UrlList();
					foreach (string path in args)
						recent.Add(new Url(System.IO.Path.GetFullPath(path)));
					Open(editor, () => new GettingStartedWizardDialog(recent));
				}
			}));
			WinApp.Run(editor);
		}

		static bool Open(Editor editor, Func<WizardDialog> create)
		{
			try {
				using (WizardDialog wizard = create())
					Console.WriteLine("{0} closed: {1}", wizard.GetType().Name, wizard.Run(editor));
			}
			catch (Exception ex) when (Type.GetType("Mono.Runtime") != null) {
				// Mono has no WPF, so the New Project wizard (two of its pages host WPF) cannot be built.
				Console.WriteLine("This wizard cannot run under Mono: {0}", ex.GetBaseException().Message);
			}
			return true;
		}
	}
}
