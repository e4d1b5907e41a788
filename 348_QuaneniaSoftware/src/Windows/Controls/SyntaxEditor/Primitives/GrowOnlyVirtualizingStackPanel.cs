using System;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
    /// <see cref="VirtualizingStackPanel"/> that only grow (will not shrink if size decreases)
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class GrowOnlyVirtualizingStackPanel : VirtualizingStackPanel
    {
        /// <summary>
        /// Largest width measured so far; it only ever increases, so the panel keeps its widest
        /// size even when wider items scroll out of the realized set.
        /// </summary>
        private double minWidth;

        /// <summary>
        /// Measures the child elements of a <see cref="T:System.Windows.Controls.VirtualizingStackPanel"/> to prepare for arranging them during the <see cref="M:System.Windows.Controls.VirtualizingStackPanel.ArrangeOverride(System.Windows.Size)"/> pass.
        /// </summary>
        /// <returns>
        /// The size that the <see cref="T:System.Windows.Controls.VirtualizingStackPanel"/> determines it needs during layout, based on its calculations of child object allocated sizes.
        /// </returns>
        /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size"/> that should not be exceeded.</param>
        protected override Size MeasureOverride(Size constraint)
        {
            Size unionSize = base.MeasureOverride(constraint);
            // Width is clamped up to the running maximum, while height follows the current
            // measure. For example, widths 120 then 80 give 120 both times.
            minWidth = Math.Max(minWidth, unionSize.Width);
            return new Size(minWidth, unionSize.Height);
        }
    }
}
