#if SILVERLIGHT
using NationalInstruments.X3.PluginInterfaces.Silverlight.ImageEditor;
#else //WPF
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Editing tool which allows to "paint over" areas of a constant color.
    /// </summary>
    public class PaintTool : ToolBase
    {
        public override void GridTapped(IToolContext context)
        {
            PixelGrid pixelGrid = context.BeginEdit();
            pixelGrid.BrushfireFill(context.CursorX, context.CursorY, context.SelectedColor);
            context.CompleteEdit();
        }
    }
}
