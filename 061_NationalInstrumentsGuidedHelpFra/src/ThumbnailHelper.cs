using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Helper class to create thumbnails.
    /// </summary>
    /// <NIPriority>salmon</NIPriority>
    public static class ThumbnailHelper
    {
        /// <summary>
        /// Creates a thumbnail of the <see cref="FrameworkElement"/>.
        /// </summary>
        /// <param name="visual">The visual for which to create a thumbnail.</param>
        /// <param name="thumbnailWidth">The width of the thumbnail.</param>
        /// <param name="thumbnailHeight">The height of the thumbnail.</param>
        /// <returns>A thumbnail version of the visual.</returns>
        /// <NIPriority>magenta</NIPriority>
        public static BitmapSource CreateThumbnail(FrameworkElement visual, int thumbnailWidth, int thumbnailHeight)
        {
            // Make sure we have to work with.
            if (thumbnailWidth <= 0 || thumbnailHeight <= 0
                || visual.ActualWidth == 0 || visual.ActualHeight == 0)
            {
                return null;
            }

            // The smaller ratio keeps the aspect ratio and fits both limits, e.g. a 400x200
            // element in a 100x100 box gives scale 0.25 and a 100x50 bitmap.
            double scale = Math.Min(thumbnailWidth / visual.ActualWidth, thumbnailHeight / visual.ActualHeight);

            // Use a transform to achieve the scaling.
            var takenTransform = new ScaleTransform();
            // Scaling around the origin keeps the rendered content at the top-left of the bitmap.
            takenTransform.CenterX = 0;
            takenTransform.CenterY = 0;
            takenTransform.ScaleX = scale;
            takenTransform.ScaleY = scale;

            // WPF's bitmap renders a visual untransformed, so the visual is drawn scaled through a brush.
            var bmp = new RenderTargetBitmap((int)(visual.ActualWidth * scale), (int)(visual.ActualHeight * scale), 96, 96, PixelFormats.Pbgra32);
            var scaled = new DrawingVisual();
            using (var context = scaled.RenderOpen())
            {
                context.PushTransform(takenTransform);
                context.DrawRectangle(new VisualBrush(visual), null, new Rect(0, 0, visual.ActualWidth, visual.ActualHeight));
            }
            bmp.Render(scaled);

            return bmp;
        }
    }
}
