/*
 * Drives a ContentDataSource built by PartsTable through sorting, filtering, grouping, value
 * setting and messages. It checks row order through Names and the notifications the table's
 * Observer records. Sort uses the primary sort description set beforehand, and GroupBy runs on
 * rows already sorted by the grouping column. Messages only become visible after FlushMessages.
 */
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using Xunit;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;

namespace NationalInstruments.Controls.Tables.Tests
{
    /// <summary>
    /// The table's data source: sorting, filtering and grouping its rows, setting values over row ranges, and the
    /// messages rows report, with what its observers are told.
    /// </summary>
    public class DataSourceTests
    {
        /// <summary>
        /// Rows in insertion order: valve (fluid, 4), bolt (metal, 100), pump (fluid, 1), nut
        /// (metal, 90), at indices 0 to 3.
        /// </summary>
        private static PartsTable Parts() => new PartsTable(
            ("valve", "fluid", 4), ("bolt", "metal", 100), ("pump", "fluid", 1), ("nut", "metal", 90));

        [Fact]
        public void SortingOrdersTheRowsByThePrimaryColumnAndTellsTheObservers()
        {
            var table = Parts();

            table.Source.SetPrimarySortDescription(new SortDescription(table.NameColumn, ListSortDirection.Ascending), true);
            table.Source.Sort();
            Assert.Equal(new object[] { "bolt", "nut", "pump", "valve" }, table.Names());
            // The observer is told of the sorted range 0..3, which covers all four rows.
            Assert.Contains("Sorted 0..3", table.Observer.Calls);

            // Sorting by quantity descending gives 100, 90, 4, 1, which is bolt, nut, valve, pump.
            table.Source.SetPrimarySortDescription(new SortDescription(table.QuantityColumn, ListSortDirection.Descending), true);
            table.Source.Sort();
            Assert.Equal(new object[] { "bolt", "nut", "valve", "pump" }, table.Names());
        }

        [Fact]
        public void AColumnsOwnComparerDecidesTheOrder()
        {
            // The column's AlphanumericStringComparer puts item2 before item10, where plain
            // ordinal order would put item10 first.
            var code = new DataColumn(System.Xml.Linq.XName.Get("Code"), "Code", typeof(string), true) { Comparer = new AlphanumericStringComparer() };
            var source = new ContentDataSource();
            var codeColumn = new ColumnDescriptor(code);
            source.AddColumn(codeColumn);
            foreach (var value in new[] { "item10", "item2", "item1" })
            {
                source.Add(new Part((code, value)));
            }

            source.SetPrimarySortDescription(new SortDescription(codeColumn, ListSortDirection.Ascending), true);
            source.Sort();

            Assert.Equal(new object[] { "item1", "item2", "item10" }, source.Select(row => row.GetValue(code)));
        }

        [Fact]
        public void AFilterHidesRowsUntilTheFiltersAreCleared()
        {
            var table = Parts();

            // The predicate keeps rows whose quantity is above 10, so after Filter only bolt (100)
            // and nut (90) remain.
            table.Source.AddFilterDescription(new FilterDescription(row => (int)((IRowContent)row).GetValue(PartsTable.Quantity) > 10, null));
            table.Source.Filter();

            Assert.True(table.Source.IsFiltered);
            Assert.Equal(new object[] { "bolt", "nut" }, table.Names());
            // AllRowRange counts only the rows that passed the filter.
            Assert.Equal(2, table.Source.AllRowRange.Length);

            table.Source.ClearFilters();

            Assert.False(table.Source.IsFiltered);
            // Clearing the filters restores insertion order, not a sorted order.
            Assert.Equal(new object[] { "valve", "bolt", "pump", "nut" }, table.Names());
        }

        [Fact]
        public void GroupingMakesOneGroupForEachRunOfEqualValues()
        {
            var table = Parts();
            var byCategory = new SortDescription(table.CategoryColumn, ListSortDirection.Ascending);
            // Sorting by category first makes equal values contiguous: the fluid rows fill indices
            // 0 and 1, and the metal rows fill 2 and 3.
            table.Source.SetPrimarySortDescription(byCategory, true);
            table.Source.Sort();

            // GroupBy makes one group per run of equal values: fluid starts at 0 with length 2,
            // and metal starts at 2 with length 2.
            var groups = table.Source.GroupBy(byCategory).ToList();

            Assert.Equal(new[] { "fluid", "metal" }, groups.Select(g => g.Name));
            Assert.Equal(new[] { 0, 2 }, groups.Select(g => g.RowRange.StartIndex));
            Assert.Equal(new[] { 2, 2 }, groups.Select(g => g.RowRange.Length));
            Assert.Equal(1, table.Source.GetGroupIndex(groups[1]));
            // Row 3 falls in metal's rows 2 to 3, while row 1 belongs to fluid.
            Assert.True(table.Source.IsRowInThisGroup(3, groups[1]));
            Assert.False(table.Source.IsRowInThisGroup(1, groups[1]));
        }

        [Fact]
        public void SettingAValueOverRangesChangesTheEditableRowsAndReportsTheActiveOnesThatDiffer()
        {
            var table = Parts();
            // DataRowRange.Create(0, 2) covers rows 0, 1 and 2, three rows in all, as
            // EditableRowCount confirms below.
            var firstThree = new[] { DataRowRange.Create(0, 2) };

            // Only the rows a view shows (the active rows) are reported as changed.
            Assert.Empty(table.Source.SetValue(new[] { DataRowRange.Create(1, 1) }, PartsTable.Quantity, 5));
            // Marking all four rows active makes the later changes reportable.
            table.Source.ActiveRowIndices.UnionWith(new[] { 0, 1, 2, 3 });

            // valve already holds 4, so Part.SetValue returns false for it. bolt and pump do
            // change, which gives indices 1 and 2.
            var changed = table.Source.SetValue(firstThree, PartsTable.Quantity, 4).ToList();

            Assert.Equal(new[] { 1, 2 }, changed);
            Assert.Equal(new object[] { 4, 4, 4, 90 }, table.Source.Select(row => row.GetValue(PartsTable.Quantity)));
            Assert.Equal(3, table.Source.EditableRowCount(firstThree, PartsTable.Quantity));
            // Name is read-only, so no row in the range is editable, and setting it reports
            // nothing.
            Assert.Equal(0, table.Source.EditableRowCount(firstThree, PartsTable.Name));
            Assert.Empty(table.Source.SetValue(firstThree, PartsTable.Name, "x"));
        }

        [Fact]
        public void MessagesShowOnlyAfterAFlushAndAreClearedByColumn()
        {
            var table = Parts();
            IDataSource<IRowContent> source = table.Source;
            // source[2] is pump, by insertion order.
            var pump = source[2];
            var onCategory = new Message<IRowContent>(pump, PartsTable.Category, MessageSeverity.Error, "no category");
            var onQuantity = new Message<IRowContent>(pump, PartsTable.Quantity, MessageSeverity.Warning, "low");

            // Added messages are held back: neither GetMessages nor the observer sees them before
            // the flush.
            source.AddMessages(new[] { onCategory, onQuantity });
            Assert.Empty(source.GetMessages(pump));
            Assert.DoesNotContain(table.Observer.Calls, call => call.StartsWith("Messages"));

            source.FlushMessages();
            Assert.Equal(2, source.GetMessages(pump).Count());
            Assert.Contains("MessagesAdded 2", table.Observer.Calls);

            // Clearing by column removes only the quantity warning, and the observer records one
            // removal.
            source.ClearMessages(pump, PartsTable.Quantity);
            Assert.Equal(new IMessage<IRowContent>[] { onCategory }, source.GetMessages(pump));
            Assert.Contains("MessagesRemoved 1", table.Observer.Calls);

            source.RemoveMessage(onCategory);
            Assert.Empty(source.GetMessages(pump));
            // Row 0 never had messages, so it returns an empty set.
            Assert.Empty(source.GetMessages(source[0]));
        }
    }
}
