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
        /// <summary>
        /// Gets the pen of the standard design grid lines.
        /// </summary>
        public static Pen StandardGridPen { get; } = CreateFrozenPen(new SolidColorBrush(Color.FromArgb(0x40, 0x80, 0x80, 0x80)), 1.0);

        private static readonly Brush _gridDotBrush = CreateFrozenBrush(Color.FromArgb(0x80, 0x80, 0x80, 0x80));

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
                    drawingContext.DrawRectangle(_gridDotBrush, null, new Rect(x, y, dotSize, dotSize));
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
