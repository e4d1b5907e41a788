using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Implementation of IIsolatedStorageManager over DataContractSerializer.
    /// Use this class when we want to store known and stable types.
    /// Use IsolatedStorageManager (based on JSON) for more dynamic types.
    /// </summary>
	public class IsolatedStorageDataContractSerializer : IIsolatedStorageManager
	{
        private string _storagePath;
        private Dictionary<string, object> _settings = null;
        private object _fileLock = new object();

        public IsolatedStorageDataContractSerializer()
        {
        }

        /// <summary>
        /// Initializes the IIsolatedStorageManager by giving it a path to the file it should store its settings in.
        /// The actual file name that gets used will be the given name with ".xml" appended.
        /// You should only call Initialize once before using the IIsolatedStorageManager.
        /// </summary>
        /// <param name="storagePathWithoutExtension">Path to file to use, EG C:\Users\%UserName%\AppData\Local\LEGO\MINDSTORMS EV3\Settings\iostore</param>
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
            _storagePath = storagePathWithoutExtension + ".xml";

            // Don't load here - only load when needed
        }

        private void ThrowIfUninitialized()
        {
            if (_storagePath == null)
            {
                throw new InvalidOperationException("IsolatedStorageDataContractSerializer is being used without being initialized.");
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
                try
                {
                    if (File.Exists(_storagePath))
                    {
                        // Opening a file is a reasonably slow IO operation, and concurrent
                        // IO operations tend to perform very poorly. So while reading the settings
                        // at init time is a temporary solution that should get replaced later,
                        // this is at least preventing most contention on the file until then.
                        //
                        // (If it really does become a problem for some reason, the lock could also be
                        // broken into one lock for loading and one for saving.)
                        lock (_fileLock)
                        {
                            using (FileStream fs = new FileStream(_storagePath, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    if (!sr.EndOfStream)
                                    {
                                        string typeList = sr.ReadLine();
                                        IEnumerable<Type> types = typeList.Split('\0')
                                                                          .Select(t => Type.GetType(t, false))
                                                                          .Where(t => t != null);
                                        fs.Position = typeList.Length + Environment.NewLine.Length;
                                        var dcs = new DataContractSerializer(typeof(Dictionary<string, object>), types);
                                        _settings = dcs.ReadObject(fs) as Dictionary<string, object>;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    X3Log.DebugLog.ReportError(ex, "Error loading preferences");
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
        /// Save settings to IsolatedStorage. Lazy loads settings if needed.
        /// </summary>
        public void Save()
        {
            LoadIfNecessary();

            try
            {
                var directory = Path.GetDirectoryName(_storagePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                lock (_fileLock)
                {
                    using (FileStream fs = new FileStream(_storagePath, FileMode.OpenOrCreate))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Put known types in a header line separated by zeroes (\0).
                            var knownTypes = _settings.Values.Select(t => t.GetType())
                                                             .Where(t => !t.IsPrimitive && t != typeof(string))
                                                             .Distinct();
                            string typeListString = string.Join("\0", knownTypes.Select(t => t.AssemblyQualifiedName));
                            byte[] typeListBytes = Encoding.UTF8.GetBytes(typeListString + Environment.NewLine);
                            ms.Write(typeListBytes, 0, typeListBytes.Length);

                            // Use a memory stream so that we don't destroy the existing settings if writing fails.
                            var dcs = new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes);
                            dcs.WriteObject(ms, _settings);
                            var bytes = ms.ToArray();
                            fs.SetLength(0);
                            fs.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                X3Log.DebugLog.ReportError(ex, "Error saving preferences");
            }
        }
	}
}
