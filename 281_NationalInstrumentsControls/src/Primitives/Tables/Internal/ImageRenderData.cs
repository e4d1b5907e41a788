using System;
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// The measurements of an image drawn into a tabular render target: where it goes in logical units, the same scaled
    /// by the render target's scale factor, the pixels that covers at the DPI of the target, and the pixel data.
    /// </summary>
    internal sealed class ImageRenderData
    {
        public ImageRenderData(DPI dpi, Rect logicalBounds, double scaleFactor)
        {
            DPI = dpi;
            LogicalBounds = logicalBounds;
            ScaledLogicalBounds = new Rect(
                logicalBounds.X * scaleFactor,
                logicalBounds.Y * scaleFactor,
                logicalBounds.Width * scaleFactor,
                logicalBounds.Height * scaleFactor);
            var location = dpi.ToPixels(ScaledLogicalBounds.Location);
            var size = dpi.ToPixels(ScaledLogicalBounds.Size);
            ScaledPixelBounds = new Int32Rect(location.X, location.Y, size.Width, size.Height);
            ImageData = new int[Math.Max(0, size.Width) * Math.Max(0, size.Height)];
        }

        /// <summary>Gets the DPI of the render target.</summary>
        public DPI DPI { get; }

        /// <summary>Gets the bounds of the image in logical units.</summary>
        public Rect LogicalBounds { get; }

        /// <summary>Gets the bounds of the image in logical units, scaled by the scale factor of the render target.</summary>
        public Rect ScaledLogicalBounds { get; }

        /// <summary>Gets the pixels that the scaled image covers.</summary>
        public Int32Rect ScaledPixelBounds { get; }

        /// <summary>Gets the pixel data of the image, one 32-bit pixel per entry, row after row.</summary>
        public int[] ImageData { get; }
    }
}
