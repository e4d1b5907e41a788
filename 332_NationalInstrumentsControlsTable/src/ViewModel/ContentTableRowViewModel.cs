/*
 * Adapts one IRowContent to a table row by passing cell state, values and defaults to the content,
 * while tree and drag-drop columns are answered here. Writes go through the owning table view
 * model, and property discovery reports the data source's full column set.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.ComponentModel;
using NationalInstruments.Controls.Tables.Annotations;
using NationalInstruments.Controls.Tables.Editing;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.ExtensibilityFramework;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Provides a generic implementation of <see cref="TableRowViewModel"/> that wraps a <see cref="IRowContent"/>.
    /// </summary>
    public class ContentTableRowViewModel : TableRowViewModel<IRowContent>
    {
        /// <summary>
        /// Supplies the tree column value and the column list that GetProperties returns.
        /// </summary>
        private readonly DataSource<IRowContent> _dataSource;

        /// <summary>
        /// Initializes a new instance of <see cref="ContentTableRowViewModel"/> with the given
        /// <paramref name="content"/> and <paramref name="dataSource"/>.
        /// </summary>
        public ContentTableRowViewModel(
            IRowContent content,
            DataSource<IRowContent> dataSource,
            ContentTableViewModel tableViewModel
        ) : base(content, tableViewModel)
        {
            _dataSource = dataSource;
        }

        /// <inheritdoc />
        public override bool IsSet(IDataColumn column)
        {
            return RowContent.IsSet(column);
        }

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            return base.IsEditable(column) && RowContent.IsEditable(column);
        }

        /// <inheritdoc />
        public override object GetCellValue(IDataColumn column)
        {
            // The tree column value comes from the data source's descriptor, which receives this
            // row view model rather than its content.
            if (column is TreeColumn)
            {
                return _dataSource.TreeColumnDescriptor.GetValue(this);
            }
            // Drag-drop cells always read as null without asking the content.
            if (column is DragDropColumn)
            {
                return null;
            }
            return RowContent.GetValue(column);
        }

        /// <inheritdoc />
        public override object GetCellDefaultValue(IDataColumn column)
        {
            return RowContent.GetDefaultValue(column);
        }

        /// <inheritdoc />
        public override void SetCellValue(IDataColumn column, object value)
        {
            // When this row is selected, the edit is applied across all selected ranges, so
            // editing one row of a selection changes every selected row.
            if (IsSelected)
            {
                TableViewModel.SetValue(column, value, TableViewModel.SelectedRowRanges);
            }
            else
            {
                // Otherwise a one-row range at this row's global index limits the write to this
                // row alone.
                TableViewModel.SetValue(column, value, new List<DataRowRange> { DataRowRange.CreateSingleRange(this.GetGlobalIndex()) });
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Shows the first value's text when the content has any values, falling back to the
            // base text for empty content.
            if (RowContent.Values.Any())
            {
                return RowContent.Values.First().Value.ToString();
            }

            return base.ToString();
        }

        /// <inheritdoc />
        public override PropertyDescriptorCollection GetProperties()
        {
            return _dataSource.AllColumns;
        }
    }
}
