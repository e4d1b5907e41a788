using NationalInstruments.Controls.Internal;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Interface for rendering 2d graphics.
    /// </summary>
    internal interface ITabularRenderTarget : IRenderTarget
    {
        /// <summary>
        /// Updates all buffers to the required size.
        /// </summary>
        /// <param name="size">New logical Size.</param>
        /// <returns>True if the size actually changed.</returns>
        bool Resize(Size size);

        /// <summary>
        /// If the current DPI has changed due to a window moving between monitors, this method
        /// will reinitialize the internal buffers allowing the render target to adjust to the new
        /// pixel density.
        /// </summary>
        /// <param name="dpi">The updated <see cref="DPI"/>.</param>
        /// <returns>True if the buffers were re-initialized because of a change in DPI.</returns>
        bool UpdateBuffersIfDPIChanged(DPI dpi);

        /// <summary>
        /// Draw an image with the given pixel data into the image buffer. This doesn't draw into the
        /// main buffer right away, but the image buffer is automatically flushed to the main buffer
        /// after EndDraw was called.
        /// </summary>
        /// <param name="imageRenderData">The <see cref="ImageRenderData"/> to render.</param>
        void DrawImage(ImageRenderData imageRenderData);

        /// <summary>
        /// Clears the render target to fully transparent.
        /// </summary>
        void Clear();

        /// <summary>
        /// Copies pixels from the rendered image to the supplied buffer 
        /// </summary>
        /// <param name="sourceRect">The area of the source image to copy from.</param>
        /// <param name="pixels">The supplied buffer.</param>
        /// <param name="stride">The number of bytes between the end of one row of pixels and the beginning of the next. This value must be greater than or equal to (pixels per row) * (bytes per pixel)</param>
        /// <param name="offset">The byte offset into the buffer where the copied pixels should be copied.</param>
        void CopyPixels(Int32Rect sourceRect, int[] pixels, int stride, int offset);

        /// <summary>
        /// Updates the source of the PixelAlignedImage to make the rendered image visible.
        /// </summary>
        /// <param name="image">PixelAlignedImage control.</param>
        void SetImageSource(PixelAlignedImage image);
    }
}
