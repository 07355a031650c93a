// Stand-in for the outside library Nocksoft.IO.ConfigFiles, which no package registry serves:
// a small INI file reader and writer with only the members that Kontrol/Settings.cs calls.
// Plain "[Section]" and "key=value" lines; every SetValue writes the file at once.
using System.Collections.Generic;
using System.IO;

namespace Nocksoft.IO.ConfigFiles
{
    public class INIFile
    {
        private readonly string _path;

        public INIFile(string path, bool toLower)
        {
            _path = path;
        }

        private List<string> ReadLines() => File.Exists(_path) ? new List<string>(File.ReadAllLines(_path)) : new List<string>();

        /// <summary>
        /// Index of the section's header line and of the line after its last line.
        /// </summary>
        private static void FindSection(List<string> lines, string section, out int start, out int end)
        {
            start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            end = start < 0 ? -1 : lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            if (start >= 0 && end < 0) end = lines.Count;
        }

        private static int FindKey(List<string> lines, int start, int end, string key)
        {
            for (int i = start + 1; i < end; i++)
            {
                int pos = lines[i].IndexOf('=');
                if (pos > 0 && lines[i].Substring(0, pos).Trim() == key) return i;
            }
            return -1;
        }

        /// <summary>
        /// The value of the key in the section, or null where the section or the key is absent.
        /// </summary>
        public string GetValue(string section, string key, bool convertValue)
        {
            var lines = ReadLines();
            FindSection(lines, section, out int start, out int end);
            int i = start < 0 ? -1 : FindKey(lines, start, end, key);
            return i < 0 ? null : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void SetValue(string section, string key, string value, bool convertValue)
        {
            var lines = ReadLines();
            FindSection(lines, section, out int start, out int end);
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
                end = lines.Count;
            }
            int i = FindKey(lines, start, end, key);
            if (i < 0) lines.Insert(end, key + "=" + value);
            else lines[i] = key + "=" + value;
            File.WriteAllLines(_path, lines);
        }
    }
}
