// Stand-in for BepInEx.Configuration: a plug-in's settings file. Bind reads the value a user left in
// the file, the file holds every bound entry (and every entry it was found with) with its value,
// and binding a new entry or setting an entry's Value saves it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string path;
        // The text of every setting, bound or only read from the file, by section and key.
        private readonly Dictionary<(string Section, string Key), string> values = new Dictionary<(string, string), string>();
        private readonly Dictionary<(string Section, string Key), object> entries = new Dictionary<(string, string), object>();

        public ConfigFile(string path)
        {
            this.path = Path.GetFullPath(path);
            if (!File.Exists(this.path)) return;
            string section = "";
            foreach (var line in File.ReadAllLines(this.path).Select(l => l.Trim()))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                }
                else if (!line.StartsWith("#") && line.Contains('='))
                {
                    int at = line.IndexOf('=');
                    values[(section, line.Substring(0, at).Trim())] = line.Substring(at + 1).Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            if (entries.TryGetValue((section, key), out var bound)) return (ConfigEntry<T>)bound;
            var value = values.TryGetValue((section, key), out var text)
                ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : defaultValue;
            var entry = new ConfigEntry<T>(this, section, key, value);
            entries[(section, key)] = entry;
            Save(section, key, value);
            return entry;
        }

        internal void Save(string section, string key, object value)
        {
            values[(section, key)] = value is bool on ? (on ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
            var text = new StringBuilder();
            foreach (var group in values.GroupBy(pair => pair.Key.Section))
            {
                text.AppendLine($"[{group.Key}]");
                foreach (var pair in group) text.AppendLine($"{pair.Key.Key} = {pair.Value}");
                text.AppendLine();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text.ToString());
        }
    }

    public class ConfigEntry<T>
    {
        private readonly ConfigFile file;
        private readonly string section;
        private readonly string key;
        private T value;

        internal ConfigEntry(ConfigFile file, string section, string key, T value)
        {
            this.file = file;
            this.section = section;
            this.key = key;
            this.value = value;
        }

        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                file.Save(section, key, value);
            }
        }
    }

    /// <summary>What a configuration manager shows of an entry; nothing here reads it.</summary>
    public class ConfigDescription
    {
        public ConfigDescription(string description, object acceptableValues, params object[] tags)
        {
        }
    }
}
