using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a horizontal fixable stack panel that acts as a StackPanel, except it has the ability to try to arrange
    /// child elements so they are fixed to a certain width. It will try to give extra room to the other, non-fixed, child
    /// elements first, and will use remaining room to expand the child elements to a fixed size if there still is room left
    /// over.
    /// </summary>
    public class HorizontalFixableStackPanel : FixableStackPanel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            double totalWidth = 0;
            double tallest = 0;
            var children = Children.Cast<UIElement>().Where(u => u != null);

            // Pass 1. Need to check the max height of any child if they should be FixedHeight since WPF does not have something like this by default.
            foreach (var child in from c in children where GetIsFixedHeight(c) select c)
            {
                child.Measure(availableSize);

                if (child.Visibility != Visibility.Collapsed)
                {
                    double childMaxHeight = child.DesiredSize.Height;
                    FrameworkElement childAsFrameworkElement = child as FrameworkElement;
                    // A stretching fixed-height child claims the whole available height, but only
                    // when that height is finite; an infinite height keeps the desired height.
                    if (childAsFrameworkElement != null
                        && childAsFrameworkElement.VerticalAlignment == VerticalAlignment.Stretch
                        && !double.IsInfinity(availableSize.Height))
                    {
                        childMaxHeight = availableSize.Height;
                    }
                    // Some components may not want to use all of the allowed height that is passed in.
                    tallest = Math.Max(tallest, childMaxHeight);
                    totalWidth += child.DesiredSize.Width;
                }
            }

            // Make sure our height can fit within this FSP's available height.
            tallest = Math.Min(tallest, availableSize.Height);

            // Pass 2. Measure the rest of the childrens with the new available height.
            Size newAvailableSize = new Size(availableSize.Width, tallest);
            foreach (var child in from c in children where !GetIsFixedHeight(c) select c)
            {
                // Collapsed children are still measured, but only visible ones add to totalWidth.
                child.Measure(newAvailableSize);
                if (child.Visibility != Visibility.Collapsed)
                {
                    totalWidth += child.DesiredSize.Width;
                }
            }

            // Return my size
            Size desiredSize = new Size(Math.Min(totalWidth, availableSize.Width), tallest);
            return desiredSize;
        }

        private Dictionary<UIElement, DependencyPropertyListener> _listeners = new Dictionary<UIElement, DependencyPropertyListener>();

        private static int GetGridColumn(UIElement element)
        {
            FrameworkElement elementAsFE = element as FrameworkElement;
            if (elementAsFE == null)
            {
                return 0;
            }
            return Grid.GetColumn(elementAsFE);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Double newWidth;
            Rect newRect;
            DependencyPropertyListener listener;

            // Detach our listeners from any elements
            foreach (KeyValuePair<UIElement, DependencyPropertyListener> kvp in _listeners)
            {
                kvp.Value.Changed -= GridColumnChanged;
            }

            List<UIElement> toRemove = _listeners.Keys.ToList();
            foreach (UIElement toRemoveKey in toRemove)
            {
                // Listeners for children no longer in the panel are dropped so removed elements
                // stop triggering re-arrange.
                if (!Children.Contains(toRemoveKey))
                {
                    _listeners.Remove(toRemoveKey);
                }
            }

            IEnumerable<UIElement> children = Children.Cast<UIElement>();
            IEnumerable<UIElement> visibleChildren = children.Where(e => e.Visibility != Visibility.Collapsed);

            // Calculate the total width of all the FixedWidth elements.
            double exactChildrenWidth = visibleChildren.Where(e => GetIsFixedWidth(e))
                                                       .Sum(e => e.DesiredSize.Width);
            // The width remaining for non-fixed children.
            double remainingWidth = finalSize.Width - exactChildrenWidth;
            // If the fixed children add up to more of our width, then we have some negative space to distribute.
            double excessExpansionWidth = 0;
            if (remainingWidth < 0)
            {
                excessExpansionWidth = -remainingWidth;
                remainingWidth = 0;
            }

            // Calculate the size to use for the non-fixed children (they should evenly share the remaining space).
            int countNonFixedChildren = visibleChildren.Where(e => !GetIsFixedWidth(e)).Count();
            // Non-fixed children split the leftover width evenly regardless of their desired
            // widths: 100 left over among 4 children gives 25 each.
            double elementWidth = (countNonFixedChildren == 0) ? 0 : remainingWidth / countNonFixedChildren;

            // Calculate the amount of excess space to distribute for the FixedWidth children evenly.
            int countFixedChildren = visibleChildren.Where(GetIsFixedWidth).Count();
            double fixedElementWidth = (countFixedChildren == 0) ? 0 : excessExpansionWidth / countFixedChildren;

            // Start laying out the children
            double offset = 0;
            // Children are placed left to right by their Grid.Column value, not by their order in
            // Children; elements that are not FrameworkElements sort as column 0.
            foreach (UIElement child in children.OrderBy(GetGridColumn))
            {
                // Math.Max keeps a fixed child's width from going negative when its share of the
                // overflow exceeds its desired width.
                double width = GetIsFixedWidth(child) ? Math.Max(0, child.DesiredSize.Width - fixedElementWidth)
                                                      : elementWidth;

                newWidth = (width);
                newRect = new Rect(offset, 0, newWidth, finalSize.Height);
                child.Arrange(newRect);
                // Collapsed children are still arranged at the current offset but take up no
                // width.
                if (child.Visibility != Visibility.Collapsed)
                {
                    offset += newWidth;
                }

                // Register listener
                if (!_listeners.TryGetValue(child, out listener))
                {
                    // The listener watches the attached Grid.Column so a column change reorders
                    // children through a new arrange pass.
                    listener = new DependencyPropertyListener(child, "(Grid.Column)");
                    _listeners[child] = listener;
                }
                listener.Changed += GridColumnChanged;
            }
            // Returns the full finalSize even when the children use less width.
            return finalSize;
        }

        private void GridColumnChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            InvalidateArrange();
        }
    }
}
