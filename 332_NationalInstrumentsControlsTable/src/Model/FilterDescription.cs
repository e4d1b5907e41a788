namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Encapsulates a filter description, which contains filter predicates for rows and columns.
    /// </summary>
    public class FilterDescription
    {
        /// <summary>
        /// Gets an optional predicate that takes as input a row's value.
        /// </summary>
        public System.Predicate<object> RowFilter { get; private set; }

        /// <summary>
        /// Gets an optional predicate that takes as input a data column and determines to remove a column from the view based on the predicate.
        /// </summary>
        public System.Predicate<IDataColumn> ColumnFilter { get; private set; }

        /// <summary>
        /// Gets the group to which this applies
        /// </summary>
        public GroupDescription AssociatedGroup { get; private set; }

        /// <summary>
        /// Creates a FilterDescription.
        /// </summary>
        /// <param name="rowFilter">A predicate that takes as input a row's value. If the predicate yields true, the row will be filtered out. If the predicate is null, no rows are filtered.</param>
        /// <param name="columnFilter">A predicate that takes a data column and decides if the column will be filtered out. If the predicate is null, no columns are filtered.</param>
        public FilterDescription(System.Predicate<object> rowFilter, System.Predicate<IDataColumn> columnFilter)
        {
            // Either predicate may be null; a null row filter filters no rows and a null column
            // filter hides no columns.
            RowFilter = rowFilter;
            ColumnFilter = columnFilter;
        }

        /// <summary>
        /// Creates a FilterDescription that is applied for a specific group.
        /// </summary>
        /// <param name="rowFilter">A predicate that takes as input a row's value. If the predicate yields true, the row will be filtered out. If the predicate is null, no rows are filtered.</param>
        /// <param name="columnFilter">A predicate that takes a data column and decides if the column will be filtered out. If the predicate is null, no columns are filtered.</param>
        /// <param name="groupDescription">Group for this. If the group does not exists, it will be the lastone when grouping is set</param>
        public FilterDescription(System.Predicate<object> rowFilter, System.Predicate<IDataColumn> columnFilter, GroupDescription groupDescription)
        {
            RowFilter = rowFilter;
            ColumnFilter = columnFilter;
            // A null group means the filter applies to the whole source.
            AssociatedGroup = groupDescription;
        }

    }
}
