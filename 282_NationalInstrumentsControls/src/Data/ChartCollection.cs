using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Provides a circular buffer that provides seamless support for indices in graph and chart controls.
    /// </summary>
    /// <typeparam name="TIndexData">The data type of the X-axis values of the collection. This type parameter must implement<see cref="IComparable{TIndexData}"/>.</typeparam>
    /// <typeparam name="TSampleData">The data type of the Y-axis values of the collection.</typeparam>
    [DebuggerTypeProxy(typeof(CollectionDebugView))]
    [DataTypeDescriptor(typeof(GraphDataCollectionDescriptor<>))]
    public class ChartCollection<TIndexData, TSampleData> : IList<Sample<TIndexData, TSampleData>>, IGraphDataCollection 
        where TIndexData : IComparable<TIndexData>
    {
        /// <summary>
        /// This capacity is used when none is given, and the documentation promises 1024.
        /// </summary>
        private const int DefaultCapacity = 1024;
        /// <summary>
        /// Both stores always get the same capacity and the same sequence of adds, so position i in
        /// one matches position i in the other.
        /// </summary>
        private readonly ChartDataStore<TIndexData> _indexDataStore;        
        private readonly ChartDataStore<TSampleData> _sampleDataStore;
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes =
            new[] { typeof(TIndexData), typeof(TSampleData) }.ToReadOnlyCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCollection{TIndexData,TSampleData}"/> class with a capacity of 1024.
        /// </summary>
        public ChartCollection()
            : this(DefaultCapacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCollection{TIndexData,TSampleData}"/> class
        /// with the specified capacity.
        /// </summary>
        /// <param name="capacity">The initial number of elements the collection can contain.</param>
        public ChartCollection(int capacity)
        {
            _sampleDataStore = new ChartDataStore<TSampleData>(capacity);
            _indexDataStore = new ChartDataStore<TIndexData>(capacity);
        }

        /// <summary>
        /// Occurs when the data has changed.
        /// </summary>
        public event EventHandler<GraphCollectionChangedEventArgs> DataChanged;

        /// <summary>
        /// Gets the number of the elements contained in the <see cref="ChartCollection{TIndexData,TSampleData}"/>.
        /// </summary>
        /// <returns>The number of elements contained in the <see cref="ChartCollection{TIndexData,TSampleData}"/> instance.</returns>
        public int Count
        {
            get { return _sampleDataStore.Size; }
        }

        /// <summary>
        /// Gets or sets the maximum number of data points in the <see cref="ChartCollection{TIndexData,TData}"/>.
        /// </summary>
        /// <value>The maximum number of data points in the <see cref="ChartCollection{TIndexData,TData}"/>.</value>
        public int Capacity
        {
            get { return _sampleDataStore.Capacity; }
            set
            {
                // A capacity of zero or less is rejected, because the stores' modulo indexing
                // needs a positive length.
                value.GuardParam("value").GreaterThanZero();
                if (_sampleDataStore.Capacity != value)
                {
                    // Both stores are resized, and only after that are both invalidated, so they
                    // are never seen with different capacities.
                    _sampleDataStore.UpdateCapacity(value);
                    _indexDataStore.UpdateCapacity(value);

                    _sampleDataStore.InvalidateDataStore();
                    _indexDataStore.InvalidateDataStore();
                }
            }
        }

        /// <summary>
        /// Provides a string representation of the object to use for debugging and inspection purposes.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            return "{0}: Capacity={1}, Count={2}".FormatWithCurrentCulture(GetType().GetDisplayName(), Capacity, Count);
        }

        /// <summary>
        /// Appends the specified index and value to the collection and raises the DataChanged event.
        /// </summary>
        /// <param name="index">The first dimension value to append to the collection.</param>
        /// <param name="value">The second dimension value to append to the collection.</param>
        public void Append(TIndexData index, TSampleData value)
        {
            // The index is checked inside AddElement before either store is touched. A decreasing
            // index throws and nothing is written.
            AddElement(index, value);
            _sampleDataStore.InvalidateDataStore();
            _indexDataStore.InvalidateDataStore();
            OnDataChanged(new GraphCollectionChangedEventArgs(1));
        }

        /// <summary>
        /// Appends the specified lists of index values and data values to the collection and raises the DataChanged event.
        /// </summary>
        /// <param name="indices">A list of values for the first dimension to add to the collection.</param>
        /// <param name="values">A list of values for the second dimension to add to the collection.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "indices", Justification = "Matches existing naming convention.")]
        public void Append(IList<TIndexData> indices, IList<TSampleData> values)
        {
            indices.GuardParam("indices").NotNull();
            values.GuardParam("values")
                .NotNull()
                .Satisfies(indices.Count == values.Count, "Collections must contain the same number of elements.");

            // Each element is checked as it is appended. If one fails partway, the elements before
            // it stay, and they are neither invalidated nor announced.
            var count = values.Count;
            // An empty pair of lists raises no event and invalidates nothing.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    AddElement(indices[i], values[i]);
                }

                _sampleDataStore.InvalidateDataStore();
                _indexDataStore.InvalidateDataStore();
                OnDataChanged(new GraphCollectionChangedEventArgs(count));
            }
        }
        
        /// <summary>
        /// The index order check is skipped here. Callers must supply indexes that do not decrease
        /// and that follow the current last index, or IndexOf and the StreamIncreasing trait will
        /// be wrong.
        /// </summary>
        internal void AppendWithoutIndexValidation(IList<TIndexData> indices, IList<TSampleData> values)
        {
            indices.GuardParam("indices").NotNull();
            values.GuardParam("values")
                .NotNull()
                .Satisfies(indices.Count == values.Count, "Collections must contain the same number of elements.");

            var count = values.Count;
            if (count > 0)
            {
                // Both stores take the same bulk add, so they wrap at the same positions.
                _sampleDataStore.AddValues(values);
                _indexDataStore.AddValues(indices);

                _sampleDataStore.InvalidateDataStore();
                _indexDataStore.InvalidateDataStore();
                OnDataChanged(new GraphCollectionChangedEventArgs(count));
            }
        }

        /// <summary>
        /// Removes all items from the <see cref="ChartCollection{TIndexData,TSampleData}"/> and raises the Data Changed event.
        /// </summary>
        public void Clear()
        {
            // The stores are cleared, but they are not invalidated a second time here. Clear
            // already invalidates each store.
            _indexDataStore.Clear();
            _sampleDataStore.Clear();
            // A count of 0 in the event means a reset rather than an append.
            OnDataChanged(new GraphCollectionChangedEventArgs(0));
        }

        /// <summary>
        /// Gets or sets the <see cref="Sample{T1,T2}"/> at the specified index.
        /// </summary>
        /// <value>The <see cref="Sample{T1,T2}"/> at the specified index.</value>
        public Sample<TIndexData, TSampleData> this[int index]
        {
            get
            {
                // The index is checked against Count, because the store indexer would wrap and
                // return stale slots for indexes past the end.
                index.GuardParam("index").IndexInRange(Count);
                return new Sample<TIndexData, TSampleData>(_indexDataStore[index], _sampleDataStore[index]);
            }
        }

        /// <summary>
        /// Raises the <see cref="DataChanged"/> event.
        /// </summary>
        /// <param name="e">Contains information about the event.</param>
        protected virtual void OnDataChanged(GraphCollectionChangedEventArgs e)
        {
            // No handler means nothing happens. The handler runs on the calling thread.
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        #region IGraphDataCollection Members

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        ReadOnlyCollection<Type> IGraphDataCollection.GetDataTypes()
        {
            return _dimensionDataTypes;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        IBuffer[] IGraphDataCollection.GetDataBuffers(Trait decomposeOption)
        {
            // Slot 0 holds the indexes and slot 1 holds the samples, the same order as
            // _dimensionDataTypes.
            IBuffer[] values = new IBuffer[2];
            values[0] = ChartBufferPool.CreateChartBuffer(_indexDataStore, Unit.None);
            values[1] = ChartBufferPool.CreateChartBuffer(_sampleDataStore, Unit.None);
            
            // This is marked because appends enforce that indexes do not decrease. Only the index
            // buffer carries the trait.
            values[0].Traits.Add(MonotonicityTrait.StreamIncreasing);
            return values;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void IGraphDataCollection.LoadDataBuffers(IList<IBuffer> dimensionValues)
        {
            dimensionValues
                .GuardParam("dimensionValues")
                .NotNull()
                .NoNullElements()
                .BufferTypesAndSizesMatch(_dimensionDataTypes);

            // The buffers are expected in the same order that GetDataBuffers produces them:
            // indexes first, then samples.
            var indices = dimensionValues[0].AssertType<Buffer<TIndexData>>();
            var samples = dimensionValues[1].AssertType<Buffer<TSampleData>>();

            // This goes through the checked Append, so loaded indexes must also continue the
            // increasing order.
            Append(indices, samples);
        }
        #endregion

        #region IList<Sample<TIndexValueType,TSampleValueType>> Members

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        int IList<Sample<TIndexData, TSampleData>>.IndexOf(Sample<TIndexData, TSampleData> item)
        {
            int? foundIndex = null;
            var comparer = Default<TIndexData>.Comparer;
            // The search runs from oldest to newest and stops at the first match.
            for (int i = 0; foundIndex == null && i < Count; i++)
            {
                Sample<TIndexData, TSampleData> itemInList = this[i];
                if (itemInList.Equals(item))
                {
                    foundIndex = i;
                }
                else if (comparer.Compare(itemInList.Index, item.Index) > 0)
                {
                    // This collection is guaranteed to be ordered by index, so as soon
                    // as we find one where the item in list is greater than item, we know
                    // that item has to be less than all items after, so we can skip the 
                    // remainder of the search.
                    break;
                }
            }

            return foundIndex.HasValue ? foundIndex.Value : -1;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void IList<Sample<TIndexData, TSampleData>>.Insert(int index, Sample<TIndexData, TSampleData> item)
        {
            // Inserting could break the increasing index order, so only appending is allowed.
            throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be inserted into, only appended");
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void IList<Sample<TIndexData, TSampleData>>.RemoveAt(int index)
        {
            throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended");
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        Sample<TIndexData, TSampleData> IList<Sample<TIndexData, TSampleData>>.this[int index]
        {
            get { return this[index]; }
            set { throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended"); }
        }

        #endregion

        #region ICollection<Sample<TIndexValueType,TSampleValueType>> Members

        /// <summary>
        /// Appends the specified index and sample value to the collection.
        /// </summary>
        /// <param name="index">The index value to append to the collection.</param>
        /// <param name="value">The value to append to the collection.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Add(TIndexData index, TSampleData value)
        {
            Append(index, value);
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void ICollection<Sample<TIndexData, TSampleData>>.Add(Sample<TIndexData, TSampleData> item)
        {
            Append(item.Index, item.Value);
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<Sample<TIndexData, TSampleData>>.Contains(Sample<TIndexData, TSampleData> item)
        {
            // This uses IndexOf, so it also stops early once the indexes pass item.Index.
            return this.IndexOf(item) >= 0;
        }

        /// <summary>
        /// Copies the elements of the <see cref="ChartCollection{TIndexData,TSampleData}"/> to an 
        /// array, starting at a particular index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of 
        /// the elements copied from <see cref="ChartCollection{TIndexData,TSampleData}"/>. The <see cref="Array"/> 
        /// must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Sample<TIndexData, TSampleData>[] array, int arrayIndex)
        {
            // Count is read once, so the size check and the copy loop use the same value.
            var count = Count;
            array.GuardParam("array").NotNull();
            arrayIndex.GuardParam("arrayIndex")
                .NonNegative()
                .CopyToSufficientSize(array.Length, count, "Destination size and index must be large enough to hold all copied elements.");
            
            for (int i = 0; i < count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<Sample<TIndexData, TSampleData>>.IsReadOnly
        {
            // This reports false even though Remove and Insert throw, because appending through
            // Add is allowed.
            get { return false; }
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<Sample<TIndexData, TSampleData>>.Remove(Sample<TIndexData, TSampleData> item)
        {
            throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended");
        }

        #endregion

        #region IEnumerable<Sample<TIndexValueType,TSampleValueType>> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="IEnumerator{T}"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<Sample<TIndexData, TSampleData>> GetEnumerator()
        {
            // Count is read on each pass. Appends made during enumeration are included, and
            // wrapping can shift which samples are returned.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        internal void CheckIndexValidity(TIndexData index)
        {
            // On an empty collection the new index is compared with itself, so the first value
            // always passes.
            int count = Count - 1;
            var previousValue = count >= 0 ? _indexDataStore[count] : index;
            // Equal indexes are allowed, so the order only has to be non-decreasing. For example,
            // 1, 2, 2, 3 is valid.
            bool valid = Default<TIndexData>.Comparer.Compare(index, previousValue) >= 0;
            index.GuardParam("index").IsInRange(valid, "Index values must be increasing.");
        }

        private void AddElement(TIndexData index, TSampleData value)
        {
            CheckIndexValidity(index);

            // The order check has already passed, so both stores are written together and stay the
            // same size.
            _sampleDataStore.Add(value);
            _indexDataStore.Add(index);
        }
    }
}
