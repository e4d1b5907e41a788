/*
 * Point style editor for cursors: the preview point uses the cursor's Color when the instance
 * resolves to a Cursor, otherwise the base point color. The background is painted with the plot
 * area color that GraphicsUtility derives from the instance.
 */
using System.Drawing.Design;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class CursorPointStyleEditor : PointStyleEditor
    {
        protected override Color PointColor
        {
            get
            {
                Color viewColor = base.PointColor;
                Cursor cursor = DesignUtility.GetInstanceOfType(Instance, typeof(Cursor)) as Cursor;
                if (cursor != null)
                {
                    viewColor = cursor.Color;
                }
                return viewColor;
            }
        }
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
    }
}
