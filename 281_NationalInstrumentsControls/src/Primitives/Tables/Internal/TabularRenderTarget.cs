using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// This class is responsible for 2d drawing. This contains multiple buffers. When
    /// ImageDrawing is used, it's drawn into a seperate buffer. Once the drawing
    /// is finished those two buffers are flushed into the final buffer using <see cref="WriteableBitmapExtensions.Blit(WriteableBitmap, Rect, WriteableBitmap, Rect, WriteableBitmapExtensions.BlendMode)"/>
    /// at the same time. All drawing happens between <see cref="IRenderTarget.BeginDraw"/>
    /// end <see cref="IRenderTarget.EndDraw"/>.
    /// </summary>
    internal class TabularRenderTarget : ITabularRenderTarget
    {
        /// <summary>
        /// Initializes a new instance of TabularRenderTarget.
        /// </summary>
        /// <param name="parent">The parent visual that owns this target. This is used to get the correct <see cref="DPI"/> at any given time.</param>
        /// <param name="logicalSize">The initial logical size.</param>
        public TabularRenderTarget(Visual parent, Size logicalSize)
        {
            _parent = parent;
            Resize(logicalSize);
        }

        #region ITabularRenderer

        /// <summary>
        /// Current logical size of the buffer. This can be smaller than 
        /// the buffer to avoid unneccesary buffer reinitialization.
        /// </summary>
        public Size Size { get; private set; }

        /// <summary>
        /// Value of the scale factor needed for calculation of correct scale
        /// in Draw method
        /// </summary>
        public double ScaleFactor
        {
            get
            {
                return _scaleFactor;
            }
            set
            {
                // Non-positive, special or unchanged values are ignored, which also keeps
                // _scaleFactor from ever being zero in the division below.
                if (value <= 0 || value.IsSpecialValue() ||
                    _scaleFactor.IsExactly(value)) return;

                var size = Size;
                // Size already includes the old factor, so it is divided out before the new one is
                // applied; for example, a width of 100 at factor 2 becomes 150 at factor 3.
                var newSize = new Size(size.Width / _scaleFactor * value, size.Height / _scaleFactor * value);
                _scaleFactor = value;
                Resize(newSize);
            }
        }

        /// <summary>
        /// Updates all buffers to the required size.
        /// </summary>
        /// <param name="size">New logical Size.</param>
        /// <returns>True if the size actually changed.</returns>
        public bool Resize(Size size)
        {
            Size availableSize = AvailableSize;

            // Growth at least doubles the buffer, and it shrinks only once the request drops to
            // half or less, which avoids reallocating on every small change. For example, a
            // 100-wide buffer asked for 120 becomes 200, asked for 60 stays 100, and asked for 50
            // becomes 50.
            if (size.Width > availableSize.Width)
            {
                availableSize.Width = Math.Max(size.Width, availableSize.Width * 2);
            }
            else if (size.Width <= availableSize.Width / 2)
            {
                availableSize.Width = size.Width;
            }

            if (size.Height > availableSize.Height)
            {
                availableSize.Height = Math.Max(size.Height, availableSize.Height * 2);
            }
            else if (size.Height <= availableSize.Height / 2)
            {
                availableSize.Height = size.Height;
            }

            var dpi = GetDpi();
            var oldDPI = DPI.GetDpiOrDefault(_bitmapSource);
            // A DPI change alone also reallocates the buffers, even when the logical size is
            // unchanged.
            var sizeChanged = availableSize != AvailableSize || oldDPI != dpi;
            if (sizeChanged)
            {
                InitializeBuffers(dpi, availableSize);
            }

            // The reported Size is the request clamped to the bitmap, which may be kept larger
            // than requested.
            Size = new Size(
                Math.Min(size.Width, _bitmapSource.Width),
                Math.Min(size.Height, _bitmapSource.Height));
            return sizeChanged;
        }

        /// <summary>
        /// If the current DPI has changed due to a window moving between monitors, this method
        /// will reinitialize the internal buffers allowing the render target to adjust to the new
        /// pixel density.
        /// </summary>
        /// <param name="dpi">The new <see cref="DPI"/>.</param>
        /// <returns>True if the buffers were re-initialized because of a change in DPI.</returns>
        public bool UpdateBuffersIfDPIChanged(DPI dpi)
        {
            var oldDPI = DPI.GetDpiOrDefault(_bitmapSource);
            if (dpi == oldDPI)
            {
                return false;
            }
            // This rebuilds at the current logical Size, which drops any spare capacity; the
            // buffer contents are lost and must be redrawn.
            InitializeBuffers(dpi, Size);
            return true;
        }

        /// <summary>
        /// Gets whether or not BeginDraw has been called.
        /// </summary>
        public bool DrawStarted { get; private set; }

        /// <summary>
        /// Call this once before calling any drawing methods. EndDraw has to be called after
        /// any drawing.
        /// </summary>
        public void BeginDraw()
        {
            DalneLix.GuardValue(this, "this")
                .Satisfies(!DrawStarted, "EndDraw must be called before BeginDraw can be called again.");
            // Clearing the image layer at the start of each frame stops images from the previous
            // frame from being blended in again at Flush.
            ClearBufferLayer();
            DrawStarted = true;
        }

        /// <summary>
        /// Call this once after calling any drawing methods. Image buffers are flushed
        /// into the main buffer.
        /// </summary>
        public void EndDraw()
        {
            DalneLix.GuardValue(this, "this")
                .Satisfies(DrawStarted, "BeginDraw must be called before EndDraw.");
            // Images from DrawImage reach the visible bitmap only here.
            Flush();
            DrawStarted = false;
        }

        /// <summary>
        /// Draws a line between the startPoint and endPoint using the given pen.
        /// </summary>
        /// <param name="startPoint">Starting point.</param>
        /// <param name="endPoint">Ending point.</param>
        /// <param name="pen">The object that defines the stroke's thickness and its brush. A brush must be supplied.</param>
        public void DrawLine(Point startPoint, Point endPoint, Pen pen)
        {
            GuardDraw();
            var start = ScalePoint(startPoint);
            var end = ScalePoint(endPoint);
            var clippedSize = ClippedSize;
            // Lines that start beyond the clipped extent are skipped, and the end point is clamped
            // to that extent.
            if (pen?.Brush == null || start.X > clippedSize.Width || start.Y > clippedSize.Height)
            {
                return;
            }

            var dpi = GetDpi();
            var startInt = (Point)dpi.ToPixels(start);
            var endInt = (Point)dpi.ToPixels(new Point(Math.Min(clippedSize.Width, end.X), Math.Min(clippedSize.Height, end.Y)));

            // Move the line by half a pen width so the middle is at the ideal draw location.
            double adjust = pen.Thickness * ScaleFactor / 2;
            startInt.X -= adjust;
            startInt.Y -= adjust;
            endInt.X -= adjust;
            endInt.Y -= adjust;

            // The pen brush must be a SolidColorBrush; any other brush type fails this cast.
            var color = ((SolidColorBrush)pen.Brush).Color;
            _bitmapSource.DrawLine((int)startInt.X, (int)startInt.Y, (int)endInt.X, (int)endInt.Y, color);
        }

        /// <summary>
        /// Draws a rectangle with the given pen and fills it with the brush.
        /// </summary>
        /// <param name="rect">The rect to be drawn and filled.</param>
        /// <param name="pen">The pen used to draw the outline.</param>
        /// <param name="brush">The brush used to fill the inside of the rectangle.</param>
        public void DrawRect(Rect rect, Pen pen, Brush brush)
        {
            GuardDraw();

            rect = ScaleRect(rect);

            if ((brush == null && pen?.Brush == null) ||
                rect.Y >= ClippedSize.Height)
            {
                return;
            }
            if (_clip != null)
            {
                rect.Intersect(_clip.Rect);
            }

            // A missing pen or fill falls back to Transparent, so both drawing calls below can run
            // unconditionally.
            var penColor = ((SolidColorBrush)pen?.Brush)?.Color ?? Colors.Transparent;
            var fillColor = ((SolidColorBrush)brush)?.Color ?? Colors.Transparent;

            var dpi = GetDpi();
            var positionPixel = dpi.ToPixels(rect.TopLeft);
            var sizePixel = dpi.ToPixels(rect.Size);
            var bitmapSizePixel = dpi.ToPixels(Size);

            var rectTop = positionPixel.Y;
            var rectLeft = positionPixel.X;
            // The far edges are clamped to the last pixel inside Size.
            var rectBottom = Math.Min(rectLeft + sizePixel.Width, bitmapSizePixel.Width - 1);
            var rectRight = Math.Min(rectTop + sizePixel.Height, bitmapSizePixel.Height - 1);

            _bitmapSource.DrawRectangle(rectLeft, rectTop, rectBottom, rectRight, penColor);
            _bitmapSource.FillRectangle(rectLeft, rectTop, rectBottom, rectRight, fillColor);
        }

        /// <summary>
        /// Convert a FrameworkElement into pixel data without requiring
        /// a <see cref="RenderTargetBitmap"/> for each and every FrameworkElement.
        /// </summary>
        /// <param name="visual">A <see cref="FrameworkElement"/> with <see cref="UIElement.RenderTransform"/> unset.</param>
        /// <returns>An array of properly formatted pixel data that represents the <see cref="FrameworkElement"/> as an image.</returns>
        public int[] DrawVisual(FrameworkElement visual)
        {
            GuardDraw();
            var elementParent = VisualTreeHelper.GetParent(visual).AssertType<Visual>();

            // This overwrites the element's RenderTransform with the current scale, which
            // GetPixelData reads to size the output; that is why callers must leave the transform
            // unset.
            visual.RenderTransform = new ScaleTransform(ScaleFactor, ScaleFactor);

            var dpi = GetDpi();
            var size = new Size(visual.Width, visual.Height);

            Int32Size sizePixel;
            var data = SharedRenderTargetBitmapManager.GetPixelData(dpi, visual, size, out sizePixel);



            var location = visual.TransformToAncestor(elementParent).Transform(new Point());

            DrawImage(new ImageRenderData(dpi, new Rect(location, size), ScaleFactor));
            return data;
        }

        /// <summary>
        /// Sets the References to the clipping geomettry. If it's null no clipping
        /// is performed.
        /// 
        /// You may use this RenderTarget to draw immediatly after calling this method.
        /// However, the pass clip geometry is readonly. Never write to it.
        /// </summary>
        /// <param name="clip">Clip geometry.</param>
        public void SetClip(RectangleGeometry clip)
        {
            // The clip is scaled into a new geometry, so it shares units with the scaled drawing
            // coordinates and later changes to the caller's geometry have no effect.
            _clip = clip == null ? null : new RectangleGeometry(ScaleRect(clip.Rect));
        }

        /// <summary>
        /// Draw an image with the given pixel data into the image buffer. This doesn't draw into the
        /// main buffer right away, but the image buffer is automatically flushed to the main buffer
        /// after EndDraw was called.
        /// </summary>
        /// <param name="imageRenderData">The <see cref="ImageRenderData"/> to render.</param>
        public void DrawImage(ImageRenderData imageRenderData)
        {
            var dpi = imageRenderData.DPI;
            var scaledPixelLocation = new Point(imageRenderData.ScaledPixelBounds.X, imageRenderData.ScaledPixelBounds.Y);
            var scaledPixelHeight = imageRenderData.ScaledPixelBounds.Height;
            var scaledPixelWidth = imageRenderData.ScaledPixelBounds.Width;
            var data = imageRenderData.ImageData;

            DalneLix.NotNull(DalneLix.GuardParam(imageRenderData, "imageRenderData"));

            GuardDraw();

            // Clipping
            var rect = new Rect(scaledPixelLocation.X, scaledPixelLocation.Y, scaledPixelWidth, scaledPixelHeight);
            var bufferRect = new Rect(0, 0, _bitmapSource.PixelWidth, _bitmapSource.PixelHeight);
            var copyRect = Rect.Intersect(rect, bufferRect);
            if (_clip != null)
            {
                var clippedSize = ClippedSize;
                // The clip size is converted to pixels with the DPI scale, and only its size is
                // applied, measured from the origin.
                var clippedScaledSize = new Size(clippedSize.Width * dpi.Scale.X, clippedSize.Height * dpi.Scale.Y);
                copyRect = Rect.Intersect(copyRect, new Rect(clippedScaledSize));
            }

            if (!copyRect.IsEmpty)
            {
                // This marks that Flush has image-layer pixels to blend; if no image is drawn,
                // Flush does nothing.
                _drawImageMethodCalled = true;
                // Figure out where to start reading the pixels
                int offsetY = 0, offsetX = 0;
                // A negative position means the image starts outside the buffer, so reading skips
                // that many source rows or columns; Y = -3 starts at source row 3.
                if (scaledPixelLocation.Y < 0)
                {
                    offsetY = (int)(-scaledPixelLocation.Y);
                }

                if (scaledPixelLocation.X < 0)
                {
                    offsetX = (int)(-scaledPixelLocation.X);
                }
                var intCopyRectHeight = (int)copyRect.Height;
                var copyRectWidthTimes4 = (int)copyRect.Width * 4;
                var bufferRectWidth = (int)bufferRect.Width;
                var copyRectLeft = (int)copyRect.Left;
                var copyRectTop = (int)copyRect.Top;
                for (int i = 0; i < intCopyRectHeight; i++)
                {
                    // Indexes are in bytes, at 4 bytes per pixel. The source stride is
                    // scaledPixelWidth and the destination stride is the buffer width. For
                    // example, offsetX 2, offsetY 3, width 50 and row 0 give (2 + 3 * 50) * 4 =
                    // 608.
                    int sourceIndex = ((offsetX + (i + offsetY) * scaledPixelWidth) * 4);
                    int destIndex = ((copyRectLeft + (i + copyRectTop) * bufferRectWidth) * 4);
                    // Rows overwrite the image layer, so overlapping images replace earlier pixels
                    // here; blending with the main bitmap happens only in Flush.
                    Buffer.BlockCopy(data, sourceIndex, _imageLayerPixelBuffer, destIndex, copyRectWidthTimes4);
                }
            }
        }

        /// <summary>
        /// Copies pixels from the rendered image to the supplied buffer 
        /// </summary>
        /// <param name="sourceRect">The area of the source image to copy from.</param>
        /// <param name="pixels">The supplied buffer.</param>
        /// <param name="stride">The number of bytes between the end of one row of pixels and the beginning of the next. This value must be greater than or equal to (pixels per row) * (bytes per pixel)</param>
        /// <param name="offset">The byte offset into the buffer where the copied pixels should be copied.</param>
        public void CopyPixels(Int32Rect sourceRect, int[] pixels, int stride, int offset)
        {
            var buffer = _bitmapSource.Crop(new Rect(sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height)).ToByteArray();
            Buffer.BlockCopy(buffer, 0, pixels, 0, buffer.Length);
        }

        /// <summary>
        /// Clears the render target to fully transparent.
        /// </summary>
        public void Clear()
        {
            _bitmapSource.Clear();
        }

        /// <summary>
        /// Updates the source of the PixelAlignedImage to make the rendered image visible.
        /// </summary>
        /// <param name="image">PixelAlignedImage control.</param>
        public void SetImageSource(PixelAlignedImage image)
        {
            // The image shows this exact bitmap object, and InitializeBuffers replaces it, so this
            // must be called again after a resize or DPI change.
            image.Source = _bitmapSource;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Initialize the final bitmap and the image buffer with the given size.
        /// </summary>
        /// <param name="dpi">The <see cref="DPI"/> of the buffers.</param>
        /// <param name="size">The size of the buffer that contain drawn information.</param>
        private void InitializeBuffers(DPI dpi, Size size)
        {
            // Both bitmaps and the byte array are recreated together with matching pixel sizes,
            // because DrawImage and Flush index one using the other's dimensions. Any previous
            // contents are lost.
            _bitmapSource = dpi.CreateWriteableBitmapForLogicalSize(size);
            // In worst case the user draws overlapping images, thats why we need double buffering and
            // flushin imagedrawings into the texture before finishing the drawing process.
            _bufferLayer = dpi.CreateWriteableBitmapForLogicalSize(size);
            // The byte array uses 4 bytes per pixel, matching the main bitmap's pixel size.
            _imageLayerPixelBuffer = new byte[_bitmapSource.PixelWidth * _bitmapSource.PixelHeight * 4];
        }

        private DPI GetDpi()
        {
            return DPI.FromVisual(_parent);
        }

        private void GuardDraw()
        {
            DalneLix.GuardCondition(DrawStarted, "This operation must be between BeginDraw and EndDraw calls.");
        }

        /// <summary>
        /// Copies the contents of the temporary image buffer into the final image buffer. This function
        /// should be called right after drawing is finished.
        /// </summary>
        private void Flush()
        {
            if (_drawImageMethodCalled)
            {
                // Have to copy the pixel buffer back to the buffer layer
                _bufferLayer.FromByteArray(_imageLayerPixelBuffer);

                var bufferRect = new Rect(0, 0, _bufferLayer.PixelWidth, _bufferLayer.PixelHeight);
                // Alpha blending lets the transparent parts of the image layer keep the lines and
                // rectangles drawn beneath them.
                _bitmapSource.Blit(bufferRect, _bufferLayer, bufferRect, WriteableBitmapExtensions.BlendMode.Alpha);

                _drawImageMethodCalled = false;
            }
        }

        /// <summary>
        /// Clears the buffer layer to fully transparent. The buffer layer is used to store
        /// fonts and icons.
        /// </summary>
        private void ClearBufferLayer()
        {
            Array.Clear(_imageLayerPixelBuffer, 0, _imageLayerPixelBuffer.Length);
            _bufferLayer.Clear();
        }

        private Point ScalePoint(Point point)
        {
            return new Point(point.X * ScaleFactor, point.Y * ScaleFactor);
        }

        private Rect ScaleRect(Rect rect)
        {
            // Rect is a struct, so this scales the local copy's position and size and leaves the
            // caller's value unchanged.
            rect.Scale(ScaleFactor, ScaleFactor);
            return rect;
        }

        private Size ClippedSize
        {
            get
            {
                var clip = _clip;
                if (clip == null)
                {
                    return Size;
                }
                else
                {
                    return clip.Rect.Size;
                }
            }
        }

        private Size AvailableSize
        {
            get
            {
                if (_bitmapSource == null)
                {
                    // An empty size before the first allocation makes any positive request in
                    // Resize grow the buffers.
                    return new Size();
                }
                else
                {
                    return new Size(_bitmapSource.Width, _bitmapSource.Height);
                }
            }
        }

        #endregion

        #region Private Fields

        private WriteableBitmap _bitmapSource;
        private WriteableBitmap _bufferLayer;
        private bool _drawImageMethodCalled;
        private double _scaleFactor = 1;
        private byte[] _imageLayerPixelBuffer;
        private RectangleGeometry _clip;

        private readonly Visual _parent;
        #endregion
    }
}
