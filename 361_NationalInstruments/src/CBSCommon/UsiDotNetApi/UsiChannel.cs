using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Properties = NationalInstruments.ConfigurationUI.UsiDotNetApi.Properties;
using TELRAVIK.USI;

namespace NationalInstruments.CBSCommon.UsiDotNetApi
{
#pragma warning disable CA1801, S1172

    /// <summary>
    /// UsiDotNetApi Channel class representing a channel within a group
    /// </summary>
    internal class UsiChannel
    {
        /// <summary>
        /// The open mode of this channel.  Note: a channel is either existing and open for read-only mode or
        /// being created and open for write-only mode.
        /// </summary>
        private enum UsiChannelOpenMode
        {
            Read,
            Write
        }

        /// <summary>
        /// Internal constructor, for use by library only (constructs read-only instance when opening USI file and reading).
        /// </summary>
        /// <param name="key">Key used by USI to identify this channel</param>
        /// <param name="usiChannelGroup">Parent channel group</param>
        internal UsiChannel(int key, UsiChannelGroup usiChannelGroup)
        {
            // A read instance is built from a key in an open file. Its name, unit, type and count
            // are read here, so the parent group's file must already be open.
            _channel = key;
            _bulk = 0;
            _parent = usiChannelGroup;
            object property = _parent.Parent.Usi.ElementGetPropertyValue(_channel, "name");
            object unit = _parent.Parent.Usi.ElementGetPropertyValue(_channel, "unit_string");
            _name = property.ToString();
            // Backslashes in stored names are turned into forward slashes.
            _name = _name.Replace('\\', '/');
            // A property with no value comes back as a bare object whose ToString is
            // "System.Object". That is treated as no unit.
            UnitString = unit.ToString().Equals("System.Object") ? string.Empty : unit.ToString();
            _parent.Parent.Usi.ChannelGetTypeAndSize(_channel, out _usiDataType, out _dataCount);
            _openMode = UsiChannelOpenMode.Read;
            // _container is passed by ref to every SetData and AppendData call, so the value each
            // call leaves is used by the next.
            _container = 0;
        }

        /// <summary>
        /// Constructs read-write instance (as when creating new channel to be filled and added to USI file).
        /// </summary>
        /// <param name="name">Channel name</param>
        /// <param name="usiDataType">Enumerate identifying data type (must be one of the USI supported data types)</param>
        /// <param name="unitString">Unit string</param>
        internal UsiChannel(string name, tUsiType usiDataType, string unitString)
        {
            _name = name;
            _usiDataType = usiDataType;
            UnitString = unitString;
            // Key and Bulk use 0 as "unset". Their setters allow one assignment while the value is
            // still 0, so assigning 0 leaves them open.
            _channel = 0;
            _bulk = 0;
            _parent = null;
            _dataCount = 0;
            _openMode = UsiChannelOpenMode.Write;
            _container = 0;
        }

        /// <summary>
        /// Channel name
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// units used to specify the y-axis of the data
        /// </summary>
        public string UnitString { get; }

#pragma warning restore CA1801, S1172

        /// <summary>
        /// Parent channel group
        /// </summary>
        public UsiChannelGroup Parent
        {
            get => _parent;
            set
            {
                // Parent may be set only on a write-mode channel, and only once.
                if (_openMode != UsiChannelOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                if (_parent != null)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelParent);
                }
                _parent = value;
            }
        }

        /// <summary>
        /// Key uniquely identifies channel within file
        /// </summary>
        public int Key
        {
            set
            {
                if (_openMode != UsiChannelOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                if (_channel != 0)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelKey);
                }
                _channel = value;
            }
        }

        /// <summary>
        /// Determines internal data type, which must be one acceptable to USI (e.g. not unsigned)
        /// </summary>
        public tUsiType UsiDataType => _usiDataType;

        /// <summary>
        /// Number of data items in this channel
        /// </summary>
        public ulong DataCount => _dataCount;

        /// <summary>
        /// When writing channel, this bulk value is used to automatically group channel together within USI file
        /// Using same bulk value for different channels (containers) allows you to maintain same number of data
        /// values in different channels (i.e. Date, Time, Velocity values will all have same "DataCount").
        /// </summary>
        public int Bulk
        {
            // In read mode the getter throws. The write methods read Bulk only after
            // CheckChannelBeforeWrite has confirmed write mode.
            get => !_openMode.Equals(UsiChannelOpenMode.Write) ? throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod) : _bulk;
            set
            {
                if (_openMode != UsiChannelOpenMode.Write)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
                }
                if (_bulk != 0)
                {
                    throw new ApplicationException(Properties.Resources_LanguageInvariant.AlreadySetChannelBulkKey);
                }
                _bulk = value;
            }
        }

        /// <summary>
        /// get list of property names (descriptors) stored for this channel within USI file
        /// </summary>
        /// <returns></returns>
        public string[] GetPropertyNames()
        {
            if (_parent.Parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            return _parent.Parent.Usi.ElementPropertyNames(_channel);
        }

        /// <summary>
        /// Get property value - it is generally easiest to write specialized interface (like custom waveform interface)
        /// rather than write with general scalar interface, which requires use of the untyped "Object" type.
        /// </summary>
        /// <param name="property">Name of the property to get</param>
        /// <returns>The property value</returns>
        public string GetPropertyValue(string property)
        {
            if (_parent.Parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            // Checking existence first turns a missing property into an ArgumentException naming
            // the property.
            if (!_parent.Parent.Usi.ElementDoesPropertyExist(_channel, property))
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.PropertyDoesNotExist, property);
            }

            object obj = _parent.Parent.Usi.ElementGetPropertyValue(_channel, property);
            // A bare object value is returned as an empty string, the same rule as for the unit.
            return obj.GetType() == typeof(object) ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// get waveform properties
        /// </summary>
        /// <param name="waveformSamples">Waveform sample length</param>
        /// <param name="waveformIncrement">Increment between samples</param>
        /// <param name="waveformStartOffset"></param>
        /// <param name="waveformXname"></param>
        /// <param name="waveformXunitString"></param>
        /// <param name="waveformTimePreference"></param>
        /// <param name="waveformStartTime">Waveform start time</param>
        /// <returns></returns>
        public bool GetWaveformProperties(out int waveformSamples, out double waveformIncrement,
                                          out double waveformStartOffset, out string waveformXname,
                                          out string waveformXunitString, out string waveformTimePreference,
                                          out object waveformStartTime)
        {
            if (_parent.Parent.Disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            return _parent.Parent.Usi.ChannelGetWaveFormProperties(_channel, out waveformSamples, out waveformIncrement,
                                                                    out waveformStartOffset, out waveformXname,
                                                                    out waveformXunitString, out waveformTimePreference,
                                                                    out waveformStartTime);
        }

        /// <summary>
        /// Set the waveform properties
        /// </summary>
        /// <param name="waveformSamples">Waveform sample length</param>
        /// <param name="waveformIncrement">Increment between samples</param>
        /// <param name="waveformStartOffset"></param>
        /// <param name="waveformXname"></param>
        /// <param name="waveformXunitString"></param>
        /// <param name="waveformTimePreference"></param>
        /// <param name="waveformStartTime">Waveform start time</param>
        public void SetWaveformProperties(int waveformSamples, double waveformIncrement,
                                          double waveformStartOffset, string waveformXname,
                                          string waveformXunitString, string waveformTimePreference,
                                          PrecisionDateTime waveformStartTime)
        {
            CheckChannelBeforeWrite();

            _parent.Parent.Usi.ChannelSetWaveFormProperties(Bulk, _channel, waveformSamples, waveformIncrement,
                                                            waveformStartOffset, waveformXname, waveformXunitString,
                                                            waveformTimePreference, waveformStartTime);
        }

        /// <summary>
        /// Get data as double, which is the one datatype always legal within RBT for taking signal to virtual instrument
        /// </summary>
        /// <param name="index">Index of first data item to be extracted</param>
        /// <param name="count">Number of data items to extract (particularly useful when specifying graph waveforms)</param>
        /// <returns></returns>
        public double[] GetDataAsDouble(ulong index, ulong count)
        {
            // An array already of type double is returned as is. Otherwise each value is
            // converted, and a single-item read may come back as a scalar.
            object objData = GetDataInternal(index, count);
            if (objData is double[])
            {
                return objData as double[];
            }

            try
            {
                double[] doubArr = new double[count];
                if (count == 1)
                {
                    doubArr[0] = ObjectToDouble(objData);
                }
                else
                {
                    if (objData is IEnumerable enumData)
                    {
                        ulong idx = 0;
                        foreach (object tempVal in enumData)
                        {
                            doubArr[idx++] = ObjectToDouble(tempVal);
                        }
                    }
                }
                return doubArr;
            }
            catch (InvalidCastException)
            {
                // The conversion failure is replaced by an InvalidCastException carrying the
                // resource message.
                throw new InvalidCastException(Properties.Resources_LanguageInvariant.InvalidCast);
            }
        }

        /// <summary>
        /// get data in the type passed
        /// </summary>
        /// <typeparam name="T">Type of data to fetch (double, string, int, long)</typeparam>
        /// <param name="index">Index of the first element</param>
        /// <param name="count">Total number of elements to fetch</param>
        /// <returns>An array of type T with value from the usi file</returns>
        public T[] GetData<T>(ulong index, ulong count)
        {
            // With count 0, GetDataInternal returns an empty double array. For any T other than
            // double this is not a T[], so the conversion path returns an empty T[].
            object objData = GetDataInternal(index, count);
            if (objData is T[] tArr)
            {
                return tArr;
            }

            try
            {
                T[] retTArr = new T[count];
                if (count == 1)
                {
                    retTArr[0] = FromObject<T>(objData);
                }
                else
                {
                    if (objData is IEnumerable enumData)
                    {
                        ulong idx = 0;
                        foreach (object tempVal in enumData)
                        {
                            retTArr[idx++] = FromObject<T>(tempVal);
                        }
                    }
                }
                return retTArr;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(Properties.Resources_LanguageInvariant.InvalidCast);
            }
        }

        /// <summary>
        /// Set numeric data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetDoubleData(double[] data)
        {
            CheckChannelBeforeWrite();
            // An empty array is ignored. No data is written, and DataCount keeps its previous
            // value.
            if (data.Length != 0)
            {
                _parent.Parent.Usi.SetData(ref _container, Bulk, data);
                // Set replaces the count. Writing 10 values and then 4 leaves DataCount at 4.
                _dataCount = (ulong) data.Length;
            }
        }

        /// <summary>
        /// Set integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetIntegerData(int[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.SetData(ref _container, Bulk, data);
                _dataCount = (ulong) data.Length;
            }
        }

        /// <summary>
        /// Set time data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetTimeData(PrecisionDateTime[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                tUsiTime[] dataArr = new tUsiTime[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    // Each time is written as a seconds and subsec pair in LabVIEW time.
                    data[i].ToLabViewTime(out dataArr[i].sec, out dataArr[i].subsec);
                }
                _parent.Parent.Usi.SetData(ref _container, Bulk, dataArr);
                _dataCount = (ulong) data.Length;
            }
        }

        /// <summary>
        /// Set integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetIntData(int[] data)
        {
            SetIntegerData(data);
        }

        /// <summary>
        /// Set long integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetLongData(long[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.SetData(ref _container, Bulk, data);
                _dataCount = (ulong) data.Length;
            }
        }

        /// <summary>
        /// Set string data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void SetStringData(string[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.SetData(ref _container, Bulk, data);
                _dataCount = (ulong) data.Length;
            }
        }

        /// <summary>
        /// Append numeric data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendDoubleData(double[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.AppendData(ref _container, Bulk, data);
                // Append adds to the count. Setting 10 values and then appending 5 gives DataCount
                // 15.
                _dataCount += (ulong) data.Length;
            }
        }

        /// <summary>
        /// Append integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendIntegerData(int[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.AppendData(ref _container, Bulk, data);
                _dataCount += (ulong) data.Length;
            }
        }

        /// <summary>
        /// Append Time data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendTimeData(PrecisionDateTime[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                tUsiTime[] dataArr = new tUsiTime[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i].ToLabViewTime(out dataArr[i].sec, out dataArr[i].subsec);
                }
                _parent.Parent.Usi.AppendData(ref _container, Bulk, dataArr);
                _dataCount += (ulong) data.Length;
            }
        }

        /// <summary>
        /// Append integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendIntData(int[] data)
        {
            AppendIntegerData(data);
        }

        /// <summary>
        /// Append long integer data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendLongData(long[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.AppendData(ref _container, Bulk, data);
                _dataCount += (ulong) data.Length;
            }
        }

        /// <summary>
        /// Append string data to channel
        /// </summary>
        /// <param name="data">Data array</param>
        public void AppendStringData(string[] data)
        {
            CheckChannelBeforeWrite();
            if (data.Length != 0)
            {
                _parent.Parent.Usi.AppendData(ref _container, Bulk, data);
                _dataCount += (ulong) data.Length;
            }
        }

        /// <summary>
        /// Set string property on channel (can be used to store VI-Tree locations, filenames, timestamps, etc.)
        /// </summary>
        /// <param name="propertyName">Name of string property (e.g. "file_name", "vi_tree", etc.)</param>
        /// <param name="value">Value of string property</param>
        public void SetStringProperty(string propertyName, string value)
        {
            CheckChannelBeforeWrite();
            _parent.Parent.Usi.ElementSetStringProperty(_channel, propertyName, value);
        }

        #region Private helper methods

        /// <summary>
        /// Convert a data type to Double so that waveforms can be stored
        /// </summary>
        /// <param name="theObject">data type to convert</param>
        /// <returns>double representation of data type</returns>
        private static double ObjectToDouble(object theObject)
        {
            double retVal;
            if (theObject is DateTime time)
            {
                // A DateTime becomes seconds since _startTime in UTC. A value one day after
                // _startTime gives 86400.
                TimeSpan dateDiff = time.ToUniversalTime() - _startTime.ToUniversalTime();
                retVal = dateDiff.TotalSeconds;
            }
            else
            {
                // A fixed "." separator means a string such as "2.5" converts to 2.5 whatever the
                // current culture.
                NumberFormatInfo provider = new NumberFormatInfo {NumberDecimalSeparator = "."};
                retVal = (double)Convert.ChangeType(theObject, typeof(double), provider);
            }
            return retVal;
        }
        /// <summary>
        /// get value in the type passed
        /// </summary>
        /// <typeparam name="T">Type of data to fetch (double, string, int, long)</typeparam>
        /// <param name="theObject">object to convert from</param>
        /// <returns>Value in type T</returns>
        private static T FromObject<T>(object theObject)
        {
            T retVal;
            if (theObject is DateTime time)
            {
                TimeSpan dateDiff = time.ToUniversalTime() - _startTime.ToUniversalTime();
                // The DateTime is turned into seconds first, then converted to T. For an integral
                // T, Convert rounds rather than truncates.
                retVal = (T) Convert.ChangeType(dateDiff.TotalSeconds, typeof(T), CultureInfo.InvariantCulture);
            }
            else
            {
                retVal = (T)Convert.ChangeType(theObject, typeof(T), CultureInfo.InvariantCulture);
            }
            return retVal;
        }

        private object GetDataInternal(ulong index, ulong count)
        {
#pragma warning disable S2696
            if (_parent.Parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
            // A zero count returns before any range check, so index 100 with count 0 on a 10-item
            // channel returns an empty array.
            if (count == 0)
            {
                return new double[0];
            }
            // With DataCount 10, index 8 and count 2 is accepted. Index 8 with count 3 throws
            // ArgumentException, and index 10 throws IndexOutOfRangeException.
            if (index >= _dataCount)
            {
                throw new IndexOutOfRangeException(Properties.Resources_LanguageInvariant.StartIndexOutOfRange);
            }
            if (index + count > _dataCount)
            {
                throw new ArgumentException(Properties.Resources_LanguageInvariant.CountOutOfRange);
            }

            return _parent.Parent.Usi.ChannelGetValues(_channel, index, count);
#pragma warning restore S2696
        }

        private void CheckChannelBeforeWrite()
        {
            // The checks run in this order because the disposed check dereferences _parent, which
            // may still be null on a write channel.
            if (_openMode != UsiChannelOpenMode.Write)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.UnavailableMethod);
            }

            if (_parent == null)
            {
                throw new ApplicationException(Properties.Resources_LanguageInvariant.CNParentMustBeSetFirst);
            }

            if (_parent.Parent.Disposed)
            {
                throw new ObjectDisposedException(Properties.Resources_LanguageInvariant.UsiFileClosed);
            }
        }
        #endregion

        // The base time of the labview times
        private static readonly DateTime _startTime = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private int _channel;
        private int _bulk;
        private ulong _dataCount;
        private readonly tUsiType _usiDataType;
        private readonly UsiChannelOpenMode _openMode;
        private UsiChannelGroup _parent;
        private readonly string _name;
        private int _container;
    }
}
