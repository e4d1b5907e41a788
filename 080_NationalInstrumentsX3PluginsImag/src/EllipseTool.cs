#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which draws ellipses on the grid
    /// </summary>
    public class EllipseTool : TwoPointToolBase
    {
        /// <summary>
        /// Overriding the parent method in order to draw ellipse on the grid.
        /// </summary>
        protected override void Draw(PixelGrid pixelGrid, PixelState color, PenSize penSize, int x1, int y1, int x2, int y2)
        {
            pixelGrid.DrawEllipse(x1, y1, x2 - x1, y2 - y1, color, penSize);
        }
    }
}
