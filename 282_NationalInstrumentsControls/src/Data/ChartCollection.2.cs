using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Data-item collection for charts.
    /// </summary>
    /// <typeparam name="TSampleData">The type of the y-data.</typeparam>
    [DataTypeDescriptor(typeof(GraphDataCollectionDescriptor<>))]
    public class ChartCollection<TSampleData>
        : ChartCollection<int, TSampleData>, IList<TSampleData>
    {
        /// <summary>
        /// Constructs a new collection of chart data.
        /// </summary>
        public ChartCollection()
            : base()
        {
        }

        /// <summary>
        /// Constructs a new collection of chart data of the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The initial capacity of the collection.</param>
        public ChartCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Appends a value to the collection.
        /// </summary>
        /// <param name="value">The item to append to the collection.</param>
        public void Append(TSampleData value)
        {
            // Each appended sample gets the index after the last stored one, so indices stay
            // strictly increasing by one; an empty collection starts at 0.
            int index = GetNextIndexValue();
            Append(index, value);
        }

        /// <summary>
        /// Appends a collection of values to the collection.
        /// </summary>
        /// <param name="values">The list of items to append to the collection.</param>
        public void Append(IList<TSampleData> values)
        {
            // We know increment is guaranteed positive, we construct the index array given the sample data,
            // and call AppendWithoutIndexValidation directly.
            int[] indices = new int[values.Count];
            // The first new index is read once and then incremented locally, so a batch of three
            // values appended after index 9 gets indices 10, 11 and 12.
            int earliestIndex = GetNextIndexValue();
            for (int i = 0; i < values.Count; i++)
            {
                indices[i] = earliestIndex;
                earliestIndex++; // We don't check for overflow of Int32.MaxValue because handling that exception would preclude a
                                 // wave from ever updating again.  Since the ChartCollection is generic on the index, this is "safe."
                                 // If you decide to upgrade your code from ChartCollection<TY> to ChartCollection<TX, TY> with TX=Int32,
                                 // you are ensuring that it will never be possible to exhaust the data collection.  If TX is Int64/UInt64, we
                                 // doubt someone will exceed 9.22e18 data points.
            }

            // An empty list gives an empty index array, and nothing is added.
            AppendWithoutIndexValidation(indices, values);
        }

        /// <summary>
        /// Gets the sample value at the specified position in the collection.
        /// </summary>
        /// <param name="index">The position of the item to get.</param>
        /// <returns>The sample value at the specified position.</returns>
        public new TSampleData this[int index]
        {
            // This hides the base indexer and returns only the sample value, dropping the index
            // that was paired with it.
            get { return base[index].Value; }
        }

        #region IList<TSampleData> Overrides
        /// <summary>
        /// Implements the IList interface.
        /// </summary>
        /// <param name="index">The index of the item to get or set.</param>
        /// <returns>The item at the specified index.</returns>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        TSampleData IList<TSampleData>.this[int index]
        {
            get { return this[index]; }
            // Writing through IList is refused, because existing samples may only be appended to,
            // never replaced.
            set { throw ExceptionBuilder.NotSupported("ChartCollection cannot be modified, only appended"); }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        /// <value>Always returns <see langword="false"/>.</value>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<TSampleData>.IsReadOnly
        {
            // This reports false even though edits throw, because Add and Append still grow the
            // collection.
            get { return false; }
        }

        /// <summary>
        /// Appends a value to the collection.
        /// </summary>
        /// <param name="item">The item to append to the collection.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Add(TSampleData item)
        {
            // Add exists so that collection initializers and ICollection callers go through
            // Append, which assigns the next index.
            Append(item);
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<TSampleData>.Contains(TSampleData item)
        {
            // Membership is a linear search over the sample values that compares values only and
            // ignores indices.
            return ((IEnumerable<TSampleData>)this).IndexOf(item) >= 0;
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        int IList<TSampleData>.IndexOf(TSampleData item)
        {
            return ((IEnumerable<TSampleData>)this).IndexOf(item);
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void IList<TSampleData>.Insert(int index, TSampleData item)
        {
            // Insert is refused because placing an item mid-collection would break the increasing
            // index order.
            throw ExceptionBuilder.NotSupported("ChartCollection cannot be inserted into, only appended");
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        bool ICollection<TSampleData>.Remove(TSampleData item)
        {
            throw ExceptionBuilder.NotSupported("ChartCollection cannot be modified, only appended");
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Value is not customizable on derived types.")]
        void IList<TSampleData>.RemoveAt(int index)
        {
            throw ExceptionBuilder.NotSupported("ChartCollection cannot be modified, only appended");
        }
        #endregion

        #region ICollection<TSampleData> Members
        /// <summary>
        /// Copies all of the elements of the collection to the given array.
        /// </summary>
        /// <param name="array">The array to copy the elements to.</param>
        /// <param name="arrayIndex">The offset at which to start the copying operation.</param>
        public void CopyTo(TSampleData[] array, int arrayIndex)
        {
            int numberOfValues = Count;
            DalneLix.NotNull(DalneLix.GuardParam(array, "array"));
            DalneLix.CopyToSufficientSize(
                                              DalneLix.NonNegative(DalneLix.GuardParam(arrayIndex, "arrayIndex")),
                                              array.Length,
                                              numberOfValues,
                                              "Destination size and index must be large enough to hold all copied elements.");
            // The destination was checked beforehand to hold Count elements from arrayIndex
            // onward, so the writes here never run past the end.
            for (int i = 0; i < numberOfValues; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }
        #endregion

        #region IEnumerable<TSampleData> Members

        /// <summary>
        /// Creates an enumerator interface to allow for iterating through all items in this collection.
        /// </summary>
        /// <returns>An enumerable interface.</returns>
        IEnumerator<TSampleData> IEnumerable<TSampleData>.GetEnumerator()
        {
            // Count is read again on every pass, so samples appended while enumerating are also
            // yielded.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }
        #endregion

        private int GetNextIndexValue()
        {
            int lastItemIndex = Count - 1;
            // Indices come from the last item rather than from Count, so numbering continues from
            // whatever index the base collection last stored.
            return (lastItemIndex >= 0) ? (base[lastItemIndex].Index + 1) : 0;
        }
    }
}
