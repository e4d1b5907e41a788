using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A helper class to render a FrameworkElement and provide the image associated with that rendering.
    /// </summary>
    public class BitmapRender
    {
        private readonly RenderTargetBitmap _bmp;

        private BitmapRender(int width, int height)
        {
            // A fixed 96 DPI means one bitmap pixel per device-independent unit, so the image
            // matches the element's layout size regardless of the screen scaling.
            _bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
        }

        private static SMSize ComputeSize(FrameworkElement element)
        {
            // If the rendersize is not valid (less than or equal to 1), recompute it.
            Size size = element.RenderSize;
            // An element that hasn't been laid out reports a zero RenderSize, so its size is taken
            // from an explicit Width/Height, or else from its content bounds.
            if (size.Width <= 1 || size.Height <= 1)
            {
                // An unset Width or Height is NaN, and NaN >= 0 is false, so this branch needs
                // both to be set explicitly.
                if ((element.Width >= 0) && (element.Height >= 0))
                {
                    return new SMSize((float)element.Width, (float)element.Height);
                }

                var bounds = VisualTreeHelper.GetDescendantBounds(element);

                // 20 units of padding are added, with a floor of 10. For example, bounds of 3.7×0
                // give 23×20, and a size of 0 never reaches the RenderTargetBitmap constructor.
                int width = Math.Max((int)bounds.Width + 20, 10); // Don't want to end up with nothing to render.
                int height = Math.Max((int)bounds.Height + 20, 10); // Same.
                return new SMSize(width, height);
            }
            return (SMSize)size;
        }

        private static void ArrangeAndLayout(FrameworkElement toRender)
        {
            var size = ComputeSize(toRender);
            // Only an element that hasn't been arranged is arranged, so a live element already on
            // screen keeps its current layout.
            if (toRender.RenderSize.Width < 1 || toRender.RenderSize.Height < 1)
            {
                toRender.Arrange(new Rect((Size)size));
            }
            toRender.UpdateLayout();
        }

        /// <summary>
        /// Gets the backing bitmap for the rendered element.
        /// </summary>
        public RenderTargetBitmap Bitmap
        {
            get { return _bmp; }
        }

        /// <summary>
        /// Creates an image that is appropriate to replace the framework element.
        /// </summary>
        /// <param name="toRender">The framework element to produce an image for.</param>
        /// <returns>Ab Image element that can be used as a replacement for the given element.</returns>
        public static Image CreateImageReplacement(FrameworkElement toRender)
        {
            return CreateBitmapRenderFromElement(toRender).CreateImage();
        }

        /// <summary>
        /// Renders a visual and creates an image.
        /// </summary>
        /// <param name="toRender">Visual to render.</param>
        /// <returns>A bitmap of the rendered visual, suitable as an object for an image</returns>
        public static BitmapRender CreateBitmapRenderFromElement(FrameworkElement toRender)
        {
            var size = ComputeSize(toRender);

            // The bitmap is sized before layout runs. The (int) casts truncate, so a 100.9-wide
            // element gets a 100-pixel bitmap.
            BitmapRender output = new BitmapRender((int)size.Width, (int)size.Height);

            ArrangeAndLayout(toRender);

            output.Bitmap.Render(toRender);

            // Freezing makes the bitmap read-only and usable from other threads. It must happen
            // after Render, because a frozen bitmap can't be rendered into.
            output.Bitmap.Freeze();

            return output;
        }

        /// <summary>
        /// Works like CreateBitmapRenderFromElement, but draws the bitmap first using a vectorbrush
        /// instead of just render. This is because channelwires (when bound to an indicator or a
        /// terminal (think indicator) will quite often lose their channel indication, depending
        /// on the rendering used.
        /// </summary>
        /// <param name="toRender">Element to be rendered</param>
        /// <returns>The rendering result, an RenderTargetBitmap</returns>
        public static BitmapRender CreateBitmapRenderFromElementUsingBrush(FrameworkElement toRender)
        {
            var size = ComputeSize(toRender);

            BitmapRender output = new BitmapRender((int)size.Width, (int)size.Height);

            ArrangeAndLayout(toRender);

            var drawingVisual = UIHelpers.CreateDrawingVisual(toRender, new Rect(0, 0, size.Width, size.Height), null);

            // This bitmap is not frozen, unlike the one from CreateBitmapRenderFromElement.
            output._bmp.Render(drawingVisual);
            return output;
        }

        /// <summary>
        /// Creates an image that encapsulates an already rendered object.
        /// </summary>
        /// <returns>An Image object containing the rendered element</returns>
        public Image CreateImage()
        {
            return new Image { Source = Bitmap, Stretch = Stretch.None };
        }
    }
}
