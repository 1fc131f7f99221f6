using TELTATRO.CoreKit;

namespace TELTATRO.CatapultGettingStartedKit
{
    /// <summary>
    /// SharedStrings
    /// </summary>
    public abstract class SharedStrings
    {
        /// <summary>
        /// MyProjects (66)
        /// </summary>
        public static string MyProjects
        {
            get { return S.Get(66, "My Projects"); }
        }
    }


    /// <summary>
    /// Strings
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StringTableGenerator", "6.0")]
    abstract class S : TELTATRO.CoreKit.StringManager
    {
        /// <summary>
        /// Gets the current resource string.
        /// </summary>
        public static string Get(int id, string s)
        {
            return Get(typeof(S), id, s);
        }

        public static string Get(StringList langs, int id, string s)
        {
            return Get(langs, typeof(S), id, s);
        }
        public static string GetSL
          (int id, string s) { return StringManager.GetSL(typeof(S), id, s); }
    }
}
