using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A cell of a <see cref="DataGrid"/>: its column, the item of its row and its index. Two cell infos are equal when their
    /// column and item are.
    /// </summary>
    public struct DataGridCellInfo : IEquatable<DataGridCellInfo>
    {
        /// <summary>Initializes a new instance of the <see cref="DataGridCellInfo"/> struct.</summary>
        public DataGridCellInfo(DataGridColumn column, object item, TableIndex index)
        {
            Column = column;
            Item = item;
            Index = index;
        }

        /// <summary>Gets the column of the cell.</summary>
        public DataGridColumn Column { get; }

        /// <summary>Gets the item of the cell's row.</summary>
        public object Item { get; }

        /// <summary>Gets the index of the cell.</summary>
        public TableIndex Index { get; }

        /// <inheritdoc />
        public bool Equals(DataGridCellInfo other)
        {
            return EqualityComparer<DataGridColumn>.Default.Equals(Column, other.Column) &&
                   EqualityComparer<object>.Default.Equals(Item, other.Item);
        }

        /// <summary>Compares two cell infos by column and item.</summary>
        public static bool operator ==(DataGridCellInfo left, DataGridCellInfo right)
        {
            return left.Equals(right);
        }

        /// <summary>Compares two cell infos by column and item.</summary>
        public static bool operator !=(DataGridCellInfo left, DataGridCellInfo right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is DataGridCellInfo && Equals((DataGridCellInfo)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            int hashCode = Column.SafeGetHashCode();
            return ((hashCode << 5) + hashCode) ^ Item.SafeGetHashCode();
        }
    }
}
