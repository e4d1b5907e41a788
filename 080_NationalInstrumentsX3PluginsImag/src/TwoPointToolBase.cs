#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Abstarct base class for editing tools, which take two points on the grid to operate with,
    /// e.g. Ellipse tool, Line tool, Rectangle tool.
    /// </summary>
    public abstract class TwoPointToolBase : ToolBase
    {
        private int? x1; // the point on the grid at the beginning of the tool operation
        private int? y1;

        /// <summary>
        /// Performs tool operation (change pixels on grid) for given color from point (x1, y1) to (x2, y2)
        /// <param name="pixelGrid">grid to modify by tool</param>
        /// <param name="color">the pixel state nessesary to set while drawing</param>
        /// <param name="penSize">tool pen size</param>
        /// <param name="x1">X coordinate of the point to start operation from</param>
        /// <param name="y1">Y coordinate of the point to start operation from</param>
        /// <param name="x2">X coordinate of the point to end operation to</param>
        /// <param name="y2">Y coordinate of the point to end operation to</param>
        /// </summary>
        protected abstract void Draw(PixelGrid pixelGrid, PixelState color, PenSize penSize, int x1, int y1, int x2, int y2);

        public override void GridDragStarted(IToolContext context)
        {
            x1 = context.CursorX;
            y1 = context.CursorY;

            using (context.PreviewGrid.Suspend())
            {
                context.PreviewGrid.SetAll(PixelState.Off);
                Draw(context.PreviewGrid, context.SelectedColor, context.PenSize, x1.Value, y1.Value, context.CursorX, context.CursorY);
            }
        }

        public override void GridDraggedOver(IToolContext context)
        {
            if (!x1.HasValue || !y1.HasValue)
            {
                return;
            }

            using (context.PreviewGrid.Suspend())
            {
                context.PreviewGrid.SetAll(PixelState.Off);
                Draw(context.PreviewGrid, context.SelectedColor, context.PenSize, x1.Value, y1.Value, context.CursorX, context.CursorY);
            }
        }

        public override void GridDragEnded(IToolContext context)
        {
            if (!x1.HasValue || !y1.HasValue)
            {
                return;
            }

            var pixelGrid = context.BeginEdit();
            Draw(pixelGrid, context.SelectedColor, context.PenSize, x1.Value, y1.Value, context.CursorX, context.CursorY);
            context.CompleteEdit();

            context.PreviewGrid.SetAll(PixelState.Off);

            x1 = y1 = null;
        }
    }
}
