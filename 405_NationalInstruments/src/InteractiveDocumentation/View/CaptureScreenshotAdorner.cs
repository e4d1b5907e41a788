/*
 * Lets the user drag out a rectangle over the adorned element and returns that area as a bitmap.
 * It lays a translucent layer, crosshair lines and a bottom banner (message plus close button)
 * over the element. Mouse down records the start point, hooks preview move and up handlers and
 * captures the mouse. Each move reshapes the selection, whose area is cut out of the dimmed layer.
 * Mouse up unhooks the handlers and, if the drag has both width and height, renders the element,
 * crops it to the selection and raises BitmapCaptureCompleted. Escape or the close button calls
 * RemoveFromLayer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;
using NationalInstruments.PlatformFramework.Resources;
using Panel = System.Windows.Controls.Panel;

namespace NationalInstruments.InteractiveDocumentation.View
{
    /// <summary>
    /// Represents an adorner that allows to capture a part of an adorned UIElement and reports the result through the <see cref="BitmapCaptureCompleted"/> event.
    /// </summary>
    public class CaptureScreenshotAdorner : Adorner
    {
        /// <summary>
        /// At 96 DPI one bitmap pixel equals one device-independent unit, so canvas coordinates of
        /// the selection can be used directly as pixel offsets when cropping.
        /// </summary>
        private const double DpiX = 96;
        private const double DpiY = 96;

        private Canvas _canvas;
        private Grid _grid;
        /// <summary>
        /// Premultiplied BGRA, the pixel format RenderTargetBitmap accepts.
        /// </summary>
        private readonly PixelFormat _capturedImagePixelFormat = PixelFormats.Pbgra32;

        /// <summary>
        /// Drag start point in canvas coordinates, set on mouse down and used as one corner of
        /// every selection rectangle.
        /// </summary>
        private Point _initClippingPos;
        /// <summary>
        /// Rect.Empty means nothing has been selected yet; GetSelectionGeometry then dims the whole
        /// layer.
        /// </summary>
        private Rect _selectedRect = Rect.Empty;
        /// <summary>
        /// Bounds of the dimming layer, kept equal to the adorner size in OnSizeChanged; it is the
        /// canvas arrange rectangle and clamps the crop area.
        /// </summary>
        private Rect _selectionLayerRect;
        private Rectangle _selectionLayer;
        private Rectangle _selectionBorder;
        private Line _crosshairVerticalLine;
        private Line _crosshairHorizontalLine;
        private VisualCollection _visualChildren;

        /// <summary>
        /// The event is raised when the bitmap capture is completed.
        /// </summary>
        public event EventHandler<BitmapCaptureCompletedEventArgs> BitmapCaptureCompleted;

        public CaptureScreenshotAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Children added here with this adorner as their visual parent; the canvas is added
            // before the grid, so the banner draws on top of it.
            _visualChildren = new VisualCollection(this);
            _canvas = new Canvas()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
            };
            _canvas.PreviewMouseDown += CanvasPreviewMouseDown;
            _canvas.MouseMove += CanvasMouseMove;
            // A transparent fill is still hit-testable, so this rectangle lets the canvas receive
            // mouse events over the whole element.
            var bottom = new Rectangle()
            {
                Height = adornedElement.RenderSize.Height,
                Width = adornedElement.RenderSize.Width,
                Fill = Brushes.Transparent,
            };
            _selectionLayer = new Rectangle()
            {
                Height = adornedElement.RenderSize.Height,
                Width = adornedElement.RenderSize.Width,
                Opacity = 0.6,
                Fill = new SolidColorBrush((Color) this.TryFindResource("NIGrayCool36")),
            };
            // Keeps the dimming layer above the transparent hit-test rectangle.
            Panel.SetZIndex(_selectionLayer, Panel.GetZIndex(bottom) + 1);
            _selectionLayerRect = new Rect(0, 0, _selectionLayer.Width, _selectionLayer.Height);
            _canvas.Children.Add(bottom);
            _canvas.Children.Add(_selectionLayer);
            _visualChildren.Add(_canvas);

            var closeButton = new Button()
            {
                Style = this.TryFindResource("WorkbookCaptureScreenshotAdornerCloseButtonStyle") as Style,
            };
            closeButton.Click += (source, e) => this.RemoveFromLayer();
            var label = new Label()
            {
                Foreground = new SolidColorBrush((Color) this.TryFindResource("NITrueWhite")),
                HorizontalAlignment = HorizontalAlignment.Left,
                Content = LocalizedStrings.CaptureScreenshotAdorner_CaptureScreenshotMessage,
            };
            _grid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background = new SolidColorBrush((Color) this.TryFindResource("NIGrayCool36")),
                Cursor = Cursors.Arrow
            };
            _grid.Children.Add(label);
            _grid.Children.Add(closeButton);
            _visualChildren.Add(_grid);

            // If the brush resource is missing, the assert logs it and black is used so the
            // crosshair and border stay visible.
            var borderBrush = this.TryFindResource("HoverBorder") as Brush;
            if (borderBrush == null)
            {
                Log.Assert(3185411215, borderBrush != null,
                    "Failed to find resource for the key \"HoverBorder\".");
                borderBrush = Brushes.Black;
            }
            _crosshairVerticalLine = new Line
            {
                StrokeThickness = 3,
                Stroke = borderBrush,
                SnapsToDevicePixels = true,
            };
            _crosshairHorizontalLine = new Line
            {
                StrokeThickness = 3,
                Stroke = borderBrush,
                SnapsToDevicePixels = true,
            };
            _canvas.Children.Add(_crosshairVerticalLine);
            _canvas.Children.Add(_crosshairHorizontalLine);

            _selectionBorder = new Rectangle
            {
                Fill = Brushes.Transparent,
                Stroke = borderBrush,
            };
            _canvas.Children.Add(_selectionBorder);

            // Hides the system pointer so the crosshair acts as the cursor; Focusable lets
            // OnLoaded take focus so Escape reaches OnPreviewKeyDown.
            Cursor = Cursors.None;
            Focusable = true;
            AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
            AddHandler(FrameworkElement.SizeChangedEvent, new RoutedEventHandler(OnSizeChanged));
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Always focus to be able to consume keyboard input (ie. Esc to cancel selection)
            Focus();
        }

        void OnSizeChanged(object sender, RoutedEventArgs e)
        {
            var args = e as SizeChangedEventArgs;
            // Chained assignment keeps the visible layer and its rectangle the same size; the clip
            // is rebuilt so an existing selection stays cut out at the new size.
            _selectionLayer.Height = _selectionLayerRect.Height = args.NewSize.Height;
            _selectionLayer.Width = _selectionLayerRect.Width = args.NewSize.Width;
            _selectionLayer.Clip = GetSelectionGeometry();
        }

        /// <summary>
        /// Invokes the <see cref="BitmapCaptureCompleted"/> event.
        /// </summary>
        protected virtual void OnBitmapCaptureCompleted()
        {
            // The bitmap is only rendered when someone has subscribed.
            if (BitmapCaptureCompleted != null)
            {
                var args = new BitmapCaptureCompletedEventArgs(GetSelectionAsBitmapSource());
                BitmapCaptureCompleted(this, args);
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Places the banner as a strip across the bottom of the element; for a 400x300 element
            // with a 30-high grid the rectangle is (0, 270, 400, 30).
            _grid.Arrange(new Rect(0, (int) AdornedElement.RenderSize.Height - (int) _grid.ActualHeight,
                (int) AdornedElement.RenderSize.Width, (int) _grid.ActualHeight));
            _canvas.Arrange(_selectionLayerRect);
            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index < 0 || index >= _visualChildren.Count)
            {
                return null;
            }
            return _visualChildren[index];
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.RemoveFromLayer();
            }
            base.OnPreviewKeyDown(e);
        }

        private Geometry GetSelectionGeometry()
        {
            var fullRect = new RectangleGeometry(_selectionLayerRect);
            if (_selectedRect == Rect.Empty)
                return fullRect;

            var selectedRect = new RectangleGeometry(_selectedRect);
            // Exclude subtracts the selection from the full layer, leaving a hole so the selected
            // area is shown undimmed.
            return Geometry.Combine(fullRect, selectedRect, GeometryCombineMode.Exclude, null);
        }

        private BitmapSource GetSelectionAsBitmapSource()
        {
            // Renders the whole element at its render size; the selection is cut out afterwards.
            var rtb = new RenderTargetBitmap((int) AdornedElement.RenderSize.Width, (int) AdornedElement.RenderSize.Height,
                DpiX, DpiY, _capturedImagePixelFormat);
            rtb.Render(AdornedElement);

            // Rect(Point, Point) normalizes the corners, so a drag from (50,40) to (10,100) gives
            // (10,40,40,60); the intersection clips any part dragged past the layer, and the cast
            // to int truncates fractional units.
            var intersectRect = Rect.Intersect(_selectionLayerRect, _selectedRect);
            return new CroppedBitmap(rtb, new Int32Rect((int) intersectRect.X, (int) intersectRect.Y, (int) intersectRect.Width, (int) intersectRect.Height));
        }

        void CanvasPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _initClippingPos = e.GetPosition(_canvas);
            // Handlers are attached per drag and removed on mouse up, so moves only reshape the
            // selection while a button is held; the capture keeps the canvas receiving the release
            // even if the pointer leaves it.
            _canvas.PreviewMouseUp += CanvasPreviewMouseUp;
            _canvas.PreviewMouseMove += CanvasPreviewMouseMove;
            _canvas.CaptureMouse();
        }

        void CanvasPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.GetPosition(_canvas);
            _selectedRect = new Rect(_initClippingPos, pos);
            _selectionLayer.Clip = GetSelectionGeometry();
            _selectionBorder.Height = _selectedRect.Height;
            _selectionBorder.Width = _selectedRect.Width;
            Canvas.SetLeft(_selectionBorder, _selectedRect.X);
            Canvas.SetTop(_selectionBorder, _selectedRect.Y);
            // The banner is taken out of the visual tree once the pointer leaves the start point;
            // nothing in this class adds it back.
            if (pos != _initClippingPos)
            {
                _visualChildren.Remove(_grid);
            }
        }

        void CanvasPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var pos = e.GetPosition(_canvas);
            // The final position redraws the selection once more, because the last move event may
            // not match where the button was released.
            _selectedRect = new Rect(_initClippingPos, pos);
            _selectionLayer.Clip = GetSelectionGeometry();
            _canvas.PreviewMouseUp -= CanvasPreviewMouseUp;
            _canvas.PreviewMouseMove -= CanvasPreviewMouseMove;
            _canvas.ReleaseMouseCapture();

            // Requires both width and height to be nonzero, so a plain click or a purely
            // horizontal or vertical drag ends without raising the event.
            if (pos.X != _initClippingPos.X && pos.Y != _initClippingPos.Y)
            {
                this.OnBitmapCaptureCompleted();
            }
        }

        void CanvasMouseMove(object sender, MouseEventArgs e)
        {
            var point = e.GetPosition(_canvas);

            // Both lines span the full dimming layer and cross at the pointer, whether or not a
            // drag is in progress.
            _crosshairHorizontalLine.X1 = 0;
            _crosshairHorizontalLine.Y1 = point.Y;
            _crosshairHorizontalLine.X2 = _selectionLayer.Width;
            _crosshairHorizontalLine.Y2 = point.Y;

            _crosshairVerticalLine.X1 = point.X;
            _crosshairVerticalLine.Y1 = 0;
            _crosshairVerticalLine.X2 = point.X;
            _crosshairVerticalLine.Y2 = _selectionLayer.Height;
        }
    }
}
