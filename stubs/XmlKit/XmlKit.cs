// Stands in for the XML helper kit (TELTATRO.XmlKit). Working replacement: attribute reads, descendant
// lookup, loading by URL, and the shipped language list (applanguage:/Languages.xml).
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TELTATRO.CoreKit;

namespace TELTATRO.XmlKit
{
    public static class XmlDocumentWrapper
    {
        public static void Load(XmlDocument document, IUrl url) { document.Load(url.ToFileSystemPath()); }
    }

    public static class XmlNodeWrapper
    {
        /// <summary>The attribute's value, or defaultValue when the node or attribute is missing.</summary>
        public static string GetAttributeString(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute a = node?.Attributes?[name];
            return a == null ? defaultValue : a.Value;
        }

        /// <summary>With trim, the value is trimmed and an empty one gives defaultValue.</summary>
        public static string GetAttributeString(XmlNode node, string name, string defaultValue, bool trim)
        {
            string v = GetAttributeString(node, name, null);
            if (trim) v = string.IsNullOrWhiteSpace(v) ? null : v.Trim();
            return v ?? defaultValue;
        }

        /// <summary>"true"/"false" (or 1/0, any case); missing or unreadable gives defaultValue.</summary>
        public static bool GetAttributeBool(XmlNode node, string name, bool defaultValue)
        {
            string v = GetAttributeString(node, name, "", true)?.ToLowerInvariant();
            return v == "true" || v == "1" ? true : v == "false" || v == "0" ? false : defaultValue;
        }

        /// <summary>The first descendant element (document order) named name, or null.</summary>
        public static XmlNode LookupDecendant(XmlNode node, string name)
        {
            return (node as XmlElement)?.GetElementsByTagName(name)[0];
        }
    }

    public class XmlLanguage
    {
        public XmlLanguage(string code, string language, ICollection ssceDictionaries)
        {
            Code = code;
            Language = language;
            SSCEDictionaries = ssceDictionaries;
        }

        public string Code { get; }
        public string Language { get; }
        public ICollection SSCEDictionaries { get; }
    }

    /// <summary>The languages of applanguage:/Languages.xml, in file order.</summary>
    public class XmlLanguageManager : IEnumerable
    {
        static XmlLanguageManager sShared;
        readonly List<XmlLanguage> mLanguages = new List<XmlLanguage>();

        public static XmlLanguageManager Shared { get { return sShared ?? (sShared = new XmlLanguageManager()); } }

        XmlLanguageManager()
        {
            XmlDocument doc = new XmlDocument();
            XmlDocumentWrapper.Load(doc, new Url("applanguage:/Languages.xml"));
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Language"))
                mLanguages.Add(new XmlLanguage(e.GetAttribute("Code"), e.GetAttribute("Name"),
                    new StringList(e.GetAttribute("SSCEDictionaries"), false)));
        }

        public IEnumerator GetEnumerator() { return mLanguages.GetEnumerator(); }
    }
}
