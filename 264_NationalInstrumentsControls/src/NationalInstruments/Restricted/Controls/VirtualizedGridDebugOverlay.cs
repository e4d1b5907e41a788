/*
 * Draws debug visuals over a VirtualizedGrid. When the inherited attached flag becomes true on a
 * grid, the code subscribes to its RenderCompleted, Loaded and Unloaded events and stores a
 * per-grid state object holding a 100 ms DispatcherTimer and a render counter. Each completed
 * render flashes a red outline around the viewport, then places a green rectangle over the active
 * cell and a purple one over the mouse-over cell, or removes either one when that cell has no
 * element. The timer rewrites a stats text block. Overlay elements are looked up by name among the
 * grid's Children, created on first use, and removed by name prefix when the flag turns false.
 */
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// This component is used to draw debug overlays over the virtualized grid to help identify certain behavior/issues.
    /// It should only be used for debugging a specific grid and not be used as part of our normal product experience.
    /// </summary>
    public static class VirtualizedGridDebugOverlay
    {
        /// <summary>
        /// Attached <see cref="DependencyProperty"/> that enables debug overlay to be drawned when raising
        /// the <see cref="VirtualizedGrid.RenderCompleted"/> event
        /// </summary>
        public static readonly DependencyProperty DebugOverlayEnabledProperty =
          DependencyProperty.RegisterAttached("DebugOverlayEnabled", typeof(bool), typeof(VirtualizedGridDebugOverlay),
              new FrameworkPropertyMetadata(default(bool), FrameworkPropertyMetadataOptions.Inherits,
              OnDebugOverlayEnabledChanged));

        /// <summary>
        /// Every overlay name below starts with this prefix, and ClearOverlay removes any child
        /// whose name starts with it, so a new overlay element must keep the prefix to be cleaned
        /// up.
        /// </summary>
        private const string DebugOverlayElementNamePrefix = "DebugOverlay";
        private const string DebugOverlayViewportRectName = "DebugOverlay_ViewportRect";
        private const string DebugOverlayActiveCellRectName = "DebugOverlay_ActiveCellRect";
        private const string DebugOverlayMouseoverCellRectName = "DebugOverlay_MouseoverCellRect";
        private const string DebugOverlayStatsTextName = "DebugOverlay_StatsText";

        /// <summary>
        /// Private per-grid state. It is set when the overlay is enabled and cleared by
        /// ClearOverlay, which lets the static event handlers find the timer and counter of the
        /// grid that raised the event.
        /// </summary>
        private static readonly DependencyProperty DebugOverlayInfoProperty =
            DependencyProperty.RegisterAttached("DebugOverlayInfo", typeof(VirtualizedGridDebugOverlayInfo), typeof(VirtualizedGridDebugOverlay),
            new PropertyMetadata(default(VirtualizedGridDebugOverlayInfo)));

        /// <summary>
        /// Sets whether the debug overlay is drawn over the virtualized grid.
        /// </summary>
        /// <param name="element">The element to set this for</param>
        /// <param name="value">Whether the debug overlay is enabled</param>
        public static void SetDebugOverlayEnabled(DependencyObject element, bool value)
        {
            element.SetValue(DebugOverlayEnabledProperty, value);
        }

        /// <summary>
        /// Gets whether the debug overlay is drawn over the virtualized grid.
        /// </summary>
        /// <param name="element">The element to check for this setting on</param>
        /// <returns>Whether the debug overlay is enabled.</returns>
        public static bool GetDebugOverlayEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(DebugOverlayEnabledProperty);
        }

        private static void SetDebugOverlayInfo(DependencyObject element, VirtualizedGridDebugOverlayInfo value)
        {
            element.SetValue(DebugOverlayInfoProperty, value);
        }

        private static VirtualizedGridDebugOverlayInfo GetDebugOverlayInfo(DependencyObject element)
        {
            return (VirtualizedGridDebugOverlayInfo)(element.GetValue(DebugOverlayInfoProperty));
        }

        /// <summary>
        /// The property inherits, so setting it on an ancestor also raises this callback on
        /// descendants. Only VirtualizedGrid instances react, and every other element returns at
        /// once.
        /// </summary>
        private static void OnDebugOverlayEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var viewport = sender as VirtualizedGrid;
            if (viewport == null) return;

            if ((bool)e.NewValue)
            {
                viewport.RenderCompleted += ViewportOnRenderCompleted;
                viewport.Unloaded += ViewportOnUnloaded;
                viewport.Loaded += ViewportOnLoaded;
                // Tag carries the grid so the static timer callback can find which grid to update,
                // because the sender is the timer.
                var statsTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(100), DispatcherPriority.Normal, StatsTimerCallback, System.Windows.Threading.Dispatcher.CurrentDispatcher) { Tag = viewport};

                var info = new VirtualizedGridDebugOverlayInfo() { StatsTimer = statsTimer };
                SetDebugOverlayInfo(viewport, info);

                // Forces a render so RenderCompleted fires and the overlays appear without waiting
                // for the grid to redraw on its own.
                viewport.InvalidateViewportRender();
            }
            else
            {
                // Unsubscribing before clearing keeps a pending render from rebuilding overlay
                // elements after they are removed.
                viewport.RenderCompleted -= ViewportOnRenderCompleted;
                viewport.Unloaded -= ViewportOnUnloaded;
                viewport.Loaded -= ViewportOnLoaded;
                ClearOverlay(viewport);
            }
        }

        /// <summary>
        /// Runs on each 100 ms tick. The first call creates the text block, and setting Name on it
        /// lets later ticks find the same block instead of adding another one.
        /// </summary>
        private static void StatsTimerCallback(object sender, EventArgs eventArgs)
        {
            var timer = sender as DispatcherTimer;
            var viewport = (VirtualizedGrid)timer.Tag;
            
            var statsText = GetChildByName<TextBlock>(viewport, DebugOverlayStatsTextName);
            statsText.Name = DebugOverlayStatsTextName;
            statsText.Style = _statsTextStyle;
            statsText.Text = $"{viewport.Name}\n" +
                             $"Lifetime Render Count:\t\t{GetDebugOverlayInfo(viewport).LifetimeRenderCount}\n" +
                             $"Active Cell Index:\t\t{viewport.LiveCellManager.ActiveCell.Index}\n" +
                             $"Mouseover Cell Index:\t\t{viewport.LiveCellManager.MouseOverCell.Index}\n" +
                             $"Logical Focus Cell Index:\t\t{viewport.FocusedLogicalCellIndex}\n" +
                             $"Viewport Position:\t\t{viewport.ViewportPosition}\n" +
                             $"Viewport Index:\t\t\t{viewport.ViewportIndex}\n" +
                             $"Viewport Index Bounds:\t\t{viewport.ViewportIndexBounds}\n" +
                             $"Total Rows:\t\t\t{viewport.CellContentProvider.Rows}\n" +
                             $"Total Columns:\t\t\t{viewport.CellContentProvider.Columns}";
            // Pins the block to the bottom-left corner with a 5 pixel inset. For example, an
            // ActualHeight of 400 and a text height of 150 give a top margin of 245. The text
            // height comes from the last layout pass, so on the first tick it is 0 and the block
            // settles into place on later ticks.
            statsText.Margin = new Thickness(5, viewport.ActualHeight - statsText.ActualHeight - 5, 0, 0);
        }

        private static void ViewportOnUnloaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional guards grids whose state was already cleared. Stopping the
            // timer while unloaded keeps it from updating an element that is not shown, and Loaded
            // restarts it.
            GetDebugOverlayInfo((DependencyObject)sender)?.StatsTimer.Stop();
        }

        private static void ViewportOnLoaded(object sender, RoutedEventArgs e)
        {
            GetDebugOverlayInfo((DependencyObject)sender)?.StatsTimer.Start();
        }

        private static void ViewportOnRenderCompleted(object sender, EventArgs eventArgs)
        {
            // Steps run in a fixed order: the viewport outline, which also bumps the render
            // counter, then the active cell and the mouse-over cell.
            var viewport = (VirtualizedGrid)sender;

            RefreshViewportOverlay(viewport);
            BuildOrRemoveActiveCellOverlay(viewport);
            BuildOrRemoveMouseoverCellOverlay(viewport);
        }

        private static void RefreshViewportOverlay(VirtualizedGrid viewport)
        {
            if (viewport == null) return;

            // Counts renders since the overlay was enabled. The stats text shows this value.
            GetDebugOverlayInfo(viewport).LifetimeRenderCount += 1;

            var viewportRect = GetChildByName<Rectangle>(viewport, DebugOverlayViewportRectName);
            viewportRect.SetValue(FrameworkElement.StyleProperty, _viewportRectStyle);
            viewportRect.Width = viewport.ActualWidth;
            viewportRect.Height = viewport.ActualHeight;
            // The rectangle is named after creation because GetChildByName adds it unnamed, and
            // the name is what later renders use to reuse it.
            viewportRect.Name = DebugOverlayViewportRectName;
                
            // Fades the outline from fully opaque to invisible over 250 ms, so each render shows
            // as a brief red flash.
            var anim = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromMilliseconds(250)));
            viewportRect.BeginAnimation(UIElement.OpacityProperty, anim);
        }

        private static void BuildOrRemoveMouseoverCellOverlay(VirtualizedGrid viewport)
        {
            var cell = viewport.LiveCellManager.MouseOverCell;

            // The lookup adds a new rectangle when none exists, so the else branch also removes a
            // rectangle created by this same call.
            var mouseoverCell = GetChildByName<Rectangle>(viewport, DebugOverlayMouseoverCellRectName);
            if (cell.Element != null)
            {
                mouseoverCell.Name = DebugOverlayMouseoverCellRectName;
                mouseoverCell.SetValue(FrameworkElement.StyleProperty, _mouseoverCellStyle);
                // Cell bounds are converted into grid coordinates so a Margin offset from the
                // grid's top-left matches where the cell appears.
                var mouseoverCellBounds = BoundsRelativeTo(cell.Element, viewport);
                mouseoverCell.Margin = new Thickness
                {
                    Left = mouseoverCellBounds.Left,
                    Top = mouseoverCellBounds.Top
                };
                mouseoverCell.Width = mouseoverCellBounds.Width;
                mouseoverCell.Height = mouseoverCellBounds.Height;
            }
            else
            {
                viewport.Children.Remove(mouseoverCell);
            }
        }

        private static void BuildOrRemoveActiveCellOverlay(VirtualizedGrid viewport)
        {
            var activeCell = GetChildByName<Rectangle>(viewport, DebugOverlayActiveCellRectName);
            var cell = viewport.LiveCellManager.ActiveCell;

            if (cell.Element != null)
            {
                activeCell.Name = DebugOverlayActiveCellRectName;
                activeCell.SetValue(FrameworkElement.StyleProperty, _activeCellStyle);
                var activeCellBounds = BoundsRelativeTo(cell.Element, viewport);
                activeCell.Margin = new Thickness { Left = activeCellBounds.Left, Top = activeCellBounds.Top };
                activeCell.Width = activeCellBounds.Width;
                activeCell.Height = activeCellBounds.Height;
            }
            else
            {
                viewport.Children.Remove(activeCell);
            }
        }

        /// <summary>
        /// Searches the panel's Children in order for the first element with the given name. If
        /// none matches, it appends a new unnamed T, so the caller must set Name or every call adds
        /// another element.
        /// </summary>
        private static T GetChildByName<T>(Panel visual, string childName) where T : FrameworkElement, new()
        {
            var result = visual.Children.OfType<FrameworkElement>().FirstOrDefault(x => x.Name == childName);

            if (result == null)
            {
                result = new T();
                visual.Children.Add(result);
            }

            return (T)result;
        }

        /// <summary>
        /// Maps the child's own rectangle, starting at 0,0 with its actual size, through the
        /// transform to the parent and returns the bounding box. The parent must be a visual
        /// ancestor of the child.
        /// </summary>
        private static Rect BoundsRelativeTo(FrameworkElement child, Visual parent)
        {
            return child.TransformToAncestor(parent).TransformBounds(new Rect(0, 0, child.ActualWidth, child.ActualHeight));
        }

        /// <summary>
        /// Stops the timer and drops the state before removing elements. The loop runs backward so
        /// each removal does not shift the indices still to be visited.
        /// </summary>
        private static void ClearOverlay(VirtualizedGrid viewport)
        {
            GetDebugOverlayInfo(viewport).StatsTimer.Stop();
            viewport.ClearValue(DebugOverlayInfoProperty);

            for (int i = viewport.Children.Count - 1; i >= 0; i--)
            {
                var child = viewport.Children[i] as FrameworkElement;
                if (child?.Name.StartsWith(DebugOverlayElementNamePrefix) == true)
                {
                    viewport.Children.Remove(child);
                }
            }
        }

        /// <summary>
        /// Per-grid state stored in the private attached property. One instance is created each
        /// time the overlay is enabled.
        /// </summary>
        private class VirtualizedGridDebugOverlayInfo
        {
            public DispatcherTimer StatsTimer { get; set; }
            public int LifetimeRenderCount { get; set; }
        }

        #region Styles

        /// <summary>
        /// Turns off hit testing so the overlays never take mouse input from the grid's cells.
        /// </summary>
        private static readonly Style _overlayElementStyle = new Style(typeof(FrameworkElement))
        {
            Setters =
            {
                new Setter(UIElement.IsHitTestVisibleProperty, false) 
            }
        };

        private static readonly Style _statsTextStyle = new Style(typeof(TextBlock))
        {
            BasedOn = _overlayElementStyle,
            Setters =
            {
                new Setter(TextBlock.PaddingProperty, new Thickness(5)),
                new Setter(TextBlock.FontWeightProperty, FontWeights.Bold),
                new Setter(TextBlock.FontSizeProperty, new FontSizeConverter().ConvertFrom("10")),
                new Setter(TextBlock.BackgroundProperty, Brushes.LightBlue),
                new Setter(TextBlock.ForegroundProperty, Brushes.Black),
            }
        };

        private static readonly Style _viewportRectStyle = new Style(typeof(Shape))
        {
            BasedOn = _overlayElementStyle,
            Setters =
            {
                new Setter(Shape.FillProperty, Brushes.Transparent),
                new Setter(Shape.StrokeProperty, Brushes.Red),
                new Setter(Shape.StrokeThicknessProperty, 2d)
            }
        };

        /// <summary>
        /// Shared base for the cell highlights at 35% opacity. The active and mouse-over styles
        /// only override the fill color.
        /// </summary>
        private static readonly Style _liveCellRectStyle = new Style(typeof(Rectangle))
        {
            BasedOn = _overlayElementStyle,
            Setters =
            {
                new Setter(Rectangle.FillProperty, Brushes.OrangeRed),
                new Setter(Rectangle.OpacityProperty, 0.35),
            }
        };

        private static readonly Style _activeCellStyle = new Style(typeof(Rectangle))
        {
            BasedOn = _liveCellRectStyle,
            Setters =
            {
                new Setter(Rectangle.FillProperty, Brushes.Green)
            }
        };

        private static readonly Style _mouseoverCellStyle = new Style(typeof(Rectangle))
        {
            BasedOn = _liveCellRectStyle,
            Setters =
            {
                new Setter(Rectangle.FillProperty, Brushes.Purple)
            }
        };

        #endregion
    }
}
