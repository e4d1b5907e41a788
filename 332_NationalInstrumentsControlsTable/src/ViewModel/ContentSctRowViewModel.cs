using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// An implementation of SCTRowViewModel needed.
    /// Required to generate SCTRowViewModels or SingleColumnSCTRowViewModels.
    /// </summary>
    public class ContentSctRowViewModel : SctRowViewModel<IRowContent>
    {
        /// <summary>
        /// This is the DataSource that the ModelContent shown in this row came from.
        /// Operations that needed to be done on the DataSource for this row's content
        /// can be done through this reference.
        /// For example, IsEditable logic.
        /// </summary>
        private readonly DataSource<IRowContent> _dataSource;

        /// <summary>
        /// Creates a view model for the provided <see cref="IRowContent"/>.
        /// </summary>
        /// <param name="content">The row content.</param>
        /// <param name="dataSource">The data source containing the row content.</param>
        /// <param name="sctViewModel">The scroll container this row will be contained in. This is necessary because calling 
        /// Set on a cell in an entire row leads to the ViewModel Set logic.</param>
        public ContentSctRowViewModel(IRowContent content, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel)
            : base(content, sctViewModel)
        {
            _dataSource = dataSource;
        }

        /// <inheritdoc/>
        public override bool IsSet(IDataColumn column)
        {
            return RowContent.IsSet(column);
        }

        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column)
        {
            // A cell is editable only when both the base rules and the row content allow it.
            return base.IsEditable(column) && RowContent.IsEditable(column);
        }

        /// <inheritdoc/>
        public override object GetCellValue(IDataColumn column)
        {
            // Tree and drag-drop columns are checked before the row content is asked. The tree
            // value comes from the data source's descriptor, and drag-drop cells have no value.
            if (column is TreeColumn)
                return _dataSource.TreeColumnDescriptor.GetValue(this);
            if (column is DragDropColumn)
                return null;
            return RowContent.GetValue(column);
        }

        /// <inheritdoc/>
        public override object GetCellDefaultValue(IDataColumn column)
        {
            return RowContent.GetDefaultValue(column);
        }

        /// <summary>
        /// Sets the value in the specified column and row.
        /// </summary>
        /// <param name="column">The column corresponding to the cell to which to set the value.</param>
        /// <param name="value">The value to which to set the cell.</param>
        public override void SetCellValue(IDataColumn column, object value)
        {
            // For a selected row, the edit goes to every selected row range, not just this row.
            // Otherwise it goes to a single range at this row's global index.
            if (IsSelected)
            {
                SctViewModel.SetValue(column, value, SctViewModel.SelectedRowRanges);
            }
            else
            {
                SctViewModel.SetValue(column, value, new[] { DataRowRange.CreateSingleRange(this.GetGlobalIndex()) });
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Falls back to the base text when the content has no values.
            if (RowContent.Values.Any())
            {
                return RowContent.Values.First().Value.ToString();
            }

            return base.ToString();
        }

        /// <inheritdoc/>
        public override PropertyDescriptorCollection GetProperties()
        {
            // Descriptors come from the data source's columns, so every row of one data source
            // exposes the same set.
            return _dataSource.AllColumns;
        }
    }
}
