// Stands in for the host's source-control interfaces (TELTATRO.CommonInterfacesKit.SourceControl).
// Working replacement: plain interfaces, implemented by the SourceSafeKit providers and CatapultProject.
using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit.SourceControl
{
	/// <summary>A project that can be bound to source control: BaseUrl is its project file.</summary>
	public interface ISourceControlProject
	{
		IUrl BaseUrl { get; }
	}

	public interface ISourceControlProvider : System.IDisposable
	{
		bool SccInitializeProject(SccInitializeMode mode);
		IUrl WorkingFolder { get; }
		string AuxProjectPath { get; }
		string SccProjectName { get; }
		bool Failed { get; }
		string User { get; set; }
		bool LoginWithUI();
	}

	public enum SccInitializeMode
	{
		Create,
	}
}
