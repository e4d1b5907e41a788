/*
 * Lays terminal visuals out in rows 14 units high, where row n stands for call index n among the
 * input or output parameters of the DataItem being dragged. While a terminal is dragged,
 * OnDragOver moves one shared highlight rectangle to the row under the pointer, or flattens it
 * into a thin line between rows when another item already holds that index. PlaceTerminal then
 * moves the visual into this grid and writes the chosen CallIndex and CallDirection onto its
 * DataItem. PlacedTerminalCallDirection must be set before these calls, since it selects the
 * Inputs or Outputs list, the alignment, and whether a drop removes the terminal.
 */
namespace NationalInstruments.LabVIEW.VI.Design
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.Core;

    /// <summary>
    /// Panel that holds all the terminal placement in the Edit Terminals dialog
    /// </summary>
    public class TerminalDisplayGrid : Grid, ITerminalPlacer
    {
        /// <summary>
        /// Stays in Children for the grid's whole life; ShowOrHideDragAdorners skips it when
        /// clearing rectangles, and OnDragOver returns it as the drop indicator.
        /// </summary>
        private Rectangle _highlightRect;

        public TerminalDisplayGrid()
        {
            _highlightRect = new Rectangle();
            _highlightRect.Height = 14;
            _highlightRect.Visibility = Visibility.Visible;
            _highlightRect.HorizontalAlignment = HorizontalAlignment.Left;
            _highlightRect.VerticalAlignment = VerticalAlignment.Top;
            _highlightRect.IsHitTestVisible = false;

            Children.Add(_highlightRect);

            // The highlight only follows the grid's width while a parameter direction is active,
            // so resizing outside a drag leaves it as it is.
            SizeChanged += TerminalDisplayCanvas_SizeChanged;
        }

        /// @ExcludeFromCodeCoverage
        private void TerminalDisplayCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When something is being dragged into the canvas, update the width
            // of the highlight rect to match the size of the canvas.
            if (PlacedTerminalCallDirection != ParameterCallDirection.None)
            {
                _highlightRect.Width = ActualWidth;
            }
        }

        /// @ExcludeFromCodeCoverage
        public void ShowOrHideDragAdorners(bool show)
        {
            if (show)
            {
                // Adds one outline row per 14 units of icon height plus one extra row below it;
                // for a height of 32, i takes 0, 14, 28 and 42, giving four rows.
                for (int i = 0; i < Model.Icon.IconCanvasProxy.Height + 14; i += 14)
                {
                    var dragAdorner = new Rectangle();

                    dragAdorner.HorizontalAlignment = HorizontalAlignment.Left;
                    dragAdorner.VerticalAlignment = VerticalAlignment.Top;

                    dragAdorner.Margin = new Thickness(0, i, 0, 0);
                    // Binding to the highlight's ActualWidth lets every outline row widen together
                    // when the highlight grows during a drag.
                    dragAdorner.SetBinding(FrameworkElement.WidthProperty, new Binding("ActualWidth") { Source = _highlightRect });
                    dragAdorner.Height = 14;
                    dragAdorner.Stroke = new SolidColorBrush(MovementHelper.HighlightParentColor);
                    dragAdorner.StrokeThickness = .1;
                    dragAdorner.Visibility = Visibility.Visible;

                    Children.Add(dragAdorner);
                }
            }
            else
            {
                // The rectangles are copied to a list first so that removing them does not change
                // the collection being enumerated; only the highlight is kept.
                Children.OfType<Rectangle>().ToList().ForEach(delegate(Rectangle r)
                {
                    if (r != _highlightRect)
                    {
                        Children.Remove(r);
                    }
                });
            }
        }

        public UIElement OnDragOver(TerminalDisplayToolItem visual, Point parentPosition, Point position)
        {
            // The dragged visual takes the current direction as its item type and is positioned by
            // margin at the pointer's location in the parent.
            visual.TerminalDisplayItemType = PlacedTerminalCallDirection;
            visual.Margin = new Thickness(parentPosition.X, parentPosition.Y, 0, 0);

            if (PlacedTerminalCallDirection != ParameterCallDirection.None)
            {
                // The pointer's row is its Y offset divided by 14 and truncated; Y = 37 gives row
                // 2, so the highlight's top margin becomes 28.
                int index = (int)(position.Y / 14);

                _highlightRect.Margin = new Thickness(0, 14 * index, 0, 0);
                // The highlight is never narrower than the dragged visual, even if the grid itself
                // is narrower.
                _highlightRect.Width = Math.Max(ActualWidth, visual.ActualWidth);
                _highlightRect.Height = 14;

                // Change all of the rects to the new width
                Children.OfType<Rectangle>().ForEach(delegate(Rectangle x)
                {
                    x.Width = _highlightRect.Width;
                });

                DataItem dataItem = visual.Model;
                IEnumerable<DataItem> inputs = dataItem.VirtualInstrument.Inputs;

                if (PlacedTerminalCallDirection == ParameterCallDirection.Output)
                {
                    inputs = dataItem.VirtualInstrument.Outputs;
                }

                // Check if one item already at call index since then do not move the highlight rectangle
                if (inputs.FirstOrDefault(d => d.CallIndex == index && d != dataItem) != null)
                {
                    // An occupied row shows a thin line instead of a full box to mark an insertion
                    // point; with Y = 40 the remainder is 12, which is more than 7, so the line
                    // moves to the row's bottom edge at 42.
                    _highlightRect.Height = 0.2;

                    if ((position.Y % 14) > 7)
                    {
                        _highlightRect.Margin = new Thickness(0, (14 * index) + 14, 0, 0);
                    }
                }

                return _highlightRect;
            }

            // Null means there is no drop indicator, because dropping with no direction removes
            // the terminal.
            return null;
        }

        public void RemoveTerminal(TerminalDisplayToolItem visual)
        {
            // The removing event is raised while the visual is still a child, so handlers see it
            // before it leaves the grid.
            RaiseEvent(
                new RoutedUIEventArgs(NationalInstruments.SourceModel.Designer.DesignerEditControl.ModelVisualRemovingEvent, visual));

            visual.HorizontalAlignment = HorizontalAlignment.Left;
            Children.Remove(visual);
        }

        public void PlaceTerminal(TerminalDisplayToolItem visual, Point position)
        {
            DataItem dataItem = visual.Model;

            // Inputs align to the right edge and outputs to the left.
            visual.HorizontalAlignment = PlacedTerminalCallDirection == ParameterCallDirection.Input ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            // Zero width hides the highlight once the drop is done.
            _highlightRect.Width = 0;

            // Dropping in the local area (no call direction: not a parameter) sets the direction to
            // None and removes the visual instead of giving it a slot.
            if (PlacedTerminalCallDirection == ParameterCallDirection.None)
            {
                dataItem.CallDirection = PlacedTerminalCallDirection;
                RemoveTerminal(visual);
                return;
            }

            // get the panel that currently contains this thing
            Panel parent = VisualTreeHelper.GetParent(visual) as Panel;

            // might come from a drag from the list.
            if (parent is ITerminalPlacer)
            {
                (parent as ITerminalPlacer).RemoveTerminal(visual);
            }
            else if (parent != null)
            {
                // Panels that are not terminal placers just lose the child without raising the
                // removing event.
                parent.Children.Remove(visual);
            }

            // It might already exist in the this collection
            if (!Children.OfType<TerminalDisplayToolItem>().Any(x => x.DataContext == dataItem))
            {
                // Re-adding is skipped when a child already shows the same DataItem, so one item
                // never gets two visuals here.
                Children.Add(visual);
            }

            int index = (int)(position.Y / 14);

            IEnumerable<DataItem> inputs = dataItem.VirtualInstrument.Inputs;

            if (PlacedTerminalCallDirection == ParameterCallDirection.Output)
            {
                inputs = dataItem.VirtualInstrument.Outputs;
            }

            // Check if one item already at call index
            if (inputs.FirstOrDefault(d => d.CallIndex == index && d != dataItem) != null)
            {
                // If the row is taken, a drop in its lower half moves to the next index; a drop in
                // its upper half moves up one only if that row is free. For example, with index 3
                // taken, Y = 46 (remainder 4) gives 2 when 2 is free, while Y = 52 (remainder 10)
                // gives 4.
                if ((position.Y % 14) > 7)
                {
                    index++;
                }
                else
                {
                    if (index > 0)
                    {
                        if (inputs.FirstOrDefault(d => d.CallIndex == index - 1 && d != dataItem) == null)
                        {
                            index--;
                        }
                    }
                }
            }

            // The final index is written even when it was not adjusted.
            dataItem.CallIndex = index;
            dataItem.CallDirection = PlacedTerminalCallDirection;
        }

        /// <summary>
        /// Set by the caller before a drag or drop. None stands for the local, non-parameter area.
        /// </summary>
        public ParameterCallDirection PlacedTerminalCallDirection
        {
            get;
            set;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public VirtualInstrument Model
        {
            // Null whenever the DataContext is not a VirtualInstrument.
            get { return DataContext as VirtualInstrument; }
        }
    }
}
