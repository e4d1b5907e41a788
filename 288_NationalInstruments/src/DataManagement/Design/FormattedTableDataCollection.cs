using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the rows of the data table viewer. The table control reads it as a list of rows
    // and its columns through ITypedList, so a cell is the text of one value, formatted in the current culture. A value
    // is laid out as the data enumerators lay it out for the CSV export (DataEnumeratorFactory: arrays with the first
    // dimension across the columns, waveforms as time and value columns under four header rows); a range table
    // (RangeDataTableCollection) gives its column names and row count and builds its rows from column-major data.

    /// <summary>
    /// A read-only list of table rows whose cells hold formatted values.
    /// </summary>
    public class FormattedTableDataCollection : IList, ITypedList
    {
        private readonly Func<object, string> _getFormattedValue;
        private readonly IDataEnumerator _enumerator;
        private readonly PropertyDescriptorCollection _columns;
        private readonly int _rowCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedTableDataCollection"/> class over a value.
        /// </summary>
        /// <param name="data">The value shown.</param>
        /// <param name="isOneBasedMode">Whether the column headers count from one.</param>
        public FormattedTableDataCollection(object data, bool isOneBasedMode)
            : this(data, isOneBasedMode, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedTableDataCollection"/> class over a value.
        /// </summary>
        /// <param name="data">The value shown.</param>
        /// <param name="isOneBasedMode">Whether the column headers count from one.</param>
        /// <param name="getFormattedValue">Formats an element of an array value, or null for its text in the current culture.</param>
        public FormattedTableDataCollection(object data, bool isOneBasedMode, Func<object, string> getFormattedValue)
        {
            Data = data;
            IsOneBasedMode = isOneBasedMode;
            _getFormattedValue = getFormattedValue;
            _enumerator = data == null ? null : DataEnumeratorFactory.GetDataEnumerator(data, isOneBasedMode);
            _rowCount = _enumerator?.NumberOfRows ?? 0;
            _columns = CreateColumns(_enumerator?.TableHeaders ?? Enumerable.Empty<string>());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattedTableDataCollection"/> class with its columns and row count.
        /// </summary>
        /// <param name="data">The column-major data (a list of columns), or null.</param>
        /// <param name="headerNames">The names of the columns.</param>
        /// <param name="rowCount">The number of rows.</param>
        /// <param name="isOneBasedMode">Whether the rows count from one.</param>
        protected FormattedTableDataCollection(object data, IEnumerable<string> headerNames, int rowCount, bool isOneBasedMode)
        {
            Data = data;
            IsOneBasedMode = isOneBasedMode;
            _rowCount = rowCount;
            _columns = CreateColumns(headerNames);
        }

        /// <summary>Gets whether the table counts from one.</summary>
        public bool IsOneBasedMode { get; }

        /// <summary>Gets or sets the data of the table.</summary>
        protected object Data { get; set; }

        /// <summary>Gets the number of columns.</summary>
        public int ColumnCount => _columns.Count;

        /// <summary>Gets the number of rows.</summary>
        public int Count => _rowCount;

        /// <summary>
        /// Gets the row at the index: an array of the cells' texts, one a column.
        /// </summary>
        /// <param name="index">The row index.</param>
        public virtual object this[int index]
        {
            get
            {
                if (index < 0 || index >= _rowCount)
                {
                    return null;
                }
                if (_enumerator == null)
                {
                    return CreateRowDescriptor(index, Data, 0);
                }
                var row = new string[ColumnCount];
                var array = Data as Array;
                for (int column = 0; column < row.Length; column++)
                {
                    row[column] = _getFormattedValue != null && array != null && array.Rank <= 2
                        ? _getFormattedValue(array.Rank == 1 ? array.GetValue(index) : array.GetValue(column, index))
                        : _enumerator.GetDataForCell(index, column);
                }
                return row;
            }
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Creates a row from column-major data: the cell of each column at the row index, the first of them in the column at
        /// <paramref name="columnOffset"/>; the other cells stay empty.
        /// </summary>
        /// <param name="rowIndex">The index of the row in the columns.</param>
        /// <param name="columns">The columns (a list of lists).</param>
        /// <param name="columnOffset">The table column of the first column.</param>
        /// <returns>The row.</returns>
        protected object CreateRowDescriptor(int rowIndex, object columns, int columnOffset)
        {
            var row = new string[ColumnCount];
            var columnList = columns as IList;
            for (int i = 0; columnList != null && i < columnList.Count; i++)
            {
                var column = columnList[i] as IList;
                int tableColumn = columnOffset + i;
                if (column != null && tableColumn >= 0 && tableColumn < row.Length && rowIndex >= 0 && rowIndex < column.Count)
                {
                    row[tableColumn] = FormatValue(column[rowIndex]);
                }
            }
            return row;
        }

        private string FormatValue(object value)
        {
            if (value is string text)
            {
                return text;
            }
            return _getFormattedValue != null ? _getFormattedValue(value) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static PropertyDescriptorCollection CreateColumns(IEnumerable<string> headerNames)
        {
            return new PropertyDescriptorCollection(headerNames.Select((name, index) => (PropertyDescriptor)new ColumnDescriptor(name, index)).ToArray());
        }

        #region ITypedList

        /// <inheritdoc />
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _columns;

        /// <inheritdoc />
        public string GetListName(PropertyDescriptor[] listAccessors) => string.Empty;

        #endregion

        #region IList

        /// <inheritdoc />
        public bool IsReadOnly => true;

        /// <inheritdoc />
        public bool IsFixedSize => true;

        /// <inheritdoc />
        public object SyncRoot => this;

        /// <inheritdoc />
        public bool IsSynchronized => false;

        /// <inheritdoc />
        public int Add(object value) => throw new NotSupportedException();

        /// <inheritdoc />
        public void Clear() => throw new NotSupportedException();

        /// <inheritdoc />
        public void Insert(int index, object value) => throw new NotSupportedException();

        /// <inheritdoc />
        public void Remove(object value) => throw new NotSupportedException();

        /// <inheritdoc />
        public void RemoveAt(int index) => throw new NotSupportedException();

        /// <inheritdoc />
        public bool Contains(object value) => IndexOf(value) >= 0;

        /// <inheritdoc />
        public int IndexOf(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ReferenceEquals(this[i], value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <inheritdoc />
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], index + i);
            }
        }

        /// <inheritdoc />
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion

        /// <summary>
        /// A column of the table: reads the cell at its index from a row.
        /// </summary>
        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly int _index;

            public ColumnDescriptor(string name, int index)
                : base(string.IsNullOrEmpty(name) ? index.ToString(CultureInfo.InvariantCulture) : name, null)
            {
                _index = index;
            }

            public override Type ComponentType => typeof(string[]);

            public override bool IsReadOnly => true;

            public override Type PropertyType => typeof(string);

            public override bool CanResetValue(object component) => false;

            public override object GetValue(object component)
            {
                var row = component as string[];
                return row != null && _index < row.Length ? row[_index] : null;
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value) => throw new NotSupportedException();

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
