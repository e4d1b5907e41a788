using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace NationalInstruments.DataManagement.Design
{
    internal sealed class RangeDataTableCollection : FormattedTableDataCollection, INotifyCollectionChanged
    {
        /// <summary>
        /// Metadata is column-major: one list per data column, each holding that column's metadata
        /// rows.
        /// </summary>
        public RangeDataTableCollection(IEnumerable<string> headerNames, int rowCount, List<List<string>> metaData)
            : base(null, headerNames, rowCount, false)
        {
            RowRange = new SampleRange();
            ColumnRange = new Range<int>(0, 0);
            MetaData = metaData;

            if (MetaData != null)
            {
                Log.Assert(3606423239U, MetaData.Count == headerNames.Count(),
                    "Should have one metadata column for each data column");
                // The number of metadata rows is taken from the first column. The other columns
                // are assumed to match it.
                MetaDataRowCount = MetaData.First().Count;
            }
        }

        public SampleRange RowRange { get; private set; }
        public Range<int> ColumnRange { get; private set; }
        private List<List<string>> MetaData { get; }
        private int MetaDataRowCount { get; }

        public override object this[int index]
        {
            get
            {
                // Metadata rows always come first, ahead of any data rows. Without metadata,
                // MetaDataRowCount is 0 and every index is a data row.
                if (index < MetaDataRowCount)
                {
                    return CreateRowDescriptor(index, MetaData, 0);
                }

                // Example: with 2 metadata rows, Offset 100 and Count 50, index 102 maps to data
                // row 0 and index 151 to row 49. Indices 2 to 101, and 152 onward, return null.
                int dataIndex = index - (int) (RowRange.Offset + MetaDataRowCount);
                if (dataIndex < 0 || dataIndex >= RowRange.Count)
                {
                    return null;
                }

                return CreateRowDescriptor(dataIndex, Data, ColumnRange.Minimum);
            }
            // The table is read-only. Rows change only through UpdateRangeAndData.
            set => Log.Assert(false, "The table is read-only");
        }

        /// <summary>
        /// Method that allows for resetting the data in the table, such as when a request range is sent from the DataView.
        /// </summary>
        /// <param name="newData">The new data. This should be representative of the entire data in the table.</param>
        /// <param name="rowRange">The requested row range, so each row description in the table can keep track of its offset.</param>
        /// <param name="columnRange">The requested row range, so each row description in the graph can keep track of which columns its representing (each column is a new trace on a graph).</param>
        internal void UpdateRangeAndData(object newData, SampleRange rowRange, Range<int> columnRange)
        {
            // The ranges are set before the Reset is raised, so views that re-read every row map
            // indices against the new window.
            RowRange = rowRange;
            ColumnRange = columnRange;
            Data = newData;

            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
