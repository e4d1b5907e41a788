#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which draws lines on the grid
    /// </summary>
    public class LineTool : TwoPointToolBase
    {
        /// <summary>
        /// Overriding the parent method in order to draw line on the grid.
        /// </summary>
        protected override void Draw(PixelGrid pixelGrid, PixelState color, PenSize penSize, int x1, int y1, int x2, int y2)
        {
            pixelGrid.DrawLine(x1, y1, x2, y2, color, penSize);
        }
    }
}
