using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

// The copy 369 holds under NationalInstruments.Design.UI, in the namespace 125's callers name.
namespace NationalInstruments.UI.Internal.Design
{
    internal class PlotPointStyleEditor : PointStyleEditor
    {
        protected override Color PointColor
        {
            get
            {
                Color color = base.PointColor;
                // The instance may be a sub-object, so the owning Plot is searched for. The cast
                // to object makes the null test a reference comparison that skips any overloaded
                // operator.
                Plot plot = DesignUtility.GetInstanceOfType(Instance, typeof(Plot)) as Plot;
                if ((object)plot != null)
                {
                    color = plot.PointColor;
                }
                return color;
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Point styles are previewed against the graph's plot area colour, not the control's
            // back colour.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
    }
}
