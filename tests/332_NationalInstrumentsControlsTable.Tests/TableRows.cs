/*
 * Test doubles for the table tests. Part stores one value per column and marks the writable
 * columns as editable. Observer turns each IDataObserver callback into one line of text.
 * PartsTable wires a ContentDataSource with three columns, fills it with Parts and then attaches
 * its Observer.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.Tests
{
    /// <summary>
    /// A row of the tests' tables: a value per column, and the columns whose values may be set.
    /// </summary>
    internal sealed class Part : RowContent
    {
        /// <summary>
        /// Values are keyed by column, and a column never given a value reads as null.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();
        /// <summary>
        /// Editability is fixed at construction from each column's IsReadOnly flag, and SetValue
        /// never changes it.
        /// </summary>
        private readonly HashSet<IDataColumn> _editable = new HashSet<IDataColumn>();

        /// <summary>
        /// If a column is listed twice, the later value overwrites the earlier one.
        /// </summary>
        public Part(params (IDataColumn Column, object Value)[] values)
        {
            foreach (var (column, value) in values)
            {
                _values[column] = value;
                if (!column.IsReadOnly)
                {
                    _editable.Add(column);
                }
            }
        }

        public override object GetValue(IDataColumn column) => _values.TryGetValue(column, out var value) ? value : null;

        public override bool IsEditable(IDataColumn column) => _editable.Contains(column);

        /// <summary>
        /// Returns whether the value actually changed. It returns false for a column that isn't
        /// editable or a value already equal by object.Equals, so setting 4 on a row holding 4
        /// counts as no change.
        /// </summary>
        public override bool SetValue(IDataColumn column, object newValue)
        {
            if (!IsEditable(column) || Equals(GetValue(column), newValue))
            {
                return false;
            }
            _values[column] = newValue;
            return true;
        }
    }

    /// <summary>
    /// Records what a data source tells its observers.
    /// </summary>
    internal sealed class Observer : IDataObserver<IRowContent>
    {
        /// <summary>
        /// Each callback appends one line, in call order, and the tests match those lines by exact
        /// text or by prefix.
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        public void ModelPropertyChanged(string propertyName) => Calls.Add("Property " + propertyName);
        public void RowPropertyChanged(IRowContent row, string propertyName) => Calls.Add("RowProperty " + propertyName);
        /// <summary>
        /// Records the row index, the column's display name and the change as old-&gt;new.
        /// </summary>
        public void RowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue) =>
            Calls.Add($"Value {index} {column.DisplayName} {oldValue}->{newValue}");
        public void RowsAdded(IRowContent[] addedRows, int[] indices) => Calls.Add("Added " + string.Join(",", indices));
        public void RowsRemoved(IRowContent[] removedRows, int[] indices) => Calls.Add("Removed " + string.Join(",", indices));
        /// <summary>
        /// The range is printed from start to end index, so a sort of four rows shows as 0..3.
        /// </summary>
        public void RowsSorted(DataRowRange rowRange) => Calls.Add($"Sorted {rowRange.StartIndex}..{rowRange.EndIndex}");
        public void GroupRowsUpdated() => Calls.Add("GroupRowsUpdated");
        public void RowsFiltered(bool filtered, IRowContent[] rows, int[] indices) => Calls.Add($"Filtered {filtered} {string.Join(",", indices)}");
        /// <summary>
        /// Only the number of messages is recorded, as in "MessagesAdded 2".
        /// </summary>
        public void MessagesAdded(IMessage<IRowContent>[] messages) => Calls.Add("MessagesAdded " + messages.Length);
        public void MessagesRemoved(IMessage<IRowContent>[] messages) => Calls.Add("MessagesRemoved " + messages.Length);
    }

    /// <summary>
    /// A small parts table: a read-only name, an editable category and an editable quantity.
    /// </summary>
    internal sealed class PartsTable
    {
        /// <summary>
        /// Name is created read-only (last argument true), so Part never marks it editable.
        /// Category and Quantity are writable.
        /// </summary>
        public static readonly DataColumn Name = new DataColumn(XName.Get("Name"), "Name", typeof(string), true);
        public static readonly DataColumn Category = new DataColumn(XName.Get("Category"), "Category", typeof(string), false);
        public static readonly DataColumn Quantity = new DataColumn(XName.Get("Quantity"), "Quantity", typeof(int), false);

        public PartsTable(params (string Name, string Category, int Quantity)[] parts)
        {
            Source = new ContentDataSource();
            // Each table gets its own descriptors, while the DataColumns are static and shared by
            // every table, so Part values and GetValue calls key on the static columns.
            NameColumn = new ColumnDescriptor(Name);
            CategoryColumn = new ColumnDescriptor(Category);
            QuantityColumn = new ColumnDescriptor(Quantity);
            Source.AddColumn(NameColumn);
            Source.AddColumn(CategoryColumn);
            Source.AddColumn(QuantityColumn);
            foreach (var (name, category, quantity) in parts)
            {
                Source.Add(new Part((Name, name), (Category, category), (Quantity, quantity)));
            }
            // The observer is attached after the rows are added, so their additions produce no
            // Added lines.
            Source.AddObserver(Observer);
        }

        public ContentDataSource Source { get; }
        public ColumnDescriptor NameColumn { get; }
        public ColumnDescriptor CategoryColumn { get; }
        public ColumnDescriptor QuantityColumn { get; }
        public Observer Observer { get; } = new Observer();

        /// <summary>
        /// Yields the names lazily in the source's current order, so the result reflects any sort
        /// or filter in effect at enumeration time.
        /// </summary>
        public IEnumerable<object> Names()
        {
            foreach (var row in Source)
            {
                yield return row.GetValue(Name);
            }
        }
    }
}
