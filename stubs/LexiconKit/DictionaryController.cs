// Stands in for the spell-check dictionaries (TELTATRO.LexiconKit). Working replacement: a language
// has spell check when a hunspell dictionary for it is installed (/usr/share/hunspell/en_US.dic).
using System.IO;

namespace TELTATRO.LexiconKit
{
    public class LexiconDictionary
    {
        public LexiconDictionary(bool hasSpellCheck) { HasSpellCheck = hasSpellCheck; }
        public bool HasSpellCheck { get; }
    }

    public class DictionaryController
    {
        private const string HunspellFolder = "/usr/share/hunspell";
        private static DictionaryController sInstance;

        public static DictionaryController GetInstance()
        {
            return sInstance ??= new DictionaryController();
        }

        /// <summary>The dictionary of a language code such as "en-us" ("en_US.dic"), null for no code.</summary>
        public LexiconDictionary GetDictionary(string code)
        {
            if (string.IsNullOrEmpty(code))
                return null;
            string[] parts = code.Split('-', '_');
            string name = parts[0].ToLowerInvariant() + (parts.Length > 1 ? "_" + parts[1].ToUpperInvariant() : "");
            return new LexiconDictionary(File.Exists(Path.Combine(HunspellFolder, name + ".dic")));
        }
    }
}
