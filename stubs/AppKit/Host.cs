// Stands in for the host program (the authoring tool's application, editor window, command routing
// and image store): a plain stand-in. It does the host's part only as far as the wizards need it:
// an editor window that records what it was asked to open, and commands handed to handlers that
// the host (the example program, or a test) registered.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.Registry;

namespace TELTATRO.AppKit
{
	/// <summary>A host command; the argument it carries is DefaultArgument.</summary>
	public class Command
	{
		public object DefaultArgument { get; set; }
	}

	public static class CommandRouter
	{
		/// <summary>What the host does for each command type; true when the command was handled.</summary>
		public static readonly Dictionary<Type, Func<Command, bool>> Handlers = new Dictionary<Type, Func<Command, bool>>();

		public static void TryInvoke(object sender, object target, Command command, object argument)
		{
			bool handled = false;
			TryInvoke(sender, target, command, argument, ref handled);
		}

		public static void TryInvoke(object sender, object target, Command command, object argument, ref bool handled)
		{
			if (argument != null)
				command.DefaultArgument = argument;
			if (Handlers.TryGetValue(command.GetType(), out var handler))
				handled = handler(command);
			else
				Console.WriteLine("{0} reached the host{1}", command.GetType().Name,
					command.DefaultArgument == null ? "" : " (" + command.DefaultArgument + ")");
		}
	}

	public class Application
	{
		static Application sShared;

		public Application(Editor primaryEditor)
		{
			PrimaryEditor = primaryEditor;
			sShared = this;
		}

		public static Application Shared { get { return sShared ?? new Application(new Editor()); } }

		public Editor PrimaryEditor { get; }

		public ISourceControlBinder CreateSourceControlBinder() { return new TELTATRO.SourceSafeKit.SourceControlBinder(); }
	}

	/// <summary>The host's editor window: it lists the documents it was asked to open.</summary>
	public class Editor : Form
	{
		readonly ListBox mDocuments = new ListBox { Dock = DockStyle.Fill };

		public Editor()
		{
			Text = GlobalVariables.ProgramTitle;
			ClientSize = new Size(700, 450);
			Controls.Add(mDocuments);
			CreateHandle();
		}

		public List<IUrl> OpenedUrls { get; } = new List<IUrl>();
		public object CurrentProject { get; set; }
		public RegistrySection Registry { get { return RegistrySection.Open("Editor"); } }
		public object OperationManager { get; } = new object();

		public virtual void Open(IUrl url)
		{
			OpenedUrls.Add(url);
			mDocuments.Items.Add(url.ToFileSystemPath());
			if (url.HasExtensionIn(TELTATRO.CatapultProjectKit.CatapultProject.AllExtensionList)) {
				CurrentProject = url;
				Text = GlobalVariables.ProgramTitle + " - " + url.Name;
			}
		}

		public object GetCurrentProject() { return CurrentProject; }

		/// <summary>Queues the command on the editor's thread, after whatever is running now.</summary>
		public void TryInvokeInMainThread(object sender, object target, Command command)
		{
			BeginInvoke(new Action(() => CommandRouter.TryInvoke(sender, target, command, null)));
		}
	}

	/// <summary>The host's image store; the images are blank placeholders unless the file exists.</summary>
	public class ExternalImageManager
	{
		public static ExternalImageManager Shared { get; } = new ExternalImageManager();

		public Image GetSmallImageForExtension(IUrl url) { return new Bitmap(16, 16); }

		public Image GetImageDpiScaled(IUrl url)
		{
			string path = url.ToFileSystemPath();
			return File.Exists(path) ? Image.FromFile(path) : new Bitmap(16, 16);
		}
	}

	public static class DpiScaleHelper
	{
		public static Size GetScaledSize(Size size, bool round)
		{
			using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) {
				double x = g.DpiX / 96.0, y = g.DpiY / 96.0;
				return round ? new Size((int)Math.Round(size.Width * x), (int)Math.Round(size.Height * y))
					: new Size((int)(size.Width * x), (int)(size.Height * y));
			}
		}
	}

	/// <summary>The host's binding of a new project to source control.</summary>
	public interface ISourceControlBinder
	{
		bool RunBindDialog(Dialog owner, IUrl documentUrl, object project, UrlList files, bool checkOut, bool silent);
		string Database { get; }
		string DatabaseRoot { get; }
		string ProviderTypeUI { get; }
		string ProviderType { get; }
		bool CheckOutNow { get; }
		string Comment { get; }
		void UnbindProject(IUrl url);
	}
}
