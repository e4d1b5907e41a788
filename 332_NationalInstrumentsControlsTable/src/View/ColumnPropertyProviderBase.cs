/*
 * Base for providers that expose a column's cell styling as property descriptors over row view
 * models. A caller passes a ColumnDescriptor to GetColumnPropertyDescriptors, which stores it in a
 * field, and each descriptor that a subclass creates through CreatePropertyDescriptor captures
 * that stored descriptor. Because of this, the returned sequence must be enumerated before the
 * call is made for another column whenever a subclass yields its descriptors lazily. The remaining
 * helpers answer column-position questions by looking up the grid column's index in the data
 * viewer, and answer row questions through the behavior and the row view model.
 */
namespace NationalInstruments.Controls.Tables.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Core;
    using Model;
    using NationalInstruments.Controls.Primitives.Tables;
    using Primitives;
    using ViewModel;

    public abstract class ColumnPropertyProviderBase
    {
        /// <summary>
        /// Set only by GetColumnPropertyDescriptors; it is null until the first call.
        /// </summary>
        private ColumnDescriptor? _columnDescriptor;

        protected ColumnPropertyProviderBase(SctDataViewerBehavior behavior)
        {
            this.Behavior = behavior;
        }

        protected internal SctDataViewerBehavior Behavior { get; }

        protected ScalableConfigurationTable? ScalableConfigurationTable => this.Behavior.ScalableConfigurationTable;

        /// <summary>
        /// The null-forgiving operator assumes the behavior already has a data viewer whenever
        /// these helpers are used.
        /// </summary>
        protected DataViewer DataViewer => this.Behavior.DataViewer!;

        protected SctGroupViewModel? SctGroupViewModel => this.Behavior.SctGroupViewModel;

        public IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            _columnDescriptor = columnDescriptor;
            return GetColumnPropertyDescriptorsCore();
        }

        protected abstract IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore();

        protected PropertyDescriptor CreatePropertyDescriptor<T>(Func<SctRowViewModel, ColumnDescriptor, T> getter)
        {
            var columnDescriptor = this._columnDescriptor!;
            // The descriptor's property name is the getter method's name, and the column
            // descriptor is copied into a local so the descriptor keeps it even if the field
            // changes later.
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(getter.Method.Name, row => getter(row, columnDescriptor));
        }

        /// <summary>
        /// Header descriptors read from the grid column itself and do not use the stored column
        /// descriptor.
        /// </summary>
        protected PropertyDescriptor CreateColumnHeaderPropertyDescriptor<T>(Func<DataViewerTemplateColumn, T> getter)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataViewerTemplateColumn>(
                getter.Method.Name,
                column => getter(column));
        }

        protected int GetColumnIndex(ColumnDescriptor columnDescriptor)
        {
            var column = Behavior.GetGridColumn(columnDescriptor);
            return GetColumnIndex(column);
        }

        protected int GetColumnIndex(DataViewerTemplateColumn gridColumn)
        {
            return DataViewer.Columns.IndexOf(gridColumn);
        }

        protected ColumnDescriptor GetColumnDescriptor(DataViewerTemplateColumn gridColumn)
        {
            return Behavior.GridColumnToColumnDescriptorMap[gridColumn];
        }

        protected bool StyleFrozenColumnsLikeRowHeaders => Behavior.StyleFrozenColumnsLikeRowHeaders;

        protected bool IsFrozenColumn(ColumnDescriptor columnDescriptor)
        {
            // A column counts as frozen when its position is below FrozenColumnCount, so with a
            // count of 0 no column is frozen.
            return GetColumnIndex(columnDescriptor) < DataViewer.FrozenColumnCount;
        }

        protected bool IsFrozenColumn(DataViewerTemplateColumn column)
        {
            return GetColumnIndex(column) < DataViewer.FrozenColumnCount;
        }

        protected bool IsLastFrozenColumn(ColumnDescriptor columnDescriptor)
        {
            // Example: with 2 frozen columns, the column at index 1 is the last frozen one.
            return GetColumnIndex(columnDescriptor) == DataViewer.FrozenColumnCount - 1;
        }

        protected bool IsLastFrozenColumn(DataViewerTemplateColumn column)
        {
            return GetColumnIndex(column) == DataViewer.FrozenColumnCount - 1;
        }

        protected bool IsLastColumn(ColumnDescriptor columnDescriptor)
        {
            return GetColumnIndex(columnDescriptor) == DataViewer.Columns.Count - 1;
        }

        protected bool IsLastColumn(DataViewerTemplateColumn column)
        {
            return GetColumnIndex(column) == DataViewer.Columns.Count - 1;
        }

        protected bool IsCellSelected(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // A selected row marks its non-frozen cells as selected, and marks its frozen cells as
            // selected only when frozen columns are not styled as row headers.
            var isFrozenColumn = this.IsFrozenColumn(columnDescriptor);
            var isRowSelected = row.IsSelected;

            if (isRowSelected && !isFrozenColumn)
            {
                return true;
            }

            if (isRowSelected && isFrozenColumn && !StyleFrozenColumnsLikeRowHeaders)
            {
                return true;
            }

            return false;
        }

        protected bool IsReadOnly(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return Behavior.IsReadOnly(row, columnDescriptor);
        }

        protected object? CellValue(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return row.GetCellValue(columnDescriptor.Column);
        }

        /// <summary>
        /// Gets the RowStyleType of the row backing the given row control.
        /// </summary>
        /// <param name="row">the row.</param>
        /// <returns>The RowStyleType.</returns>
        protected RowStyleType GetRowStyleType(SctRowViewModel row)
        {
            if (row is not ContentSctRowViewModel item)
            {
                // Rows that are not ContentSctRowViewModel instances always use the Default style.
                return RowStyleType.Default;
            }

            return item.RowStyleType;
        }
    }
}
