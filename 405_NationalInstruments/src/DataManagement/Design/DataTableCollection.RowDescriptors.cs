/*
 * Holds the row index, data object and column offset for one table row. The collection's indexer
 * creates one with offset 0 for each row it is asked for, and each column property descriptor
 * reads these values to look up its cell.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Implementation of an ITypedList from a data enumeration
    /// </summary>
    public partial class DataDepotTableCollection
    {
        #region Descriptor object for row indices

        private class DataTableRowDescriptor
        {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Currently no deeper clases")]
            public DataTableRowDescriptor(int rowIndex, object backingDataStore, int columnOffset)
            {
                RowIndex = rowIndex;
                BackingDataStore = backingDataStore;
                ColumnOffset = columnOffset;
            }

            public object BackingDataStore { get; }

            public int RowIndex { get; }

            /// <summary>
            /// Subtracted from a column descriptor's index before the cell lookup. With an offset
            /// of 2, column 5 reads cell 3 of the row.
            /// </summary>
            public int ColumnOffset { get; }
        }
        #endregion
    }
}
