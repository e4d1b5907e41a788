#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Core.Restricted;

#endregion

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
    /// Defines methods to provides utilities to work around platform support differences.
    /// </summary>
    public static class PlatformSupport
    {
        /// <summary>
        /// Gets the visual rect.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="forWho">For who.</param>
        /// <returns></returns>
        public static Rect GetVisualRect(UIElement element, FrameworkElement forWho)
        {
            // The rect runs from the element's origin to its far corner at the element's rendered
            // size. Both corners are mapped into forWho's space.
            Point visualTopLeft = new Point(0, 0);
            FrameworkElement me = forWho;
            Point meInMyCoordinates = new Point(element.RenderSize.Width, element.RenderSize.Height);
            GeneralTransform gt = element.TransformToVisual(forWho);
            visualTopLeft = gt.Transform(visualTopLeft);
            meInMyCoordinates = gt.Transform(meInMyCoordinates);
            // The Rect(Point, Point) constructor orders the corners itself, so a transform that
            // flips an axis still gives a non-negative width and height.
            return new Rect(visualTopLeft, meInMyCoordinates);
        }

        /// <summary>
        /// Gets the visual bounding rect.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="forWho">For who.</param>
        /// <returns></returns>
        public static Rect GetVisualBoundingRect(FrameworkElement element, FrameworkElement forWho)
        {
            // The bounds come from the declared Width/Height with min/max limits applied, not only
            // from the actual size, so an element that has not been laid out can still report a
            // size.
            Rect bounds = element.GetDescendantBounds();
            if (forWho == null)
            {
                // With no reference element the bounds stay in the element's own coordinates, with
                // the origin at (0, 0).
                return bounds;
            }

            // Throws ArgumentException when element and forWho have no common ancestor
            try
            {
                // TransformToVisual is called through UIElement because this class also defines
                // TransformToAncestor and TransformToDescendant. This call always goes to the
                // platform method.
                GeneralTransform gt = ((UIElement)element).TransformToVisual(forWho);
                return gt.TransformBounds(bounds);
            }
            catch (ArgumentException)
            {
                // When there is no common ancestor, this falls back to the untransformed local
                // bounds instead of throwing.
                return bounds;
            }
        }

        /// <summary>
        /// Gets the visual bounding rect unsafe.
        /// Just like GetVisualBoundingRect, but does not check for coherency.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="forWho">For who.</param>
        /// <returns></returns>
        public static Rect GetVisualBoundingRectUnsafe(FrameworkElement element, FrameworkElement forWho)
        {
            Rect bounds = element.GetDescendantBounds();
            if (forWho == null)
            {
                return bounds;
            }

            // Without the try/catch, an ArgumentException from TransformToVisual reaches the
            // caller when the two elements share no ancestor.
            GeneralTransform gt = ((UIElement)element).TransformToVisual(forWho);
            return gt.TransformBounds(bounds);
        }

        /// <summary>
        /// Gets the visual above target.
        /// </summary>
        /// <param name="target">A visual target.</param>
        /// <returns>A <see cref="UIElement"/> that is a ancestor of the target</returns>
        public static UIElement GetVisualAboveTarget(DependencyObject target)
        {
            // Walks up the visual tree and returns the nearest UIElement. The target itself counts
            // if it is one. Returns null at the root.
            while (target != null)
            {
                UIElement visual = target as UIElement;
                if (visual != null)
                {
                    return visual;
                }

                target = VisualTreeWalker.GetParent(target);
            }

            return null;
        }

        /// <summary>
        /// Gets the visual above target.
        /// </summary>
        /// <param name="target">An object that is assumed to be a visual target.</param>
        /// <returns>A <see cref="UIElement"/> that is a ancestor of the target</returns>
        public static UIElement GetVisualAboveTargetObject(object target)
        {
            // A null or non-DependencyObject argument returns null rather than throwing.
            DependencyObject d = target as DependencyObject;
            if (d != null)
            {
                return GetVisualAboveTarget(d);
            }

            return null;
        }

        /// <summary>
        /// Determines whether the current rectangle overlaps with the specified rectangle.
        /// </summary>
        /// <param name="rect">A source rectangle.</param>
        /// <param name="other">A <see cref="Rect"/> to check for overlapping.</param>
        /// <returns>true if the current <see cref="Rect"/> intersects with <paramref name="other"/>; otherwise, false.</returns>
        /// <remarks>
        /// Modified logic from System.Windows.Rect as it lacks the ability to differentiate between
        /// rectangles that touch on the edges and rectangles that overlap.
        /// This version checks for the ability for the contained rects to be an intersection.
        /// </remarks>
        public static bool Overlaps(this Rect rect, Rect other)
        {
            // This calls the Rect instance method, which changes only this local copy. The
            // caller's rect is left as it was.
            rect.Intersect(other);
            // Touching edges give a zero-width or zero-height intersection, which counts as no
            // overlap. For example, (0,0,10,10) and (10,0,5,5) intersect to width 0, so the result
            // is false.
            return rect != Rect.Empty && rect.Width != 0 && rect.Height != 0;
        }

        /// <summary>
        /// Resets this PlatformSupport to its initial state.  Invoked in tests.
        /// </summary>
        public static void Reset()
        {
            // This assignment also goes through the setter, so the tick count is reset to the
            // current time as well.
            MouseLeftButtonDownPosition = null;
        }

        /// <summary>
        /// Gets or sets the position of the mouse when the left button is pressed.
        /// </summary>
        /// <value>The mouse left button down position.</value>
        public static UIPosition MouseLeftButtonDownPosition
        {
            get { return _mouseLeftButtonDownPosition; }
            set
            {
                _mouseLeftButtonDownPosition = value;
                // Every assignment restarts the drag timer, including assigning null.
                LeftButtonDownBeginTickCount = Environment.TickCount;
            }
        }

        private static UIPosition _mouseLeftButtonDownPosition;

        /// <summary>
        /// Gets the left button down begin tick count.
        /// Vagaries of SL's input system result in spurious drag events for the first MouseMove event
        /// after the drag is initiated.  To avoid these, we check to see if the required time
        /// has elapsed since the drag was started.
        /// </summary>
        /// <value>The left button down begin tick count.</value>
        public static int LeftButtonDownBeginTickCount { get; private set; }

        /// <summary>
        /// Gets the drag time threshold in milliseconds.
        /// </summary>
        /// <value>The drag time threshold.</value>
        public static int DragTimeThreshold
        {
            get
            {
                // Milliseconds that must pass after the left button goes down before any movement
                // counts as a drag.
                return 150;
            }
        }

        /// <summary>
        /// Users started drag.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns>true if user started drag; otherwise, false</returns>
        public static bool UserStartedDrag(MouseEventArgs e)
        {
            // Without a root visual there is no shared coordinate space, so no drag can be
            // detected.
            if (UIHelpers.RootVisual == null)
            {
                return false;
            }

            // The mouse position is taken relative to the root visual so it can be compared with
            // the stored button-down position.
            return UserStartedDrag(new UIPosition(UIHelpers.RootVisual, e.GetPosition(UIHelpers.RootVisual)));
        }

        /// <summary>
        /// Users started drag.
        /// </summary>
        /// <param name="position">The <see cref="UIPosition"/> of the mouse.</param>
        /// <returns>true if user started drag; otherwise, false</returns>
        public static bool UserStartedDrag(UIPosition position)
        {
            if (UIHelpers.RootVisual == null)
            {
                return false;
            }

            // All three must hold: the button is still down, a press was recorded, and at least
            // DragTimeThreshold ms have passed. The subtraction is done in int, so it still gives
            // the elapsed time when Environment.TickCount wraps, because unchecked arithmetic is
            // the default.
            if (Mouse.LeftButton == MouseButtonState.Pressed
                && MouseLeftButtonDownPosition != null
                && Environment.TickCount - LeftButtonDownBeginTickCount >= DragTimeThreshold)
            {
                // Both points are mapped into root-visual space so positions recorded against
                // different elements can be compared.
                Point startPoint = MouseLeftButtonDownPosition.GetPosition(UIHelpers.RootVisual);
                Point currentPoint = position.GetPosition(UIHelpers.RootVisual);
                // Movement must strictly exceed the system drag distance on either axis. Movement
                // exactly equal to the threshold does not start a drag.
                if (Math.Abs(startPoint.X - currentPoint.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(startPoint.Y - currentPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the descendant bounds.
        /// Returns the bounds of the element based on the width, minwidth, maxwidth, height, minheight,
        /// and maxheight.  Needed because SL's Transform bounding is based on the ActualWidth/Height.
        /// Calculates the size consistent with the way XP works.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static Rect GetDescendantBounds(this FrameworkElement element)
        {
            double w = element.Width;
            double h = element.Height;
            // A NaN Width means the size is Auto, so the laid-out size is used instead.
            if (double.IsNaN(w))
            {
                w = element.ActualWidth;
            }

            if (double.IsNaN(h))
            {
                h = element.ActualHeight;
            }

            double minW = element.MinWidth;
            double minH = element.MinHeight;
            double maxW = element.MaxWidth;
            double maxH = element.MaxHeight;

            // Max is applied before min, so min wins when the two conflict. For example,
            // ActualWidth 300, MaxWidth 200 and MinWidth 250 give 250.
            if (!double.IsNaN(maxW) && w > maxW)
            {
                w = maxW;
            }

            if (!double.IsNaN(maxH) && h > maxH)
            {
                h = maxH;
            }

            if (!double.IsNaN(minW) && w < minW)
            {
                w = minW;
            }

            if (!double.IsNaN(minH) && h < minH)
            {
                h = minH;
            }

            // The rect always starts at the element's own origin; any offset comes from a later
            // transform.
            return new Rect(0, 0, w, h);
        }

        /// <summary>
        /// Just sugar to make SL more palatable
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="transformTo">The transform to.</param>
        /// <returns></returns>
        public static GeneralTransform TransformToAncestor(this UIElement element, UIElement transformTo)
        {
            return element.TransformToVisual(transformTo);
        }

        /// <summary>
        /// Just sugar to make SL more palatable
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="descendant">The descendent.</param>
        /// <returns></returns>
        public static GeneralTransform TransformToDescendant(this UIElement element, UIElement descendant)
        {
            return element.TransformToVisual(descendant);
        }

        /// <summary>
        /// Just sugar to make SL more palatable.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="point">The point.</param>
        /// <param name="relativeTo">The relative to.</param>
        /// <returns>The transformed <see cref="Point"/>.</returns>
        public static Point TranslatePoint(this UIElement element, Point point, UIElement relativeTo)
        {
            try
            {
                // TransformToVisual throws ArgumentException when the two elements share no
                // ancestor.
                GeneralTransform transform = element.TransformToVisual(relativeTo);
                return transform.Transform(point);
            }
            catch (ArgumentException)
            {
                // When there is no common ancestor the result is the origin, with no exception
                // raised.
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Determines whether if the source is an ancestor of toTest.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="toTest">Possible descendant of the source.</param>
        /// <returns>true if the source is an ancestor of toTest; otherwise, false.</returns>
        public static bool IsAncestorOf(this DependencyObject source, DependencyObject toTest)
        {
            // Disallow any x is an ancestor of x
            if (toTest == source)
            {
                return false;
            }

            // Get the *visual* parent
            DependencyObject parentObject = VisualTreeWalker.GetParent(toTest);
            // Only the visual parent chain is walked, so logical-only relationships are not found.
            while (parentObject != null)
            {
                // Kick out of we found the parent.
                if (parentObject == source)
                {
                    return true;
                }

                // Get the next visual parent.
                parentObject = VisualTreeWalker.GetParent(parentObject);
            }

            // Found traversed the entire visual tree without finding the source element.
            return false;
        }

        /// <summary>
        /// Just sugar to make XP more palatable.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static object FindResource(this FrameworkElement element, string name)
        {
            while (element != null)
            {
                // The nearest element's dictionary wins, so an inner resource hides an outer one
                // with the same key.
                if (element.Resources != null && element.Resources.Contains(name))
                {
                    return element.Resources[name];
                }

                // The walk stops at the first visual parent that is not a FrameworkElement, and
                // the lookup goes on to the application resources.
                element = VisualTreeWalker.GetParent(element) as FrameworkElement;
            }

            // Didn't find anything; look in app resources.
            if (Application.Current.Resources != null && Application.Current.Resources.Contains(name))
            {
                return Application.Current.Resources[name];
            }

            return null;
        }

        /// <summary>
        /// Tries to find a resource in parent resource dictionaries and application resources.
        /// Returns null if resources is not found.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        /// Resource if it exists otherwise null.
        /// </returns>
        public static object TryFindResource(this FrameworkElement element, string name)
        {
            while (element != null)
            {
                // Same lookup order as FindResource: nearest element first, then the application
                // resources.
                if (element.Resources != null && element.Resources.Contains(name))
                {
                    return element.Resources[name];
                }

                element = VisualTreeWalker.GetParent(element) as FrameworkElement;
            }

            // Didn't find anything; look in app resources.
            if (Application.Current.Resources != null && Application.Current.Resources.Contains(name))
            {
                return Application.Current.Resources[name];
            }

            return null;
        }

        /// <summary>
        /// Sugar to make SL more palatable.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="other">The other.</param>
        public static void Intersect(this Rect rect, Rect other)
        {
            if (!IntersectsWith(rect, other))
            {
                rect = Rect.Empty;
            }
            else
            {
                double left = Math.Max(rect.Left, other.Left);
                double top = Math.Max(rect.Top, other.Top);

                // We need this check so that the math works out for w/h = Infinity
                rect.Width = Math.Max(Math.Min(rect.Right, other.Right) - left, 0);
                rect.Height = Math.Max(Math.Min(rect.Bottom, other.Bottom) - top, 0);
                rect.X = left;
                rect.Y = top;
            }
        }

        /// <summary>
        /// Sugar to make SL more palatable.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="other">The other.</param>
        /// <returns>Returns true if rects intersect. Returns false otherwise.</returns>
        public static bool IntersectsWith(this Rect rect, Rect other)
        {
            // The comparisons are inclusive, so rectangles that only share an edge or a corner
            // count as intersecting.
            return (rect.Right >= other.Left) && (rect.Left <= other.Right) &&
                    (rect.Bottom >= other.Top) && (rect.Top <= other.Bottom);
        }

        /// <summary>
        /// Sugar to make SL more palatable.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="innerRect">The inner rect.</param>
        /// <returns></returns>
        public static bool Contains(this Rect rect, Rect innerRect)
        {
            // The comparisons are inclusive, so a rect contains an equal rect.
            return rect.Top <= innerRect.Top && rect.Left <= innerRect.Left &&
                    rect.Right >= innerRect.Right && rect.Bottom >= innerRect.Bottom;
        }

        /// <summary>
        /// Sugar to make SL more palatable.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="focusable">if set to <c>true</c> [focusable].</param>
        public static void SetFocusable(this UIElement element, bool focusable)
        {
            Control control = element as Control;
            if (control != null)
            {
                // Only Control has IsTabStop; any other UIElement is left unchanged.
                control.IsTabStop = focusable;
            }
        }

        /// <summary>
        /// Sugar to make SL more palatable.
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="action">The action.</param>
        public static void PlatformBeginInvokeBackground(this Dispatcher dispatcher, Action action)
        {
            // This queues the action with a plain BeginInvoke and sets no separate priority.
            dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Navigates to the specified URI.
        /// </summary>
        /// <param name="uri">The URI.</param>
        public static void NavigateToUri(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            // A throwaway hyperlink button is used so the navigation goes through the browser's
            // own link handling.
            NiHyperlinkButton hyperlinkButton = new NiHyperlinkButton();
            hyperlinkButton.NavigateUri = uri;
            // "_blank" makes the browser open the URI in a new window.
            hyperlinkButton.TargetName = "_blank";

            hyperlinkButton.DoClick();
        }

        /// <summary>
        /// Sugary class to call OnClick which is protected in HyperlinkButton
        /// </summary>
        private class NiHyperlinkButton : HyperlinkButton
        {
            /// <summary>
            /// Exposes OnClick as a public method, so that we can call it.
            /// </summary>
            public void DoClick()
            {
                // HyperlinkButton navigates inside OnClick, which is protected, so this subclass
                // exposes it.
                OnClick();
            }
        }
    }
}
