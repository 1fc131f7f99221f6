namespace TELTATRO.CatapultGettingStartedKit
{
    /// <summary>
    /// Where a new project starts from: a template, an existing project, or an import.
    /// </summary>
    public enum ProjectSourceType
    {
        FromTemplate,
        FromExisting,
        FromImport
    }
}
