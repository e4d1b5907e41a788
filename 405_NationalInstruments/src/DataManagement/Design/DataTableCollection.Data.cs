using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Implementation of an ITypedList from a data enumeration
    /// </summary>
    public partial class DataDepotTableCollection : IList, ITypedList
    {
        /// <summary>
        /// Fixed at construction. The table never grows or shrinks afterwards, which is why the
        /// mutating IList members are not supported.
        /// </summary>
        private readonly int _count;
        private readonly PropertyDescriptorCollection _headerDescriptors;

        /// <summary>
        /// Number of rows holding waveform metadata
        /// </summary>
        public const int RowsOfWaveformMetadata = 4;

        /// <summary>
        /// Data object associated with the collection
        /// </summary>
        public object Data { get; protected set; }

        /// <summary>
        /// Initializes an instance of DataDepotTableCollection
        /// </summary>
        /// <param name="data">data object to present in a table</param>
        /// <param name="oneBasedTable">specifies if the indices will be 1 based or 0 based</param>
        public DataDepotTableCollection(object data, bool oneBasedTable)
        {
            Data = data;
            // When no enumerator supports the data, _count stays 0 and _headerDescriptors stays
            // null. The table then shows no rows and GetItemProperties returns null.
            var dataEnumerator = DataEnumeratorFactory.GetDataEnumerator(data, oneBasedTable);
            if (dataEnumerator != null)
            {
                _count = dataEnumerator.NumberOfRows;
                _headerDescriptors = CreateColumnHeaderDescriptors(dataEnumerator.TableHeaders, oneBasedTable);
            }
        }

        /// <summary>
        /// Allows specific header descriptors and total row count to be provided manually
        /// </summary>
        /// <param name="data">data object to present in a table</param>
        /// <param name="headerNames">header names to use</param>
        /// <param name="rowCount">count of total rows</param>
        /// <param name="oneBasedTable">specifies if the indices will be 1 based or 0 based</param>
        protected DataDepotTableCollection(object data, IEnumerable<string> headerNames, int rowCount, bool oneBasedTable)
        {
            Data = data;
            // Unlike the public constructor, this trusts the caller's row count instead of asking
            // an enumerator, so a derived table can show a different number of rows than the data
            // holds.
            _headerDescriptors = CreateColumnHeaderDescriptors(headerNames, oneBasedTable);
            _count = rowCount;
        }

        private static PropertyDescriptorCollection CreateColumnHeaderDescriptors(IEnumerable<string> headerNames,
            bool oneBasedTable)
        {
            var propertyDescriptors = new List<PropertyDescriptor>();

            // Column position becomes the descriptor index that GetValue later uses to pick the
            // cell. Header order must therefore match the enumerator's column order.
            int ind = 0;
            foreach (var columnHeader in headerNames)
            {
                propertyDescriptors.Add(new DataTablePropertyDescriptor(columnHeader, ind, typeof(string), oneBasedTable));
                ind++;
            }

            return new PropertyDescriptorCollection(propertyDescriptors.ToArray());
        }

        /// <summary>
        /// Returns an IEnumerable representing the row at the index
        /// </summary>
        /// <param name="index">index of the row</param>
        /// <returns>one element from the IEnumerator</returns>
        public virtual object this[int index]
        {
            get
            {
                // Out-of-range reads return null instead of throwing. Because of this, the
                // enumerator's IndexOutOfRangeException catch never fires through this path.
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                // Every row shares the same backing data and is told apart only by its index. The
                // offset is 0 because this table is not vertical.
                return CreateRowDescriptor(index, Data, 0);
            }
            set => throw new System.NotImplementedException();
        }

        /// <summary>
        /// Allows desendant classes to specify custom row descriptor objects as necessary
        /// </summary>
        /// <param name="index">index of the row</param>
        /// <param name="data">back data duplicated for each row</param>
        /// <param name="columnOffset">singular row and multiple column table offset (e.g. vertical tables)</param>
        /// <returns>descriptor for the row</returns>
        protected object CreateRowDescriptor(int index, object data, int columnOffset)
        {
            return new DataTableRowDescriptor(index, data, columnOffset);
        }

        #region ITypedList Members

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Standard interface implementation")]
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Standard interface implementation")]
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The data grid builds its columns from these descriptors. A null value here means no
            // columns.
            return _headerDescriptors;
        }

        #endregion

        #region IEnumerable Members

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Currently there are no intermediate classes")]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // A new enumerator is returned for each call, so concurrent enumerations don't share
            // position.
            return new DataTableEnumerator(this);
        }

        #endregion

        #region ICollection Members

        /// <inheritdoc />
        public int Count => _count;

        /// <inheritdoc />
        public void CopyTo(System.Array array, int index)
        {
        }

        /// <inheritdoc />
        public object SyncRoot => null;

        /// <inheritdoc />
        public bool IsSynchronized => false;

        #endregion

        #region IList Members

        /// <summary>
        /// This uses the row's stored index, so any descriptor built for a row index maps back to
        /// that index even if it came from another collection.
        /// </summary>
        int IList.IndexOf(object value)
        {
            var rowDescriptor = value as DataTableRowDescriptor;
            if (rowDescriptor == null)
            {
                return -1;
            }

            return rowDescriptor.RowIndex;
        }

        int IList.Add(object value)
        {
            throw new System.NotImplementedException();
        }

        bool IList.Contains(object value)
        {
            throw new System.NotImplementedException();
        }

        void IList.Clear()
        {
            throw new System.NotImplementedException();
        }

        void IList.Insert(int index, object value)
        {
            throw new System.NotImplementedException();
        }

        void IList.Remove(object value)
        {
            throw new System.NotImplementedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new System.NotImplementedException();
        }

        bool IList.IsReadOnly => true;

        bool IList.IsFixedSize => true;

        #endregion

        #region IEnumerator class implementation

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Major Breaking Change to fix")]
        private class DataTableEnumerator : IEnumerator
        {
            private readonly DataDepotTableCollection _list;
            /// <summary>
            /// Starts before the first row, following the IEnumerator convention that MoveNext must
            /// be called first.
            /// </summary>
            private int _position = -1;

            /// <summary>
            /// Initializes an instance of DataTableEnumerator
            /// </summary>
            /// <param name="list">list with the data for enumeration</param>
            public DataTableEnumerator(DataDepotTableCollection list)
            {
                _list = list;
            }

            /// <summary>
            /// Moves to the next element
            /// </summary>
            /// <returns>True if the move was valid, False if beyond the end of the data source</returns>
            public bool MoveNext()
            {
                _position++;
                // Count is read on each step. It is readonly, so the bound cannot change during
                // enumeration.
                return _position < _list.Count;
            }

            /// <summary>
            /// Resets the enumerator back ot the beggining of the data source
            /// </summary>
            public void Reset()
            {
                _position = -1;
            }

            object IEnumerator.Current
            {
                get
                {
                    try
                    {
                        return _list[_position];
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                        throw new System.InvalidOperationException();
                    }
                }
            }
        }
        #endregion
    }
}
