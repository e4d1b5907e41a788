/*
 * Checks PixelGrid's drawing operations on small grids, comparing their ToString text, which has
 * one line per row and '1' for an on cell. Further tests cover the Changed event's batching under
 * nested Suspend calls, cell-by-cell combining with transparency, and the colour grid's
 * premultiplied packing and threshold import. The Grid helper builds a grid from that same text
 * form, so expected and actual grids read alike.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The drawing operations the tools run on a grid, and when a grid reports its changes.
    /// </summary>
    public class PixelGridRulesTests
    {
        private static PixelGrid Grid(string rows)
        {
            var lines = rows.Split('\n');
            // The width comes from the first row and the height from the row count. Any character
            // other than '1' becomes Off.
            var grid = new PixelGrid(lines[0].Length, lines.Length);
            for (int y = 0; y < lines.Length; y++)
            {
                for (int x = 0; x < lines[y].Length; x++)
                {
                    grid[x, y] = lines[y][x] == '1' ? PixelState.On : PixelState.Off;
                }
            }
            return grid;
        }

        [Fact]
        public void LinesStepAlongTheirLongerAxisTheSameWayInEitherDirection()
        {
            var grid = new PixelGrid(5, 3);
            grid.DrawLine(0, 0, 4, 2, PixelState.On, PenSize.Small);
            // From (0,0) to (4,2) there is one cell per column along x, the longer axis, and y
            // rises at columns 1 and 3.
            Assert.Equal("10000\n01100\n00011", grid.ToString());

            var reversed = new PixelGrid(5, 3);
            // Drawn from the other end, the line must cover the same cells.
            reversed.DrawLine(4, 2, 0, 0, PixelState.On, PenSize.Small);
            Assert.Equal(grid.ToString(), reversed.ToString());

            var steep = new PixelGrid(3, 5);
            steep.DrawLine(2, 4, 0, 0, PixelState.On, PenSize.Small);
            // A steep line has one cell per row along y, and here it is drawn starting from the
            // bottom end.
            Assert.Equal("100\n010\n010\n001\n001", steep.ToString());

            // A wider pen draws a round dot around each point: medium covers the 3 x 3 block around it.
            var dot = new PixelGrid(5, 5);
            dot.DrawLine(2, 2, 2, 2, PixelState.On, PenSize.Medium);
            Assert.Equal("00000\n01110\n01110\n01110\n00000", dot.ToString());
        }

        [Fact]
        public void RectanglesIncludeBothEdgesWhicheverWayTheyAreDraggedAndAreClippedToTheGrid()
        {
            var outline = new PixelGrid(6, 5);
            // Width and height of −3 and −2 drag from (4,3) back to (1,1). Both ends are included,
            // which gives a 4 x 3 outline.
            outline.DrawRect(4, 3, -3, -2, PixelState.On, PenSize.Small);
            Assert.Equal("000000\n011110\n010010\n011110\n000000", outline.ToString());

            // An edge outside the grid is left out; the rest is drawn.
            var clipped = new PixelGrid(4, 4);
            clipped.DrawRect(-1, 1, 3, 2, PixelState.On, PenSize.Small);
            // The box spans x = −1 to 2 and y = 1 to 3. The left edge at −1 falls off the grid,
            // and the top, bottom and right edges remain.
            Assert.Equal("0000\n1110\n0010\n1110", clipped.ToString());

            var filled = new PixelGrid(4, 3);
            filled.FillRect(2, 1, 5, -5, PixelState.On);
            // Width 5 and height −5 from (2,1) run past the right and top edges, leaving columns
            // 2–3 of rows 0–1.
            Assert.Equal("0011\n0011\n0000", filled.ToString());
        }

        [Fact]
        public void EllipsesStayInsideTheirBoxTouchItsFourSidesAndAreSymmetric()
        {
            var outline = new PixelGrid(12, 8);
            outline.DrawEllipse(1, 1, 9, 5, PixelState.On, PenSize.Small);
            var filled = new PixelGrid(12, 8);
            // Extents 9 and 5 from (1,1) cover columns 1–10 and rows 1–6, both ends included.
            filled.FillEllipse(1, 1, 9, 5, PixelState.On, PenSize.Small);

            foreach (var grid in new[] { outline, filled })
            {
                var on = Enumerable.Range(0, 12).SelectMany(x => Enumerable.Range(0, 8).Where(y => grid[x, y] == PixelState.On).Select(y => Tuple.Create(x, y))).ToList();
                Assert.Equal(1, on.Min(p => p.Item1));
                Assert.Equal(10, on.Max(p => p.Item1));
                Assert.Equal(1, on.Min(p => p.Item2));
                Assert.Equal(6, on.Max(p => p.Item2));
                // Point symmetry about the box centre maps (x, y) to (11 − x, 7 − y), since 1 + 10
                // = 11 and 1 + 6 = 7.
                Assert.All(on, p => Assert.Equal(PixelState.On, grid[11 - p.Item1, 7 - p.Item2]));
            }
            // (5,3) is inside the box, so it is empty in the outline and set in the fill.
            Assert.Equal(PixelState.Off, outline[5, 3]);
            Assert.Equal(PixelState.On, filled[5, 3]);

            // A flat ellipse is a line.
            var flat = new PixelGrid(5, 1);
            flat.DrawEllipse(0, 0, 4, 0, PixelState.On, PenSize.Small);
            Assert.Equal("11111", flat.ToString());
        }

        [Fact]
        public void AFillSpreadsOverTheTouchingCellsOfTheSameColourOnly()
        {
            var grid = Grid("00000\n01110\n01010\n01110\n00000");
            // The fill starts on the lone off centre cell; the ring of on cells bounds it, so the
            // outer off cells stay off.
            grid.BrushfireFill(2, 2, PixelState.On);
            Assert.Equal("00000\n01110\n01110\n01110\n00000", grid.ToString());

            // Cells that touch only at a corner are not reached.
            grid = Grid("0100\n1000\n0000");
            grid.BrushfireFill(0, 0, PixelState.On);
            Assert.Equal("1100\n1000\n0000", grid.ToString());

            int changes = 0;
            grid.Changed += g => changes++;
            // (0,0) is already on, so filling there with On changes nothing and raises no Changed.
            grid.BrushfireFill(0, 0, PixelState.On);
            Assert.Equal(0, changes);
        }

        [Fact]
        public void AGridReportsEachWriteOrOnceAfterItsOutermostSuspensionAndIgnoresWritesOutside()
        {
            var grid = new PixelGrid(3, 2);
            int changes = 0;
            grid.Changed += g => changes++;
            grid[1, 1] = PixelState.On;
            // Outside any suspension, each write raises Changed at once.
            Assert.Equal(1, changes);

            using (grid.Suspend())
            {
                using (grid.Suspend())
                {
                    grid.SetAll(PixelState.On);
                }
                grid[0, 0] = PixelState.Off;
                // Writes inside the inner suspension and after it stay pending until the outer one
                // ends, and are then reported as one change.
                Assert.Equal(1, changes);
            }
            Assert.Equal(2, changes);

            // Writes outside the 3 x 2 grid are ignored, not errors. The empty suspension
            // afterwards reports nothing, so they left no pending change.
            grid[3, 0] = PixelState.Off;
            grid[-1, 1] = PixelState.Off;
            using (grid.Suspend())
            {
            }
            Assert.Equal(2, changes);
            // SetAll turned every cell on, and only (0,0) was turned off again.
            Assert.Equal("011\n111", grid.ToString());
        }

        [Fact]
        public void GridsCombineCellByCellLeavingTransparentCellsAlone()
        {
            var grid = Grid("1100\n0000");
            grid.Union(Grid("0001\n0010"));
            Assert.Equal("1101\n0010", grid.ToString());
            // Union turns on each cell that is on in either grid, and a grid of another size is
            // rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => grid.Union(new PixelGrid(3, 2)));

            // Every cell swaps between on and off.
            grid.InvertColors();
            Assert.Equal("0010\n1101", grid.ToString());

            var stamp = Grid("11\n00");
            stamp[1, 0] = PixelState.Transparent;
            // At x = 3 only the stamp's first column fits. It sets (3,0) on and (3,1) off.
            grid.DrawImage(stamp, 3, 0);
            Assert.Equal("0011\n1100", grid.ToString());
            // At x = −1 only the second column lands, on column 0. Its transparent top cell leaves
            // (0,0) alone, and its off bottom cell clears (0,1).
            grid.DrawImage(stamp, -1, 0);
            Assert.Equal("0011\n0100", grid.ToString());
        }

        [Fact]
        public void ColoursArePremultipliedIntoPixelsAndAnImportIsThresholdedByItsDistanceFromBlack()
        {
            // With alpha 0x80, each colour channel is scaled by 0x80/0xFF, so 0xFF becomes 0x80
            // and 0x80 becomes 0x40. The result is packed A, R, G, B from the high byte.
            Assert.Equal(unchecked((int)0x80800040), PixelGridBase<Color>.ArgbToPArgbInt32(Color.FromArgb(0x80, 0xFF, 0x00, 0x80)));
            var unpacked = PixelGridBase<Color>.PArgbInt32ToArgb(unchecked((int)0x80800040));
            // Unpacking returns the premultiplied channels as stored, not the original 0xFF and
            // 0x80.
            Assert.Equal(new byte[] { 0x80, 0x80, 0x00, 0x40 }, new[] { unpacked.A, unpacked.R, unpacked.G, unpacked.B });

            var import = new ColorPixelGrid(3, 1);
            import[0, 0] = Color.FromArgb(0xFF, 100, 100, 100);
            import[1, 0] = Color.FromArgb(0xFF, 0, 0, 0);
            import[2, 0] = Color.FromArgb(0xFF, 120, 120, 120);
            // 0.45 makes 114: a grey of 100 is within it, one of 120 is not; 0.5 (127) takes both, 0 black alone.
            Assert.Equal("110", import.ToPixelGrid(0.45f, 3, 1, 0, 0).ToString());
            Assert.Equal("111", import.ToPixelGrid(0.5f, 3, 1, 0, 0).ToString());
            Assert.Equal("010", import.ToPixelGrid(0f, 3, 1, 0, 0).ToString());
            // Placed one cell right on a taller screen: the cells outside the picture are off.
            Assert.Equal("011\n000", import.ToPixelGrid(0.45f, 3, 2, 1, 0).ToString());

            var screen = new ColorPixelGrid(2, 2);
            // Drawn at (−1, 1), import column 0 falls off the left edge, and columns 1 and 2 land
            // at (0,1) and (1,1). Screen row 0 keeps the default colour.
            screen.DrawImage(import, -1, 1);
            Assert.Equal(Color.FromArgb(0xFF, 0, 0, 0), screen[0, 1]);
            Assert.Equal(Color.FromArgb(0xFF, 120, 120, 120), screen[1, 1]);
            Assert.Equal(default(Color), screen[0, 0]);
        }
    }
}
