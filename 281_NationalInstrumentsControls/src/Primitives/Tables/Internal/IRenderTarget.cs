using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Interface for rendering 2d graphics.
    /// </summary>
    internal interface IRenderTarget
    {
        /// <summary>
        /// Current logical size of the buffer. This can be smaller than 
        /// the buffer to avoid unneccesary buffer reinitialization.
        /// </summary>
        Size Size { get; }

        /// <summary>
        /// Current scale factor needed for calculation of correct scale in
        /// <see cref="DrawVisual"/> method.
        /// </summary>
        double ScaleFactor { get; set; }

        /// <summary>
        /// Call this once before calling any drawing methods. EndDraw has to be called after
        /// any drawing.
        /// </summary>
        void BeginDraw();

        /// <summary>
        /// Call this once after calling any drawing methods. Image buffers are flushed
        /// into the main buffer.
        /// </summary>
        void EndDraw();

        /// <summary>
        /// Draws a line between the startPoint and endPoint using the given pen.
        /// </summary>
        /// <param name="startPoint">Starting point.</param>
        /// <param name="endPoint">Ending point.</param>
        /// <param name="pen">The object that defines the stroke's thickness and its brush. A brush must be supplied.</param>
        void DrawLine(Point startPoint, Point endPoint, Pen pen);

        /// <summary>
        /// Draws a rectangle with the given pen and fills it with the brush.
        /// </summary>
        /// <param name="rect">The rect to be drawn and filled.</param>
        /// <param name="pen">The pen used to draw the outline.</param>
        /// <param name="brush">The brush used to fill the inside of the rectangle.</param>
        void DrawRect(Rect rect, Pen pen, Brush brush);

        /// <summary>
        /// Convert a FrameworkElement into pixel data without requiring
        /// a <see cref="System.Windows.Media.Imaging.RenderTargetBitmap"/> for each and every FrameworkElement.
        /// </summary>
        /// <remarks>
        /// <paramref name="visual"/> must not have a <see cref="UIElement.RenderTransform"/> set.
        /// As renderTransform will modify the rendered output <paramref name="visual"/>, this will
        /// cause undefined behavior.
        /// </remarks>
        /// <param name="visual">A <see cref="FrameworkElement"/> with <see cref="UIElement.RenderTransform"/> unset.</param>
        /// <returns>An array of properly formatted pixel data that represents the <see cref="FrameworkElement"/> as an image.</returns>
        int[] DrawVisual(FrameworkElement visual);

        /// <summary>
        /// Sets the References to the clipping geomettry. If it's null no clipping
        /// is performed.
        /// 
        /// You may use this IRenderTarget to draw immediatly after calling this method.
        /// However, the pass clip geometry is readonly. Never write to it.
        /// </summary>
        /// <param name="clip">RenderTransform to clip the drawing with for the current grid context.</param>
        void SetClip(RectangleGeometry clip);
    }
}
