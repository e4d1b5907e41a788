/*
 * Exposes one data item stored in a TDMS file as a data element. Its value is read through the
 * shared data IO provider and cached under a lock, its metadata is read once from file properties,
 * and its range data is created on demand. Both Value and GetValueAsync call ProduceValue, which
 * opens a session and calls UpdateValueFromStorage. GetValueAsync first moves the work to a
 * background worker. A failed read sets an error flag that makes IsValidValue false, so later
 * value requests throw. While the item is recording, the cache is never marked ready, so each
 * access reads the data again. DisplayName changes on the item info are raised again as Name
 * changes.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Most identity properties read straight through to the item info taken from the envoy, so
    /// renames and recording state come from that object rather than from copies.
    /// </summary>
    internal sealed class TDMSDataElement : IDataElement, IDataElementInfo, IQueryService, IDataPaneItem, IChannelBasedData, IDataGroupName, IFileBackedData, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only when a read throws ArgumentException or NIErrorException. Nothing in this class
        /// clears it, so the element stays invalid from then on.
        /// </summary>
        private bool _errorProducingValue;
        /// <summary>
        /// True only after a read that completed while not recording. Both ProduceValue and
        /// UpdateValueFromStorage check it to skip reading again.
        /// </summary>
        private bool _valueIsReady;
        private object? _cachedValue;
        private DataElementMetadata? _metadata;
        private readonly ICompositionHost _host;
        private readonly TDMSDataProjectItemInfo _itemInfo;
        /// <summary>
        /// Makes UpdateValueFromStorage run one caller at a time. A caller that waited on the lock
        /// sees the ready flag set by the first caller and returns without reading.
        /// </summary>
        private readonly object _cacheLock = new();
        private readonly IDataIOProvider _dataIOProvider;
        private TDMSRangeData? _rangeData;

        public TDMSDataElement(Envoy envoy)
        {
            _itemInfo = envoy.GetDataPaneDataItemInfo();
            _host = envoy.Host;

            // A weak subscription, so the item info's event does not keep this element alive.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_itemInfo, "PropertyChanged", ItemInfoPropertyChanged);

            _dataIOProvider = _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
        }

        public bool IsRecording => _itemInfo.IsRecording;

        public string Identifier => _itemInfo.Identifier;

        public DataTypes.ValriTor DataType => _itemInfo.DataType;

        public string Name => _itemInfo.DataName;

        public string GroupName
        {
            get
            {
                // Holds the envoy's model read lock while walking through the item info to its
                // group's name.
                using (_ = _itemInfo.AssociatedEnvoy.AcquireModelReadLock())
                {
                    return _itemInfo.GroupInfo.GroupName;
                }
            }
        }

        public IEnumerable<string> ChannelNames
        {
            get
            {
                using IDataIOSession session = _dataIOProvider.NewSession(FilePath);
                // Opens a new session on every get. Nothing is cached here.
                return _dataIOProvider.GetChannels(session, GroupName, Name);
            }
        }

        public string FilePath => _itemInfo.FilePath;

        public ulong FileSize => _itemInfo.TDMSFileSize;

        public Envoy? Envoy => _itemInfo?.AssociatedEnvoy;

        public object Value
        {
            get
            {
                // Checked before the cache, so after an error or after the envoy is deleted, even
                // a value read earlier is no longer returned.
                if (!IsValidValue)
                {
                    throw new InvalidOperationException("Value was not created successfully");
                }
                if (!_valueIsReady)
                {
                    ProduceValue();
                }
                return _cachedValue!;
            }
        }

        public async Task<object> GetValueAsync()
        {
            if (!IsValidValue)
            {
                throw new InvalidOperationException("Value was not created successfully");
            }
            if (!_valueIsReady)
            {
                await ProduceValueAsync();
            }
            return _cachedValue!;
        }

        private async Task ProduceValueAsync()
        {
            // Moves to a background worker before the blocking file read, so the awaiting caller's
            // thread is not held by it.
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "ProduceValueAsync");
            // We want to immediately pass this execution to a background task
            ProduceValue();
        }

        private void ProduceValue()
        {
            // A quick check without the lock that avoids opening a session. UpdateValueFromStorage
            // repeats the check under the lock.
            if (_valueIsReady)
            {
                return;
            }
            using IDataIOSession session = _dataIOProvider.NewSession(FilePath);
            UpdateValueFromStorage(session);
        }

        public bool IsValidValue => !_errorProducingValue && !_itemInfo.Envoy.IsDeleted;

        /// <summary>
        /// Takes an existing session, so a caller that already has one open can fill the cache
        /// without a second session being opened.
        /// </summary>
        internal void UpdateValueFromStorage(IDataIOSession session)
        {
            lock (_cacheLock)
            {
                if (_valueIsReady)
                {
                    return;
                }

                try
                {
                    _cachedValue = _dataIOProvider.ReadData(session, GroupName, Name, DataType);
                    // When recording, for example, ReadData succeeds but _valueIsReady stays
                    // false, so the next Value call reads the growing data again.
                    _valueIsReady = !IsRecording;
                }
                catch (ArgumentException e)
                {
                    // The failure is recorded before rethrowing, so IsValidValue turns false for
                    // every later caller.
                    HandleProduceValueException(e);
                    throw;
                }
                catch (NIErrorException e)
                {
                    HandleProduceValueException(e);
                    throw;
                }
            }
        }

        private void HandleProduceValueException(Exception e)
        {
            _errorProducingValue = true;
        }

        /// <summary>
        /// Built on the first access where the file exists. If the file is missing, the result is
        /// null and the check runs again on the next access.
        /// </summary>
        private DataElementMetadata? MetaData
        {
            get
            {
                if (_metadata == null && LongPathFile.Exists(FilePath))
                {
                    var properties = new[] {
                        DataElementStandardPropertyNames.ControlKind,
                        DataElementStandardPropertyNames.ControlName,
                        DataElementStandardPropertyNames.ControlSettings,
                        DataElementStandardPropertyNames.ControlType,
                        DataElementStandardPropertyNames.ControlIsBuffered
                    };

                    var ioProvider = _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
                    // Assigned before the reads, so later calls return this same instance without
                    // reopening the file.
                    _metadata = new DataElementMetadata();
                    using (var session = ioProvider.NewSession(FilePath, FileOpenMode.Load))
                    {
                        // Channel-level properties for this group and data name.
                        ioProvider.GetProperties(session, GroupName, Name, properties, out var propertyNames, out var propertyValues);
                        if (propertyNames != null && propertyValues != null)
                        {
                            SetControlMetaData(propertyNames, propertyValues);
                        }

                        var timingAndSourceProperties = new[] {
                            DataElementStandardPropertyNames.Timestamp,
                            DataElementStandardPropertyNames.GroupSource,
                            DataElementStandardPropertyNames.GroupSourceType
                        };

                        // A null data name asks for group-level properties: timestamp, source and
                        // source type.
                        ioProvider.GetProperties(session, GroupName, null, timingAndSourceProperties, out propertyNames, out propertyValues);

                        SetTimingMetaData(propertyNames!, propertyValues!);
                        SetSourceMetaData(propertyNames!, propertyValues!);

                        // The dimension size is read only when both the group and the data item
                        // are actually present in the file.
                        if (ioProvider.GetGroups(session).Contains(GroupName) && ioProvider.GetDataItems(session, GroupName).Contains(Name))
                        {
                            _metadata.SetIndexableData(ioProvider.GetDimensionSize(session, GroupName, Name));
                        }
                    }
                }
                return _metadata;
            }
        }

        public QueryResult<T> QueryService<T>() where T : class
        {
            // A RangeData request returns only the range data and never touches MetaData, which
            // would open the file.
            if (typeof(T) == typeof(RangeData))
            {
                // To avoid adding the metadata service when asking for range data
                return new QueryResult<T>(RangeData as T);
            }
            else
            {
                // For other requests, the result is this element if it implements T, followed by
                // whatever the metadata provides for T.
                var result = new QueryResult<T>(this as T);
                if (MetaData != null)
                {
                    result = result.AppendedWith(MetaData.QueryService<T>());
                }
                return result;
            }
        }

        private void SetControlMetaData(string[] propertyNames, object[] propertyValues)
        {
            // Each index is -1 when that property was not returned.
            int settingsIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.ControlSettings);
            int nameIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.ControlName);
            int kindIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.ControlKind);
            int typeIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.ControlType);
            int bufferedIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.ControlIsBuffered);

            //If the type isn't there it isn't a complete, valid node
            var isBuffered = false;
            // The buffered flag is optional and defaults to false.
            if (bufferedIndex != -1)
            {
                isBuffered = (bool)propertyValues[bufferedIndex];
            }

            // All four of settings, name, kind and type must be present. Otherwise no control
            // metadata is set.
            if (settingsIndex != -1 && nameIndex != -1 && kindIndex != -1 && typeIndex != -1)
            {
                _metadata!.SetControlMetadata((string)propertyValues[nameIndex], (string)propertyValues[settingsIndex],
                    (string)propertyValues[typeIndex], (string)propertyValues[kindIndex], isBuffered);
            }
        }

        private void SetSourceMetaData(string[] propertyNames, object[] propertyValues)
        {
            int sourceIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.GroupSource);
            // A missing property becomes an empty string. Source metadata is set when either value
            // is non-empty, so a source without a source type is still recorded, with an empty
            // type.
            string source = (sourceIndex != -1) ? propertyValues[sourceIndex].ToString() : string.Empty;

            int sourceTypeIndex = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.GroupSourceType);
            string sourceType = (sourceTypeIndex != -1) ? propertyValues[sourceTypeIndex].ToString() : string.Empty;

            if (!string.IsNullOrEmpty(source) || !string.IsNullOrEmpty(sourceType))
            {
                _metadata!.SetSourceMetadata(source, sourceType);
            }
        }

        private void SetTimingMetaData(string[] propertyNames, object[] propertyValues)
        {
            int index = (propertyNames as IList<string>).FindIndex((str) => str == DataElementStandardPropertyNames.Timestamp);
            // Applied only when the property exists and actually holds a PrecisionDateTime.
            if (index != -1 && propertyValues[index] is PrecisionDateTime timestamp)
            {
                _metadata!.SetTimingMetadata(timestamp);
            }
        }

        private void ItemInfoPropertyChanged(object? sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The item info's DisplayName is its DataName, which is also this element's Name.
            if (propertyChangedEventArgs.PropertyName == nameof(TDMSDataProjectItemInfo.DisplayName))
            {
                OnPropertyChanged(nameof(Name));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Once created, the range data is kept. While CanProvideRangeData is false, this returns
        /// null and the check runs again on the next access.
        /// </summary>
        public RangeData? RangeData
        {
            get
            {
                if (_rangeData != null)
                {
                    return _rangeData;
                }
                if (TDMSRangeData.CanProvideRangeData(this))
                {
                    _rangeData = new TDMSRangeData(_host, this);
                }
                return _rangeData;
            }
        }

        /// <summary>
        /// False until range data has been created.
        /// </summary>
        public bool IsBusy => _rangeData?.IsBusy ?? false;
    }
}
