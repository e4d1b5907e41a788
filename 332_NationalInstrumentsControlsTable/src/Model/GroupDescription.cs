using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Defines group metadata on a DataSource. Typically this is the group header information.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("GroupDescription {Label}: RowRange={RowRange}")]
    public sealed class GroupDescription
    {
        /// <summary>
        /// Gets the group name, used by the UI to identify a group in methods such as SetPrimarySortDescription, etc.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets or sets a strings describing the group, used by the UI in headers and similar.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets the group value, used by GetGroupColumnValue.
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// Gets the path of this group, only valid for grouping by Path.
        /// </summary>
        public GroupPathData Path { get { return Value as GroupPathData; } }

        /// <summary>
        /// Gets or sets the range of rows that this group represents.
        /// </summary>
        public DataRowRange RowRange { get; set; }

        /// <summary>
        /// Gets or sets any filter which should apply only used in combination with this group
        /// </summary>
        public Predicate<IDataColumn> ColumnFilter { get; set; }


        /// <summary>
        /// Constructs a new instance of the <see cref="GroupDescription"/>
        /// </summary>
        /// <param name="name">The name of the group</param>
        /// <param name="value">The value associated with the group</param>
        /// <param name="range">The row range which is represented by this group</param>
        public GroupDescription(string name, object value, DataRowRange range)
        {
            this.Name = name;            
            // The label starts as the name and can later be changed for display without affecting
            // identity.
            this.Label = name;
            this.Value = value;
            // The row range is mutable so groups can be resized after regrouping or filtering.
            this.RowRange = range;
        }        
    }

    /// <summary>
    /// Comparer that dispatches to the comparer of the managed type,
    /// without resorting to generics.
    /// </summary>
    internal sealed class GroupDescriptionComparer : Comparer<GroupDescription>
    {        /// <summary>
        /// Initializes a new instance of the <see cref="GroupDescriptionComparer" /> class.
        /// </summary>
        public GroupDescriptionComparer(IDataColumn groupColumn)
        {
            _groupColumn = groupColumn;
        }

        /// <summary>
        /// Compare method inherited from Comparer
        /// </summary>
        public override int Compare(GroupDescription x, GroupDescription y)
        {
            // Null descriptions compare as null values; the column's own comparer wins, falling
            // back to the default object comparer.
            return (_groupColumn.Comparer ?? Comparer<object>.Default).Compare(x?.Value, y?.Value);
        }

        private readonly IDataColumn _groupColumn;
    }

    /// <summary>
    /// A set of extension methods for <see cref="GroupDescription"/>.
    /// </summary>
    public static class GroupDescriptionExtensions
    {
        /// <summary>
        /// Returns true if the provided descriptions are equal in character data and query value.
        /// </summary>
        /// <param name="first">The first description to compare.</param>
        /// <param name="second">The second description to compare.</param>
        /// <returns>True if the descriptions are character equal and object equal, otherwise false.</returns>
        public static bool EqualsNameAndValue(this GroupDescription first, GroupDescription second)
        {
            // Two nulls are equal; names are compared ordinally (case-sensitive) and values with
            // Object.Equals.
            return first == second || (first != null && second != null && String.CompareOrdinal(first.Name, second.Name) == 0 && Object.Equals(first.Value, second.Value));
        }
    }
}
