/*
 * Tests TableModel's sorting state on a host that holds only the definition and table types, with
 * each change in a top-level transaction of the definition's transaction manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // The table's sorting: turning it on with no sort state sorts by the first column, ascending; a sort state the table
    // holds is kept when sorting is turned off and on again.
    public sealed class TableModelTests : System.IDisposable
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(TableModel)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void SortingTurnedOnSortsByTheFirstColumnUnlessTheTableHoldsASortState()
        {
            var definition = new ControlsTestDefinition();
            SourceFile.Create(_host, definition);
            var table = TableModel.Create(ElementCreateInfo.ForNew);
            definition.TransactionManager.TransactTopLevel("Table", TransactionPurpose.User, () => definition.AddComponent(table));

            definition.TransactionManager.TransactTopLevel("Sort", TransactionPurpose.User, () => table.CanUserSortColumns = true);
            // Turning sorting on with no sort state fills SortedColumns with column 0 ascending.
            Assert.Equal(new Dictionary<int, ListSortDirection> { { 0, ListSortDirection.Ascending } }, table.SortedColumns);

            definition.TransactionManager.TransactTopLevel("Sort by the second column", TransactionPurpose.User, () =>
            {
                // The sort state is set and sorting turned off in the same transaction.
                table.SortedColumns = new Dictionary<int, ListSortDirection> { { 1, ListSortDirection.Descending } };
                table.CanUserSortColumns = false;
            });
            definition.TransactionManager.TransactTopLevel("Sort again", TransactionPurpose.User, () => table.CanUserSortColumns = true);
            // Turning sorting back on keeps column 1 descending instead of resetting to column 0.
            Assert.Equal(new Dictionary<int, ListSortDirection> { { 1, ListSortDirection.Descending } }, table.SortedColumns);
        }
    }
}
