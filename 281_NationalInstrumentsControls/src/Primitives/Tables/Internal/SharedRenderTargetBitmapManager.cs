using NationalInstruments.Controls.Internal;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// A space efficient utility for converting visuals to pixel data by using only
    /// one shared <see cref="RenderTargetBitmap"/>.
    /// </summary>
    internal static class SharedRenderTargetBitmapManager
    {
        /// <summary>
        /// The bitmap is held per thread through a ThreadLocal, so each thread first reads null and
        /// then allocates its own.
        /// </summary>
        private static RenderTargetBitmap SharedBitmap
        {
            get { return _backingResource.Value; }
            set { _backingResource.Value = value; }
        }

        /// <summary>
        /// Requests the use of the single application-wide RenderTargetBitmap with a given size.
        /// </summary>
        /// <remarks>
        /// This returns an IDisposable that needs to be disposed by the caller before another caller
        /// can acquire the RenderTargetBitmap. This class does NOT nest multiple requests at this time.
        /// As long as the returned IDisposable has not been disposed any further calls to this method throw.
        /// </remarks>
        /// <param name="dpi">The current <see cref="DPI"/>.</param>
        /// <param name="requiredSize">The logical size required by the caller.</param>
        /// <param name="target">Returns the currently checked out RenderTargetBitmap</param>
        /// <returns>An IDisposable that has to be disposed by the caller as soon as they are done with the returned RenderTargetBitmap.</returns>
        public static IDisposable RequestRenderTarget(DPI dpi, Size requiredSize, out RenderTargetBitmap target)
        {
            // A bitmap is reused only if it is at least the requested logical size on both axes
            // and has the same DPI; otherwise Resize runs.
            if (SharedBitmap == null ||
                SharedBitmap.Width < requiredSize.Width ||
                SharedBitmap.Height < requiredSize.Height ||
                dpi != DPI.FromBitmap(SharedBitmap))
            {
                // first enterance or needs a bigger bitmap
                Resize(dpi, requiredSize);
            }
            else
            {
                // A reused bitmap still holds the previous caller's pixels, so it is cleared
                // before being handed out.
                SharedBitmap.Clear();
            }

            target = SharedBitmap;

            // The reservation is taken only after the bitmap is ready; callers must dispose the
            // result so that the next request can check it out.
            return _resourceIsReserved.SetFlag();
        }

        /// <summary>
        /// Converts a visual based element to pixel data.
        /// </summary>
        /// <param name="dpi">The current <see cref="DPI"/>.</param>
        /// <param name="element">The element to convert.</param>
        /// <param name="size">The logical size of the element.</param>
        /// <param name="imagePixelSize">The resulting image pixel size.</param>
        /// <returns>The generated image data.</returns>
        public static int[] GetPixelData(DPI dpi, UIElement element, Size size, out Int32Size imagePixelSize)
        {
            var transform = element.RenderTransform as ScaleTransform;
            // The output is sized after the element's ScaleTransform, and any other transform
            // counts as a scale of 1. Ceiling rounds partial units up, so a width of 10.2 at
            // ScaleX 1.5 gives ceil(15.3) = 16.
            var sizeAfterTransform = new Size(Math.Ceiling(size.Width * (transform?.ScaleX ?? 1)),
                Math.Ceiling(size.Height * (transform?.ScaleY ?? 1)));

            imagePixelSize = dpi.ToPixels(sizeAfterTransform);

            // The array holds one int per pixel, row by row, with a row length of
            // imagePixelSize.Width.
            var imageData = new int[imagePixelSize.Width * imagePixelSize.Height];

            RenderTargetBitmap bitmap;

            using (RequestRenderTarget(dpi, sizeAfterTransform, out bitmap))
            {
                // Layout uses the unscaled size, while the ScaleTransform enlarges only the
                // rendered output.
                GetPixelDataCore(element, size, imagePixelSize, imageData, bitmap);
            }

            return imageData;
        }

        /// <summary>
        /// Converts a visual based element to pixel data.
        /// </summary>
        /// <param name="element">The element to convert.</param>
        /// <param name="imageRenderData">Pre-measured and configured rendering data.</param>
        /// <returns>The array of pixel data that was written to <see cref="ImageRenderData.ImageData"/>.</returns>
        public static int[] GetPixelData(UIElement element, ImageRenderData imageRenderData)
        {
            RenderTargetBitmap bitmap;

            var iss = (Int32Size)imageRenderData.ScaledPixelBounds;

            var release = RequestRenderTarget(imageRenderData.DPI, imageRenderData.ScaledLogicalBounds.Size, out bitmap);

            try
            {
                GetPixelDataCore(element, imageRenderData.LogicalBounds.Size, iss, imageRenderData.ImageData, bitmap);
            }
            finally
            {
                // The finally block releases the checkout even if layout or rendering throws.
                release?.Dispose();
            }
            return imageRenderData.ImageData;
        }

        /// <summary>
        /// Gets the <see cref="System.Windows.Media.Imaging.BitmapSource"/> of the given <see cref="System.Windows.Media.Visual"/>.
        /// </summary>
        /// <param name="visual">The visual to query.</param>
        /// <param name="bounds">The bounds of the given visual <see cref="System.Windows.Media.Imaging.BitmapSource"/>.</param>
        /// <param name="dpi">The instance of <see cref="DPI"/>.</param>
        /// <returns>An instance of <see cref="System.Windows.Media.Imaging.BitmapSource"/> with the given size and dpi.</returns>
        public static BitmapSource GetBitmapSource(Visual visual, Rect bounds, DPI dpi)
        {
            RenderTargetBitmap bitmap;
            using (RequestRenderTarget(dpi, bounds.Size, out bitmap))
            {
                bitmap.Render(visual);

                var boundsPixelSize = dpi.ToPixels(bounds.Size);
                var pixelWidth = Math.Min(bitmap.PixelWidth, boundsPixelSize.Width);
                var pixelHeight = Math.Min(bitmap.PixelHeight, boundsPixelSize.Height);

                return new CroppedBitmap(bitmap, new Int32Rect(0, 0, pixelWidth, pixelHeight));
            }
        }

        private static void GetPixelDataCore(UIElement element,
                                             Size elementLogicalSize,
                                             Int32Size imagePixelSize,
                                             int[] imageData,
                                             RenderTargetBitmap bitmap)
        {
            // Forcing measure, arrange and layout at the given logical size makes Render see
            // up-to-date layout.
            element.Measure(MathUtility.InfiniteSize);
            element.Arrange(new Rect(elementLogicalSize));
            element.UpdateLayout();

            bitmap.Render(element);
            // When the bitmap covers the whole image, a single CopyPixels call is enough.
            if (bitmap.PixelWidth >= imagePixelSize.Width &&
                bitmap.PixelHeight >= imagePixelSize.Height)
            {
                bitmap.CopyPixels(new Int32Rect(0, 0, imagePixelSize.Width, imagePixelSize.Height),
                    imageData, 4 * imagePixelSize.Width, 0);
            }
            else
            {
                // When the bitmap is smaller, only the overlapping rows and columns are copied,
                // one row at a time, so each row starts at index i * imagePixelSize.Width. Pixels
                // outside the overlap stay zero. For example, an image 200 wide from a bitmap 128
                // wide copies 128 pixels per row.
                var copySize = new Int32Size(Math.Min(bitmap.PixelWidth, imagePixelSize.Width),
                    Math.Min(bitmap.PixelHeight, imagePixelSize.Height));
                for (int i = 0; i < copySize.Height; i++)
                {
                    bitmap.CopyPixels(new Int32Rect(0, i, copySize.Width, 1),
                        imageData, 4 * copySize.Width, i * imagePixelSize.Width);
                }
            }
        }

        private static void Resize(DPI dpi, Size size)
        {
            var oldBitmap = SharedBitmap;

            Size oldBitmapSize;
            DPI oldDPI;
            if (oldBitmap == null)
            {
                oldBitmapSize = default(Size);
                oldDPI = DPI.Default;
            }
            else
            {
                oldBitmapSize = new Size(oldBitmap.Width, oldBitmap.Height);
                oldDPI = DPI.FromBitmap(oldBitmap);
            }

            // The bitmap never shrinks, and it rounds up to a power of two to cut down
            // reallocations; for example, a current width of 256 with a request of 300 gives 512.
            var sizeLogical = new Size(MathUtility.NextHighestPowerOfTwo(Math.Max(size.Width, oldBitmapSize.Width)),
                    MathUtility.NextHighestPowerOfTwo(Math.Max(size.Height, oldBitmapSize.Height)));

            // Requests above the maximum get a smaller bitmap; GetPixelDataCore then copies only
            // the overlap.
            sizeLogical = MathUtility.Min(sizeLogical, DPI.BitmapMaximumLogicalSize);

            // A new bitmap is created only when the size or DPI actually differ.
            if (sizeLogical != oldBitmapSize || dpi != oldDPI)
            {
                SharedBitmap = dpi.CreateRenderTargetBitmapForLogicalSize(sizeLogical);
            }
            else
            {
                // A kept bitmap still holds the previous caller's pixels.
                SharedBitmap?.Clear();
            }
        }

        /// <summary>
        /// The backing resource of the thread local <see cref="RenderTargetBitmap"/>
        /// property used by this class.
        /// </summary>
        /// <remarks>
        /// Do not read or write to this directly as it represents the highest
        /// stacking derivative of this class's thread local RenderTargetBitmap.
        /// </remarks>
        private static readonly ThreadLocal<RenderTargetBitmap> _backingResource = 
            new ThreadLocal<RenderTargetBitmap>();

        /// <summary>
        /// Flag used to guard against unintentional reentrancy to the
        /// thread local RenderTargetBitmap.
        /// </summary>
        private static readonly ScopedFlag _resourceIsReserved = 
            new ScopedFlag("Shared RenderTargetBitmap is already checked out");
    }
}
