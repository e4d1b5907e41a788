using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using NationalInstruments.Controls.Tables.Model;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// An interface for the table view.
    /// </summary>
    public interface ITableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the number of top level rows in the data model.
        /// </summary>
        int TotalRowCount { get; }

        /// <summary>
        /// Gets the collection of table commands.
        /// </summary>
        IEnumerable<ICommand> Commands { get; }

        /// <summary>
        /// Gets the table metric collection.
        /// </summary>
        Metrics Metrics { get; }

        /// <summary>
        /// Gets the available column values.
        /// </summary>
        /// <param name="column">The column to get available cell values for.</param>
        /// <param name="index">The row index.</param>
        /// <returns>The column values.</returns>
        IEnumerable<string> AvailableValues(IDataColumn column, int index);

        /// <summary>
        /// Gets the cell value for the specified column and index.
        /// </summary>
        /// <param name="column">The column to get the cell value from.</param>
        /// <param name="index">The row index.</param>
        /// <returns>The cell value.</returns>
        object GetValue(IDataColumn column, int index);

        /// <summary>
        /// Sets the selected cell value.
        /// </summary>
        /// <param name="column">The column to set the value on.</param>
        /// <param name="value">The value to set on the cell.</param>
        void SetValue(IDataColumn column, object value);

        /// <summary>
        /// Sets the selected cell value.
        /// </summary>
        /// <param name="column">The column to set the value on.</param>
        /// <param name="value">The value to set on the cell.</param>
        /// <param name="rowRanges">The row ranges to set values on.</param>
        void SetValue(IDataColumn column, object value, IEnumerable<DataRowRange> rowRanges);

        /// <summary>
        /// Sets the specified column values.
        /// </summary>
        /// <param name="columnValueSet">The column value set.</param>
        void SetValue(IReadOnlyDictionary<IDataColumn, object> columnValueSet);

        /// <summary>
        /// Gets the selected editable row count.
        /// </summary>
        /// <param name="column">The column to get the editable row count on.</param>
        /// <returns>The editable row count.</returns>
        int EditableRowCount(IDataColumn column);

        /// <summary>
        /// Gets the selected editable row count.
        /// </summary>
        /// <param name="column">The column to get the editable row count on.</param>
        /// <param name="rowRanges">The row ranges to set values on.</param>
        /// <returns>The editable row count.</returns>
        int EditableRowCount(IDataColumn column, IEnumerable<DataRowRange> rowRanges);

        /// <summary>
        /// Gets the row view model.
        /// </summary>
        /// <param name="index">The row index.</param>
        /// <returns>The row view model at the specified index.</returns>
        ITableRowViewModel GetRowViewModel(int index);

        /// <summary>
        /// Gets the global row index.
        /// </summary>
        /// <param name="row">The row view model.</param>
        /// <returns>The global row index.</returns>
        int GetGlobalRowIndex(ITableRowViewModel row);

        /// <summary>
        /// Gets the local row index.
        /// </summary>
        /// <param name="row">The row view model.</param>
        /// <returns>The local row index.</returns>
        int GetLocalRowIndex(ITableRowViewModel row);

        /// <summary>
        /// Gets a value indicating whether or not the table has groups.
        /// </summary>
        /// <returns>True if the table has groups; otherwise, false.</returns>
        bool HasGroups { get; }

        /// <summary>
        /// Gets a <see cref="IReadOnlyList{T}"/> containing all of the table groups.
        /// </summary>
        IReadOnlyList<ITableGroupViewModel> AllGroups { get; }

        /// <summary>
        /// Gets the visible table groups.
        /// </summary>
        /// <returns>The visible table groups collection.</returns>
        BatchedNotifyingCollection<ITableGroupViewModel> VisibleGroups { get; }

        /// <summary>
        /// Groups the table by the specified <see cref="SortDescription"/>.
        /// </summary>
        /// <param name="sortDescription">The sort description to group by.</param>
        void GroupBy(SortDescription sortDescription);

        /// <summary>
        /// Gets the table selected row ranges.
        /// </summary>
        /// <returns>A collection of <see cref="DataRowRange"/>.</returns>
        IEnumerable<DataRowRange> SelectedRowRanges { get; }

        /// <summary>
        /// Gets the selected row count.
        /// </summary>
        int SelectedRowCount { get; }

        /// <summary>
        /// Clears the selected rows.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Selects the specified <see cref="DataRowRange"/>.
        /// </summary>
        /// <param name="range">The row range to select.</param>
        void SelectRange(DataRowRange range);

        /// <summary>
        /// Deselects the specified <see cref="DataRowRange"/>.
        /// </summary>
        /// <param name="range">The row range to deselect.</param>
        void DeselectRange(DataRowRange range);

        /// <summary>
        /// Gets a value indicating whether the table is filtered.
        /// </summary>
        /// <returns>True if the table is filtered; otherwise, false.</returns>
        bool IsFiltered { get; }

        /// <summary>
        /// Gets the filter descriptors.
        /// </summary>
        IEnumerable<FilterDescription> FilterDescriptions { get; }

        /// <summary>
        /// Adds the specified <see cref="FilterDescription"/> to the table.
        /// </summary>
        /// <param name="filterDescription">The filter description to add.</param>
        void AddFilterDescription(FilterDescription filterDescription);

        /// <summary>
        /// Adds the specified <see cref="FilterDescription"/> to the table.
        /// </summary>
        /// <param name="filterDescription">The filter description to add.</param>
        /// <param name="clearOtherFilterDescriptions">A value indicating if the other filter descriptions should be cleared.</param>
        void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions);

        /// <summary>
        /// Sets the <see cref="FilterDescription"/> from a string.
        /// </summary>
        /// <param name="filterTerms">String that is used to create the search expression </param>
        /// <returns>A value indicating if the filter was successfully added.</returns>
        bool AddFilterDescription(string filterTerms);

        /// <summary>
        /// Filters the table.
        /// </summary>
        void Filter();

        /// <summary>
        /// Clears the filter descriptors.
        /// </summary>
        void ClearFilters();

        /// <summary>
        /// Get the sort descriptors.
        /// </summary>
        IEnumerable<SortDescription> SortDescriptions { get; }

        /// <summary>
        /// Sorts the table with the specified <see cref="SortDescription"/>.
        /// </summary>
        /// <param name="sortDescription">The sort description to sort by.</param>
        /// <returns>A value indicating if the sort description was successfully added.</returns>
        bool AddSortDescription(SortDescription sortDescription);

        /// <summary>
        /// Sorts the table with the specified <see cref="SortDescription"/>.
        /// </summary>
        /// <param name="sortDescription">The sort description to sort by.</param>
        /// <param name="clearSecondarySortDescriptions">A value indicating whether or not the secondary sort descriptions should be removed.</param>
        /// <returns>A value indicating if the sort description was successfully added.</returns>
        bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions);

        /// <summary>
        /// Clears the sort descriptions.
        /// </summary>
        void ClearSortDescriptions();

        /// <summary>
        /// Sorts the table.
        /// </summary>
        void Sort();

        /// <summary>
        /// Gets a value indicating whether or not the table is of type tree.
        /// </summary>
        bool IsTree { get; }

        /// <summary>
        /// Expands or collapses the row container if possible.
        /// </summary>
        /// <param name="row">The row container.</param>
        /// <param name="expand">True to expand, false to collapse.</param>
        void ExpandCollapseRowContainer(ITableRowViewModel row, bool expand);

        /// <summary>
        /// Gets a value indicating whether or not the specified row is expanded.
        /// </summary>
        /// <param name="index">The row index.</param>
        /// <returns>True if the row is expanded; false otherwise.</returns>
        bool IsRowExpanded(int index);

        /// <summary>
        /// Gets the number of expanded rows.
        /// </summary>
        /// <returns>The number of expanded rows.</returns>
        int ExpandedRowCount { get; }

        /// <summary>
        /// Gets the all columns collection.
        /// </summary>
        IEnumerable<ColumnDescriptor> AllColumns { get; }

        /// <summary>
        /// Gets or sets the number of frozen columns.
        /// </summary>
        int FrozenColumnCount { get; set; }
    }
}
