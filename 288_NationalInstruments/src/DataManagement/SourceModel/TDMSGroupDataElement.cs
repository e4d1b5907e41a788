/*
 * Presents a TDMS group as one data element whose value is built from its child channel elements.
 * Reading the value checks that every child is valid, opens one read session on the group's file,
 * refreshes each child from storage and then merges the child values into a single array whose
 * shape depends on the declared data type and two flags. The merged result is cached under a lock,
 * but only once the group is no longer recording. Range data and the IO provider are created
 * lazily on first use and then reused.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class TDMSGroupDataElement : IDataElement, IDataPaneItem, IFileBackedData, IChannelBasedData, IDataGroupName, IGroupedDataElement
    {
        private readonly TDMSGroupProjectItemInfo _itemInfo;

        private readonly DataElementMetadata _metadata;

        /// <summary>
        /// Serializes ProduceValue, so callers of Value and GetValueAsync on different threads
        /// never refresh children or rebuild the cached result at the same time.
        /// </summary>
        private readonly object _cacheLock = new object();

        /// <summary>
        /// Set only after a read made while not recording, so a group that is still recording
        /// rebuilds its value on every read.
        /// </summary>
        private bool _valueIsValid;

        private object _value;

        private readonly ICompositionHost _host;

        private TDMSRangeData _rangeData;

        private IDataIOProvider _dataIOProvider;

        public TDMSGroupDataElement(TDMSGroupProjectItemInfo itemInfo, ValriTor type, DataElementMetadata metadata)
        {
            _itemInfo = itemInfo;
            DataType = type;
            _metadata = metadata;
            _host = itemInfo.Host;
        }

        public object Value
        {
            get
            {
                // The check runs before any file access, so an invalid child stops the read
                // without opening the file.
                if (!IsValidValue)
                {
                    throw new System.InvalidOperationException("Value was not created successfully");
                }

                ProduceValue();
                return _value;
            }
        }

        public string Name
        {
            get
            {
                return _itemInfo.GroupName;
            }
        }

        public ValriTor DataType { get; }

        /// <summary>
        /// Same checks and result as Value, but the storage read and aggregation run after
        /// switching to a background worker.
        /// </summary>
        public async Task<object> GetValueAsync()
        {
            if (!IsValidValue)
            {
                throw new System.InvalidOperationException("Value was not created successfully");
            }

            await ProduceValueAsync();
            return _value;
        }

        public bool IsValidValue
        {
            get
            {
                // Vacuously true when the group has no children.
                return ChildDataElements.All(childElement => childElement.IsValidValue);
            }
        }

        /// <summary>
        /// False while no range data has been created, including when RangeData could not provide
        /// any.
        /// </summary>
        public bool IsBusy => _rangeData?.IsBusy ?? false;

        public QueryResult<T> QueryService<T>() where T : class
        {
            // RangeData is answered on its own, possibly with a null result, without consulting
            // this element or its metadata.
            if (typeof(T) == typeof(RangeData))
            {
                return new QueryResult<T>(RangeData as T);
            }

            // Other services combine this element, when it implements T, with whatever the
            // metadata supplies.
            var result = new QueryResult<T>(this as T);

            if (_metadata != null)
            {
                result = result.AppendedWith(_metadata.QueryService<T>());
            }

            return result;
        }

        public RangeData RangeData
        {
            get
            {
                if (_rangeData != null)
                {
                    return _rangeData;
                }

                // When range data can't be provided, the field stays null and the check is
                // repeated on the next access.
                if (TDMSRangeData.CanProvideRangeData(this))
                {
                    _rangeData = new TDMSRangeData(_host, this);
                }

                return _rangeData;
            }
        }

        public string FilePath
        {
            get
            {
                return _itemInfo.FilePath;
            }
        }

        public ulong FileSize
        {
            get
            {
                return _itemInfo.TDMSFileSize;
            }
        }

        public Envoy Envoy
        {
            get
            {
                return _itemInfo?.AssociatedEnvoy;
            }
        }

        public string Identifier
        {
            get
            {
                return _itemInfo.Identifier;
            }
        }

        public bool IsRecording
        {
            get
            {
                return _itemInfo.IsRecording;
            }
        }

        public string GroupName
        {
            get
            {
                return _itemInfo.GroupName;
            }
        }

        public IEnumerable<string> ChannelNames
        {
            get
            {
                // The session is opened just for this lookup and disposed when the channel list is
                // returned.
                using (var session = DataIOProvider.NewSession(FilePath, FileOpenMode.Read))
                {
                    return DataIOProvider.GetChannels(session, GroupName);
                }
            }
        }

        public IEnumerable<IDataElement> ChildDataElements
        {
            get
            {
                return _itemInfo.Children.Select(c => c.DataElement);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to return the waveforms as a clustered array.
        /// </summary>
        public bool CreateClusteredArray { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether or not to concatenate multiple chunks of waveforms.
        /// </summary>
        public bool ConcatenateWaveformArrays { get; set; } = false;

        private async Task ProduceValueAsync()
        {
            await _host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, nameof(ProduceValueAsync));
            ProduceValue();
        }

        private void ProduceValue()
        {
            lock (_cacheLock)
            {
                if (_valueIsValid)
                {
                    return;
                }

                // One session is shared by all children, so the file is opened once per refresh
                // rather than once per channel.
                using (var session = DataIOProvider.NewSession(_itemInfo.FilePath, FileOpenMode.Read))
                {
                    foreach (var child in _itemInfo.Children)
                    {
                        ((TDMSDataElement)child.DataElement).UpdateValueFromStorage(session);
                    }
                }

                _value = AggregateChildDataValues();
                // Recording groups keep _valueIsValid false, so later reads refresh from the
                // growing file again.
                _valueIsValid = !_itemInfo.IsRecording;
            }
        }

        private IDataIOProvider DataIOProvider
        {
            get
            {
                if (_dataIOProvider == null)
                {
                    // Resolved from the host once and reused for every later session.
                    _dataIOProvider = _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
                }

                return _dataIOProvider;
            }
        }

        /// <summary>
        /// The first matching case wins. Waveform concatenation needs ConcatenateWaveformArrays.
        /// Coordinate-cluster collections are used only when CreateClusteredArray is off.
        /// Everything else, including clustered arrays, goes to AggregateArrays.
        /// </summary>
        private object AggregateChildDataValues()
        {
            if (ConcatenateWaveformArrays && DataType.IsArray() && DataType.GetElementType().IsAnalogWaveform())
            {
                return ConcatenateWaveforms();
            }

            if (!CreateClusteredArray && DataType.IsArray() && GraphDataTypeChecker.Is1DArrayOfCoordinateClusters(DataType.GetElementType()))
            {
                return AggregateClusterCollections();
            }

            return AggregateArrays();
        }

        private System.Array AggregateArrays()
        {
            var children = _itemInfo.Children.ToList();
            var elementType = DataType.GetElementType().GetDotNetRuntimeType();
            // For rank 2, the column count comes from the first child's array length, so at least
            // one child is needed. Three children of 100 samples each give a 3 by 100 array, with
            // one row per child.
            var array = DataType.GetRank() == 2 ? System.Array.CreateInstance(elementType, children.Count, ((System.Array)children[0].DataElement.Value).Length) : System.Array.CreateInstance(elementType, children.Count);
            for (var index = 0; index < children.Count; index++)
            {
                var value = children[index].DataElement.Value;
                if (CreateClusteredArray)
                {
                    // create default cluster instance
                    var cluster = (ICluster)DataType.GetElementType().CreateDefaultValue();
                    // The child value goes into field 0 of a default cluster of the element type,
                    // and the other fields keep their defaults.
                    cluster[0] = value;
                    value = cluster;
                }

                if (DataType.GetRank() == 2)
                {
                    int v1index = 0;
                    // Items fill the row for this child from column 0 onward.
                    foreach (object item in (System.Array)value)
                    {
                        array.SetValue(item, index, v1index++);
                    }
                }
                else
                {
                    array.SetValue(value, index);
                }
            }

            return array;
        }

        private System.Array AggregateClusterCollections()
        {
            var children = _itemInfo.Children.ToList();
            var coordinateArrayType = System.Array.CreateInstance(DataType.GetElementType().GetDotNetRuntimeType(), children.Count);

            for (int index = 0; index < children.Count; index++)
            {
                var coordinateCluster = children[index].DataElement.Value as ClusterFieldCollection;
                if (coordinateCluster != null && coordinateCluster.Any())
                {
                    // The inner array's element type comes from the first cluster, and every
                    // cluster in the collection is copied into it.
                    var coordinateArray = System.Array.CreateInstance(coordinateCluster.GetCluster(0).GetValriTor().GetDotNetRuntimeType(), coordinateCluster.Count);
                    coordinateCluster.CopyTo(coordinateArray, 0);
                    coordinateArrayType.SetValue(coordinateArray, index);
                }
                else
                {
                    // Children whose value is empty or isn't a ClusterFieldCollection leave a null
                    // entry, so positions still match child order.
                    coordinateArrayType.SetValue(null, index);
                }
            }

            return coordinateArrayType;
        }

        /// <summary>
        /// Flattens every child's waveform array, in child order, into one array. Children holding
        /// 2 and 3 waveforms give 5 waveforms.
        /// </summary>
        private System.Array ConcatenateWaveforms()
        {
            var children = _itemInfo.Children.ToList();
            var elementType = DataType.GetElementType().GetDotNetRuntimeType();
            var combinedArray = new ArrayList();
            foreach (var child in children)
            {
                var childArray = (System.Array)child.DataElement.Value;
                combinedArray.AddRange(childArray);
            }

            System.Array array = System.Array.CreateInstance(elementType, combinedArray.Count);
            combinedArray.CopyTo(array, 0);
            return array;
        }
    }
}
