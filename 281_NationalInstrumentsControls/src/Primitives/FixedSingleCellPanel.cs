/*
 * Lays out all children in a single cell whose size comes from the first non-null child flagged
 * with the IsFixed attached property. Measuring and arranging both run two passes. Fixed children
 * go first, because the first fixed child sets the cell size. The later fixed children and all
 * non-fixed children are then measured and placed within that cell. CalculateRectWithinRect places
 * each child inside a box using alignment. That alignment comes from the panel itself for the
 * first fixed child, and from each child's own setting otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.Restricted;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a panel that arranges all UI elements of a SingleCellPanel to be displayed in the same cell.
    /// </summary>
    public class FixedSingleCellPanel : Panel
    {
        /// <summary>
        /// Identifies the IsFixed DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsFixedProperty =
             DependencyProperty.RegisterAttached(
                "IsFixed",
                typeof(Boolean),
                typeof(FixedSingleCellPanel),
                new PropertyMetadata(false));

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static FixedSingleCellPanel()
        {
        }

        /// <summary>
        /// Determines whether or not the child element will have the IsFixed property.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixed property.</param>
        /// <returns>Whether or not the child element has the IsFixed property.</returns>
        public static bool GetIsFixed(UIElement element)
        {
            element.GuardParam("element").NotNull();

            return (bool)element.GetValue(IsFixedProperty);
        }

        /// <summary>
        /// Sets whether or not the FixedSingleCellPanel should have a fixed size for the child element.
        /// </summary>
        /// <param name="element">The child element to check for the IsFixed property.</param>
        /// <param name="value">Whether or not to set the IsFixed property for the element.</param>
        public static void SetIsFixed(UIElement element, bool value)
        {
            element.GuardParam("element").NotNull();

            element.SetValue(IsFixedProperty, value);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size maxSize = new Size(0, 0);
            bool isFirst = true;

            // The query is deferred, so each of the two loops below re-filters Children.
            var children = from u in Children.Cast<UIElement>()
                           where u != null
                           select u;

            foreach (UIElement child in from c in children where GetIsFixed(c) select c)
            {
                if (child != null)
                {
                    // Only the first fixed child sees the full available size. For example, with
                    // 200x100 available and a first fixed child desiring 80x30, maxSize becomes
                    // 80x30. Every later child is then measured against 80x30.
                    if (isFirst)
                    {
                        child.Measure(availableSize);
                        Size size = child.DesiredSize;
                        maxSize = new Size(size.Width, child.DesiredSize.Height);
                        isFirst = false;
                    }
                    else
                    {
                        child.Measure(maxSize);
                    }
                }
            }
            // Non-fixed children run after the fixed loop, so maxSize is already final when they
            // are measured.
            foreach (UIElement child in from c in children where !GetIsFixed(c) select c)
            {
                if (child != null)
                {
                    child.Measure(maxSize);
                }
            }

            // With no fixed child, maxSize stays 0x0. In that case every other child is measured
            // against 0x0, and the panel asks for no space.
            return maxSize;
        }

        /// <summary>
        /// Places a child inside a box of finalSize whose top-left corner is (left, top). Note that
        /// top comes before left in the parameters. Elements that are not FrameworkElements fill
        /// the whole box. For others, size is clamped to the box and the offset is chosen by
        /// alignment. For example, centering in a 100-wide box gives x = 30 and width 40 for a
        /// child desiring 40. A child desiring 150 gets x = 0 and width 100.
        /// </summary>
        private Rect CalculateRectWithinRect(UIElement child, double top, double left, Size finalSize, bool useContainerAlignment)
        {
            Rect childRect;
            FrameworkElement childAsFrameworkElement = child as FrameworkElement;
            if (childAsFrameworkElement == null)
            {
                childRect = new Rect(left, top, finalSize.Width, finalSize.Height);
            }
            else
            {
                double x, y;
                double width, height;

                // Vertically align
                VerticalAlignment verticalAlignment = useContainerAlignment ? VerticalAlignment : childAsFrameworkElement.VerticalAlignment;
                switch (verticalAlignment)
                {
                    case VerticalAlignment.Bottom:
                        // Max(0, …) keeps y from going negative when the child is taller than the
                        // box. Min clips the height to the box.
                        y = Math.Max(0, finalSize.Height - childAsFrameworkElement.DesiredSize.Height);
                        height = Math.Min(finalSize.Height, childAsFrameworkElement.DesiredSize.Height);
                        break;
                    case VerticalAlignment.Center:
                        y = Math.Max(0, finalSize.Height - childAsFrameworkElement.DesiredSize.Height) / 2;
                        height = Math.Min(finalSize.Height, childAsFrameworkElement.DesiredSize.Height);
                        break;
                    // Stretch ignores the desired size and fills the whole box height.
                    case VerticalAlignment.Stretch:
                        y = 0;
                        height = finalSize.Height;
                        break;
                    // Top, and any other value, sits at the box's top edge.
                    default:
                        y = 0;
                        height = Math.Min(finalSize.Height, childAsFrameworkElement.DesiredSize.Height);
                        break;
                }

                // Horizontally align
                HorizontalAlignment horizontalAlignment = useContainerAlignment ? HorizontalAlignment : childAsFrameworkElement.HorizontalAlignment;
                switch (horizontalAlignment)
                {
                    case HorizontalAlignment.Right:
                        x = Math.Max(0, finalSize.Width - childAsFrameworkElement.DesiredSize.Width);
                        width = Math.Min(finalSize.Width, childAsFrameworkElement.DesiredSize.Width);
                        break;
                    case HorizontalAlignment.Center:
                        x = Math.Max(0, finalSize.Width - childAsFrameworkElement.DesiredSize.Width) / 2;
                        width = Math.Min(finalSize.Width, childAsFrameworkElement.DesiredSize.Width);
                        break;
                    // Stretch fills the whole box width regardless of desired width.
                    case HorizontalAlignment.Stretch:
                        x = 0;
                        width = finalSize.Width;
                        break;
                    // Left, and any other value, sits at the box's left edge.
                    default:
                        x = 0;
                        width = Math.Min(finalSize.Width, childAsFrameworkElement.DesiredSize.Width);
                        break;
                }

                // Adjust Child Location since the cell location isn't at (0, 0) but (x, y).
                childRect = new Rect(x + left, y + top, width, height);
            }
            return childRect;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Serves as the cell for the other children when no fixed child exists.
            Rect childFinalRect = new Rect(0, 0, finalSize.Width, finalSize.Height);
            Size childFinalStackSize = new Size(finalSize.Width, finalSize.Height);

            bool isFirst = true;
            var children = Children.Cast<UIElement>();
            foreach (UIElement child in from c in children where GetIsFixed(c) select c)
            {
                if (child != null)
                {
                    if (isFirst)
                    {
                        // The first fixed child is aligned by the panel's own HorizontalAlignment
                        // and VerticalAlignment within finalSize. For example, take a 200x100
                        // final size with the panel centered horizontally and at the top, and a
                        // child desiring 80x30. The child is placed at (60, 0) with size 80x30.
                        Rect rect = CalculateRectWithinRect(child, 0, 0, finalSize, true);
                        child.Arrange(rect);

                        FrameworkElement fe = child as FrameworkElement;
                        if (fe != null)
                        {
                            // After Arrange, the element's ActualWidth and ActualHeight, rather
                            // than the rect's size, define the cell the other children share.
                            childFinalRect = new Rect(rect.Left, rect.Top, fe.ActualWidth, fe.ActualHeight);
                        }
                        else
                        {
                            childFinalRect = rect;
                        }

                        childFinalStackSize = new Size(childFinalRect.Width, childFinalRect.Height);
                        isFirst = false;
                    }
                    else
                    {
                        // Later fixed children use their own alignment within the cell found
                        // above, offset to its top-left corner.
                        Rect rect = CalculateRectWithinRect(child, childFinalRect.Top, childFinalRect.Left, childFinalStackSize, false);
                        child.Arrange(rect);
                    }
                }
            }

            foreach (UIElement child in from c in children where !GetIsFixed(c) select c)
            {
                if (child != null)
                {
                    // Non-fixed children are placed exactly like later fixed children, inside the
                    // first fixed child's cell.
                    Rect rect = CalculateRectWithinRect(child, childFinalRect.Top, childFinalRect.Left, childFinalStackSize, false);
                    child.Arrange(rect);
                }
            }
            // Returns the cell size rather than finalSize. finalSize is returned only when no
            // fixed child exists.
            return childFinalStackSize;
        }
    }
}
