// Stands in for the framework's settings registry (TELTATRO.Registry). Working replacement: string
// values by key, one XML file per section under RegistrySection.Folder, saved on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TELTATRO.Registry
{
    public class RegistrySection
    {
        static readonly Dictionary<string, RegistrySection> sOpen = new Dictionary<string, RegistrySection>();
        readonly Dictionary<string, string> mValues = new Dictionary<string, string>();
        readonly string mFile;

        /// <summary>Where the section files live.</summary>
        public static string Folder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELTATRO", "Registry");

        /// <summary>The one shared instance of the section (per Folder).</summary>
        public static RegistrySection Open(string section)
        {
            lock (sOpen)
            {
                string file = Path.Combine(Folder, section + ".xml");
                if (!sOpen.TryGetValue(file, out RegistrySection r))
                    sOpen[file] = r = new RegistrySection(section);
                return r;
            }
        }

        /// <summary>Reads the section's file, if there is one.</summary>
        public RegistrySection(string section)
        {
            mFile = Path.Combine(Folder, section + ".xml");
            if (!File.Exists(mFile)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(mFile);
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Value"))
                mValues[e.GetAttribute("Key")] = e.InnerText;
        }

        public string GetString(string key, string defaultValue)
        {
            lock (mValues) return mValues.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public bool GetBool(string key, bool defaultValue)
        {
            return bool.TryParse(GetString(key, null), out bool b) ? b : defaultValue;
        }

        /// <summary>Stores value as a string (null removes the key) and saves the file.</summary>
        public void Set(string key, object value)
        {
            lock (mValues)
            {
                if (value == null) mValues.Remove(key);
                else mValues[key] = value.ToString();
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Registry");
                doc.AppendChild(root);
                foreach (var kv in mValues)
                {
                    XmlElement e = doc.CreateElement("Value");
                    e.SetAttribute("Key", kv.Key);
                    e.InnerText = kv.Value;
                    root.AppendChild(e);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(mFile));
                doc.Save(mFile);
            }
        }
    }
}
