using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Exposes properties and methods that allow you to manage a data source.
    /// </summary>
    public interface IDataSource
    {
        /// <summary>
        /// Performance statistics.
        /// </summary>
        Metrics Metrics { get; }

        /// <summary>
        /// Descriptors to columns in this data source.
        /// </summary>
        ColumnDescriptorCollection AllColumns { get; }

        /// <summary>
        /// Gets a range of all rows.
        /// For grouped data sources, this represents all rows - including the group row containers.
        /// </summary>
        DataRowRange AllRowRange { get; }

        /// <summary>
        /// Returns hashed set of all active row indices.
        /// This can be used to apply a filter.
        /// </summary>
        HashSet<int> ActiveRowIndices { get; }

        /// <summary>
        /// Returns the value of the given column of a particular row.
        /// </summary>
        /// <param name="column">Column. </param>
        /// <param name="index">Row index.</param>
        object GetValue(IDataColumn column, int index);

        /// <summary>
        /// Returns a collection of available values from the given column of a particular row.
        /// </summary>
        /// <param name="column">Column. </param>
        /// <param name="index">Row index.</param>
        IEnumerable<object> AvailableValues(IDataColumn column, int index);

        /// <summary>
        /// Sets values of the specified column for all rows in the given ranges.
        /// </summary>
        /// <param name="rowRanges">
        /// A collection of ranges; values in cells from all ranges in this collection that have <c>IsBatchEditable</c> attribute set will be updated.
        /// </param>
        /// <param name="column">Column.</param>
        /// <param name="value">
        /// The value to set; if the value to set is the same as the max value from all values, then only cells that don't have this attribute set will be updated.
        /// </param>
        /// <returns>
        /// The index of all the values that were updated.
        /// </returns>
        IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IDataColumn column, object value);

        /// <summary>
        /// Sets values in rows.
        /// </summary>
        /// <param name="rowRanges">
        /// A collection of ranges; values in cells from all ranges in this collection that can be set will be updated.
        /// </param>
        /// <param name="columnValueSet">
        /// An associative map of column and value to set in each row.
        /// </param>
        /// <returns>
        /// The index of all the values that were updated.
        /// </returns>
        IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IReadOnlyDictionary<IDataColumn, object> columnValueSet);

        /// <summary>
        /// Counts the number of rows that the specified column is editable on.
        /// </summary>
        /// <param name="rowRanges">
        /// A collection of ranges; values in cells from all ranges in this collection that have <c>IsBatchEditable</c> attribute set will be updated.
        /// </param>
        /// <param name="column">Column.</param>
        int EditableRowCount(IEnumerable<DataRowRange> rowRanges, IDataColumn column);

        /// <summary>
        /// Returns true if the source has row ids.
        /// </summary>
        bool RowsHaveIds { get; }

        /// <summary>
        /// Returns the id of a row at the specified index.
        /// </summary>
        object RowId(int rowIndex);

        /// <summary>
        /// Indicates whether the data source is a filtered view of
        /// its original data.
        /// </summary>
        bool IsFiltered { get; }

        /// <summary>
        /// Gets the list of all FilterDescription being applied
        /// to this DataSource.
        /// </summary>
        IEnumerable<FilterDescription> FilterDescriptions { get; }

        /// <summary>
        /// Add a FilterDescription to the list of FilterDescription
        /// to apply to the underlying data.
        /// </summary>
        /// <param name="filterDescription">The FilterDescription to apply.</param>
        void AddFilterDescription(FilterDescription filterDescription);

        /// <summary>
        /// Add a FilterDescription and clear other FilterDescription, if any.
        /// </summary>
        /// <param name="filterDescription">The FilterDescription to apply.</param>
        /// <param name="clearOtherFilterDescriptions">
        /// If <see langword="true"/>, clear other FilterDescription, if any, before adding the given FilterDescription.
        /// </param>
        void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions);

        /// <summary>
        /// Removes all <see cref="FilterDescription"/>s associated with
        /// this DataSource.
        /// </summary>
        void ClearFilters();

        /// <summary>
        /// Filters this data source based on the current set of FilterDescrptions.
        /// </summary>
        void Filter();

        /// <summary>
        /// Gets the list of all SortDescription being applied to this DataSource.
        /// </summary>
        IEnumerable<SortDescription> SortDescriptions { get; }

        /// <summary>
        /// If possible, adds a given SortDescription.
        /// </summary>
        /// <returns>Returns a value indicating whether the SortDescription was added successfully.</returns>
        bool AddSortDescription(SortDescription sortDescription);

        /// <summary>
        /// Replaces the primary sort description, if possible.
        /// </summary>
        /// <param name="sortDescription">The new primary sort description.</param>
        /// <param name="clearSecondarySortDescriptions">If true, the secondary sort descriptions are removed.</param>
        /// <returns>Returns a value indicating whether the SortDescription was set successfully.</returns>
        bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions);

        /// <summary>
        /// Removes all <see cref="SortDescription"/>s associated with
        /// this DataSource.
        /// </summary>
        void ClearSortDescriptions();

        /// <summary>
        /// Sorts the underlying data, based on the current set of <see cref="SortDescription"/>s.
        /// </summary>
        void Sort();

        /// <summary>
        /// Gets the sort description that determines the hierarchy level at the grouping column
        /// (insignificant if there are no grouped rows)
        /// </summary>
        SortDescription GroupSortDescription { get; }

        /// <summary>
        /// Gets the current list of groups.
        /// </summary>
        IEnumerable<GroupDescription> GroupDescriptions { get; }

        /// <summary>
        ///  Create a new GroupDescription and return it
        /// </summary>
        /// <returns></returns>
        GroupDescription CreateGroupDescription(string name, object value, DataRowRange rowRange);

        /// <summary>
        /// Gets the groupings possible for the given sort description.
        /// </summary>
        /// <param name="sortDescription">Specific sort description for a column</param>
        /// <returns>A list of grouping possible for the given sort description.</returns>
        IEnumerable<GroupDescription> GroupBy(SortDescription sortDescription);
    }

    /// <summary>
    /// A data source over rows of type <typeparamref name="T"/>: the rows in order, the observers of their changes and
    /// the messages that rows report.
    /// </summary>
    /// <typeparam name="T">The class of the data rows.</typeparam>
    public interface IDataSource<T> : IDataSource, IDataNotificationManager<T>, IReadOnlyList<T>
    {
        IEnumerable<IMessage<T>> GetMessages(T row);

        void AddMessage(IMessage<T> message);

        void AddMessages(IEnumerable<IMessage<T>> messages);

        void RemoveMessage(IMessage<T> message);

        void ClearMessages(T rowContent, IDataColumn hintColumn);

        void FlushMessages();
    }
}
