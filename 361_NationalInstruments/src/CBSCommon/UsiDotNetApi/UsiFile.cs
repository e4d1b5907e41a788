/*
 * Opens or creates a USI data store through a Tdm handle and exposes its root element: properties,
 * channel groups and, when reading, a start timestamp. The open mode is limited to read-only or
 * create-or-replace and fixes which members may run. GetChannelGroups needs read-only, while
 * SetChannelGroups, SetStringProperty, the FileTimestamp setter and CommitTransaction need
 * create-or-replace. Writing goes: open, SetChannelGroups, each group's SetChannels, then
 * CommitTransaction. UsiChannelGroup objects reach the store through the Usi property and check
 * Disposed; Dispose or Close closes the handle once and marks the object disposed.
 */
using System;
using System.Globalization;
using System.Security;

namespace NationalInstruments.CBSCommon.UsiDotNetApi
{
    using Properties = NationalInstruments.ConfigurationUI.UsiDotNetApi.Properties;

    /// <summary>
    /// USI file.
    /// </summary>
    internal class UsiFile : IDisposable
    {
        #region Fields

        /// <summary>
        /// USI file description property.
        /// </summary>
        public const String DescriptionProperty = "description";

        /// <summary>
        /// Source name property.
        /// </summary>
        public const String SourceNameProperty = "si_tx_name";

        /// <summary>
        /// Source path property.
        /// </summary>
        public const String SourcePathProperty = "si_tx_path";

        /// <summary>
        /// USI file comment property.
        /// </summary>
        public const String HeaderCommentProperty = "hd_md_comment";

        /// <summary>
        /// Root element key from Open; every file-level property read or write and every group
        /// creation targets it.
        /// </summary>
        private readonly int _root;
        /// <summary>
        /// Store handle from Open, used only when committing.
        /// </summary>
        private readonly int _store;
        private readonly TELRAVIK.USI.Tdm _usi;
        private int _size;
        /// <summary>
        /// Element keys of the channel groups; GetChannelGroups wraps one group per entry.
        /// </summary>
        private int[] _keyArray;
        private bool _isOpen;
        private bool _disposed;
        private TELRAVIK.USI.tUsiOpenMode _usiOpenMode;
        private readonly String _storeType;

        /// <summary>
        /// Seconds past the base date used in ReadFileTimestamp; zero when no start time was found.
        /// </summary>
        private double _fileTimestamp;

        private static readonly uint _clientId = 140;
        #endregion

        #region Instance Constructors

        /// <summary>
        /// Some checks run before any handle exists: an unsupported mode throws from the
        /// UsiOpenMode setter, and a bad path throws from CheckIfValidFilePath. A null or empty
        /// store type is then rejected, and additionalStoreParameter goes to the Tdm constructor.
        /// An ApplicationException during the open or the first reads closes the handle and
        /// surfaces as an ArgumentException naming the given path.
        /// </summary>
        public UsiFile(String filePath, String storeType, TELRAVIK.USI.tUsiOpenMode openMode, String additionalStoreParameter)
        {
            _isOpen = false;
            UsiOpenMode = openMode;
            _storeType = storeType;
            String fullyQualifiedPathName = CheckIfValidFilePath(filePath);

            if (storeType == null)
            {
                throw new ArgumentNullException(Properties.Resources_LanguageInvariant.NullStoreType);
            }
            if (string.IsNullOrEmpty(storeType))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.EmptyStoreType);
            }

            _usi = new TELRAVIK.USI.Tdm(_clientId, additionalStoreParameter);

            try
            {
                _usi.Open(fullyQualifiedPathName, storeType, openMode, out _store, out _root);
                _isOpen = true;
                _disposed = false;

                // Read-only mode loads the name, the group keys and the timestamp at once;
                // create-or-replace starts with an empty name.
                if (openMode == TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY)
                {
                    Object nameProperty = _usi.ElementGetPropertyValue(_root, "name");
                    Name = nameProperty.ToString();

                    _keyArray = _usi.ElementGetRelations(_root, "channelgroups");
                    _size = _keyArray.Length;
                    _fileTimestamp = ReadFileTimestamp();
                }
                else if (openMode == TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
                {
                    Name = string.Empty;
                    _keyArray = new int[0];
                    _size = 0;
                }

                // The group keys are read from the root again in either mode, so Size matches what
                // the store holds right after opening.
                _keyArray = _usi.ElementGetRelations(_root, "channelgroups");
                _size = _keyArray.Length;
            }
            catch (ApplicationException)
            {
                _usi.Close();
                throw new ArgumentException(Properties.Resources_LanguageInvariant.InvalidUsiFile, filePath);
            }
        }

        public UsiFile(String filePath, String storeType, TELRAVIK.USI.tUsiOpenMode openMode)
            : this(filePath, storeType, openMode, string.Empty)
        {
        }

        /// <summary>
        /// Same flow without a store type: Open reports the detected type through _storeType, and
        /// no extra store parameter is passed. Here the group keys are read only in read-only mode,
        /// and the wrapped exception names the full path rather than the given one.
        /// </summary>
        public UsiFile(String filePath, TELRAVIK.USI.tUsiOpenMode openMode)
        {
            _isOpen = false;
            UsiOpenMode = openMode;
            String fullyQualifiedPathName = CheckIfValidFilePath(filePath);
            _usi = new TELRAVIK.USI.Tdm(_clientId);

            try
            {
                _usi.Open(fullyQualifiedPathName, out _storeType, openMode, out _store, out _root);
                _isOpen = true;
                _disposed = false;

                if (openMode == TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY)
                {
                    Object nameProperty = _usi.ElementGetPropertyValue(_root, "name");
                    Name = nameProperty.ToString();

                    _keyArray = _usi.ElementGetRelations(_root, "channelgroups");
                    _size = _keyArray.Length;
                    _fileTimestamp = ReadFileTimestamp();
                }
                else if (openMode == TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
                {
                    Name = string.Empty;
                    _keyArray = new int[0];
                    _size = 0;
                }
            }
            catch (ApplicationException)
            {
                _usi.Close();
                throw new ArgumentException(Properties.Resources_LanguageInvariant.InvalidUsiFile, fullyQualifiedPathName);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Number of channel groups, read from the store on open or set by SetChannelGroups.
        /// </summary>
        public int Size => _size;

        public String Name { get; }

        public bool IsOpen => _isOpen;

        /// <summary>
        /// This property can only be set when writing to a USI file.
        /// </summary>
        public double FileTimestamp
        {
            get => _fileTimestamp;
            // Setting also writes the value to the root through SetFileTime, so it reaches the
            // store and not only this object.
            set
            {
                if (UsiOpenMode != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                _fileTimestamp = value;
                _usi.SetFileTime(_root, value);
            }
        }

        /// <summary>
        /// The setter rejects every mode but the two supported ones; the constructors assign it
        /// first, so an unsupported mode fails before the store is touched.
        /// </summary>
        internal TELRAVIK.USI.tUsiOpenMode UsiOpenMode
        {
            get => _usiOpenMode;

            set
            {
                if ((value != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY) && (value != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE))
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnsupportedOpenMode);
                }
                _usiOpenMode = value;
            }
        }

        internal TELRAVIK.USI.Tdm Usi => _usi;

        internal bool Disposed => _disposed;

        internal String StoreType => _storeType;

        #endregion

        #region Methods

        /// <summary>
        /// Lists the installed data plug-ins through a temporary Tdm handle that is disposed before
        /// return, copying each into a UsiDataPlugin; no file needs to be open.
        /// </summary>
        public static UsiDataPlugin[] GetDataPlugins()
        {
            UsiDataPlugin[] dataPluginNamesList;
            using (TELRAVIK.USI.Tdm dmTemp = new TELRAVIK.USI.Tdm(_clientId))
            {
                TELRAVIK.USI.DataPlugin[] dataPlugins = dmTemp.GetDataPlugins();
                int length = dataPlugins.Length;
                dataPluginNamesList = new UsiDataPlugin[length];
                for (int i = 0; i < length; i++)
                {
                    dataPluginNamesList[i] = new UsiDataPlugin(dataPlugins[i]);
                }
            }
            return dataPluginNamesList;
        }

        /// <summary>
        /// Returns new wrappers for the keys in _keyArray; each wrapper reads its own name and
        /// channel keys from the store when it is built.
        /// </summary>
        public UsiChannelGroup[] GetChannelGroups()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (UsiOpenMode != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            UsiChannelGroup[] usiChannelGroups = new UsiChannelGroup[_size];
            for (int i = 0; i < _size; i++)
            {
                usiChannelGroups[i] = new UsiChannelGroup(_keyArray[i], this);
            }
            return usiChannelGroups;
        }

        /// <summary>
        /// Runs once per file: for each group it creates the group under the root, then gives the
        /// group this file as Parent, its element key as Key and its relative key as Matrix, which
        /// is what UsiChannelGroup.SetChannels needs. An empty array leaves Size at zero.
        /// </summary>
        public void SetChannelGroups(UsiChannelGroup[] usiChannelGroups)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (UsiOpenMode != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            // Any groups already present, whether read on open or set earlier, block the call.
            if (_size > 0)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelGroups);
            }
            _size = usiChannelGroups.Length;
            _keyArray = new int[_size];
            for (int i = 0; i < _size; i++)
            {
                int relative_key;
                _usi.CreateChannelGroup(_root, usiChannelGroups[i].Name, out _keyArray[i], out relative_key);
                usiChannelGroups[i].Parent = this;
                usiChannelGroups[i].Key = _keyArray[i];
                usiChannelGroups[i].Matrix = relative_key;
            }
        }

        /// <summary>
        /// Commits the transaction on the store handle from Open, and only in create-or-replace
        /// mode, so it belongs after groups, channels and properties are set.
        /// </summary>
        public void CommitTransaction()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (UsiOpenMode != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            _usi.CommitTransaction(_store);
        }

        public string[] GetPropertyNames()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }

            return _usi.ElementPropertyNames(_root);
        }

        /// <summary>
        /// Same as Dispose(true) without suppressing finalization; a repeated call changes nothing
        /// further.
        /// </summary>
        public void Close()
        {
            Dispose(true);
            _isOpen = false;
        }

        /// <summary>
        /// Throws when the property is missing; a value whose runtime type is exactly Object gives
        /// an empty string.
        /// </summary>
        public string GetPropertyValue(string property)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            if (!_usi.ElementDoesPropertyExist(_root, property))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.PropertyDoesNotExist, property);
            }
            Object obj = _usi.ElementGetPropertyValue(_root, property);
            if (obj.GetType() != typeof(Object))
            {
                return obj.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads a property as text without throwing on absence: false if the property is missing
        /// or holds a plain Object. A DateTime is written as month/day/year and 24-hour time with
        /// milliseconds in invariant culture, which ReadFileTimestamp parses back.
        /// </summary>
        public bool TryGetPropertyValue(string property, out string propertyValue)
        {
            propertyValue = string.Empty;
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }

            if (!_usi.ElementDoesPropertyExist(_root, property))
            {
                return false;
            }

            var obj = _usi.ElementGetPropertyValue(_root, property);
            if (obj.GetType() != typeof(Object))
            {
                if (obj is System.DateTime)
                {
                    propertyValue = ((System.DateTime)obj).ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
                }
                else
                {
                    propertyValue = obj.ToString();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same checks as the string overload, but returns the raw value without any formatting.
        /// </summary>
        public bool TryGetPropertyValue(string property, out object propertyValue)
        {
            propertyValue = null;
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }

            if (!_usi.ElementDoesPropertyExist(_root, property))
            {
                return false;
            }

            Object obj = _usi.ElementGetPropertyValue(_root, property);
            if (obj.GetType() != typeof(Object))
            {
                propertyValue = obj;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets a string property value for this Usi.
        /// </summary>
        /// <param name="propertyName">The name of the property to set the value of.</param>
        /// <param name="value">The new value of the string property</param>
        public void SetStringProperty(string propertyName, string value)
        {
            // Unlike the channel-group version, the mode check comes before the disposed check.
            if (_usiOpenMode != TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            _usi.ElementSetStringProperty(_root, propertyName, value);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected dispose method, disposing the members of this class.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Runs once, because later calls find _disposed set. Only a disposing call closes the
            // handle, while both paths mark the file as closed and disposed.
            if (!_disposed)
            {
                if (disposing)
                {
                    _usi?.Close();
                }
                _isOpen = false;
                _disposed = true;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Checks if file path is valid
        /// </summary>
        private String CheckIfValidFilePath(String filePath)
        {
            // Rejects null, empty and extension-less paths, then resolves the full path, turning
            // the path errors GetFullPath can raise into an ArgumentException.
            if (filePath == null)
            {
                throw new ArgumentNullException(Properties.Resources_LanguageInvariant.NullFilePath, filePath);
            }
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.EmptyFilePath, filePath);
            }
            if (string.IsNullOrEmpty(Core.IO.LongPath.GetExtension(filePath)))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.NoFileExtension, filePath);
            }

            try
            {
                return Core.IO.LongPath.GetFullPath(filePath);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is SecurityException || ex is NotSupportedException || ex is System.IO.PathTooLongException)
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.InvalidUsiFile, filePath);
            }
        }

        /// <summary>
        /// Tries the datetime property, then hd_start_time, and returns that start time as seconds
        /// past the base date. The text comes from the string TryGetPropertyValue, so it carries
        /// milliseconds; a start one day and 0.5 s after the base gives 86400.5. With neither
        /// property present the result is 0.
        /// </summary>
        private double ReadFileTimestamp()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }

            // The timestamp is relative to a constant base date of January 1, 1904 00:00:00 UTC.
            if (TryGetPropertyValue("datetime", out string startTimeStr) || TryGetPropertyValue("hd_start_time", out startTimeStr))
            {
                // The parsed value has unspecified kind; DateTime subtraction ignores kind, so the
                // start time is in effect read as UTC.
                var fileStart = DateTime.Parse(startTimeStr, CultureInfo.InvariantCulture);
                var epoch = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                return (fileStart - epoch).TotalSeconds;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
