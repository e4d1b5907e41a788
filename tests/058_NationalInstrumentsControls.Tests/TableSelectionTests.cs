/*
 * Drives DataGridSelectionManager over a stub Table that reports only its size and trim modes.
 * Manager builds one on a 10 by 6 table by default, setting unit and mode after construction.
 * Select passes one range as single-element arrays of start and end corners. Results are read back
 * as cells, rows and columns, and SelectedCellIndicesChanged is captured to see what each change
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The data grid's selection of table regions: ranges of cells, widened to rows or columns by the selection unit, one
    /// cell in single mode, merged and cut by later selections, driven by the mouse, capped at trimmed data, and reported
    /// as added and removed cells.
    /// </summary>
    public class TableSelectionTests
    {
        /// <summary>What the grid hands its selection manager: the size of its data and whether selection stops at its end.</summary>
        internal sealed class Table : ITabularCellContentProvider
        {
            public Table(int rows, int columns, TrimToDataModes trim = TrimToDataModes.None)
            {
                Rows = rows;
                Columns = columns;
                TrimToData = trim;
            }

            /// <summary>
            /// Add and remove do nothing, because the stub's content never changes.
            /// </summary>
            public event EventHandler InvalidateViewportRender { add { } remove { } }
            public int Rows { get; }
            public int Columns { get; }
            public TrimToDataModes TrimToData { get; }
            /// <summary>
            /// Content members return null or zero, since these checks only concern selection.
            /// </summary>
            public object GetCellValue(int row, int column) => null;
            public void SetCellValue(int row, int column, object value) { }
            public TabularCellLoader GetCellTemplate(int row, int column) => null;
            public IProvideTabularCellDataKey GetCellDataContext(int row, int column) => null;
            public Brush GetCellBackground(int row, int column) => null;
            public Brush GetCellBorder(int row, int column) => null;
            public double GetCellBorderThickness(int row, int column) => 0;
            public TabularCellLoader GetRowHeaderTemplate(int row) => null;
            public IProvideTabularCellDataKey GetRowHeaderDataContext(int row) => null;
            public TabularCellLoader GetColumnHeaderTemplate(int column) => null;
            public IProvideTabularCellDataKey GetColumnHeaderDataContext(int column) => null;
        }

        /// <summary>
        /// allowEmptySelection goes to the constructor, while SelectionUnit and SelectionMode are
        /// set by the initializer after it.
        /// </summary>
        private static DataGridSelectionManager Manager(
            DataGridSelectionUnit unit = DataGridSelectionUnit.Cell,
            DataGridSelectionMode mode = DataGridSelectionMode.Extended,
            ITabularCellContentProvider table = null,
            bool allowEmptySelection = true)
        {
            return new DataGridSelectionManager(table ?? new Table(10, 6), allowEmptySelection) { SelectionUnit = unit, SelectionMode = mode };
        }

        private static TableIndex Cell(int row, int column) => new TableIndex(row, column);

        private static void Select(DataGridSelectionManager manager, TableIndex from, TableIndex to)
        {
            manager.Select(new[] { from }, new[] { to });
        }

        [Fact]
        public void ARangeSelectsEveryCellBetweenItsCornersRowByRow()
        {
            var manager = Manager();
            // The corners are given bottom-right first. Cells still come out row by row, left to
            // right: (2,1), (2,2), (3,1), (3,2).
            Select(manager, Cell(3, 2), Cell(2, 1));

            Assert.Equal(new[] { Cell(2, 1), Cell(2, 2), Cell(3, 1), Cell(3, 2) }, manager.GetSelectedCells());
            Assert.True(manager.IsCellSelected(Cell(3, 1)));
            Assert.False(manager.IsCellSelected(Cell(4, 1)));
            Assert.Equal(new[] { 2, 3 }, manager.GetSelectedRows());
            Assert.Equal(new[] { 1, 2 }, manager.GetSelectedColumns());
        }

        [Fact]
        public void OverlappingRangesMergeAndADeselectionCutsAHoleWithoutListingACellTwice()
        {
            var manager = Manager();
            // The ranges (0,0)-(1,1) and (1,1)-(2,2) hold 4 cells each and share (1,1), so 4 + 4 -
            // 1 = 7 cells are selected.
            manager.Select(new[] { Cell(0, 0), Cell(1, 1) }, new[] { Cell(1, 1), Cell(2, 2) });
            Assert.Equal(7, manager.GetSelectedCells().Count());

            Select(manager, Cell(0, 0), Cell(4, 4));
            // The 5 by 5 range covers both earlier ranges. Cutting out (2,2) leaves 25 - 1 = 24
            // cells, each listed once.
            manager.Deselect(Cell(2, 2), Cell(2, 2));

            var cells = manager.GetSelectedCells().ToList();
            Assert.Equal(24, cells.Count);
            Assert.Equal(24, cells.Select(c => Tuple.Create(c.RowIndex, c.ColumnIndex)).Distinct().Count());
            Assert.False(manager.IsCellSelected(Cell(2, 2)));
            Assert.True(manager.IsCellSelected(Cell(2, 3)));
        }

        [Fact]
        public void TheSelectionUnitWidensACellToItsRowOrColumnOrSelectsNothing()
        {
            var rows = Manager(DataGridSelectionUnit.FullRow);
            // In FullRow unit, one cell selects all 6 cells of row 4, yet column 3 does not count
            // as selected.
            Select(rows, Cell(4, 3), Cell(4, 3));
            Assert.True(rows.IsRowSelected(4));
            Assert.True(rows.IsCellSelected(Cell(4, 0)));
            Assert.Equal(6, rows.GetSelectedCells().Count());
            Assert.False(rows.IsColumnSelected(3));

            var columns = Manager(DataGridSelectionUnit.FullColumn);
            // In FullColumn unit, the cell selects column 3 in all 10 rows, so rows 0 to 9 all
            // appear.
            Select(columns, Cell(4, 3), Cell(4, 3));
            Assert.True(columns.IsColumnSelected(3));
            Assert.True(columns.IsCellSelected(Cell(9, 3)));
            Assert.Equal(Enumerable.Range(0, 10), columns.GetSelectedRows());

            var none = Manager(DataGridSelectionUnit.None, DataGridSelectionMode.Single);
            // Unit None selects nothing, even for a range.
            Select(none, Cell(4, 3), Cell(5, 5));
            Assert.False(none.HasSelection);
        }

        [Fact]
        public void SingleModeKeepsOneCell()
        {
            var manager = Manager(mode: DataGridSelectionMode.Single);
            // Single mode keeps only the end corner: after the second Select only (5,0) remains,
            // and the first range is gone.
            Select(manager, Cell(1, 1), Cell(3, 4));
            Select(manager, Cell(1, 1), Cell(5, 0));
            Assert.Equal(new[] { Cell(5, 0) }, manager.GetSelectedCells());

            // Going to single mode keeps the top-most range, shrunk to its corner.
            var extended = Manager();
            // The second range starts at row 2, above the first range's row 6. It is the top-most
            // range, and its start corner (2,3) is kept.
            extended.Select(new[] { Cell(6, 1), Cell(2, 3) }, new[] { Cell(7, 2), Cell(3, 4) });
            extended.SelectionMode = DataGridSelectionMode.Single;
            Assert.Equal(new[] { Cell(2, 3) }, extended.GetSelectedCells());
        }

        [Fact]
        public void TheMouseSelectsFromThePressedCellShiftExtendsFromTheLastStartAndCtrlTogglesACellOff()
        {
            var manager = Manager();
            manager.CellMouseDown(Cell(1, 1), isShiftDown: false, isCtrlDown: false);
            manager.CellMouseOver(Cell(2, 3), isCtrlDown: false);
            manager.CellMouseUp();
            // A press on (1,1) and a drag over (2,3) select rows 1 to 2 by columns 1 to 3: 2 x 3 =
            // 6 cells.
            Assert.Equal(6, manager.GetSelectedCells().Count());

            // Shift replaces the last range with one from its start to the clicked cell.
            manager.CellMouseDown(Cell(3, 1), isShiftDown: true, isCtrlDown: false);
            manager.CellMouseUp();
            // The anchor stays at (1,1), so the range runs down column 1 to (3,1): three cells.
            Assert.Equal(new[] { Cell(1, 1), Cell(2, 1), Cell(3, 1) }, manager.GetSelectedCells());

            // Ctrl on a selected cell deselects it and keeps the rest.
            manager.CellMouseDown(Cell(2, 1), isShiftDown: false, isCtrlDown: true);
            manager.CellMouseUp();
            // Ctrl on (2,1) splits the range around it, leaving (1,1) and (3,1).
            Assert.Equal(new[] { Cell(1, 1), Cell(3, 1) }, manager.GetSelectedCells());
        }

        [Fact]
        public void TrimmedDataCapsASelectionOneStepPastItsEnd()
        {
            // The data has 3 rows and 2 columns, so the 0 to 50 range is cut at row index 3 and
            // column index 2. Each cut is one past the last data index.
            var manager = Manager(table: new Table(3, 2, TrimToDataModes.Rows | TrimToDataModes.Columns));
            Select(manager, Cell(0, 0), Cell(50, 50));
            Assert.Equal(new[] { 0, 1, 2, 3 }, manager.GetSelectedRows());
            Assert.Equal(new[] { 0, 1, 2 }, manager.GetSelectedColumns());
        }

        [Fact]
        public void ClearingTheLastCellsIsRefusedWhenAnEmptySelectionIsNotAllowed()
        {
            var manager = Manager(allowEmptySelection: false);
            Select(manager, Cell(1, 1), Cell(1, 2));
            // This region covers the whole selection and would empty it. With allowEmptySelection
            // false nothing is removed, and both cells stay.
            manager.Deselect(Cell(0, 0), Cell(5, 5));
            Assert.Equal(2, manager.GetSelectedCells().Count());

            // A deselection that leaves one cell behind is allowed.
            manager.Deselect(Cell(1, 2), Cell(1, 2));
            Assert.Equal(new[] { Cell(1, 1) }, manager.GetSelectedCells());
        }

        [Fact]
        public void AChangeIsReportedAsTheCellsRowsAndColumnsAddedAndRemoved()
        {
            var manager = Manager();
            Select(manager, Cell(0, 0), Cell(1, 1));
            var changes = new List<SelectedCellIndicesChangedEventArgs>();
            // Subscribed after the first Select, so only the next two changes are recorded.
            manager.SelectedCellIndicesChanged += (sender, e) => changes.Add(e);

            // (1,1) is already selected, so only (2,1) and its new row 2 are reported as added.
            manager.Select(new[] { Cell(1, 1) }, new[] { Cell(2, 1) });
            manager.Deselect(Cell(0, 0), Cell(0, 1));

            Assert.Equal(2, changes.Count);
            Assert.Equal(new[] { Cell(2, 1) }, changes[0].AddedCells);
            Assert.Equal(new[] { 2 }, changes[0].AddedRows);
            Assert.Empty(changes[0].RemovedCells);
            Assert.Equal(new[] { Cell(0, 0), Cell(0, 1) }, changes[1].RemovedCells);
            Assert.Equal(new[] { 0 }, changes[1].RemovedRows);
            // Row 0 empties, but columns 0 and 1 still hold cells in row 1, so no column is
            // reported removed.
            Assert.Empty(changes[1].RemovedColumns);
        }

        [Fact]
        public void APlainClickOnAnotherCellReportsTheCellsItClearedAsRemoved()
        {
            var manager = Manager();
            Select(manager, Cell(0, 0), Cell(0, 1));
            var changes = new List<SelectedCellIndicesChangedEventArgs>();
            manager.SelectedCellIndicesChanged += (sender, e) => changes.Add(e);

            manager.CellMouseDown(Cell(3, 3), isShiftDown: false, isCtrlDown: false);

            // changes.Single() also asserts that the plain press raised exactly one event,
            // reporting both the new cell and the cleared ones.
            Assert.Equal(new[] { Cell(3, 3) }, changes.Single().AddedCells);
            Assert.Equal(new[] { Cell(0, 0), Cell(0, 1) }, changes.Single().RemovedCells);
        }
    }
}
