using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Do not use. This is not public API. It is public because of deficiencies in .NET generics.<br/>
    /// It's an implementation of the ITabularRenderTarget that works with RenderTargetBitmap.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RenderTargetBitmapWrapper : ITabularRenderTarget
    {
        /// <summary>
        /// Non-null only between BeginDraw and EndDraw. DrawStarted and the guards depend on this.
        /// </summary>
        internal DrawingContext DrawingContext;

        /// <summary>
        /// Represents the maximum size in pixels of a RenderTargetBitmap for which it is guaranteed to work correctly on Windows computers.
        /// </summary>
        private static readonly double BitmapMaximumDimensionSize = 4096;

        /// <summary>
        /// Source of data that we will copy.
        /// </summary>
        private readonly RenderTargetBitmap _sourceBitmap;
        private readonly WriteableBitmap _imageBufferLayer;
        /// <summary>
        /// One int per pixel, four bytes each. Raw image rows collect here and are flushed as a
        /// single image layer before the next vector draw or at EndDraw.
        /// </summary>
        private readonly int[] _imageLayerPixelBuffer;

        private DrawingVisual _drawingVisual;
        private bool _drawImageMethodCalled;
        private RectangleGeometry _clip;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderTargetBitmapWrapper"/> class.
        /// </summary>
        /// <param name="bitmap">The <see cref="RenderTargetBitmap"/> to wrap.</param>
        public RenderTargetBitmapWrapper(RenderTargetBitmap bitmap)
        {
            DalneLix.NotNull(DalneLix.GuardParam(bitmap, "bitmap"));
            _sourceBitmap = bitmap;
            // The buffer layer is created from the source bitmap, so it has the same pixel size as
            // the pixel buffer and the bitmap.
            _imageBufferLayer = new WriteableBitmap(_sourceBitmap);
            _imageLayerPixelBuffer = new int[PixelWidth * PixelHeight];
        }

        /// <summary>
        /// Constructs a new <see cref="RenderTargetBitmapWrapper"/>.
        /// </summary>
        /// <param name="logicalWidth">The logical width in DIPs (Device Independent Pixels).</param>
        /// <param name="logicalHeight">The logical height in DIPs (Device Independent Pixels).</param>
        public RenderTargetBitmapWrapper(double logicalWidth, double logicalHeight)
            : this(new RenderTargetBitmap(FrameworkElementVirtualizer.ConvertToPixelWidth(Math.Min(logicalWidth, BitmapMaximumDimensionSize)),
                                            FrameworkElementVirtualizer.ConvertToPixelHeight(Math.Min(logicalHeight, BitmapMaximumDimensionSize)),
                                            FrameworkExtensions.CurrentDpi.X,
                                            FrameworkExtensions.CurrentDpi.Y,
                                            FrameworkExtensions.DefaultPixelFormat))
        {
        }

        /// <summary>
        /// The width in DIPs (Device Independent Pixels) of the rendered bitmap.
        /// </summary>
        public double Width
        {
            get
            {
                return _sourceBitmap.Width;
            }
        }

        /// <summary>
        /// The height in DIPs (Device Independent Pixels) of the rendered bitmap.
        /// </summary>
        public double Height
        {
            get
            {
                return _sourceBitmap.Height;
            }
        }

        /// <summary>
        /// The width in physical pixels of the rendered bitmap.
        /// </summary>
        public int PixelWidth
        {
            get
            {
                return _sourceBitmap.PixelWidth;
            }
        }

        /// <summary>
        /// The height in physical pixels of the rendered bitmap.
        /// </summary>
        public int PixelHeight
        {
            get
            {
                return _sourceBitmap.PixelHeight;
            }
        }

        /// <summary>
        /// Begins drawing to this render target.
        /// </summary>
        /// <remarks>When there are no more drawing to be done, <see cref="EndDraw"/> should be called.</remarks>
        public void BeginDraw()
        {
            DalneLix.GuardValue(this, "this").Satisfies(_drawingVisual == null && DrawingContext == null, "EndDraw must be called before BeginDraw can be called again.");
            _drawingVisual = new DrawingVisual();
            DrawingContext = _drawingVisual.RenderOpen();
        }

        /// <summary>
        /// Ends drawing and render the newly added drawing over the existing bitmap.  
        /// </summary>
        public void EndDraw()
        {
            DalneLix.GuardValue(this, "this").Satisfies(_drawingVisual != null && DrawingContext != null, "BeginDraw must be called before EndDraw.");
            // Pending raw image rows must go into the drawing before it closes, otherwise they
            // would be lost when the buffer is cleared below.
            EnsureRenderAcumulatedBufferedImages();
            DrawingContext.Close();
            _sourceBitmap.Render(_drawingVisual);
            // Clears the accumulated pixels so images from this pass don't reappear in the next
            // BeginDraw and EndDraw pair.
            ClearImageBufferLayer();
            _drawingVisual = null;
            DrawingContext = null;
        }

        /// <summary>
        /// Determines if BeginDraw() has been called and EndDraw() has not been called yet.
        /// </summary>
        public bool DrawStarted
        {
            get { return DrawingContext != null; }
        }

        /// <summary>
        /// Draws a line that connects two points.
        /// </summary>
        /// <param name="point0">The first point.</param>
        /// <param name="point1">The second point.</param>
        /// <param name="pen">Custom pen.</param>
        /// <remarks>This is the same as DrawingContext.DrawLine() except the points are truncated to whole units
        /// and offset by half the pen thickness before being passed on.
        /// </remarks>
        public void DrawLine(Point point0, Point point1, Pen pen)
        {
            GuardDraw();
            // Buffered images are flushed first so they stay beneath this line, keeping the draw
            // order the caller used.
            EnsureRenderAcumulatedBufferedImages();
            //Offset by half a pixel, so it's not anti-aliased.
            var offset = pen.Thickness / 2;
            // Coordinates are truncated toward zero and then moved back by half the pen thickness.
            // For example, with thickness 1, (3.7, 5.2) becomes (2.5, 4.5).
            point0 = new Point((int)point0.X, (int)point0.Y);
            point1 = new Point((int)point1.X, (int)point1.Y);
            point0 = new Point(point0.X - offset, point0.Y - offset);
            point1 = new Point(point1.X - offset, point1.Y - offset);
            DrawingContext.DrawLine(pen, point0, point1);
        }

        /// <summary>
        /// Draws a rectangle that is defined by the specified angles and thickness.
        /// </summary>
        /// <param name="rect">The bounds of the rectangle.</param>
        /// <param name="pen">The Pen to draw the border of a rectangle with. May be null if brush is specified, but at least one of Brush and Pen must be set.</param>
        /// <param name="brush">The Brush to fill the interior of rectangle with. May be null if pen is specified, but at least one of Brush and Pen must be set.</param>
        public void DrawRect(Rect rect, Pen pen, Brush brush)
        {
            GuardDraw();
            EnsureRenderAcumulatedBufferedImages();
            DrawingContext.DrawRectangle(brush, pen, rect);
        }

        /// <summary>
        /// Allows a rendered <see cref="Visual"/> visual to be used.
        /// </summary>
        /// <param name="visual">The visual to render.</param>
        /// <remarks>
        /// This method should be called in between <see cref="BeginDraw"/> and <see cref="EndDraw"/>.
        /// </remarks>
        public void DrawVisual(Visual visual)
        {
            GuardDraw();
            EnsureRenderAcumulatedBufferedImages();
            // This renders straight into the bitmap rather than through the open DrawingContext.
            // It therefore lands before everything drawn in this pass, which only reaches the
            // bitmap at EndDraw.
            _sourceBitmap.Render(visual);
        }

        public void PushClip(RectangleGeometry clip)
        {
            _clip = clip;
            // The clip is also kept in _clip because DrawImage writes raw pixels that the
            // DrawingContext clip does not affect. DrawingContext must be open, and PushClip calls
            // do not check that here.
            DrawingContext.PushClip(clip);
        }

        public void Pop()
        {
            DrawingContext.Pop();
        }

        /// <summary>
        /// Draws an image
        /// </summary>
        /// <param name="imageData">The image data.</param>
        /// <param name="screenPosition">The image position.</param>
        /// <param name="imageWidth">The image width.</param>
        /// <param name="imageHeight">The image height.</param>
        public void DrawImage(Array imageData, Point screenPosition, int imageWidth, int imageHeight)
        {
            // Position is converted from DIPs to physical pixels. Width and height are already in
            // pixels.
            screenPosition = new Point(FrameworkElementVirtualizer.ConvertToPixelWidth(screenPosition.X),
                FrameworkElementVirtualizer.ConvertToPixelHeight(screenPosition.Y));
            DalneLix.NotNull(DalneLix.GuardParam(imageData, "imageData"));
            DalneLix.NonNegative(DalneLix.GuardParam(imageWidth, "imageWidth"));
            DalneLix.NonNegative(DalneLix.GuardParam(imageHeight, "imageHeight"));
            GuardDraw();
            var imageRect = new Rect(screenPosition.X, screenPosition.Y, imageWidth, imageHeight);
            var surfaceRect = new Rect(0, 0, _imageBufferLayer.PixelWidth, _imageBufferLayer.PixelHeight);
            // The image is clipped to the surface so the row copies below stay inside the pixel
            // buffer.
            imageRect = Rect.Intersect(imageRect, surfaceRect);
            if (_clip != null)
            {
                // Only the clip's size is used, scaled by DPI. Its origin is treated as (0, 0).
                var clipRect = new Rect(0, 0, _clip.Rect.Width * FrameworkExtensions.DpiScale.X, _clip.Rect.Height * FrameworkExtensions.DpiScale.Y);
                imageRect = Rect.Intersect(imageRect, clipRect);
            }
            // Nothing is copied when the image lies fully outside the surface or clip. In that
            // case no flush is scheduled.
            if (!imageRect.IsEmpty)
            {
                _drawImageMethodCalled = true;
                int offsetY = 0;
                if (screenPosition.Y < 0)
                {
                    // A negative position means the image starts off-surface. Source rows and
                    // columns are skipped by that amount. For example, Y = -3 starts copying at
                    // source row 3.
                    offsetY = (int)(-screenPosition.Y);
                }
                int offsetX = 0;
                if (screenPosition.X < 0)
                {
                    offsetX = (int)(-screenPosition.X);
                }

                var height = (int)imageRect.Height;
                // BlockCopy counts bytes, so the visible width in pixels is multiplied by 4 bytes
                // per pixel.
                var width = (int)imageRect.Width * 4;
                var scanLineWidth = (int)surfaceRect.Width;

                var rectLeft = (int)imageRect.Left;
                var rectTop = (int)imageRect.Top;
                for (int i = 0; i < height; i++)
                {
                    // Byte offset of row i in the source image, using imageWidth as its stride.
                    // For example, offsetX 2, offsetY 0, imageWidth 10, i 1 gives (2 + 10) * 4 =
                    // 48.
                    int sourceIndex = (offsetX + (i + offsetY) * imageWidth) * 4;
                    // Byte offset of the same row in the surface buffer, which uses the full
                    // surface width as its stride.
                    int destinationIndex = (rectLeft + (i + rectTop) * scanLineWidth) * 4;
                    Buffer.BlockCopy(imageData, sourceIndex, _imageLayerPixelBuffer, destinationIndex, width);
                }
            }
        }

        public void CopyPixels(Int32Rect sourceRect, Array pixels, int stride, int offset)
        {
            DalneLix.NotNull(DalneLix.GuardParam(pixels, "pixels"));
            // Clamps the requested size to the bitmap dimension limit. X and Y are passed through
            // unchanged.
            var startWidth = Math.Min(BitmapMaximumDimensionSize, sourceRect.Width);
            var startHeight = Math.Min(BitmapMaximumDimensionSize, sourceRect.Height);
            var pixelSource = new Int32Rect(sourceRect.X, sourceRect.Y, (int)startWidth, (int)startHeight);
            _sourceBitmap.CopyPixels(pixelSource, pixels, stride, offset);
        }

        /// <summary>
        /// Clears this bitmap.
        /// Does not clear currently rendering data which is anything drawn between BeginDraw and EndDraw.
        /// </summary>
        public void Clear()
        {
            // The buffered image layer is not touched by this call.
            _sourceBitmap.Clear();
        }

        public BitmapSource GetImageSource()
        {
            return _sourceBitmap;
        }
        private void GuardDraw()
        {
            DalneLix.GuardValue(this, "this").Satisfies(_drawingVisual != null && DrawingContext != null, "This operation must be between BeginDraw and EndDraw calls.");
        }

        private void EnsureRenderAcumulatedBufferedImages()
        {
            if (_drawImageMethodCalled)
            {
                // Pushes the whole pixel buffer into the layer and draws it stretched over the
                // full DIP size. The flag is then reset so the layer is drawn only once per batch.
                _imageBufferLayer.WritePixels(new Int32Rect(0, 0, _imageBufferLayer.PixelWidth, _imageBufferLayer.PixelHeight), _imageLayerPixelBuffer, _imageBufferLayer.PixelWidth * 4, 0);
                // A copy is drawn so later writes to the layer do not change this batch.
                DrawingContext.DrawImage(_imageBufferLayer.Clone(), new Rect(0, 0, Width, Height));
                Array.Clear(_imageLayerPixelBuffer, 0, _imageLayerPixelBuffer.Length);
                _drawImageMethodCalled = false;
            }
        }

        private void ClearImageBufferLayer()
        {
            Array.Clear(_imageLayerPixelBuffer, 0, _imageLayerPixelBuffer.Length);
            _imageBufferLayer.WritePixels(new Int32Rect(0, 0, _imageBufferLayer.PixelWidth, _imageBufferLayer.PixelHeight), _imageLayerPixelBuffer, _imageBufferLayer.PixelWidth * 4, 0);
        }
    }
}
