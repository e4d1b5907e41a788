// Written new: declared nowhere in the tree; the Table's context menu (264's TableContextMenuManager) reads its rows and
// columns, and DataViewerItemsSourceConverter wraps a table's array in one.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// The value of a <see cref="Table"/>: a two-dimensional array (rows by columns) shown as a list of rows, one item a
    /// row, whose columns (ITypedList) read and write the array's elements, so the grid generates one column each.
    /// </summary>
    public class TableValue : ReadOnlyCollection<TableValue.Row>, ITypedList
    {
        /// <summary>Initializes a table over <paramref name="source"/> (rows by columns).</summary>
        /// <exception cref="ArgumentException"><paramref name="source"/> is not two-dimensional.</exception>
        public TableValue(Array source)
            : base(new Row[(source ?? throw new ArgumentNullException(nameof(source))).GetLength(0)])
        {
            if (source.Rank != 2)
            {
                throw new ArgumentException("A table's value is a two-dimensional array.", nameof(source));
            }

            Source = source;
            for (int row = 0; row < Items.Count; row++)
            {
                Items[row] = new Row(this, row);
            }
        }

        /// <summary>Initializes an empty table whose elements are of <paramref name="elementType"/>.</summary>
        public TableValue(Type elementType)
            : this(Array.CreateInstance(elementType, 0, 0))
        {
        }

        /// <summary>Gets the array shown.</summary>
        public Array Source { get; }

        /// <summary>Gets the number of rows.</summary>
        public int Rows => Source.GetLength(0);

        /// <summary>Gets the number of columns.</summary>
        public int Columns => Source.GetLength(1);

        /// <inheritdoc />
        public string GetListName(PropertyDescriptor[] listAccessors) => string.Empty;

        /// <inheritdoc />
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return new PropertyDescriptorCollection(Enumerable.Range(0, Columns).Select(column => (PropertyDescriptor)new ColumnDescriptor(this, column)).ToArray());
        }

        /// <summary>
        /// Gets a copy of the array with one element more (at <paramref name="index"/>) or less (the one at
        /// <paramref name="index"/>, when <paramref name="insert"/> is false) in <paramref name="dimension"/> (0 the rows, 1 the
        /// columns). An insertion past the end grows the array to reach it; the new elements are empty (an empty string for
        /// a table of strings).
        /// </summary>
        internal Array CopyWith(int dimension, int index, bool insert)
        {
            var lengths = new[] { Rows, Columns };
            lengths[dimension] = insert ? Math.Max(lengths[dimension], index) + 1 : lengths[dimension] - 1;
            Type elementType = Source.GetType().GetElementType();
            Array copy = Array.CreateInstance(elementType, lengths);
            object empty = elementType == typeof(string) ? string.Empty : null;
            for (int row = 0; row < lengths[0]; row++)
            {
                for (int column = 0; column < lengths[1]; column++)
                {
                    var sourceIndex = new[] { row, column };
                    int shifted = sourceIndex[dimension];
                    sourceIndex[dimension] = shifted < index ? shifted : insert ? shifted - 1 : shifted + 1;
                    bool isNew = (insert && shifted == index) || sourceIndex[0] >= Rows || sourceIndex[1] >= Columns;
                    object element = isNew ? empty : Source.GetValue(sourceIndex[0], sourceIndex[1]);
                    if (element != null)
                    {
                        copy.SetValue(element, row, column);
                    }
                }
            }

            return copy;
        }

        /// <summary>A row of the table: the item the grid shows on one line.</summary>
        public sealed class Row
        {
            internal Row(TableValue table, int index)
            {
                Table = table;
                Index = index;
            }

            /// <summary>Gets the table that holds the row.</summary>
            public TableValue Table { get; }

            /// <summary>Gets the row's index.</summary>
            public int Index { get; }
        }

        /// <summary>A column of the table: reads and writes the element of a row in that column.</summary>
        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly TableValue _table;
            private readonly int _column;

            public ColumnDescriptor(TableValue table, int column)
                : base(column.ToString(System.Globalization.CultureInfo.InvariantCulture), null)
            {
                _table = table;
                _column = column;
            }

            public override Type ComponentType => typeof(Row);

            public override bool IsReadOnly => false;

            public override Type PropertyType => _table.Source.GetType().GetElementType();

            public override bool CanResetValue(object component) => false;

            public override object GetValue(object component) => _table.Source.GetValue(((Row)component).Index, _column);

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
                _table.Source.SetValue(value, ((Row)component).Index, _column);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
