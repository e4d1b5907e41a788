using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Read-only view of a cell.
    /// </summary>
    public struct DataViewerCellInfo : IEquatable<DataViewerCellInfo>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="column">Column object.</param>
        /// <param name="item">Item that corresponds to the associated row.</param>
        /// <param name="index">Index of the cell.</param>
        public DataViewerCellInfo(DataViewerColumn column, object item, TableIndex index)
        {
            // No argument is checked, so a null column or item is accepted. The default struct
            // value also leaves Column and Item null.
            Column = column;
            Item = item;
            Index = index;
        }

        /// <summary>
        /// Gets the associated column object.
        /// </summary>
        public DataViewerColumn Column { get; }

        /// <summary>
        /// Gets the item associated with the cell's row.
        /// </summary>
        public object Item { get; }

        /// <summary>
        /// Gets the associated index of the cell.
        /// </summary>
        public TableIndex Index { get; }

        /// <summary>
        /// Determines if the value of instance is equal to other.
        /// </summary>
        /// <param name="other">Other value to compare.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public bool Equals(DataViewerCellInfo other)
        {
            // Index takes no part in equality. Two cell infos with the same column and item but
            // different indexes compare equal, so set lookups and de-duplication merge them.
            return EqualityComparer<DataViewerColumn>.Default.Equals(Column, other.Column) &&
                    EqualityComparer<object>.Default.Equals(Item, other.Item);
        }

        /// <summary>
        /// Returns true if the left DataViewerCellInfo is equal to the right DataViewerCellInfo.
        /// </summary>
        /// <param name="left">The first DataViewerCellInfo to compare.</param>
        /// <param name="right">The second DataViewerCellInfo to compare.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public static bool operator ==(DataViewerCellInfo left, DataViewerCellInfo right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Returns true if the left DataViewerCellInfo is not equal to the right DataViewerCellInfo.
        /// </summary>
        /// <param name="left">The first DataViewerCellInfo to compare.</param>
        /// <param name="right">The second DataViewerCellInfo to compare.</param>
        /// <returns>True if both are not equal, false otherwise.</returns>
        public static bool operator !=(DataViewerCellInfo left, DataViewerCellInfo right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines if the given object is equal to this instance.
        /// </summary>
        /// <param name="obj">An object to compare with.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A null object or an object of any other type gives false; only a boxed
            // DataViewerCellInfo goes on to the typed comparison.
            return obj is DataViewerCellInfo && Equals((DataViewerCellInfo)obj);
        }

        /// <summary>
        /// Gets the hash code for the value of the property.
        /// </summary>
        /// <returns>The hash code for this property.</returns>
        public override int GetHashCode()
        {
            // The hash combines only Column and Item, the same fields Equals uses, so equal values
            // always hash alike. (h << 5) + h is h * 33 and wraps on overflow. For example, column
            // hash 2 and item hash 5 give 66 ^ 5 = 71.
            int shift5HashCode = Column.SafeGetHashCode();
            shift5HashCode = ((shift5HashCode << 5) + shift5HashCode) ^ Item.SafeGetHashCode();
            return shift5HashCode;
        }
    }
}
