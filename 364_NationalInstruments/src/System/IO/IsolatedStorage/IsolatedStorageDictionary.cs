using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using NationalInstruments.Core;
using System.Windows;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// A Dictionary that supports interaction with IsolatedStorage.
    /// </summary>
    /// <typeparam name="TKey">Key type.</typeparam>
    /// <typeparam name="TValue">Value type.</typeparam>
    public class IsolatedStorageDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IXmlSerializable, IDisposable
    {
        /// <summary>
        /// Static, so all instances of every type argument share one map keyed by file name.
        /// </summary>
        private static readonly Dictionary<string, object> _openDictionaryMap = new Dictionary<string, object>();
        private SerializableDictionary<TKey, TValue> _dictionary;
        private string _fileName;
        private bool _saveOnDestruct;
        private bool _lockedFile;
        private bool _closed;

        /// <summary>
        /// StorageProvider callback.
        /// </summary>
        public delegate IsolatedStorageFile StorageProviderCallback(IsolatedStorageScope scope);

        /// <summary>
        /// Storage scope constraint. 
        /// </summary>
        public IsolatedStorageScope StorageScope
        {
            get
            {
                return _storageScope;
            }

            set
            {
                _storageScope = value;
            }
        }

        /// <summary>
        /// Default scope matches the one the file-name constructors pass in.
        /// </summary>
        private IsolatedStorageScope _storageScope = IsolatedStorageScope.User | IsolatedStorageScope.Assembly;

        /// <summary>
        /// Determines if a save request should be made when the dictionary is destructed.
        /// </summary>
        public bool SaveOnDestruct
        {
            get
            {
                return _saveOnDestruct;
            }

            set
            {
                _saveOnDestruct = value;
            }
        }

        /// <summary>
        /// Constructs a new IsolatedStorageDictionary with no backing file.
        /// </summary>
        public IsolatedStorageDictionary()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Constructs a new IsolatedStorageDictionary with the given backing file, and the default exit action.
        /// </summary>
        /// <param name="fileName">The file name to store the dictionary when it is saved.</param>
        public IsolatedStorageDictionary(string fileName)
            : this(fileName, false)
        {
        }

        /// <summary>
        /// Constructs a new IsolatedStorageDictionary with the given backing file, and a default set of isolated storage areas.
        /// </summary>
        /// <param name="fileName">The file name to store the dictionary when it is saved.</param>
        /// <param name="saveOnExit">Set to true to save the file as part of the application exit.</param>
        public IsolatedStorageDictionary(string fileName, bool saveOnExit)
            : this(fileName, saveOnExit, IsolatedStorageScope.User | IsolatedStorageScope.Assembly)
        {
        }

        /// <summary>
        /// Constructs a new IsolatedStorageDictionary with the specified backing file, and set of isolated storage locations.
        /// </summary>
        /// <param name="fileName">The file name to store the dictionary when it is saved</param>
        /// <param name="saveOnExit">Set to true to save the file as part of the application exit.</param>
        /// <param name="scope">The isolated storage scope to save the dictionary into.</param>
        public IsolatedStorageDictionary(string fileName, bool saveOnExit, IsolatedStorageScope scope)
        {
            // Filled again below when the file is not yet open; otherwise CheckOpenDictionaryMap
            // replaces it with the shared one.
            _dictionary = new SerializableDictionary<TKey, TValue>();
            _fileName = fileName;
            StorageScope = scope;
            SaveOnDestruct = saveOnExit;

            // The map check must come before Load, so a second instance on an open file shares
            // entries instead of rereading the file.
            if (!(fileName != string.Empty && true == CheckOpenDictionaryMap()))
            {
                _dictionary = new SerializableDictionary<TKey, TValue>();
                Load();
                // A null file name throws in the map check; the empty name is never registered.
                if (fileName != string.Empty)
                {
                    _openDictionaryMap.Add(fileName, this);
                }
            }

            // The exit handler keeps this instance reachable from the application until it is
            // disposed.
            Application.Current.Exit += Current_Exit;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~IsolatedStorageDictionary()
        {
            Dispose(false);
        }

        /// <summary>
        /// Opens a map of dictionaries using a fileName as a key. This ensures that only one dictionary is open for a 
        /// given filename. And that this dictionary is shared across dicionary objects.
        /// </summary>
        /// <returns>
        /// Returns True if the dictionary was already in the open map, otherwise false.
        /// </returns>
        private bool CheckOpenDictionaryMap()
        {
            bool exists = _openDictionaryMap.ContainsKey(FileName);
            if (exists)
            {
                // Shares only with a dictionary of exactly the same runtime type; a different type
                // argument on the same file throws.
                if (_openDictionaryMap[FileName] != null && _openDictionaryMap[FileName].GetType().
                    Equals(GetType()))
                {
                    // Both instances then hold the same underlying dictionary, so edits through
                    // either are seen by both.
                    _dictionary = (_openDictionaryMap[FileName] as IsolatedStorageDictionary<TKey, TValue>)._dictionary;
                }
                else
                {
                    throw new InvalidOperationException
                        ("Cannot open another IsolatedStorageDictionary with that filename.  " +
                        "One with a different type is already using that file.");
                }
            }

            return exists;
        }

        /// <summary>
        /// Closes this dictionary with an optional save of values.
        /// </summary>
        /// <param name="saveChanges">Save values before closing.</param>
        /// <returns>
        /// Returns true if the close succeeded. Close will fail if the object is alreay closed or not the
        /// the current dictionary in the open map.
        /// </returns>
        public bool Close(bool saveChanges)
        {
            // Only the instance registered for the file can close it; a sharing instance gets
            // false and the entry stays.
            if (_closed == false
                && _dictionary != null
                && _openDictionaryMap.ContainsKey(FileName)
                && _openDictionaryMap[FileName].Equals(this))
            {
                if (saveChanges)
                {
                    Save();
                }

                _closed = true;
                // Stops the exit and Dispose paths from trying to save a closed dictionary, which
                // would throw.
                SaveOnDestruct = false;
                _openDictionaryMap.Remove(FileName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called on the application exit.
        /// </summary>
        private void Current_Exit(object sender, EventArgs e)
        {
            if (SaveOnDestruct)
            {
                // Exceptions from Save here propagate into the application's exit event.
                Save();
            }
        }

        /// <summary>
        /// Create an input stream.
        /// </summary>
        public virtual IIsolatedStorageInput CreateInput()
        {
            // Virtual so a subclass can supply another input source.
            return new IsolatedStorageInput(_fileName, StorageScope);
        }

        /// <summary>
        /// Create an output stream.
        /// </summary>
        public virtual IIsolatedStorageOutput CreateOutput()
        {
            return new IsolatedStorageOutput(_fileName, StorageScope);
        }

        /// <summary>
        /// Loads the backing storage file into this dictionary.
        /// </summary>
        private void Load()
        {
            if (_closed)
            {
                throw new InvalidOperationException("Cannot Load, this IsolatedStorageDictionary has already been closed");
            }

            using (IIsolatedStorageInput input = CreateInput())
            {
                if (input.InputStream == null)
                {
                    // No existing file means an empty dictionary is not an error.
                    return;
                }
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(input.InputStream);

                // An empty file is skipped, leaving the dictionary empty.
                if (input.InputStream.Length >  0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<TKey, TValue>));
                    // Content the serializer does not recognize is ignored and the current entries
                    // remain.
                    if (serializer.CanDeserialize(xmlReader))
                    {
                        _dictionary = serializer.Deserialize(xmlReader) as SerializableDictionary<TKey, TValue>;
                    }
                }
            }
        }

        /// <summary>
        /// Reload method.
        /// </summary>
        public void Reload()
        {
            // Clear runs on the shared dictionary, so other instances on the same file also lose
            // their entries if the load finds nothing.
            Clear();
            Load();
        }

        /// <summary>
        /// Save this dictionary to its isolated storage location.
        /// </summary>
        public void Save()
        {
            if (_closed == true)
            {
                // Turning off save-on-exit keeps the exit handler from repeating a failing save.
                _saveOnDestruct = false;
                throw new InvalidOperationException("Cannot Save, this IsolatedStorageDictionary has already been closed");
            }

            if (string.IsNullOrEmpty(FileName))
            {
                _saveOnDestruct = false;
                throw new InvalidOperationException("Cannot Save, no file name specified");
            }

            using (IIsolatedStorageOutput output = CreateOutput())
            {
                // Serializing to memory first gives the exact size for the quota check before the
                // file is written.
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                {
                    System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream);

                    if (output.OutputStream != null)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<TKey, TValue>));
                        serializer.Serialize(xmlWriter, _dictionary);
                        // Space counted as usable is the quota plus the current output length; the
                        // file was opened with Create.
                        if (memoryStream.Length > (output.Quota + output.OutputStream.Length))
                        {
                            _saveOnDestruct = false;
                            // Save-on-exit is disabled so the same too-large save is not retried
                            // at exit.
                            throw new IsolatedStorageException("Not enough storage space for save operation.");
                        }

                        byte[] buf = memoryStream.ToArray();
                        output.OutputStream.Write(buf, 0, buf.Length);
                        output.OutputStream.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Determines if writes to the isolated storage file are locked or unlocked.
        /// </summary>
        public bool LockedFile
        {
            get
            {
                return _lockedFile;
            }

            set
            {
                // Locking is one-way: false can become true, and setting true again on a locked
                // file is allowed.
                if (_lockedFile == false)
                {
                    _lockedFile = value;
                }
                else if (value == false)
                {
                    throw new InvalidOperationException("This dictionary is locked, and cannot be unlocked.");
                }
            }
        }
        
        /// <summary>
        /// Specifics the filename which the file will be created in in isolated storage.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }

            set
            {
                if (LockedFile)
                {
                    throw new InvalidOperationException("This dictionary is locked.  Cannot change FileName.");
                }

                // This tests the current name, not the new value: a first name is just stored with
                // no load or registration.
                if (string.IsNullOrEmpty(FileName))
                {
                    _fileName = value;
                }
                else
                {
                    // With a previous name the old file is closed, saved if save-on-exit was on,
                    // then the new file is shared if already open, else loaded and registered.
                    Close(_saveOnDestruct);
                    _fileName = value;
                    _closed = false;
                    _dictionary = new SerializableDictionary<TKey, TValue>();
                    if (!CheckOpenDictionaryMap())
                    {
                        Reload();
                        _openDictionaryMap.Add(FileName, this);
                    }
                }
            }
        }
        
        /// <summary>
        /// GetSchema.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// ReadXml.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Reads the file name from a Filename element written by WriteXml, then loads entries
            // from isolated storage.
            XmlSerializer serializer = new XmlSerializer(typeof(string));
            reader.Read();
            reader.ReadStartElement("Filename");
            string fileName = serializer.Deserialize(reader) as string;
            reader.ReadEndElement();
            // The second ReadEndElement closes the outer wrapper element around Filename.
            reader.ReadEndElement();

            _fileName = fileName;
            Load();
        }

        /// <summary>
        /// WriteXml.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(string));
            writer.WriteStartElement("Filename");
            serializer.Serialize(writer, _fileName);
            writer.WriteEndElement();

            // Writing the XML also saves the entries to their own isolated storage file, so an
            // empty file name throws here.
            Save();
        }
                
        /// <summary>
        /// Interface references.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            _dictionary.Add(key, value);
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return _dictionary.Keys; }
        }

        public bool Remove(TKey key)
        {
            return _dictionary.Remove(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values
        {
            get { return _dictionary.Values; }
        }

        public TValue this[TKey key]
        {
            get
            {
                return _dictionary[key];
            }
            set
            {
                _dictionary[key] = value;
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            _dictionary.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            _dictionary.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // A pair matches only if the value is stored under that key.
            TValue value;
            return _dictionary.TryGetValue(item.Key, out value)
                && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }

            // If the index is negative (invalid) throw an exception
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be negative");
            }

            if (array.Length - arrayIndex < _dictionary.Count)
            {
                throw new ArgumentException("array is too small to hold all entries", "array");
            }

            // copy over the items we have in our dictionary
            int j = arrayIndex;
            foreach (KeyValuePair<TKey, TValue> item in _dictionary)
            {
                array[j] = item;
                j++;
            }
        }

        public int Count
        {
            get { return _dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when both key and value match.
            return Contains(item) && _dictionary.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposeAll)
        {
            // Dispose saves only when save-on-exit is set; it does not close the file.
            Current_Exit(this, EventArgs.Empty);
            if (disposeAll)
            {
                Application.Current.Exit -= Current_Exit;
            }
            GC.SuppressFinalize(this);
        }
    }
}
