/*
 * These tests build one CellLengthManager, with a default length of 20 and two exceptions, and
 * check cell positions, position-to-cell lookup, viewport enumeration and clamped, notifying
 * length changes. A separate CellLengthBehaviorManager is checked for star-sized cells, and
 * TableIndexConverter for parsing. Each test calls Lengths afresh, so one test's changes cannot
 * reach another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Table arithmetic: where cells of default and exceptional lengths start, which cell a position falls in, which cells
    /// a viewport shows, which cells are star-sized, and table indices in their string form.
    /// </summary>
    public class TableTests
    {
        /// <summary>
        /// The layout is cell 0 at 0–20, cell 1 at 20–70, cell 2 at 70–90, cell 3 at 90–95 and cell
        /// 4 at 95–115, and every later cell is 20 long.
        /// </summary>
        private static CellLengthManager Lengths()
        {
            // Cells are 20 long, except cell 1 (50) and cell 3 (5).
            var manager = new CellLengthManager(new CellLength(20));
            manager.SetCellLength(1, 50);
            manager.SetCellLength(3, 5);
            return manager;
        }

        [Fact]
        public void ACellStartsAfterTheLengthsOfTheCellsBeforeIt()
        {
            var manager = Lengths();
            Assert.Equal(0, manager.GetTablePosition(0));
            Assert.Equal(20, manager.GetTablePosition(1));
            // 20 + 50 = 70.
            Assert.Equal(70, manager.GetTablePosition(2));
            // 70 + 20 + 5 = 95.
            Assert.Equal(95, manager.GetTablePosition(4));
            // The length of the first five cells is 95 + 20 = 115.
            Assert.Equal(115, manager.GetTableLength(5));
        }

        [Fact]
        public void APositionFallsInTheCellThatCoversIt()
        {
            var manager = Lengths();
            // 69.9 falls just short of cell 2's start at 70, so it is still in cell 1, which
            // starts at 20.
            Assert.Equal(1, manager.GetCellIndex(69.9, out double start));
            Assert.Equal(20, start);
            // 92 lies in [90, 95), the short cell 3.
            Assert.Equal(3, manager.GetCellIndex(92, out start));
            Assert.Equal(90, start);
            // Past the exceptions, default cells continue: 130 falls in cell 5, which covers 115
            // to 135.
            Assert.Equal(5, manager.GetCellIndex(130, out start));
            Assert.Equal(115, start);
            // A negative position is in no cell and gives −1.
            Assert.Equal(-1, manager.GetCellIndex(-1, out _));
        }

        [Fact]
        public void AViewportShowsTheCellsItOverlaps()
        {
            // The viewport [60, 100) overlaps cells 1 (20–70), 2, 3 and 4 (95–115), including the
            // partly visible cells at both ends.
            var cells = Lengths().GetCellsInViewport(60, 40).ToList();
            Assert.Equal(new[] { 1, 2, 3, 4 }, cells.Select(c => c.Index));
            // Cell 1 starts at 20, which is 40 before the viewport's start: 20 − 60 = −40.
            Assert.Equal(-40, cells[0].ViewportPosition);
            // cells[2] is cell 3, the one with the exceptional length of 5.
            Assert.Equal(5, cells[2].Length.Value);
        }

        [Fact]
        public void ChangingALengthNotifiesAndTheLengthStaysWithinItsRange()
        {
            var manager = Lengths();
            int changes = 0;
            manager.CellLengthChanged += (s, e) => changes++;
            // The negative length is clamped to 0, and the removal below returns cell 1 to the
            // default of 20; each call raises one change event.
            manager.SetCellLength(2, -10);
            manager.RemoveCellLength(1);

            Assert.Equal(2, changes);
            Assert.Equal(0, manager.GetCellLength(2).Value);
            Assert.Equal(20, manager.GetCellLength(1).Value);
        }

        [Fact]
        public void ReplacingTheBehaviorExceptionsDropsTheStarSizingOfTheOldOnes()
        {
            var behaviors = new CellLengthBehaviorManager();
            behaviors.SetCellBehavior(2, CellLengthBehavior.CreateStar(1));
            Assert.True(behaviors.HasStarSizedCells);

            // The new exceptions replace the old ones entirely, so cell 2's star sizing is gone
            // and only an auto cell remains.
            behaviors.SetCellBehaviorExceptions(new Dictionary<int, CellLengthBehavior> { [1] = CellLengthBehavior.CreateAuto(false) });
            Assert.False(behaviors.HasStarSizedCells);
            Assert.Empty(behaviors.GetStarSizedCells(4));
        }

        [Fact]
        public void ATableIndexIsReadFromRowAndColumnInParentheses()
        {
            var converter = new TableIndexConverter();
            // The row comes first and the column second inside the parentheses.
            var index = (TableIndex)converter.ConvertFrom(null, CultureInfo.InvariantCulture, "(3, 4)");
            Assert.Equal(3, index.RowIndex);
            Assert.Equal(4, index.ColumnIndex);
            // ToString produces text that parses back to an equal index.
            Assert.Equal(index, (TableIndex)converter.ConvertFrom(null, CultureInfo.InvariantCulture, index.ToString()));
            // A bare number without parentheses and a column fails with FormatException.
            Assert.Throws<FormatException>(() => converter.ConvertFrom(null, CultureInfo.InvariantCulture, "3"));
        }
    }
}
