// Stands in for the host's source-control providers (TELTATRO.SourceSafeKit).
// Working replacement for Git and Subversion (Debian's `git` and `svn` run as processes, on local
// repositories as remotes); plain stand-ins for Perforce, Team Foundation Server and Windows
// source-control plug-ins, which need what these machines lack: they say so and fail.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.CommonInterfacesKit.SourceControl;

namespace TELTATRO.SourceSafeKit
{
	/// <summary>
	/// A provider works in a working folder: databaseRoot when it is an absolute folder other than
	/// the database (the repository is used there, or fetched into it when it has none), otherwise a
	/// fresh folder under the temp folder that Dispose deletes.
	/// </summary>
	public class SourceControlProvider : Controller, ISourceControlProvider
	{
		readonly bool mOwnsWorkingFolder;

		protected SourceControlProvider(IUrl database, IUrl databaseRoot, IConsole console, string user)
		{
			ExecContext.IConsole = console;
			User = string.IsNullOrEmpty(user) ? null : user;
			Database = database?.ToString();
			string root = databaseRoot?.ToString();
			mOwnsWorkingFolder = string.IsNullOrEmpty(root) || root == Database || !Path.IsPathRooted(root);
			WorkingFolder = new Url(mOwnsWorkingFolder ? Path.Combine(Path.GetTempPath(), "scc-" + Guid.NewGuid().ToString("N")) : root);
		}

		/// <summary>Makes the provider of the given type: "Git", "Subversion", "Perforce",
		/// "Microsoft Team Foundation Server", or else the name of a source-control plug-in.</summary>
		public static ISourceControlProvider Create(object owner, IUrl database, IUrl databaseRoot, object options, string providerType, IConsole console, string user)
		{
			switch (providerType) {
				case "Git": return new GitProvider(database, databaseRoot, console);
				case "Subversion": return new SubversionProvider(database, databaseRoot, console, user);
				case "Perforce":
				case "Microsoft Team Foundation Server":
					return new UnavailableProvider(providerType + " needs its server, and none is available on this machine.", console);
				default:
					return new UnavailableProvider("The source control plug-in \"" + providerType + "\" is not available on this machine.", console);
			}
		}

		public string Database { get; }
		public string User { get; set; }
		public string Password { get; set; }
		public IUrl WorkingFolder { get; }
		public string AuxProjectPath => Database;
		public string SccProjectName => WorkingFolder.Name;
		public bool Failed { get; private set; }

		public virtual bool SccInitializeProject(SccInitializeMode mode) { return !Failed; }
		public virtual bool LoginWithUI() { return !Failed; }

		/// <summary>Files of the repository, as paths relative to its root ('/' separated).</summary>
		public virtual IList<string> ListFiles() { return new string[0]; }

		/// <summary>Adds every file of the working folder, commits them with the comment and sends
		/// them to the database; false (the reason in the log) when that fails.</summary>
		public virtual bool CheckInAll(string comment) { return false; }

		/// <summary>Sets Failed, logs the message and reports it on the console's thread.</summary>
		protected void Fail(string message)
		{
			Failed = true;
			ExecContext.LogStandard(message);
			if (ExecContext.IConsole is Control c && c.InvokeRequired)
				c.Invoke(new Action(() => UA.ReportException(message)));
			else
				UA.ReportException(message);
		}

		protected bool Run(string tool, string folder, out string output, params string[] args)
		{
			return Run(ExecContext, tool, folder, out output, args);
		}

		/// <summary>Runs a tool, logs its command and errors; false (and output = its error text) when it fails.</summary>
		internal static bool Run(ExecContext log, string tool, string folder, out string output, params string[] args)
		{
			log?.LogStandard(tool + " " + string.Join(" ", args));
			var psi = new ProcessStartInfo(tool, string.Join(" ", args.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""))) {
				UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true,
				WorkingDirectory = folder ?? Path.GetTempPath(),
			};
			psi.EnvironmentVariables["GIT_TERMINAL_PROMPT"] = "0";
			try {
				using (Process p = Process.Start(psi)) {
					var error = p.StandardError.ReadToEndAsync();
					output = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					if (p.ExitCode == 0)
						return true;
					output = (error.Result + output).Trim();
				}
			} catch (Exception ex) {
				output = ex.Message;
			}
			log?.LogStandard(output);
			return false;
		}

		protected string WorkingPath => WorkingFolder.ToFileSystemPath();

		public void Dispose()
		{
			if (mOwnsWorkingFolder && Directory.Exists(WorkingPath))
				Directory.Delete(WorkingPath, true);
		}
	}

	/// <summary>Git: the database is the remote; the working folder is a clone of it.</summary>
	public class GitProvider : SourceControlProvider
	{
		public GitProvider(IUrl remote, IUrl databaseRoot, IConsole console)
			: base(remote, databaseRoot, console, null)
		{
			string output;
			if (!Directory.Exists(Path.Combine(WorkingPath, ".git")) && !Run("git", null, out output, "clone", Database, WorkingPath))
				Fail("Cannot clone the git repository " + Database + ":\n" + output);
		}

		public int SavePer { get; set; }
		public string Name { get; set; }
		public string Email { get; set; }

		public override IList<string> ListFiles()
		{
			string output;
			return Run("git", WorkingPath, out output, "ls-files") ? output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
		}

		public override bool CheckInAll(string comment)
		{
			string output;
			string name = Identity("user.name", Name, Environment.UserName);
			string email = Identity("user.email", Email, Environment.UserName + "@localhost");
			return Run("git", WorkingPath, out output, "add", "-A")
				&& Run("git", WorkingPath, out output, "-c", "user.name=" + name, "-c", "user.email=" + email, "commit", "-q", "-m", string.IsNullOrEmpty(comment) ? "Initial check-in" : comment)
				&& Run("git", WorkingPath, out output, "push", "-q", "-u", "origin", "HEAD");
		}

		string Identity(string key, string value, string fallback)
		{
			string output;
			if (!string.IsNullOrEmpty(value))
				return value;
			return Run("git", WorkingPath, out output, "config", key) && output.Trim() != "" ? output.Trim() : fallback;
		}
	}

	/// <summary>Subversion: the database is the repository URL (a local path means file://).</summary>
	public class SubversionProvider : SourceControlProvider
	{
		public SubversionProvider(IUrl repository, IUrl databaseRoot, IConsole console, string user)
			: base(repository, databaseRoot, console, user)
		{
			string output;
			if (!Directory.Exists(Path.Combine(WorkingPath, ".svn")) && !Run("svn", null, out output, "checkout", "--non-interactive", RepositoryUrl, WorkingPath))
				Fail("Cannot check out the Subversion repository " + Database + ":\n" + output);
		}

		string RepositoryUrl => (Database.Contains("://") ? Database : "file://" + Path.GetFullPath(Database)).TrimEnd('/');

		public override IList<string> ListFiles()
		{
			string output;
			return Run("svn", WorkingPath, out output, "list", "-R", "--non-interactive", RepositoryUrl)
				? output.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Where(f => !f.EndsWith("/")).ToList() : new List<string>();
		}
	}

	/// <summary>Plain stand-in for a provider that needs a server or plug-in this machine lacks.</summary>
	public class UnavailableProvider : SourceControlProvider
	{
		public UnavailableProvider(string message, IConsole console) : base(null, null, console, null)
		{
			Fail(message);
		}
	}
}
