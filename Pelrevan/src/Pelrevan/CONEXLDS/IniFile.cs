using System;
using System.Collections.Generic;
using System.IO;

namespace Pelrevan.CONEXLDS
{
    /// <summary>
    /// The program's INI file: "[Section]" lines followed by "Key=Value" lines, kept in order.
    /// </summary>
    public class IniFile
    {
        public class IniKey
        {
            public string Name { get; private set; }
            public string Value { get; set; }

            public IniKey(string name)
            {
                Name = name;
                Value = string.Empty;
            }
        }

        public class IniSection
        {
            private readonly List<IniKey> m_keys = new List<IniKey>();

            public string Name { get; private set; }
            public IEnumerable<IniKey> Keys { get { return m_keys; } }

            public IniSection(string name)
            {
                Name = name;
            }

            /// <summary>Returns the key, added when absent.</summary>
            public IniKey AddKey(string name)
            {
                IniKey key = GetKey(name);
                if (key == null)
                {
                    key = new IniKey(name);
                    m_keys.Add(key);
                }
                return key;
            }

            public IniKey GetKey(string name)
            {
                // Matching ignores case, so "Key" and "key" are one key; the first spelling seen
                // is kept.
                return m_keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        private readonly List<IniSection> m_sections = new List<IniSection>();

        /// <summary>Reads the file; a missing file leaves the content empty.</summary>
        public void Load(string path)
        {
            // Clearing before the existence check keeps a missing file from leaving stale content
            // behind.
            m_sections.Clear();
            if (!File.Exists(path))
                return;
            IniSection section = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    continue;
                // A repeated section header resumes the existing section, so its keys merge into
                // the first one.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = AddSection(line.Substring(1, line.Length - 2).Trim());
                else if (section != null && line.Contains("="))
                {
                    int equal = line.IndexOf('=');
                    // Splitting on the first '=' lets a value contain '='. A repeated key
                    // overwrites the earlier value but keeps the first position.
                    section.AddKey(line.Substring(0, equal).Trim()).Value = line.Substring(equal + 1).Trim();
                }
            }
        }

        public void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (IniSection section in m_sections)
            {
                lines.Add("[" + section.Name + "]");
                foreach (IniKey key in section.Keys)
                    lines.Add(key.Name + "=" + key.Value);
            }
            // Comments, blank lines and surrounding whitespace read by Load are not written back.
            File.WriteAllLines(path, lines);
        }

        /// <summary>Returns the section, added when absent.</summary>
        public IniSection AddSection(string name)
        {
            IniSection section = GetSection(name);
            if (section == null)
            {
                section = new IniSection(name);
                m_sections.Add(section);
            }
            return section;
        }

        public IniSection GetSection(string name)
        {
            return m_sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveSection(string name)
        {
            // Sections are only added through AddSection, so at most one matches.
            m_sections.RemoveAll(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The key's value, or an empty string when the section or the key is absent.</summary>
        public string GetKeyValue(string sectionName, string keyName)
        {
            IniSection section = GetSection(sectionName);
            IniKey key = section == null ? null : section.GetKey(keyName);
            // An absent key and an empty value both return an empty string.
            return key == null ? string.Empty : key.Value;
        }

        public void SetKeyValue(string sectionName, string keyName, string value)
        {
            AddSection(sectionName).AddKey(keyName).Value = value;
        }
    }
}
