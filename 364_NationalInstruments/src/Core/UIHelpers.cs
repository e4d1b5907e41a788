using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Drawing and visual-tree helpers of the WPF user interface.
    /// </summary>
    public static class UIHelpers
    {
        /// <summary>Gets the closest visual descendant of a type of a visual, or null when it has none.</summary>
        public static T FindVisualChild<T>(DependencyObject source)
            where T : DependencyObject
        {
            return PlatformVisualHelpers.FindVisualChild<T>(source);
        }

        /// <summary>
        /// Gets the pen of the standard design grid lines.
        /// </summary>
        public static Pen StandardGridPen => _standardGridPen ?? (_standardGridPen = CreateFrozenPen(new SolidColorBrush(Color.FromArgb(0x40, 0x80, 0x80, 0x80)), 1.0));

        // Made when first drawn, so the helpers' other members (the root visual) work where nothing draws.
        private static Pen _standardGridPen;

        private static Brush _gridDotBrush;

        /// <summary>
        /// Gets the root of the application's visual tree, its main window; null when it has none.
        /// </summary>
        public static Window RootVisual
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }

        /// <summary>
        /// Gets whether the application has a root visual (<see cref="RootVisual"/>).
        /// </summary>
        public static bool HasRootVisual
        {
            get { return RootVisual != null; }
        }

        /// <summary>
        /// Gets the interval of the timers that animate moves and drags: one frame at 60 frames a second.
        /// </summary>
        public static TimeSpan FrameRateTimerSpan { get; } = TimeSpan.FromMilliseconds(1000.0 / 60);

        /// <summary>
        /// Gets whether the element is in a visual tree shown in a window (it has a presentation source).
        /// </summary>
        public static bool IsRooted(this Visual element)
        {
            return element != null && PresentationSource.FromVisual(element) != null;
        }

        /// <summary>
        /// Sets whether an element clips what it and its children draw to its bounds (a diagram whose children
        /// draw past its edge turns it off).
        /// </summary>
        public static void SetClipToBounds(UIElement element, bool clipToBounds)
        {
            element.ClipToBounds = clipToBounds;
        }

        /// <summary>
        /// Gets the bounds of an element in its own coordinates: its laid-out size at the origin.
        /// </summary>
        public static Rect GetUIElementBounds(UIElement element)
        {
            return new Rect(element.RenderSize);
        }

        /// <summary>
        /// Gets the bounds of a visual in the coordinates of another (see
        /// <see cref="GetVisualBoundingRect(FrameworkElement, FrameworkElement)"/>).
        /// </summary>
        public static Rect GetVisualBoundingRect(this PlatformVisual element, PlatformVisual forWho)
        {
            return element.AsFrameworkElement.GetVisualBoundingRect(forWho.AsFrameworkElement);
        }

        /// <summary>
        /// Gets the bounds of an element (its declared size, see <see cref="PlatformSupport.GetDescendantBounds"/>) in
        /// the coordinates of <paramref name="forWho"/>; in its own coordinates when forWho is null or shares no
        /// ancestor with it.
        /// </summary>
        public static Rect GetVisualBoundingRect(this FrameworkElement element, FrameworkElement forWho)
        {
            Rect bounds = element.GetDescendantBounds();
            if (forWho == null)
            {
                return bounds;
            }
            try
            {
                return element.TransformToVisual(forWho).TransformBounds(bounds);
            }
            catch (InvalidOperationException)
            {
                return bounds;
            }
        }

        /// <summary>
        /// Like <see cref="GetVisualBoundingRect"/>, but throws when the two elements share no ancestor.
        /// </summary>
        public static Rect GetVisualBoundingRectUnsafe(this FrameworkElement element, FrameworkElement forWho)
        {
            Rect bounds = element.GetDescendantBounds();
            return forWho == null ? bounds : element.TransformToVisual(forWho).TransformBounds(bounds);
        }

        /// <summary>
        /// Gets where to put <paramref name="child"/> (in the coordinates of <paramref name="reference"/>) so it
        /// stands at <paramref name="placement"/> of <paramref name="relativeTo"/>.
        /// </summary>
        public static Point GetPreferredRelativePosition(FrameworkElement child, FrameworkElement reference, FrameworkElement relativeTo, Placement placement)
        {
            return GetPreferredRelativePosition(child, reference, relativeTo, placement, new Point(), false);
        }

        /// <summary>
        /// Gets where to put <paramref name="child"/> (in the coordinates of <paramref name="reference"/>) so it
        /// stands at <paramref name="placement"/> of <paramref name="relativeTo"/>, <paramref name="offset"/> away.
        /// </summary>
        public static Point GetPreferredRelativePosition(FrameworkElement child, FrameworkElement reference, FrameworkElement relativeTo, Placement placement, Point offset, bool forceOffset)
        {
            Rect target = relativeTo != null ? GetVisualBoundingRect(relativeTo, reference) : new Rect();
            return GetPreferredRelativePosition(target, child.DesiredSize, placement, offset, forceOffset);
        }

        /// <summary>
        /// Gets the top left corner of a rectangle of <paramref name="size"/> that stands at
        /// <paramref name="placement"/> of <paramref name="target"/>. The offset is the gap kept from the target
        /// on the side the placement names; with <paramref name="forceOffset"/> both its coordinates are added
        /// whatever the placement. None, Fixed, Custom and CustomPlacement give the target's top left corner.
        /// </summary>
        public static Point GetPreferredRelativePosition(Rect target, Size size, Placement placement, Point offset, bool forceOffset)
        {
            double left = target.Left - size.Width;
            double right = target.Right;
            double above = target.Top - size.Height;
            double below = target.Bottom;
            double centerX = target.Left + ((target.Width - size.Width) / 2);
            double centerY = target.Top + ((target.Height - size.Height) / 2);
            double x = target.Left;
            double y = target.Top;
            int gapX = 0;
            int gapY = 0;
            switch (placement)
            {
                case Placement.Right: x = right; y = centerY; gapX = 1; break;
                case Placement.RightTop: x = right; y = above; gapX = 1; gapY = -1; break;
                case Placement.RightBottom: x = right; y = below; gapX = 1; gapY = 1; break;
                case Placement.RightTopAligned: x = right; gapX = 1; break;
                case Placement.Left:
                case Placement.LeftAligned: x = left; y = centerY; gapX = -1; break;
                case Placement.LeftTop: x = left; y = above; gapX = -1; gapY = -1; break;
                case Placement.LeftBottom: x = left; y = below; gapX = -1; gapY = 1; break;
                case Placement.LeftTopAligned: x = left; gapX = -1; break;
                case Placement.LeftBottomAligned: x = left; y = target.Bottom - size.Height; gapX = -1; break;
                case Placement.Top:
                case Placement.TopCenter: x = centerX; y = above; gapY = -1; break;
                case Placement.TopLeft: x = left; y = above; gapX = -1; gapY = -1; break;
                case Placement.TopRight: x = right; y = above; gapX = 1; gapY = -1; break;
                case Placement.TopAligned:
                case Placement.AboveLeftAligned: y = above; gapY = -1; break;
                case Placement.AboveRightAligned: x = target.Right - size.Width; y = above; gapY = -1; break;
                case Placement.Bottom: x = centerX; y = below; gapY = 1; break;
                case Placement.BottomLeft: x = left; y = below; gapX = -1; gapY = 1; break;
                case Placement.BottomRight: x = right; y = below; gapX = 1; gapY = 1; break;
                case Placement.DropDown:
                case Placement.BelowLeftAligned: y = below; gapY = 1; break;
                case Placement.BelowRightAligned: x = target.Right - size.Width; y = below; gapY = 1; break;
            }
            if (forceOffset)
            {
                return new Point(x + offset.X, y + offset.Y);
            }
            return new Point(x + (gapX * offset.X), y + (gapY * offset.Y));
        }

        /// <summary>
        /// Gets the visual that the event came from.
        /// </summary>
        public static PlatformVisual GetOriginalSource(RoutedEventArgs e)
        {
            return PlatformVisual.CastToVisual(e.OriginalSource);
        }

        /// <summary>
        /// Pushes a translation on <paramref name="drawingContext"/>; disposing the result pops it.
        /// </summary>
        public static IDisposable ApplyTranslateTransform(DrawingContext drawingContext, double x, double y)
        {
            drawingContext.PushTransform(new TranslateTransform(x, y));
            return new DisposeAction(drawingContext.Pop);
        }

        /// <summary>
        /// Pushes a scaling on <paramref name="drawingContext"/>; disposing the result pops it.
        /// </summary>
        public static IDisposable ApplyScaleTransform(DrawingContext drawingContext, double scaleX, double scaleY)
        {
            drawingContext.PushTransform(new ScaleTransform(scaleX, scaleY));
            return new DisposeAction(drawingContext.Pop);
        }

        /// <summary>
        /// Pushes an opacity on <paramref name="drawingContext"/>; disposing the result pops it.
        /// </summary>
        public static IDisposable ApplyOpacity(DrawingContext drawingContext, double opacity)
        {
            drawingContext.PushOpacity(opacity);
            return new DisposeAction(drawingContext.Pop);
        }

        /// <summary>
        /// Draws the area <paramref name="bounds"/> of <paramref name="visual"/> into a new drawing visual, through
        /// <paramref name="transform"/> when one is given.
        /// </summary>
        public static DrawingVisual CreateDrawingVisual(Visual visual, Rect bounds, Transform transform)
        {
            var drawingVisual = new DrawingVisual();
            using (var drawingContext = drawingVisual.RenderOpen())
            {
                if (transform != null)
                {
                    drawingContext.PushTransform(transform);
                }
                var brush = new VisualBrush(visual) { Stretch = Stretch.None, Viewbox = bounds, ViewboxUnits = BrushMappingMode.Absolute };
                drawingContext.DrawRectangle(brush, null, new Rect(bounds.Size));
                if (transform != null)
                {
                    drawingContext.Pop();
                }
            }
            return drawingVisual;
        }

        /// <summary>
        /// Draws grid lines <paramref name="gridSize"/> apart over <paramref name="bounds"/>.
        /// </summary>
        public static void DrawGrid(DrawingContext drawingContext, Pen pen, SMRect bounds, SMSize gridSize)
        {
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                return;
            }
            for (double x = bounds.Left; x <= bounds.Right; x += gridSize.Width)
            {
                drawingContext.DrawLine(pen, new Point(x, bounds.Top), new Point(x, bounds.Bottom));
            }
            for (double y = bounds.Top; y <= bounds.Bottom; y += gridSize.Height)
            {
                drawingContext.DrawLine(pen, new Point(bounds.Left, y), new Point(bounds.Right, y));
            }
        }

        /// <summary>
        /// Draws a dot of <paramref name="dotSize"/> at each point of a grid <paramref name="gridSize"/> apart over
        /// <paramref name="bounds"/>.
        /// </summary>
        public static void DrawDotGrid(DrawingContext drawingContext, SMRect bounds, SMSize gridSize, double dotSize)
        {
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                return;
            }
            for (double x = bounds.Left; x <= bounds.Right; x += gridSize.Width)
            {
                for (double y = bounds.Top; y <= bounds.Bottom; y += gridSize.Height)
                {
                    drawingContext.DrawRectangle(_gridDotBrush ?? (_gridDotBrush = CreateFrozenBrush(Color.FromArgb(0x80, 0x80, 0x80, 0x80))), null, new Rect(x, y, dotSize, dotSize));
                }
            }
        }

        /// <summary>
        /// Sets the inlines of <paramref name="textBlock"/> to <paramref name="text"/>, one line break per new line.
        /// </summary>
        public static void ParseTextInlines(TextBlock textBlock, string text)
        {
            textBlock.Inlines.Clear();
            var lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    textBlock.Inlines.Add(new LineBreak());
                }
                textBlock.Inlines.Add(new Run(lines[i]));
            }
        }

        private static Brush CreateFrozenBrush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }

        private static Pen CreateFrozenPen(Brush brush, double thickness)
        {
            var pen = new Pen(brush, thickness);
            pen.Freeze();
            return pen;
        }
    }
}
