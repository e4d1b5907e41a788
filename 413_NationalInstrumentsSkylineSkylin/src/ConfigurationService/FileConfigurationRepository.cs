/*
 * Holds the configuration parsed from a directory of JSON files and keeps it current. It reloads
 * the whole directory whenever a watcher reports a .json file being created, changed, deleted or
 * renamed. Each reload replaces the ConfigurationInfo reference under _lock and logs each loader
 * error, and reads go through whichever instance is current. Updates change a section object in
 * memory and persist it through the serializer under the same lock, so a save and a reload never
 * overlap. Shutdown stops watcher events and Dispose releases the watcher.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    internal class FileConfigurationRepository : IConfigurationRepository, IDisposable
    {
        private readonly IConfigurationSerializer _serializer;
        private readonly FileConfigurationLoader _loader;
        private readonly ITraceLogger _logger;

        private readonly object _lock = new object();
        //_lock protects this field
        private ConfigurationInfo _configurationData;
        private readonly FileSystemWatcher _watcher;
        private bool _disposed;

        public FileConfigurationRepository(IConfigurationSerializer serializer,
                                           FileConfigurationLoader loader,
                                           ITraceLogger logger)
        {
            _serializer = serializer;
            _loader = loader;
            _logger = logger;
            // Size and LastWrite catch edits in place, and FileName catches creation, deletion and
            // renames. One save can raise several events, and each one triggers a full reload.
            _watcher = new FileSystemWatcher()
            {
                Path = loader.ConfigurationDirectory,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size
                    | NotifyFilters.LastWrite,
                Filter = "*.json",
            };
            _watcher.Changed += OnFileSystemChanged;
            _watcher.Created += OnFileSystemChanged;
            _watcher.Deleted += OnFileSystemChanged;
            _watcher.Renamed += OnFileSystemChanged;
            // Events are enabled before the initial load, so a change during that load waits on
            // the lock and then reloads again.
            _watcher.EnableRaisingEvents = true;
            ReloadConfiguration();
        }

        public ConfigurationSectionInfo GetSection(string name) => _configurationData.GetSection(name);

        public IEnumerable<string> GetSectionNames() => _configurationData.Sections.Select(s => s.Name);

        /// <summary>
        /// Values are copied into new dictionaries and the sequence is materialized with ToList, so
        /// the caller gets a snapshot that later reloads do not change.
        /// </summary>
        public IEnumerable<SectionKeyValues> GetAllSectionData()
            => _configurationData.Sections
            .Select(s => new SectionKeyValues()
            {
                Section = s.Name,
                KeyValues = s.Values.ToDictionary(kvp => kvp.Key,
                                                  kvp => kvp.Value)
            }).ToList();

        public void UpdateSectionValueAndSave(ConfigurationSectionInfo section,
                                              string key,
                                              string value)
        {
            // When the section's file is in the watched directory, the save raises watcher events.
            // The reload that follows replaces _configurationData with freshly loaded data, so
            // later reads come from that data and not from the section object passed in.
            lock (_lock)
            {
                section.UpdateValue(key, value);
                _serializer.SaveSection(section);
            }
        }

        /// <summary>
        /// Update multiple configuration values and save to persistent storage.
        /// </summary>
        /// <param name="section">The section to update.</param>
        /// <param name="values">Key/value pairs to update.</param>
        public void UpdateSectionValuesAndSave(ConfigurationSectionInfo section,
                                              IDictionary<string, string> values)
        {
            lock (_lock)
            {
                section.UpdateValues(values);
                _serializer.SaveSection(section);
            }
        }

        /// <summary>
        /// Stops only event delivery; the watcher itself is released by Dispose.
        /// </summary>
        public void Shutdown()
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
            }
        }

        private void OnFileSystemChanged(object o, EventArgs eventArgs) => ReloadConfiguration();

        private void ReloadConfiguration()
        {
            lock (_lock)
            {
                // The old data is dropped as a whole, so a section deleted from disk disappears
                // here. Loader errors come back as messages and are logged rather than thrown.
                _configurationData = _loader.LoadConfiguration(out var errors);
                foreach (var error in errors)
                {
                    _logger.Error(error);
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _watcher?.Dispose();
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Dispose managed resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
