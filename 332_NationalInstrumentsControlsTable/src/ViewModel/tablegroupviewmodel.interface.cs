using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Represents a table group, which can itself contain 
    /// columns with values that are common to a group of rows.
    /// </summary>
    public interface ITableGroupViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the <see cref="GroupDescription"/> this is based on.
        /// </summary>
        GroupDescription GroupDescription { get; }

        /// <summary>
        /// Gets or sets a label for the group. Typically, subclasses will construct this automatically
        /// by combining the group descriptions associated with the column value with their actual values.
        /// If this is not shown, consider subclassing a <see cref="TableGroupViewModel"/> for your specific
        /// use cases.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// All the rows associated with this group.
        /// </summary>
        ITableRowViewModelCollection Rows { get; }

        /// <summary>
        /// The table associated with this group.
        /// </summary>
        ITableViewModel TableViewModel { get; }

        /// <summary>
        /// When not all the rows in the table fit on the screen, 
        /// the groups are shown collapsed. Any group with at least
        /// one row visible on the screen is expanded. The collapsed
        /// property reports if the group is expanded or not on the
        /// screen. This is ReadWrite to allow Views to set the value.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// The columns which are visible for this group.
        /// </summary>
        ColumnDescriptorCollection VisibleColumns { get; }

        /// <summary>
        /// The rows in this group visible on-screen.
        /// </summary>
        IEnumerable<int> VisibleRowIndices { get; }

        /// <summary>
        /// The rows in this group which are selected.
        /// </summary>
        IEnumerable<DataRowRange> SelectedRowRanges { get; }

        /// <summary>
        /// The number of rows in this group which are selected.
        /// </summary>
        int SelectedRowCount { get; }
    }
}
