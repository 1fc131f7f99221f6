// Stands in for the core kit's string lookup (TELTATRO.CoreKit). Working replacement: a lookup in
// a string table with the code's default text as the fallback (no table is shipped). SG and
// StringId hold string ids, never text.
using System;
using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
    public abstract class StringManager
    {
        /// <summary>Translated strings keyed "TypeName:id" (numeric ids) or by the id itself.</summary>
        public static readonly Dictionary<string, string> Table = new Dictionary<string, string>();

        public static string Get(Type type, int id, string text)
        {
            return Table.TryGetValue(type.Name + ":" + id, out string s) ? s : text;
        }

        public static string Get(StringList languages, Type type, int id, string text) { return Get(type, id, text); }
        public static string GetSL(Type type, int id, string text) { return Get(type, id, text); }

        public static string Get(string id)
        {
            return Table.TryGetValue(id, out string s) ? s : id;
        }
    }

    /// <summary>A list given as text separated by ';' or ','.</summary>
    public class StringList : List<string>
    {
        public StringList(string list, bool keepEmpty)
        {
            foreach (string s in (list ?? "").Split(';', ','))
                if (keepEmpty || s.Trim().Length > 0) Add(s.Trim());
        }
    }

    public static class SG
    {
        public const string CatapultGettingStartedNewDialog_TargetList = "CatapultGettingStartedNewDialog_TargetList";
        public const string CatapultGettingStartedNewDialog_Name = "CatapultGettingStartedNewDialog_Name";
        public const string CatapultGettingStartedNewDialog_HostName = "CatapultGettingStartedNewDialog_HostName";
        public const string CatapultGettingStartedNewDialog_ObjListPrompt = "CatapultGettingStartedNewDialog_ObjListPrompt";
        public const string CatapultGettingStartedNewDialog_UnrecognizedTarget = "CatapultGettingStartedNewDialog_UnrecognizedTarget";
        public const string CatapultProjectNewDialog_FailedTargetLoad = "CatapultProjectNewDialog_FailedTargetLoad";
        public const string CatapultProjectNewDialog_FailedTemplateLoad = "CatapultProjectNewDialog_FailedTemplateLoad";
    }

    public static class StringId
    {
        public const int NplManageTemplatesUI = 1000;
        public const int BrwBrowseForFileUI = 1001;
        public const int NplNewFromExisting = 1002;
        public const int NplNewFromTemplate = 1003;
        public const int DefNewItemUI = 1004;
        public const int GcDescriptionColumn = 1005;
        public const int TalCoCaSourceUI = 1006;
        public const int NplNewFromImport = 1007;
        public const int NplDownloadAdditionalProjectTemplatesUI = 1008;
        public const int DlgProjectFlt = 1009;
        public const int DefSelectTemplate = 1010;
        public const int DstSourceFileLbl = 1011;
        public const int UaPrjInvalidProjectFile = 1012;
        public const int PpwCoPrTemplateUI = 1013;
        public const int WtNewProjectExplanation = 1014;
        public const int WtNewProjectImportExplanation = 1015;
        public const int WtNewProjectTemplateExplanation = 1016;
        public const int WtNewProjectInternalError = 1017;
        public const int WtNewProjectNoDescription = 1018;
    }
}
