using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Data grid cell panel to layout elements for a given row.
    /// </summary>
    internal sealed class DebuggingRowGroupPanel : DataGridCellsPanel
    {
        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Children.Count > 0)
            {
                // Only the first child is arranged, and it fills the whole row; any other children
                // stay unarranged.
                var child = Children[0];
                var finalRect = new Rect(new Point(0, 0), finalSize);
                child.Arrange(finalRect);
            }

            return finalSize;
        }
    }
}
