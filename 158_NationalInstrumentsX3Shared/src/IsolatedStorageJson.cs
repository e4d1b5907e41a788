using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.X3.Shared
{
    public class IsolatedStorageJson : IIsolatedStorageManager
    {
        private JsonSerializer _jsonSerializer;
        private string _storagePath;
        private Dictionary<string, object> _settings = null;

        public IsolatedStorageJson()
        {
            _jsonSerializer = Helpers.CreateJsonSerializerAutoTypeNameHandling();
        }

        /// <summary>
        /// Initializes the IsolatedStorageJson by giving it a path to the file it should store its settings in.
        /// The actual file name that gets used will be the given name with ".json" appended.
        /// You should only call Initialize once before using the IsolatedStorageJson.
        /// </summary>
        /// <param name="storagePathWithoutExtension">Path to file to use, EG C:\Users\%UserName%\AppData\Local\LEGO\MINDSTORMS EV3\Settings\IsolatedStorage</param>
        public void InitializeStoragePathWithoutExtension(string storagePathWithoutExtension)
        {
            if (storagePathWithoutExtension == null)
            {
                throw new ArgumentNullException("storagePath");
            }
            if (_storagePath != null)
            {
                throw new InvalidOperationException("Initialize can only be called once");
            }
            _storagePath = storagePathWithoutExtension + ".json";
        }

        private void ThrowIfUninitialized()
        {
            if (_storagePath == null)
            {
                throw new InvalidOperationException("IsolatedStorageJson is being used without being initialized.");
            }
        }

        /// <summary>
        /// Persistent store for settings.
        /// </summary>
        public Dictionary<string, object> Settings
        {
            get
            {
                LoadIfNecessary();
                return _settings;
            }
        }

        private void LoadIfNecessary()
        {
            ThrowIfUninitialized();

            if (_settings == null)
            {
                // Load from storage if possible
                if (File.Exists(_storagePath))
                {
                    try
                    {
                        using (StreamReader fileReader = new StreamReader(_storagePath))
                        {
                            using (JsonReader jsonReader = new JsonTextReader(fileReader))
                            {
                                _settings = _jsonSerializer.Deserialize<Dictionary<string, object>>(jsonReader);
                            }
                        }
                    }
                    catch (JsonException ex)
                    {
                        X3Log.DebugLog.ReportError(ex, "Error loading Json");
                    }
                    catch (IOException ex)
                    {
                        X3Log.DebugLog.ReportError(ex, "Error loading Json");
                    }
                }

                // In case something above file loading fails, at least set this to a non-null value so we
                // can continue using the thing and it can still be saved.
                if (_settings == null)
                {
                    _settings = new Dictionary<string, object>();
                }
            }
        }

        /// <summary>
        /// Save settings to IsolatedStorageJson. Lazy loads settings if needed.
        /// </summary>
        public void Save()
        {
            LoadIfNecessary();

            // Make sure the directory exits
            var directory = Path.GetDirectoryName(_storagePath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            try
            {
                using (StreamWriter fileWriter = new StreamWriter(_storagePath))
                {
                    using (JsonTextWriter jsonWriter = new JsonTextWriter(fileWriter))
                    {
                        _jsonSerializer.Serialize(jsonWriter, Settings);
                    }
                }
            }
            catch (JsonException ex)
            {
                X3Log.DebugLog.ReportError(ex, "Error saving Json");

            }
            catch (IOException ex)
            {
                X3Log.DebugLog.ReportError(ex, "Error saving Json");
            }
        }


    }
}
