/*
 * Lays out a breakpoint row's cells so that the first cell takes its column's displayed width and
 * the second cell fills the rest. Measure keeps the base result and re-measures the second cell
 * against the leftover width. Arrange places both cells side by side at full height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Data grid cell panel to layout elements for a given breakpoint.
    /// </summary>
    internal sealed class BreakpointSubItemPanel : DataGridCellsPanel
    {
        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            var size = base.MeasureOverride(constraint);

            if (Children.Count > 1)
            {
                var cell = Children[0] as DataGridCell;

                var finalRect = new Rect(new Point(0, 0), new Size(cell.Column.Width.DisplayValue, size.Height));
                cell = Children[1] as DataGridCell;
                // For example, with a first column 100 wide and a panel 400 wide, the second cell
                // starts at x = 100 and is 300 wide.
                finalRect.X = finalRect.Width;
                finalRect.Width = size.Width - finalRect.X;
                // The second cell is measured again so that its desired size matches the leftover
                // width instead of its own column width.
                cell.Measure(finalRect.Size);
            }

            return size;
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Children.Count > 1)
            {
                var cell = Children[0] as DataGridCell;

                var finalRect = new Rect(new Point(0, 0), new Size(cell.Column.Width.DisplayValue, finalSize.Height));
                cell.Arrange(finalRect);
                cell = Children[1] as DataGridCell;
                finalRect.X = finalRect.Width;
                finalRect.Width = finalSize.Width - finalRect.X;
                cell.Arrange(finalRect);
            }

            // With fewer than two children nothing is arranged, yet the full offered size is still
            // returned.
            return finalSize;
        }
    }
}
