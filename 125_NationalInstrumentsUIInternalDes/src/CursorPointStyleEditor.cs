/*
 * Point style preview editor that draws its points in the owning cursor's color, or in the base
 * point color when no Cursor is found from the edited instance. It fills each preview background
 * with the plot area color of the graph containing that instance.
 */
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class CursorPointStyleEditor : PointStyleEditor
    {
        /// <summary>
        /// The cursor color
        ///  </summary>
        protected override Color PointColor
        {
            get
            {
                Color result = base.PointColor;
                Cursor C = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(Cursor)) as Cursor;
                if (C != null)
                {
                    result = C.Color;
                }
                return result;
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
    }
}
