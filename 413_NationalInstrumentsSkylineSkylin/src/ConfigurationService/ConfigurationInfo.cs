using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    /// <summary>
    /// The configuration sections read from the configuration files: a section that stands in
    /// several files keeps each file's name, and a key a later file repeats takes its value.
    /// </summary>
    internal sealed class ConfigurationInfo
    {
        private readonly Dictionary<string, ConfigurationSectionInfo> _sections = new Dictionary<string, ConfigurationSectionInfo>();

        public IEnumerable<ConfigurationSectionInfo> Sections => _sections.Values;

        /// <summary>
        /// Null when no file holds the section.
        /// </summary>
        public ConfigurationSectionInfo GetSection(string name) => _sections.TryGetValue(name, out var section) ? section : null;

        public void Add(string file, Dictionary<string, Dictionary<string, string>> configurationInFile)
        {
            foreach (var pair in configurationInFile)
            {
                if (_sections.TryGetValue(pair.Key, out var section))
                {
                    section.AddFile(file, pair.Value);
                }
                else
                {
                    _sections.Add(pair.Key, new ConfigurationSectionInfo(pair.Key, new[] { file }, pair.Value));
                }
            }
        }
    }

    /// <summary>
    /// One configuration section: its name, the files that hold it and its keys and values.
    /// </summary>
    internal sealed class ConfigurationSectionInfo
    {
        private readonly List<string> _fileNames;
        private readonly Dictionary<string, string> _values;

        public ConfigurationSectionInfo(string name, IEnumerable<string> fileNames, Dictionary<string, string> values)
        {
            Name = name;
            _fileNames = fileNames.ToList();
            _values = new Dictionary<string, string>(values ?? new Dictionary<string, string>());
        }

        public string Name { get; }

        public IEnumerable<string> FileNames => _fileNames;

        public IReadOnlyDictionary<string, string> Values => _values;

        public void UpdateValue(string key, string value) => _values[key] = value;

        public void UpdateValues(IDictionary<string, string> values)
        {
            foreach (var pair in values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        internal void AddFile(string file, Dictionary<string, string> values)
        {
            _fileNames.Add(file);
            UpdateValues(values ?? new Dictionary<string, string>());
        }
    }
}
