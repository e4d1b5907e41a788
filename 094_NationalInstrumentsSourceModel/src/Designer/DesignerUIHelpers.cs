using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.SourceModel.SilverlightSupport;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Class that contains Silverlight equivalents of WPF methods or properties that don't exist in Silverlight
    /// </summary>
    public static class DesignerUIHelpers
    {
        #region Shared Implementations

        /// <summary>
        /// Sets whether or not to mark a mouse event that was handled.
        /// </summary>
        /// <param name="e">The mouse events' args</param>
        /// <param name="handled">True to indicate it was handled, false to be allowed to handle the mouse event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e",
            Justification = "TODO")]
        public static void SetHandled(this MouseEventArgs e, bool handled)
        {
            // The args are never touched. The handled state is kept in a static on
            // DesigntimeCanvas.
            DesigntimeCanvas.MouseEventHandled = handled;
        }

        /// <summary>
        /// Invalidates the arrange to force redraw.
        /// </summary>
        /// <param name="element">The element.</param>
        public static void InvalidateVisual(this UIElement element)
        {
            // This overload only re-arranges. A FrameworkElement binds to the more specific
            // overload below, which also remeasures.
            element.InvalidateArrange();
        }

        /// <summary>
        /// Captures the mouse and sets the captured object in the Mouse.Captured property
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns><c>true</c> if mouse was captured, false otherwise</returns>
        public static bool PlatformCaptureMouse(this UIElement element)
        {
            // Inside a design-time canvas the canvas takes the capture; otherwise the element's
            // own CaptureMouse is used.
            DesigntimeCanvas canvas = DesigntimeCanvas.GetDesigntimeCanvas(element);
            // Don't want to directly set so we know when removing
            bool captured = (canvas != null ? canvas.SetCapture(element) : element.CaptureMouse());
            // On success WPF's Mouse.Captured names the element.
            return captured;
        }

        /// <summary>
        /// Releases the mouse capture and sets the captured object in the Mouse.Captured property
        /// to null.
        /// </summary>
        /// <param name="element">The element.</param>
        public static void PlatformReleaseMouseCapture(this UIElement element)
        {
            DesigntimeCanvas canvas = DesigntimeCanvas.GetDesigntimeCanvas(element);
            if (canvas != null)
            {
                canvas.ReleaseCapture(element);
            }
            else
            {
                element.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Records the mouse event to be used later. This method is a no-op on Synthesized Mouse Events
        /// because DragStarted and LostFocus events do not contain valid mouse event information.
        /// </summary>
        /// <param name="element">The element causing the mouse event.</param>
        /// <param name="e">The MouseEventArgs from the mouse event.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element",
            Justification = "TODO")]
        public static void PlatformRecordMouseEvent(this FrameworkElement element, MouseEventArgs e)
        {
            // The element is ignored, and each call replaces the event that was stored before.
            MouseHelper.ActiveMouseEvent = e;
        }

        /// <summary> 
        /// Ensures that the element gets remeasured and rearranged.
        /// </summary>
        /// <param name="element">The element to be invalidated.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "TODO - I don't know why this has to be this way")]
        public static void InvalidateVisual(this FrameworkElement element)
        {
            // Measure is invalidated before arrange, so the next layout pass sizes the element
            // again before placing it.
            element.InvalidateMeasure();
            element.InvalidateArrange();
        }

        /// <summary>
        /// Sets whether or not the element has forced the cursor on the CustomCursors items source.
        /// </summary>
        /// <param name="source">The source to set the forced on.</param>
        /// <param name="force">if set to <c>true</c> [force].</param>
        public static void SetForceCursor(this FrameworkElement source, bool force)
        {
            // Outside a design-time canvas this does nothing.
            DesigntimeCanvas canvas = DesigntimeCanvas.GetDesigntimeCanvas(source);
            if (canvas != null)
            {
                canvas.DoSetForceCursor(source, force);
            }
        }

        /// <summary>
        /// Focuses the target.
        /// </summary>
        /// <param name="target">The target.</param>
        public static void PlatformFocus(this UIElement target)
        {
            // Outside a design-time canvas the target is not focused.
            DesigntimeCanvas canvas = DesigntimeCanvas.GetDesigntimeCanvas(target);
            if (canvas != null)
            {
                canvas.CaptureFocus(target);
            }
        }

        /// <summary>
        /// Gets the original source.
        /// </summary>
        /// <param name="args">The event Args.</param>
        /// <returns>returns the original source object</returns>
        public static object GetOriginalSource(this RoutedEventArgs args)
        {
            // Sources are tried in this order: the UI event, then the drag event, then the
            // canvas-wide OriginalSource, and only then the args' own OriginalSource.
            RoutedEventArgs uiEvent = args as RoutedEventArgs;
            if (uiEvent != null)
            {
                return uiEvent.Source;
            }

            System.Windows.DragEventArgs dragEvent = args as System.Windows.DragEventArgs;
            if (dragEvent != null)
            {
                return dragEvent.Source;
            }
            
            if (DesigntimeCanvas.OriginalSource != null)
            {
                return DesigntimeCanvas.OriginalSource;
            }

            return args.OriginalSource;
        }

        /// <summary>
        /// Hit tests the elements below the specified element.
        /// </summary>
        /// <param name="reference">The reference element.</param>
        /// <param name="filterCallback">The callback that filters elements in the tree when searching for a result.</param>
        /// <param name="resultCallback">The callback, called when an element is found inside the filter.</param>
        /// <param name="hitTestParameters">The hit test parameters.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly",
            Justification = "TODO")]
        public static void HitTest(DependencyObject reference,
            HitTestFilterCallback filterCallback,
            HitTestResultCallback resultCallback,
            HitTestParameters hitTestParameters)
        {
            if (resultCallback == null) 
            { 
                throw new ArgumentNullException("resultCallback"); 
            }

            if (hitTestParameters == null)
            {
                throw new ArgumentNullException("hitTestParameters");
            }

            // The filter callback may be null. In that case every element found goes to
            // resultCallback.
            if (!(hitTestParameters is PointHitTestParameters) && !(hitTestParameters is GeometryHitTestParameters))
            {
                throw new ArgumentException("Invalid Parameters Type, must be PointHitTestParameters or GeometryHitTestParameters", "hitTestParameters");
            }

            // WPF walks the visuals below the reference itself, topmost first.
            VisualTreeHelper.HitTest((Visual)reference, filterCallback, resultCallback, hitTestParameters);
        }
        #endregion
    }
}
