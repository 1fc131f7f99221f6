// Stands in for the core kit's property bag (TELTATRO.CoreKit). Working replacement: values keyed
// by PropertyPaths that compare by their segments, whatever delimiter their text used.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
    public class PropertyPath
    {
        readonly string[] mSegments;
        readonly char mDelimiter;

        /// <summary>A path whose segments are separated by '/'.</summary>
        public PropertyPath(string path) : this(path, '/') { }

        public PropertyPath(string path, char delimiter)
        {
            mDelimiter = delimiter;
            mSegments = path.Split(delimiter);
        }

        /// <summary>The segment at index, or null past the end.</summary>
        public string TryGetAt(int index) { return index >= 0 && index < mSegments.Length ? mSegments[index] : null; }

        public override string ToString() { return string.Join(mDelimiter.ToString(), mSegments); }
        public override bool Equals(object obj) { return obj is PropertyPath p && string.Join("/", p.mSegments) == string.Join("/", mSegments); }
        public override int GetHashCode() { return string.Join("/", mSegments).GetHashCode(); }
    }

    public class PropertyBag : IEnumerable
    {
        readonly char mDelimiter;
        readonly List<PropertyPath> mOrder = new List<PropertyPath>();
        readonly Dictionary<PropertyPath, object> mValues = new Dictionary<PropertyPath, object>();

        /// <summary>A bag whose string keys are split with delimiter.</summary>
        public PropertyBag(char delimiter) { mDelimiter = delimiter; }

        public object this[string key]
        {
            get { return this[new PropertyPath(key, mDelimiter)]; }
            set { this[new PropertyPath(key, mDelimiter)] = value; }
        }

        public object this[PropertyPath path]
        {
            get { return mValues.TryGetValue(path, out object v) ? v : null; }
            set
            {
                if (!mValues.ContainsKey(path)) mOrder.Add(path);
                mValues[path] = value;
            }
        }

        public string GetString(string key) { return this[key]?.ToString(); }
        public string GetString(PropertyPath path) { return this[path]?.ToString(); }

        public int GetInt(PropertyPath path, int defaultValue)
        {
            object v = this[path];
            return v is int i ? i : int.TryParse(v?.ToString(), out i) ? i : defaultValue;
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            object v = this[key];
            return v is bool b ? b : bool.TryParse(v?.ToString(), out b) ? b : defaultValue;
        }

        /// <summary>The paths of the bag, in the order they were first set.</summary>
        public IEnumerator GetEnumerator() { return mOrder.ToArray().GetEnumerator(); }
    }
}
