using System;

namespace TELTATRO.CatapultGettingStartedKit
{
	public partial class NewProjectGenerateDialogPage
	{
		public void CreateProject()
		{
			throw new NotImplementedException("New Project wizard: a new project from a template or an existing project");
		}
	}
}
