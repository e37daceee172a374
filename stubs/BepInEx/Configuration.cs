// Stand-in for the BepInEx mod loader (plain): a plugin's settings file. It reads the values found
// in the file, binds entries with their defaults and writes every entry back as
//   [section]
//   ## description
//   key = value
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string configFilePath;
        private readonly Dictionary<string, string> valuesInFile = new Dictionary<string, string>();
        private readonly List<ConfigEntryBase> entries = new List<ConfigEntryBase>();

        public ConfigFile(string configPath, bool saveOnInit)
        {
            configFilePath = configPath;
            if (File.Exists(configFilePath))
            {
                string section = "";
                foreach (string rawLine in File.ReadAllLines(configFilePath))
                {
                    string line = rawLine.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2);
                    }
                    else if (!line.StartsWith("#") && line.Contains('='))
                    {
                        string[] keyAndValue = line.Split('=', 2);
                        valuesInFile[section + "." + keyAndValue[0].Trim()] = keyAndValue[1].Trim();
                    }
                }
            }
            if (saveOnInit)
            {
                Save();
            }
        }

        /// <summary>When true, each bind and each change of a value writes the file.</summary>
        public bool SaveOnConfigSet { get; set; } = true;

        /// <summary>The value in the file, where it reads as a T; else the default.</summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            // A second Bind of the same section and key adds a second entry in this stub. BepInEx
            // instead gives back the entry it already holds.
            T value = defaultValue;
            if (valuesInFile.TryGetValue(section + "." + key, out string text))
            {
                try
                {
                    value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    // Not a T: the default stays.
                }
            }
            ConfigEntry<T> entry = new ConfigEntry<T>(this, section, key, value, configDescription);
            entries.Add(entry);
            SaveIfSet();
            return entry;
        }

        internal void SaveIfSet()
        {
            if (SaveOnConfigSet)
            {
                Save();
            }
        }

        /// <summary>
        /// This stub writes only the section, the description and key = value of each bound entry,
        /// and drops values from the file whose keys were never bound. BepInEx's own file also
        /// carries setting type and default value lines, and keeps unbound values.
        /// </summary>
        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(configFilePath)));
            using (StreamWriter writer = new StreamWriter(configFilePath))
            {
                foreach (IGrouping<string, ConfigEntryBase> section in entries.GroupBy(e => e.Section))
                {
                    writer.WriteLine($"[{section.Key}]");
                    writer.WriteLine();
                    foreach (ConfigEntryBase entry in section)
                    {
                        writer.WriteLine($"## {entry.Description.Description}");
                        writer.WriteLine($"{entry.Key} = {entry.ValueText}");
                        writer.WriteLine();
                    }
                }
            }
        }
    }

    public abstract class ConfigEntryBase
    {
        protected ConfigEntryBase(string section, string key, ConfigDescription description)
        {
            Section = section;
            Key = key;
            Description = description;
        }

        public string Section { get; }
        public string Key { get; }
        public ConfigDescription Description { get; }

        internal abstract string ValueText { get; }
    }

    public class ConfigEntry<T> : ConfigEntryBase
    {
        private readonly ConfigFile configFile;
        private T value;

        internal ConfigEntry(ConfigFile configFile, string section, string key, T value, ConfigDescription description)
            : base(section, key, description)
        {
            this.configFile = configFile;
            this.value = value;
        }

        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                configFile.SaveIfSet();
            }
        }

        internal override string ValueText =>
            value is bool flag ? (flag ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public class ConfigDescription
    {
        /// <summary>acceptableValues is taken and not checked: the plugin gives none.</summary>
        public ConfigDescription(string description, object acceptableValues, params object[] tags)
        {
            Description = description;
            Tags = tags;
        }

        public string Description { get; }
        public object[] Tags { get; }
    }
}
