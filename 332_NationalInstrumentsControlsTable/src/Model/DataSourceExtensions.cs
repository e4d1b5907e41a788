using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// A set of extension methods on <see cref="IDataSource"/> that provide convenience methods that are good to have, but do not
    /// need to be included in the core interface.
    /// </summary>
    public static class DataSourceExtensions
    {
        /// <summary>
        /// Returns the group value for the given index of a data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="row">The data row for which to return the group column value.</param>
        /// <returns>The group value in the data source at the given row or null if the data source is not grouped.</returns>
        public static object GetGroupColumnValue(this IDataSource dataSource, IRowContent row)
        {
            object groupColumnValue = null;
            if (dataSource.GroupSortDescription != null)
            {
                // Reads from the row itself, so it works for rows not at any index in the source.
                groupColumnValue = row.GetValue(dataSource.GroupSortDescription.Column);
            }
            return groupColumnValue;
        }

        /// <summary>
        /// Returns the group value for the given index of a data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="index">The index for which to return the group column value.</param>
        /// <returns>The group value in the data source at the given index or null if the data source is not grouped.</returns>
        public static object GetGroupColumnValue(this IDataSource dataSource, int index)
        {
            object groupColumnValue = null;
            if (dataSource.GroupSortDescription != null)
            {
                groupColumnValue = dataSource.GetValue(dataSource.GroupSortDescription.Column, index);
            }
            return groupColumnValue;
        }

        /// <summary>
        /// Convenience method to find a group given the value of the column.
        /// </summary>
        /// <param name="dataSource">The data source on which to search.</param>
        /// <param name="value">The value of the column to search for.</param>
        /// <returns>A GroupDescription for the first group that matches or null if no match is found.</returns>
        public static GroupDescription GetGroupDescriptionByValue(this IDataSource dataSource, object value)
        {
            // Groups are matched by value only; the first match wins when several share a value.
            return dataSource.GroupDescriptions.FirstOrDefault(gd => Object.Equals(gd.Value, value));
        }

        /// <summary>
        /// Gets the index of the group description.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="groupDescription">The group description we are searching for.</param>
        /// <returns>The index of the provided group, or -1 if not found.</returns>
        public static int GetGroupIndex(this IDataSource dataSource, GroupDescription groupDescription)
        {
            var groupIndex = -1;
            var currentIndex = 0;
            foreach (var groupDescriptionInDataSource in dataSource.GroupDescriptions)
            {
                // Matching uses the group value only, not the name, so the position of the first
                // group with an equal value is returned.
                if (Object.Equals(groupDescriptionInDataSource.Value, groupDescription.Value))
                {
                    groupIndex = currentIndex;
                    break;
                }
                currentIndex++;
            }
            return groupIndex;
        }

        /// <summary>
        /// Determines whether the row at the provided index belongs in the given group.
        /// </summary>
        /// <param name="dataSource">The data source associated with the row.</param>
        /// <param name="index">The row index to check.</param>
        /// <param name="groupDescription">The group description to check.</param>
        public static bool IsRowInThisGroup(this IDataSource dataSource, int index, GroupDescription groupDescription)
        {
            return IsRowInThisGroup(dataSource, dataSource.GetGroupColumnValue(index), groupDescription);
        }

        /// <summary>
        /// Determines whether the group column value belongs in the given group.
        /// </summary>
        /// <param name="dataSource">The data source associated with the row.</param>
        /// <param name="groupColumnValue">The value of the sort descriptor.</param>
        /// <param name="groupDescription">The group description to check.</param>
        private static bool IsRowInThisGroup(IDataSource dataSource, object groupColumnValue, GroupDescription groupDescription)
        {
            // A direct value match, including two nulls, belongs to the group.
            if (Object.Equals(groupColumnValue, groupDescription.Value))
            {
                return true;
            }

            // Grouping by a row path column stores row path data in the cell while the group holds
            // the group path, so the two are compared by path.
            var pathDescriptor = dataSource.GroupSortDescription?.ColumnDescriptor as GroupRowPathColumnDescriptor;
            if (pathDescriptor != null)
            {
                // Both casts throw if the values are not the expected path types.
                var groupColumnValueAsPath = (GroupRowPathData)groupColumnValue;
                var groupDescriptionAsPath = (GroupPathData)groupDescription.Value;

                // A row belongs to a path group only when its group path equals the group's path
                // exactly; rows of child paths do not match.
                return Object.Equals(groupColumnValueAsPath.GroupPath, groupDescriptionAsPath);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the row belongs in the given group.
        /// </summary>
        /// <param name="dataSource">The data source associated with the row.</param>
        /// <param name="row">The row to check.</param>
        /// <param name="groupDescription">The group description to check.</param>
        public static bool IsRowInThisGroup(this IDataSource dataSource, IRowContent row, GroupDescription groupDescription)
        {
            return IsRowInThisGroup(dataSource, dataSource.GetGroupColumnValue(row), groupDescription);
        }

        /// <summary>
        /// Gets an enumerator of sort descriptions associated with a particular group description.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="groupDescription">The group description for which to return associated sort descriptions.</param>
        /// <returns>The enumerator of sort descriptions associated with a particular group description.</returns>
        public static IEnumerable<SortDescription> GetSortDescriptionsForGroup(this IDataSource dataSource, GroupDescription groupDescription)
        {
            if (dataSource.IsTree())
            {
                // First sort description is the tree sort description, it will not have the group
                // associated with it, so we skip it, return any sorts that are before the tree
                // sort and any sorts that are associated with this group

                if (dataSource.SortDescriptions.Count() > 1)
                {
                    // The tree sort at index 0 is skipped; the rest are kept if global (null
                    // group) or tied to this group by name and value.
                    return dataSource.SortDescriptions.Skip(1).Where(sd => sd.AssociatedGroup == null || sd.AssociatedGroup.EqualsNameAndValue(groupDescription));
                }
                return dataSource.SortDescriptions.Take(1);
            }

            // In a flat or grouped source, global sorts and those of this group apply, in list
            // order.
            return dataSource.SortDescriptions.Where(sd => sd.AssociatedGroup == null || sd.AssociatedGroup.EqualsNameAndValue(groupDescription));
        }

        /// <summary>
        /// Checks wether the datasource has sorts and if it does, it will verify that the first is by a PathColumn
        /// </summary>
        /// <param name="dataSource">Data source to check </param>
        /// <returns>true if data source is sorted by a tree column otherwise false</returns>
        /// <remarks>This avoids mixing path columns with regular Columns especially with Pivot.</remarks>
        public static bool IsTree(this IDataSource dataSource)
        {
            // Only the primary sort decides; a path column at a later position does not make a
            // tree.
            return dataSource.SortDescriptions.Any() && dataSource.SortDescriptions.First().ColumnDescriptor is PathColumnDescriptor;
        }

        /// <summary>
        /// Returns true if the <see cref="IDataSource"/> allows for dynamic grouping, the default
        /// is true for all DataSources which do not explicitly implement the <see cref="AdvancedGroupingDataSource"/>
        /// interface. For such types, the value of their AllowsDynamicGrouping property is returned.
        /// </summary>
        /// <param name="dataSource">The <see cref="IDataSource"/> to check</param>
        /// <returns>True if dynamic grouping is allowed</returns>
        public static bool AllowsDynamicGrouping(this IDataSource dataSource)
        {
            // Any source that is not an AdvancedGroupingDataSource allows dynamic grouping.
            return !(dataSource is AdvancedGroupingDataSource) || ((dataSource as AdvancedGroupingDataSource).AllowsDynamicGrouping);
        }

        /// <summary>
        /// Returns true if the <see cref="IDataSource"/> allows for empty groups, false by default.
        /// </summary>
        /// <param name="dataSource">The <see cref="IDataSource"/> to check</param>
        /// <returns>True if empty groups are allowed</returns>
        public static bool AllowsEmptyGroups(this IDataSource dataSource)
        {
            // Empty groups are allowed only when an AdvancedGroupingDataSource says so.
            return (dataSource is AdvancedGroupingDataSource) && (dataSource as AdvancedGroupingDataSource).AllowsEmptyGroups;
        }
    }
}
