/*
 * Stores a bounded, append-only sequence of analog waveform samples for charting, and exposes them
 * both as a read-only list and as graph data buffers. Storage is created on the first non-empty
 * Append by closing a nested generic helper over the signal type and the waveform's timing type.
 * Every later Append must use that same timing type until Clear drops the helper. The helper
 * passes each waveform's index and signal buffers into a ChartCollection, and for int timing it
 * substitutes a running sample number so indices continue across appends. Capacity, MarkIndexData,
 * Append, LoadDataBuffers and Clear raise DataChanged when they alter what a graph would show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a buffer containing <see cref="AnalogWaveform{T}"/> data. This requires a single
    /// dimensional data type and a single signal data type.
    /// </summary>
    /// <typeparam name="TData">The data type for signal data.</typeparam>
    [DebuggerTypeProxy(typeof(CollectionDebugView))]
    [SuppressMessage(
        "Microsoft.Naming",
        "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "Name contains 'Collection'.")]
    [DataTypeDescriptor(typeof(GraphDataCollectionDescriptor<>))]
    public sealed class ChartCollectionAnalogWaveform<TData> :
        IList<TData>,
        IGraphDataCollection
    {
        /// <summary>
        /// Returned by GetDataTypes before any data exists and used to check LoadDataBuffers input.
        /// Helpers whose index type is int reuse this same instance.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _defaultDimensionDataTypes =
            new Type[] { typeof(int), typeof(TData) }.ToReadOnlyCollection();

        /// <summary>
        /// Descriptor that finds a waveform's timing type, splits a waveform into index and signal
        /// buffers, and composes a waveform back from buffers.
        /// </summary>
        private static readonly IOpMultiSample<AnalogWaveform<TData>> _descriptor =
            default(AnalogWaveformDescriptor<TData>);

        /// <summary>
        /// The nested helper definition takes TData and then TIndex as type parameters. Make closes
        /// it over both and returns a factory whose int argument is passed to the helper
        /// constructor as the capacity.
        /// </summary>
        private static readonly IGenericMaker<Func<int, IAnalogWaveformChartCollectionHelper>>
            _analogWaveformChartCollectionHelperMaker = GenericMemberUtility
                .CreateTypeMaker<int, IAnalogWaveformChartCollectionHelper>(
                    typeof(AnalogWaveformChartCollectionHelper<>));

        /// <summary>
        /// Null leaves index marking to the decompose option passed to GetDataBuffers, while true
        /// or false overrides it. It lives on the outer object, so it survives Clear and is copied
        /// by Clone.
        /// </summary>
        private bool? _markIndexData;
        /// <summary>
        /// Null until the first non-empty Append and again after Clear. Every member treats null as
        /// an empty collection.
        /// </summary>
        private IAnalogWaveformChartCollectionHelper _analogWaveformChartCollectionHelper;
        /// <summary>
        /// Kept here so that a helper created later starts with the latest capacity. Once a helper
        /// exists, the helper's own capacity is updated as well.
        /// </summary>
        private int _capacity = 1024;

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="ChartCollectionAnalogWaveform{T}" /> class.
        /// </summary>
        public ChartCollectionAnalogWaveform()
            : this(1024)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCollectionAnalogWaveform{T}" /> class
        /// that uses the specified capacity.
        /// </summary>
        /// <param name="capacity">The number of points the collection can store.</param>
        public ChartCollectionAnalogWaveform(int capacity)
        {
            // The helper is still null at this point, so this only checks and stores the value and
            // raises no DataChanged.
            Capacity = capacity;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the maximum number of values this collection can store. When data is appended to a
        /// full collection, old data is discarded.
        /// </summary>
        /// <remarks>
        /// This also sets the maximum number of values this collection can store. When the collection is
        /// resized, it will trim the number of points and wrap around setting <c>StartIndex</c>.
        /// If it does not need to wrap around and trim, it simply resizes the collection and leaves
        /// <c>StartIndex</c> alone.
        /// </remarks>
        public int Capacity
        {
            get
            {
                return _capacity;
            }

            set
            {
                GuardExtensions.GreaterThanZero(DalneLix.GuardParam(value, "value"));

                // Without a helper there are no points and no event is needed. With a helper,
                // Count is compared before and after the resize rather than assuming the resize
                // changed it.
                if (_analogWaveformChartCollectionHelper != null)
                {
                    // Only fire the event if the number of visible items changed due to the Resize operation.
                    // E.g. if we had an empty collection we resize it to half of the previous value
                    // that would still be 0 visible items and we don't need to fire the event.
                    var itemCount = Count;
                    _analogWaveformChartCollectionHelper.Capacity = value;
                    if (Count != itemCount)
                    {
                        // None is passed because the change comes from a resize, not from a number
                        // of appended samples.
                        OnDataChanged(GraphCollectionChangedEventArgs.None);
                    }
                }

                // Assigned after the helper is updated, so Clone and any helper created by a later
                // Append use the new value.
                _capacity = value;
            }
        }

        /// <summary>
        /// Gets the number of data points in this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _analogWaveformChartCollectionHelper == null
                    ? 0
                    : _analogWaveformChartCollectionHelper.Count;
            }
        }

        /// <summary>
        /// Gets the data value at the specified timing index.
        /// </summary>
        /// <param name="index">The zero-based index of data to gets or sets.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification = "The exception type is actually IndexOutOfRange")]
        public TData this[int index]
        {
            get
            {
                // Checks against Count, so an empty collection with no helper throws here instead
                // of reaching the null helper.
                if (index < 0 || index >= Count)
                {
                    throw ExceptionBuilder.IndexOutOfRange();
                }

                return _analogWaveformChartCollectionHelper[index];
            }
        }

        /// <summary>
        /// Notifies listeners about changes to the data in this collection.
        /// </summary>
        public event EventHandler<GraphCollectionChangedEventArgs> DataChanged;

        #endregion

        #region Public methods

        /// <summary>
        /// Appends waveform data to this collection. Waveforms appended to this
        /// collection must be recorded at the same timing type as the existing data
        /// in the collection.
        /// </summary>
        /// <param name="waveform">
        /// An <see cref="AnalogWaveform{T}"/> to append to this collection.</param>
        public void Append(AnalogWaveform<TData> waveform)
        {
            DalneLix.NotNull(DalneLix.GuardParam(waveform, "waveform"));

            // An empty waveform returns before any helper is created, so it cannot fix the timing
            // type and raises no event.
            if (waveform.SampleCount == 0)
            {
                return;
            }

            // Uses the same trait that the helper's Decompose uses, so the type chosen here
            // matches the index buffer the helper later reads.
            var waveformTimingType = GetWaveformTimingType(waveform);
            if (_analogWaveformChartCollectionHelper == null)
            {
                // The first non-empty waveform fixes TIndex. For example, int timing yields a
                // helper whose index type is int and whose DataTypes is the shared default list.
                var helperMaker =
                    _analogWaveformChartCollectionHelperMaker.Make(typeof(TData), waveformTimingType);
                _analogWaveformChartCollectionHelper = helperMaker(_capacity);
            }
            else if (waveformTimingType != _analogWaveformChartCollectionHelper.DataTypes[0])
            {
                // DataTypes[0] is the helper's TIndex, so a waveform with different timing is
                // rejected before any data is added. Clear is the only way to change the timing
                // type.
                throw ExceptionBuilder.InvalidArgument(
                    "waveform",
                    "Waveform timing must be the same when appending new data to the ChartCollectionAnalogWaveform.");
            }

            _analogWaveformChartCollectionHelper.Append(waveform);
            // The event carries the number of samples appended, not the resulting Count.
            OnDataChanged(new GraphCollectionChangedEventArgs(waveform.SampleCount));
        }

        /// <summary>
        /// Provides a string representation of this object.
        /// </summary>
        /// <returns>A string that contains this class' name, capacity and count.</returns>
        public override string ToString()
        {
            return "{0}: Capacity={1}, Count={2}"
                .FormatWithCurrentCulture(GetType().GetDisplayName(), Capacity, Count);
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        public void Clear()
        {
            // Raises DataChanged only when a helper existed, so clearing a collection that never
            // received data is silent.
            if (_analogWaveformChartCollectionHelper != null)
            {
                _analogWaveformChartCollectionHelper.Clear();
                // Dropping the helper lets the next Append choose a new timing type. MarkIndexData
                // and Capacity are kept.
                _analogWaveformChartCollectionHelper = null;
                OnDataChanged(GraphCollectionChangedEventArgs.None);
            }
        }

        /// <summary>
        /// Copies the contents of this data collection to the specified array.
        /// </summary>
        /// <param name="array">The destination array for this copy operation. This
        /// must be at least the same size as <see cref="Count"/>.</param>
        /// <param name="arrayIndex">The starting array index to start the copy operation.</param>
        public void CopyTo(TData[] array, int arrayIndex)
        {
            if (_analogWaveformChartCollectionHelper != null)
            {
                _analogWaveformChartCollectionHelper.CopyTo(array, arrayIndex);
            }
            else
            {
                // With no helper, copying an empty array still applies Array.CopyTo's checks on
                // the destination and the index.
                Default<TData>.EmptyArray.CopyTo(array, arrayIndex);
            }
        }

        /// <summary> Clones this instance. </summary>
        /// <returns> A clone of this instance. </returns>
        public ChartCollectionAnalogWaveform<TData> Clone()
        {
            // The helper's Clone copies its ChartCollection and its running total, so the clone
            // continues the same int index sequence on its own.
            var cloned = _analogWaveformChartCollectionHelper == null
                ? null
                : _analogWaveformChartCollectionHelper.Clone();
            // The constructor sets the capacity while the helper is still null, and the
            // initializer then assigns the fields directly. As a result no DataChanged is raised
            // on the new instance, and the event handlers are not carried over.
            return new ChartCollectionAnalogWaveform<TData>(Capacity)
            {
                _markIndexData = _markIndexData,
                _analogWaveformChartCollectionHelper = cloned
            };
        }

        /// <summary>
        /// Returns an enumerator that iterates through the data values in this collection.
        /// </summary>
        /// <returns>An enumerator over the data values.</returns>
        public IEnumerator<TData> GetEnumerator()
        {
            return _analogWaveformChartCollectionHelper == null
                ? Enumerable.Empty<TData>().GetEnumerator()
                : _analogWaveformChartCollectionHelper.GetEnumerator();
        }

        #endregion

        #region Private members

        /// <summary>
        /// The one trait used both to find the timing type and to decompose waveforms, so the two
        /// always agree.
        /// </summary>
        private static NamedValueTrait DecomposeOption
        {
            get { return BufferExtensions.AllowRelativeTimingTrait; }
        }

        /// <summary>
        /// Returns the type of the first dimension, which is the index or timing buffer; the second
        /// dimension holds TData.
        /// </summary>
        private static Type GetWaveformTimingType(AnalogWaveform<TData> waveform)
        {
            var dimensionTypes =
                _descriptor.GetDimensionDataTypes(waveform, DecomposeOption);

            return dimensionTypes[0];
        }

        private void OnDataChanged(GraphCollectionChangedEventArgs e)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null reference.
            var handler = DataChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region IGraphDataCollection Members

        /// <summary>
        /// Setting the value it already holds does nothing. A real change raises DataChanged
        /// because the buffers from GetDataBuffers will then carry different traits.
        /// </summary>
        bool? IGraphDataCollection.MarkIndexData
        {
            get
            {
                return _markIndexData;
            }

            set
            {
                if (_markIndexData != value)
                {
                    _markIndexData = value;
                    OnDataChanged(GraphCollectionChangedEventArgs.None);
                }
            }
        }

        /// <summary>
        /// Before any Append this reports int and TData; afterwards it reports the helper's TIndex
        /// and TData.
        /// </summary>
        ReadOnlyCollection<Type> IGraphDataCollection.GetDataTypes()
        {
            return _analogWaveformChartCollectionHelper == null
                ? _defaultDimensionDataTypes
                : _analogWaveformChartCollectionHelper.DataTypes;
        }

        [SuppressMessage(
            "Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Purpose of method is to create object.")]
        BufferCollection IGraphDataCollection.GetDataBuffers(Trait decomposeOption)
        {
            BufferCollection bufferCollection;
            if (_analogWaveformChartCollectionHelper != null)
            {
                bufferCollection =
                    _analogWaveformChartCollectionHelper.GetDataBuffers(decomposeOption, _markIndexData);
            }
            else
            {
                // With no data, an empty int interval buffer and an empty signal buffer are
                // returned, so callers always receive an index buffer and a signal buffer.
                var indexData =
                    SequenceBufferPool.CreateIntervalBuffer(0, Unit.None, 0, 1);

                var signalData = BufferPool.GetEmptyBuffer<TData>();
                bufferCollection = new BufferCollection(indexData, signalData);

                // An explicit MarkIndexData takes precedence. Only when it is null does the
                // caller's decompose option decide whether the index buffer gets IndexBufferTrait.
                if (_markIndexData ?? decomposeOption.Contains(IndexBufferTrait.Instance))
                {
                    indexData.Traits.Add(IndexBufferTrait.Instance);
                }
            }

            return bufferCollection;
        }

        void IGraphDataCollection.LoadDataBuffers(IList<IBuffer> dimensionValues)
        {
            // Input is checked against int and TData, whatever timing the helper already holds.
            // The composed waveform then passes through Append, which checks it again against the
            // helper's timing type.
            GuardExtensions.BufferTypesAndSizesMatch(
                DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(
                    dimensionValues, "dimensionValues"))),
                _defaultDimensionDataTypes);

            var waveform = _descriptor.Compose(dimensionValues, null);
            Append(waveform);
        }

        #endregion

        bool ICollection<TData>.IsReadOnly
        {
            get { return false; }
        }

        TData IList<TData>.this[int index]
        {
            get
            {
                return this[index];
            }

            set
            {
                // The list is append-only, so writes through IList are rejected.
                throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be modified, only appended.");
            }
        }

        /// <summary>
        /// A public Add that takes a waveform, together with IEnumerable, allows
        /// collection-initializer syntax. It is hidden from editor lists and does exactly what
        /// Append does.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Add(AnalogWaveform<TData> waveform)
        {
            Append(waveform);
        }

        /// <summary>
        /// Returns false when nothing has been appended; otherwise the helper runs a linear scan.
        /// </summary>
        bool ICollection<TData>.Contains(TData item)
        {
            return _analogWaveformChartCollectionHelper != null
                   && _analogWaveformChartCollectionHelper.Contains(item);
        }

        int IList<TData>.IndexOf(TData item)
        {
            return _analogWaveformChartCollectionHelper == null
                ? -1
                : _analogWaveformChartCollectionHelper.IndexOf(item);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Single samples are rejected; data enters only as whole waveforms through Append.
        /// </summary>
        void ICollection<TData>.Add(TData item)
        {
            throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform can only be modified with the Append call.");
        }

        void IList<TData>.Insert(int index, TData item)
        {
            throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be inserted into, only appended.");
        }

        bool ICollection<TData>.Remove(TData item)
        {
            throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be modified, only appended.");
        }

        void IList<TData>.RemoveAt(int index)
        {
            throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be modified, only appended.");
        }

        /// <summary>
        /// A non-generic view over the helper, so the outer class can hold one field whichever
        /// TIndex the first waveform chose.
        /// </summary>
        private interface IAnalogWaveformChartCollectionHelper : IList<TData>
        {
            int Capacity { get; set; }

            ReadOnlyCollection<Type> DataTypes { get; }

            void Append(AnalogWaveform<TData> newData);

            BufferCollection GetDataBuffers(
                Trait decomposeOption, bool? markIndexData);

            void LoadDataBuffers(IList<IBuffer> dimensionValues);

            IAnalogWaveformChartCollectionHelper Clone();
        }

        /// <summary>
        /// Wraps a ChartCollection keyed by TIndex and counts how many samples have been appended
        /// since creation or Clear.
        /// </summary>
        private sealed class AnalogWaveformChartCollectionHelper<TIndex> :
            IAnalogWaveformChartCollectionHelper
            where TIndex : IComparable<TIndex>
        {
            /// <summary>
            /// Computed once per closed helper type; helpers with int index types share the outer
            /// default list.
            /// </summary>
            private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
                 typeof(TIndex) == typeof(int)
                 ? _defaultDimensionDataTypes
                 : new Type[] { typeof(TIndex), typeof(TData) }.ToReadOnlyCollection();

            private readonly ChartCollection<TIndex, TData> _dataCollection;
            /// <summary>
            /// Counts every sample appended since creation or Clear, not the number stored. It can
            /// exceed the stored count, which CreateIndexData relies on, and it supplies the next
            /// int index.
            /// </summary>
            private int _runningTotal;

            public AnalogWaveformChartCollectionHelper(int capacity)
                : this(new ChartCollection<TIndex, TData>(capacity))
            {
            }

            /// <summary>
            /// Private so that Clone can wrap a ChartCollection that has already been cloned.
            /// </summary>
            private AnalogWaveformChartCollectionHelper(ChartCollection<TIndex, TData> dataCollection)
            {
                _dataCollection = dataCollection;
            }

            public int Capacity
            {
                get
                {
                    return _dataCollection.Capacity;
                }

                set
                {
                    _dataCollection.Capacity = value;
                }
            }

            public void Clear()
            {
                _dataCollection.Clear();
                // Resetting the total makes int indices start again at zero.
                _runningTotal = 0;
            }

            public IAnalogWaveformChartCollectionHelper Clone()
            {
                return new AnalogWaveformChartCollectionHelper<TIndex>(_dataCollection.Clone())
                {
                    _runningTotal = _runningTotal
                };
            }

            [SuppressMessage(
                "Microsoft.Design", "SA1503:Braces must not be omitted",
                Justification = "Moving to roslyn")]
            public void Append(AnalogWaveform<TData> newData)
            {
                // buffers[0] holds the index data of type TIndex and buffers[1] holds the signal
                // values.
                var buffers = _descriptor.Decompose(newData, DecomposeOption);
                // All three buffers are disposed when the append returns. The interval buffer has
                // the index buffer's length and starts at _runningTotal: with 1000 samples already
                // appended, a 50-sample waveform gets indices 1000 to 1049.
                using (var signalData = buffers[1].AssertType<Buffer<TData>>())
                using (var indexData = buffers[0].AssertType<Buffer<TIndex>>())
                using (var zeroBasedIndex = SequenceBufferPool.CreateIntervalBuffer(
                    indexData.Size, Unit.None, _runningTotal, 1))
                {
                    // For int timing, the waveform's own indices are replaced by that running
                    // sequence, so each append continues where the previous one ended. Other index
                    // types are passed on as the waveform gives them.
                    var indexDataCast = typeof(TIndex) == typeof(int)
                                        ? zeroBasedIndex.AssertType<Buffer<TIndex>>()
                                        : indexData;
                    _dataCollection.AppendWithMonotonicIndexValidation(indexDataCast, signalData);
                    // Advances by the signal length, so the example above leaves the total at
                    // 1050.
                    _runningTotal += signalData.Size;
                }
            }

            public ReadOnlyCollection<Type> DataTypes
            {
                get
                {
                    return _dimensionDataTypes;
                }
            }

            public BufferCollection GetDataBuffers(
                Trait decomposeOption, bool? markIndexData)
            {
                var dataCollection = _dataCollection;
                var asIGraph = (IGraphDataCollection)dataCollection;
                // The mark setting is pushed into the ChartCollection before every request,
                // because the outer value can change between calls.
                asIGraph.MarkIndexData = markIndexData;
                var bufferCollection = asIGraph.GetDataBuffers(decomposeOption);

                // When the caller asks for an index buffer, non-int timing values are replaced by
                // integer sample numbers.
                if (decomposeOption.Contains(IndexBufferTrait.Instance) &&
                    typeof(TIndex) != typeof(int))
                {
                    IBuffer[] buffers;
                    // The original collection is disposed at the end of this block, so the
                    // remaining buffers are taken through GetReadable before that happens.
                    using (bufferCollection)
                    {
                        buffers = new IBuffer[bufferCollection.Count];
                        buffers[0] = CreateIndexData();
                        for (int i = 1; i < buffers.Length; i++)
                        {
                            buffers[i] = bufferCollection[i].GetReadable();
                        }

                        // Null or true marks the new index buffer; only an explicit false leaves
                        // it unmarked.
                        if (markIndexData != false)
                        {
                            buffers[0].Traits.Add(IndexBufferTrait.Instance);
                        }
                    }

                    bufferCollection = new BufferCollection(buffers);
                }

                return bufferCollection;
            }

            public void LoadDataBuffers(IList<IBuffer> dimensionValues)
            {
                var dataCollection = _dataCollection;
                var asIGraph = (IGraphDataCollection)dataCollection;
                asIGraph.LoadDataBuffers(dimensionValues);
            }

            public int Count
            {
                get { return _dataCollection.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public TData this[int index]
            {
                get
                {
                    // Returns only the Value part of the stored point and hides the TIndex key.
                    return _dataCollection[index].Value;
                }

                set
                {
                    throw ExceptionBuilder.NotSupported(
                        "ChartCollectionAnalogWaveform cannot be modified, only appended.");
                }
            }

            public bool Contains(TData item)
            {
                return IndexOf(item) >= 0;
            }

            public void CopyTo(TData[] array, int arrayIndex)
            {
                // Count is read once, so the size check and the loop use the same length.
                var itemsToCopy = Count;
                DalneLix.NotNull(DalneLix.GuardParam(array, "array"));
                DalneLix.CopyToSufficientSize(
                    DalneLix.NonNegative(DalneLix.GuardParam(arrayIndex, "arrayIndex")),
                    array.Length,
                    itemsToCopy,
                    "Destination size and index must be large enough to hold all copied elements.");

                for (int i = 0; i < itemsToCopy; i++)
                {
                    array[arrayIndex + i] = this[i];
                }
            }

            public int IndexOf(TData item)
            {
                // Linear scan using TData.Equals that returns the index of the first match, or -1
                // if there is none.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Equals(item))
                    {
                        return i;
                    }
                }

                return -1;
            }

            public IEnumerator<TData> GetEnumerator()
            {
                // Each value is read through the indexer, and Count is checked again on every
                // step.
                for (int i = 0; i < Count; i++)
                {
                    yield return this[i];
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(TData item)
            {
                throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform can only be modified with the Append call.");
            }

            public void Insert(int index, TData item)
            {
                throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be inserted into, only appended.");
            }

            public bool Remove(TData item)
            {
                throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be modified, only appended.");
            }

            public void RemoveAt(int index)
            {
                throw ExceptionBuilder.NotSupported("ChartCollectionAnalogWaveform cannot be modified, only appended.");
            }

            [SuppressMessage(
                "Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
                Justification = "Purpose of method is to create object.")]
            private Buffer<int> CreateIndexData()
            {
                // The number of points the ChartCollection still holds, used as the size of the
                // index window.
                var capacity = _dataCollection.Count;
                int offset;
                int size;
                // When more samples were appended than are stored, the window ends at the last
                // appended sample: with 1500 appended and 1024 stored, the offset is 476 and the
                // indices run from 476 to 1499. Otherwise, for example with 300 appended and 300
                // stored, the indices run from 0 to 299.
                if (_runningTotal >= capacity)
                {
                    offset = _runningTotal - capacity;
                    size = capacity;
                }
                else
                {
                    offset = 0;
                    size = _runningTotal;
                }

                var indexData =
                    SequenceBufferPool.CreateIntervalBuffer(size, Unit.None, offset, 1);
                return indexData;
            }
        }
    }
}
