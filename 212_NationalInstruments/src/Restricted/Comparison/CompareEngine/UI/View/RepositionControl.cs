/*
 * An abstract user control that lets the user move a canvas element, supplied by
 * RootCanvasElement, by dragging with the left mouse button. A left-button press records the press
 * and the start position relative to that element; a mouse move with the button still pressed
 * registers drop and drag-over handlers on the root visual once and starts a platform
 * drag-and-drop of this control. On drop, the distance between the drop point and the start point
 * is added to the element's Canvas.Left and Canvas.Top, or subtracted from Canvas.Right and
 * Canvas.Bottom when only those are set, and the root visual's handlers are removed. The drag
 * completion callback removes them too if the drop did not, and both paths clear the pressed flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Base control that can be moved on its canvas by dragging it with the left mouse button.
    /// </summary>
    public abstract class RepositionControl : UserControl
    {
        /// <summary>
        /// True while the drop and drag-over handlers are attached to the root visual; it prevents
        /// registering them twice and lets the drop and the completion callback each skip removal
        /// already done by the other.
        /// </summary>
        private bool _isHandlerInitialized;
        /// <summary>
        /// Set by a left-button press and cleared on release, drop or drag end; a drag starts only
        /// while it is set.
        /// </summary>
        private bool _isPreDraggingClicked;
        /// <summary>
        /// Measured relative to RootCanvasElement, the same frame used for the drop position, so
        /// their difference is the distance moved.
        /// </summary>
        private Point _startDragPosition;

        /// <summary>
        /// Gets the root canvas control.
        /// </summary>
        /// <value>The root canvas control.</value>
        protected abstract UIElement RootCanvasElement { get; }

        private void RepositionControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Both the recorded press and a currently held left button are required, so a move
            // after the release or after a finished drag does nothing.
            if (_isPreDraggingClicked && e.LeftButton == MouseButtonState.Pressed)
            {
                // Init the drop handler, otherwise the drop handle cannot work 
                if (!_isHandlerInitialized)
                {
                    _isHandlerInitialized = true;
                    var rootVisual = VisualTreeWalker.GetRootVisual(this);
                    DragDrop.SetAllowDrop(rootVisual, true);
                    DragDrop.AddDropHandler(rootVisual, HandleDrop);
                    DragDrop.AddPreviewDragOverHandler(rootVisual, HandlePreviewDragOver);
                }
                DragDrop.PlatformDoDragDrop(this, this, DragDropEffects.Move, effects =>
                {
                    // The drag has ended. If no drop reached the root visual, remove the handlers here.
                    if (_isHandlerInitialized)
                    {
                        var rootVisual = VisualTreeWalker.GetRootVisual(this);
                        DragDrop.SetAllowDrop(rootVisual, false);
                        DragDrop.RemoveDropHandler(rootVisual, HandleDrop);
                        DragDrop.RemovePreviewDragOverHandler(rootVisual, HandlePreviewDragOver);
                        _isHandlerInitialized = false;
                    }
                    _isPreDraggingClicked = false;
                });
            }
        }

        private void HandlePreviewDragOver(object sender, DragEventArgs args)
        {
            // The effect is always Move, so a drop is accepted anywhere under the root visual.
            args.Effects = DragDropEffects.Move;
        }

        private void HandleDrop(object sender, DragEventArgs args)
        {
            // Example: a start of (10, 10) and a drop at (40, 25) give a delta of (30, 15), so
            // Canvas.Left 100 becomes 130 and Canvas.Top 50 becomes 65.
            var elementPosition = args.GetPosition(RootCanvasElement);
            var dragDeltaDistanceX = elementPosition.X - _startDragPosition.X;
            var dragDeltaDistanceY = elementPosition.Y - _startDragPosition.Y;

            var left = Canvas.GetLeft(RootCanvasElement);
            // Left takes precedence over Right; when both are unset (NaN), the horizontal position
            // is left unchanged.
            if (!PlatformSupport.IsNaN(left))
            {
                Canvas.SetLeft(RootCanvasElement, left + dragDeltaDistanceX);
            }
            else
            {
                var right = Canvas.GetRight(RootCanvasElement);
                if (!PlatformSupport.IsNaN(right))
                {
                    // For a right-anchored element, moving 30 to the right lowers Canvas.Right by
                    // 30.
                    Canvas.SetRight(RootCanvasElement, right - dragDeltaDistanceX);
                }
            }
            var top = Canvas.GetTop(RootCanvasElement);
            if (!PlatformSupport.IsNaN(top))
            {
                Canvas.SetTop(RootCanvasElement, top + dragDeltaDistanceY);
            }
            else
            {
                // Top takes precedence over Bottom in the same way; with both unset, the vertical
                // position is unchanged.
                var bottom = Canvas.GetBottom(RootCanvasElement);
                if (!PlatformSupport.IsNaN(bottom))
                {
                    Canvas.SetBottom(RootCanvasElement, bottom - dragDeltaDistanceY);
                }
            }
            // Handlers are removed here and the flag is cleared, so the drag completion callback
            // finds nothing left to remove.
            var rootVisual = VisualTreeWalker.GetRootVisual(this);
            DragDrop.SetAllowDrop(rootVisual, false);
            DragDrop.RemoveDropHandler(rootVisual, HandleDrop);
            DragDrop.RemovePreviewDragOverHandler(rootVisual, HandlePreviewDragOver);
            _isHandlerInitialized = false;

            _isPreDraggingClicked = false;
        }

        private void RepositionControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isPreDraggingClicked = false;
            // The start position is reset so a release without a drag leaves no stale point.
            _startDragPosition = new Point();
        }

        private void RepositionControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isPreDraggingClicked = true;
            _startDragPosition = e.GetPosition(RootCanvasElement);
            // Marked handled so the press is not acted on by ancestors' ordinary handlers.
            e.Handled = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositionControl"/> class.
        /// </summary>
        protected RepositionControl()
        {
            MouseLeftButtonDown += RepositionControl_MouseLeftButtonDown;
            MouseLeftButtonUp += RepositionControl_MouseLeftButtonUp;
            MouseMove += RepositionControl_MouseMove;
        }
    }

}
