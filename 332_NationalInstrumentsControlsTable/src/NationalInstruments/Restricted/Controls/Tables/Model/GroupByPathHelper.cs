/*
 * Builds the group descriptions for rows grouped by path in three steps that GroupByPath runs in
 * order. First it sorts the given group paths and creates one description per path with an empty
 * row range. Then it counts the active rows of each group path, read from the given column. Last,
 * it gives each description a contiguous row range in sorted order, using the counts kept in
 * _groupLengths.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Restricted.Controls.Tables.Model
{
    internal class GroupByPathHelper
    {
        private ContentDataSource _dataSource;
        /// <summary>
        /// Number of active rows per group path; a path with no rows has no entry.
        /// </summary>
        private Dictionary<PathData, int> _groupLengths;

        public List<GroupInfo> GroupInfos { get; private set; }

        public IEnumerable<GroupDescription> GroupDescriptions => GroupInfos.Select(info => info.GroupDescription);

        public GroupByPathHelper(ContentDataSource dataSource)
        {
            _dataSource = dataSource;

            GroupInfos = new List<GroupInfo>();
            _groupLengths = new Dictionary<PathData, int>();
        }
        public void GroupByPath(GroupPathCollection groupPaths, IDataColumn groupPathColumn)
        {
            CreateGroupDescriptions(groupPaths);
            CountRowsForEachGroup(groupPathColumn);
            SetGroupRowRanges();
        }

        private void CreateGroupDescriptions(GroupPathCollection groupPaths)
        {
            // This sort order sets the order in which SetGroupRowRanges lays out the row ranges.
            IOrderedEnumerable<GroupPathData> sortedGroupPaths = groupPaths.OrderBy(path => path);

            foreach (GroupPathData path in sortedGroupPaths)
            {
                // The group's shown value is the last element of its path.
                string groupValue = path.Last.ToString();
                GroupDescription description = _dataSource.CreateGroupDescription(groupValue, path, DataRowRange.EmptyRange);
                GroupInfos.Add(new GroupInfo(description));
            }
        }

        private void CountRowsForEachGroup(IDataColumn groupPathColumn)
        {
            foreach (IRowContent rowContent in _dataSource.ActiveRows)
            {
                // The cast throws if the column's value is not a GroupRowPathData.
                var groupPath = (GroupRowPathData) rowContent.GetValue(groupPathColumn);

                GroupPathData path = groupPath.GroupPath;

                if (!_groupLengths.ContainsKey(path))
                {
                    _groupLengths.Add(path, 0);
                }

                _groupLengths[path]++;
            }
        }

        private void SetGroupRowRanges()
        {
            // Running start row. For example, sorted groups A (3 rows), B (no rows) and C (2 rows)
            // get ranges 0 to 3, 3 with length 0, and 3 to 5.
            int groupValueRowNumber = 0;

            foreach (GroupInfo groupInfo in GroupInfos)
            {
                GroupDescription description = groupInfo.GroupDescription;
                var path = (GroupPathData) description.Value;

                // if path is not in dictionary, this means no rows belong to this group
                if (_groupLengths.ContainsKey(path))
                {
                    int length = _groupLengths[path];
                    description.RowRange = DataRowRange.CreateWithLength(groupValueRowNumber, length);
                    groupValueRowNumber += length;
                }
                else
                {
                    description.RowRange = DataRowRange.CreateWithLength(groupValueRowNumber, 0);
                }
            }
        }
    }
}
