using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System;

namespace NationalInstruments.Config.Controls.Primitives
{
    /// <summary>
    /// Presenter class that contains PropertyCells for the presentation of a
    /// <see cref="PropertyRow"/> within a <see cref="PropertyStack"/>.
    /// </summary>
    public class PropertyCellsPresenter : Panel
    {
        /// <summary>
        /// Set by InvalidateRowMeasure so the next measure skips asking the stack to invalidate
        /// sibling rows, which would otherwise bounce measures back and forth between rows.
        /// </summary>
        private bool _invalidatedBySibling = false;

        /// <summary>
        /// The owning <see cref="PropertyStack"/> of this presenter.
        /// </summary>
        internal PropertyStack OwningPropertyStack
        {
            get { return (OwningPropertyRow != null) ? OwningPropertyRow.Owner : null; }
        }

        /// <summary>
        /// The PropertyRow owning this element.
        /// </summary>
        internal PropertyRow OwningPropertyRow { get; set; }

        /// <summary>
        /// Called to measure the current element based on available space.
        /// </summary>
        /// <param name="availableSize">The size that is available to the
        /// element.</param>
        protected override Size MeasureOverride(Size availableSize)
        {
            // A zero height or a row not yet attached to a stack has no shared column widths to
            // use, so the base panel measure is used instead.
            if ((availableSize.Height == 0) || (OwningPropertyStack == null))
                return base.MeasureOverride(availableSize);

            // Only a measure that started in this row propagates to siblings; one triggered by a
            // sibling just clears the flag.
            if (_invalidatedBySibling)
            {
                _invalidatedBySibling = false;
            }
            else if (OwningPropertyStack != null)
            {
                OwningPropertyStack.InvalidateSiblingRowsIfNeeded(OwningPropertyRow);
            }

            double maxHeight = 0;
            double totalWidth = 0;

            int visibleChildrenIndex = 0;
            // Width comes from the stack's shared per-column maximum so cells line up across rows,
            // while height is the tallest cell in this row.
            foreach (PropertyCell cell in VisibleChildren)
            {
                cell.Measure(availableSize);

                maxHeight = Math.Max(maxHeight, cell.DesiredSize.Height);
                // Indexed by visible position, so MaxDesiredCellWidths must hold at least as many
                // entries as this row has visible cells.
                totalWidth += OwningPropertyStack.MaxDesiredCellWidths[visibleChildrenIndex];

                visibleChildrenIndex++;
            }

            return new Size(totalWidth, maxHeight);
        }

        /// <summary>
        /// Called to arrange and size the content of this element.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this
        /// element should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if ((finalSize.Height == 0) || (OwningPropertyStack == null))
                return base.ArrangeOverride(finalSize);

            double currentLeftOffest = 0;
            int visibleChildrenIndex = 0;
            foreach (UIElement child in VisibleChildren)
            {
                // Each cell gets the shared column width; the offset advances by the rendered
                // width, which normally equals that column width.
                child.Arrange(new Rect(currentLeftOffest, 0, 
                    OwningPropertyStack.MaxDesiredCellWidths[visibleChildrenIndex],
                    finalSize.Height));
                currentLeftOffest += child.RenderSize.Width;
                visibleChildrenIndex++;
            }

            return finalSize;
        }

        /// <summary>
        /// Invalidates this elements Measure. Should called when this element is
        /// being invalidated due to a measure being dirtied elsewhere.
        /// </summary>
        internal void InvalidateRowMeasure()
        {
            _invalidatedBySibling = true;
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Determines how wide each cell would like to be given infenite space.
        /// </summary>
        /// <returns>List with an entry for the preferred width of each child.</returns>
        internal List<double> MeasureCells()
        {
            // Measuring with infinite space yields each cell's natural width; the stack combines
            // these lists across rows into MaxDesiredCellWidths.
            List<double> widths = new List<double>();
            foreach (PropertyCell child in VisibleChildren)
            {
                child.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                widths.Add(child.DesiredSize.Width);
            }
            return widths;
        }

        /// <summary>
        /// Collapsed cells take no column, so measure, arrange and MeasureCells must all use this
        /// same filtered order to keep indexes aligned.
        /// </summary>
        private IEnumerable<PropertyCell> VisibleChildren
        {
            get
            {
                return Children.OfType<PropertyCell>().Where(child =>
                    child.Visibility != Visibility.Collapsed);
            }
        }
    }
}
