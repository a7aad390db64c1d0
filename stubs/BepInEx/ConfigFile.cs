// Stand-in for the mod loader's settings file: bound entries are read from and written to a .cfg file.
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
        private readonly bool saveOnInit;
        private readonly Dictionary<(string section, string key), string> stored = new Dictionary<(string, string), string>();
        private readonly List<ConfigEntryBase> entries = new List<ConfigEntryBase>();

        public ConfigFile(string configPath, bool saveOnInit)
        {
            path = configPath;
            this.saveOnInit = saveOnInit;
            if (!File.Exists(path)) return;
            string section = "";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) section = line[1..^1];
                else if (!line.StartsWith("#") && line.Contains('='))
                    stored[(section, line[..line.IndexOf('=')].Trim())] = line[(line.IndexOf('=') + 1)..].Trim();
            }
        }

        /// <summary>
        /// Binding the same section and key again adds a second entry here, while BepInEx returns
        /// the entry already bound. Text is converted with Convert.ChangeType rather than BepInEx's
        /// TOML type converters.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            ConfigEntry<T> entry = new ConfigEntry<T>(this, section, key, defaultValue, description);
            if (stored.TryGetValue((section, key), out string text))
            {
                try
                {
                    entry.SetSilently((T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    // An unreadable value keeps the default.
                }
            }
            entries.Add(entry);
            if (saveOnInit) Save();
            return entry;
        }

        public void Save()
        {
            var text = new StringBuilder();
            foreach (var group in entries.GroupBy(e => e.Section))
            {
                text.AppendLine($"[{group.Key}]").AppendLine();
                foreach (ConfigEntryBase entry in group)
                {
                    text.AppendLine($"## {entry.Description}");
                    text.AppendLine($"# Default value: {entry.Format(entry.DefaultValue)}");
                    text.AppendLine($"{entry.Key} = {entry.Format(entry.BoxedValue)}").AppendLine();
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, text.ToString());
        }
    }

    public abstract class ConfigEntryBase
    {
        internal string Section, Key, Description;
        internal object DefaultValue;

        internal abstract object BoxedValue { get; }

        internal string Format(object value) => value is bool b ? (b ? "true" : "false") : System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        private readonly ConfigFile file;
        private T value;

        internal ConfigEntry(ConfigFile file, string section, string key, T defaultValue, string description)
        {
            this.file = file;
            Section = section;
            Key = key;
            Description = description;
            DefaultValue = defaultValue;
            value = defaultValue;
        }

        // Setting a value writes the file.
        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                // Unlike BepInEx, no SettingChanged event is raised.
                file.Save();
            }
        }

        internal override object BoxedValue => value;

        internal void SetSilently(T stored) => value = stored;
    }
}
