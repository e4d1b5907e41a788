using System;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a row name inside a group path, using ":" as its separator of groups and ":" as its seperator in rows
    /// </summary>
    public class GroupRowPathData : IComparable
    {
        /// <summary>
        ///  Use the <see cref="GroupRowPathData(GroupPathData, PathElement)"/> constructor.
        /// </summary>
        /// <param name="groupPath">The GroupPath.</param>
        /// <param name="rowName">The RowName.</param>
        public GroupRowPathData(GroupPathData groupPath, string rowName) :
            this(groupPath, new PathElement(rowName))
        {
        }

        /// <summary>
        /// Create a new group row path data wit the specified group path and row name.
        /// </summary>
        /// <param name="groupPath">The GroupPath.</param>
        /// <param name="rowName">The RowName.</param>
        public GroupRowPathData(GroupPathData groupPath, PathElement rowName)
        {
            // Both values are required. CompareTo, ToString and GetHashCode dereference them.
            GroupPath = groupPath;
            RowName = rowName;
        }

        /// <summary>
        /// Gets the group path
        /// </summary>
        public GroupPathData GroupPath { get; private set; }

        /// <summary>
        /// Gets the row name
        /// </summary>
        public PathElement RowName { get; private set; }

        /// <summary>
        /// Compares the current PathData to another.
        /// </summary>
        public int CompareTo(Object obj)
        {
            var groupRowPath = obj as GroupRowPathData;
            // Ordering is by group path first, then by row name. Against null or a non-row object,
            // the group path is compared with null, so this sorts first.
            var groupPathCompare = GroupPath.CompareTo(groupRowPath?.GroupPath);
            return groupPathCompare == 0 ? RowName.CompareTo(groupRowPath?.RowName) : groupPathCompare;
        }

        /// <summary>
        /// Get the string representation of the GroupRowPath Data
        /// </summary>
        public override string ToString()
        {
            // RowName is appended through PathElement.ToString. For example, group "a:b" and row
            // "r" without identifier give "a:b:r {}".
            return GroupPath + GroupPath.Separator + RowName;
        }

        /// <summary>
        /// Determines whether another object is equal to this row group path
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var rowGroupPath = obj as GroupRowPathData;
            // Equality follows the ordering, so two rows are equal exactly when CompareTo returns
            // 0.
            return rowGroupPath != null && CompareTo(rowGroupPath) == 0;
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(GroupPath.GetHashCode(), RowName.GetHashCode());
        }

        public static bool operator ==(GroupRowPathData first, GroupRowPathData second)
        {
            return first is null ? second is null : first.Equals(second);
        }

        public static bool operator !=(GroupRowPathData first, GroupRowPathData second)
        {
            return !(first == second);
        }

        public static bool operator <(GroupRowPathData first, GroupRowPathData second)
        {
            // A null left operand throws.
            return first.CompareTo(second) < 0;
        }

        public static bool operator >(GroupRowPathData first, GroupRowPathData second)
        {
            return first.CompareTo(second) > 0;
        }

        public static bool operator <=(GroupRowPathData first, GroupRowPathData second)
        {
            return first.CompareTo(second) <= 0;
        }

        public static bool operator >=(GroupRowPathData first, GroupRowPathData second)
        {
            return first.CompareTo(second) >= 0;
        }
    }
}
