#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which draws rectangle on the grid
    /// </summary>
    public class RectangleTool : TwoPointToolBase
    {
        /// <summary>
        /// Overriding the parent method in order to draw rectangle on the grid.
        /// </summary>
        /// <param name="pixelGrid">grid to modify</param>
        /// <param name="color">the pixel state, which allows to change a pixel value to required</param>
        /// <param name="penSize">tool pen size</param>
        /// <param name="x1">X coordinate of the point to start operation from</param>
        /// <param name="y1">Y coordinate of the point to start operation from</param>
        /// <param name="x2">X coordinate of the point to end operation to</param>
        /// <param name="y2">Y coordinate of the point to end operation to</param>
        protected override void Draw(PixelGrid pixelGrid, PixelState color, PenSize penSize, int x1, int y1, int x2, int y2)
        {
            pixelGrid.DrawRect(x1, y1, x2 - x1, y2 - y1, color, penSize);
        }
    }
}
