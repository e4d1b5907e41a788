// Written new: declared nowhere in the tree; 282's DrawValueVirtualizer draws its values through it (and this part's
// RenderTargetBitmapWrapper, left out, names its pixel conversions). It loads each value's visual through an
// IVisualLoader, reuses the visuals by template key like FrameworkElementCache beside it, and renders them to pixels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Loads visuals for values and renders them to pixel arrays, keeping a limited number of visuals for reuse.
    /// </summary>
    internal sealed class FrameworkElementVirtualizer
    {
        private readonly int _elementCapacity;
        private readonly bool _hostElementsVisible;
        private readonly Dictionary<object, FrameworkElement> _elements = new Dictionary<object, FrameworkElement>();
        private readonly LinkedList<object> _useOrder = new LinkedList<object>();
        private readonly Dictionary<Int32Size, RenderTargetBitmap> _bitmaps = new Dictionary<Int32Size, RenderTargetBitmap>();

        /// <summary>
        /// Initializes a new virtualizer.
        /// </summary>
        /// <param name="elementCapacity">The number of visuals kept for reuse.</param>
        /// <param name="imageCacheCapacityInPixels">The number of pixels of render surfaces kept for reuse.</param>
        /// <param name="hostElementsVisible">Whether the visuals placed in a host panel stay visible there.</param>
        public FrameworkElementVirtualizer(int elementCapacity, int imageCacheCapacityInPixels, bool hostElementsVisible)
        {
            _elementCapacity = Math.Max(1, elementCapacity);
            _hostElementsVisible = hostElementsVisible;
            ImageCacheCapacityInPixels = imageCacheCapacityInPixels;
        }

        /// <summary>
        /// Gets or sets the number of pixels of render surfaces kept for reuse; lowering it drops the surfaces over it.
        /// </summary>
        public int ImageCacheCapacityInPixels { get; set; }

        /// <summary>
        /// Converts a logical width to whole device pixels, rounding up.
        /// </summary>
        public static int ConvertToPixelWidth(double logicalWidth)
        {
            return (int)Math.Ceiling(logicalWidth * DPI.Default.Scale.X);
        }

        /// <summary>
        /// Converts a logical height to whole device pixels, rounding up.
        /// </summary>
        public static int ConvertToPixelHeight(double logicalHeight)
        {
            return (int)Math.Ceiling(logicalHeight * DPI.Default.Scale.Y);
        }

        /// <summary>
        /// Loads the loader's visual and returns the size it wants; unless only measuring, the visual is also arranged
        /// at that size, ready to be rendered.
        /// </summary>
        public Size GetDesiredSize(IVisualLoader visualLoader, bool measureOnly)
        {
            bool cacheHit;
            var element = GetElement(visualLoader, out cacheHit);
            if (element == null)
            {
                return Size.Empty;
            }

            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desired = element.DesiredSize;
            if (!measureOnly)
            {
                element.Arrange(new Rect(desired));
            }
            return desired;
        }

        /// <summary>
        /// Renders the loader's visual within the bounds and returns its pixels (premultiplied BGRA, one int a pixel,
        /// row by row).
        /// </summary>
        /// <param name="visualLoader">Loads the visual.</param>
        /// <param name="bounds">The logical size to render.</param>
        /// <param name="maximumLogicalToDeviceUnitScaleFactor">Logical units per device pixel (1 at 96 DPI).</param>
        /// <param name="host">The panel the visual is placed in, so that it inherits the panel's font settings.</param>
        /// <param name="supportsTransparency">Whether the image keeps the transparency of the visual's background;
        /// otherwise every pixel the visual touches is made opaque.</param>
        /// <param name="pixelLayout">The width and height of the image in pixels.</param>
        /// <param name="isCacheHit">Whether the visual was reused rather than loaded anew.</param>
        public int[] GetImage(IVisualLoader visualLoader, Size bounds, double maximumLogicalToDeviceUnitScaleFactor, Panel host,
            bool supportsTransparency, out Int32Size pixelLayout, out bool isCacheHit)
        {
            pixelLayout = default(Int32Size);
            var element = GetElement(visualLoader, out isCacheHit);
            if (element == null || bounds.IsEmpty)
            {
                return new int[0];
            }

            PlaceInHost(element, host);
            element.Measure(bounds);
            element.Arrange(new Rect(bounds));

            double scale = maximumLogicalToDeviceUnitScaleFactor > 0 ? 1.0 / maximumLogicalToDeviceUnitScaleFactor : 1.0;
            pixelLayout = new Int32Size(
                Math.Max(1, (int)Math.Ceiling(bounds.Width * scale)),
                Math.Max(1, (int)Math.Ceiling(bounds.Height * scale)));

            var bitmap = GetBitmap(pixelLayout, scale);
            bitmap.Clear();
            bitmap.Render(element);

            var pixels = new int[pixelLayout.Width * pixelLayout.Height];
            bitmap.CopyPixels(pixels, pixelLayout.Width * 4, 0);
            if (!supportsTransparency)
            {
                for (int i = 0; i < pixels.Length; i++)
                {
                    if (pixels[i] != 0)
                    {
                        pixels[i] |= unchecked((int)0xFF000000);
                    }
                }
            }
            return pixels;
        }

        private FrameworkElement GetElement(IVisualLoader visualLoader, out bool cacheHit)
        {
            cacheHit = false;
            var key = visualLoader?.TemplateKey;
            if (key == null)
            {
                return visualLoader?.LoadFrameworkElement(null);
            }

            FrameworkElement existing;
            _elements.TryGetValue(key, out existing);
            var element = visualLoader.LoadFrameworkElement(existing);
            cacheHit = existing != null && ReferenceEquals(existing, element);
            if (existing != null && !cacheHit)
            {
                RemoveFromHost(existing);
            }

            _elements[key] = element;
            _useOrder.Remove(key);
            _useOrder.AddFirst(key);
            while (_useOrder.Count > _elementCapacity)
            {
                var oldest = _useOrder.Last.Value;
                _useOrder.RemoveLast();
                RemoveFromHost(_elements[oldest]);
                _elements.Remove(oldest);
            }
            return element;
        }

        private void PlaceInHost(FrameworkElement element, Panel host)
        {
            if (host == null || ReferenceEquals(VisualTreeHelper.GetParent(element), host))
            {
                return;
            }

            RemoveFromHost(element);
            if (!_hostElementsVisible)
            {
                // Hidden, not collapsed: the visual still measures and renders, but does not show in the host.
                element.Visibility = Visibility.Hidden;
            }
            host.Children.Add(element);
        }

        private static void RemoveFromHost(FrameworkElement element)
        {
            (VisualTreeHelper.GetParent(element) as Panel)?.Children.Remove(element);
        }

        private RenderTargetBitmap GetBitmap(Int32Size pixelSize, double scale)
        {
            RenderTargetBitmap bitmap;
            if (_bitmaps.TryGetValue(pixelSize, out bitmap) && Math.Abs(bitmap.DpiX - (DPI.Standard * scale)) < 1e-9)
            {
                return bitmap;
            }

            bitmap = new RenderTargetBitmap(pixelSize.Width, pixelSize.Height, DPI.Standard * scale, DPI.Standard * scale, DPI.DefaultPixelFormat);
            // Surfaces are kept while their pixels fit in the capacity; the largest go first.
            _bitmaps[pixelSize] = bitmap;
            while (_bitmaps.Keys.Sum(size => (long)size.Area) > ImageCacheCapacityInPixels && _bitmaps.Count > 0)
            {
                _bitmaps.Remove(_bitmaps.Keys.OrderByDescending(size => size.Area).First());
            }
            return bitmap;
        }
    }
}
