// Stands in for the host editor's commands (TELTATRO.CatapultMdiEditorApi): plain stand-ins. Each is
// a Command type that the host's CommandRouter hands to whatever handler the host registered.
using TELTATRO.AppKit;

namespace TELTATRO.CatapultMdiEditorApi
{
	public class FileNewProjectCommand : Command { }
	public class FileOpenCommand : Command { }
	public class FileOpenRecentFileCommand : Command { }
	public class HelpBrowseVideoTutorialsCommand : Command { }
	public class ProjectBuildPrimaryTargetCommand : Command { }
	public class FileImportProjectFromWordCommand : Command { }
	public class FileImportProjectFromFrameCommand : Command { }
	public class FileImportProjectFromDitaCommand : Command { }
	public class FileImportProjectFromRHCommand : Command { }
	public class FileImportProjectFromHHPCommand : Command { }
	public class FileImportProjectFromCHMCommand : Command { }
}
