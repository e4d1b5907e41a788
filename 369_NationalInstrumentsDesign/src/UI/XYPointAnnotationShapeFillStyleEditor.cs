/*
 * Previews fill styles for an XYPointAnnotation's shape. The annotation's shape fill color serves
 * as the foreground, and its owning XY graph's plot area color serves as the background. Each
 * color falls back to the base editor's value when its lookup fails.
 */
namespace NationalInstruments.Design.UI
{
    internal class XYPointAnnotationShapeFillStyleEditor : FillStyleEditor
    {
        protected override System.Drawing.Color BackColor
        {
            get 
            {
                System.Drawing.Color color = base.BackColor;
                NationalInstruments.UI.XYPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(NationalInstruments.UI.XYPointAnnotation)) as NationalInstruments.UI.XYPointAnnotation;
                if (annotation != null)
                {
                    // An annotation whose owner is not an IXYGraph keeps the base back color.
                    NationalInstruments.UI.IXYGraph graph = annotation.Owner as NationalInstruments.UI.IXYGraph;
                    if (graph != null)
                    {
                        color = graph.PlotAreaColor;
                    }
                }
                return color;
            }
        }

        protected override System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.Color color = base.ForeColor;
                NationalInstruments.UI.XYPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(NationalInstruments.UI.XYPointAnnotation)) as NationalInstruments.UI.XYPointAnnotation;
                if (annotation != null)
                {
                    // The foreground uses the annotation's shape fill color whether or not it has
                    // a graph owner.
                    color = annotation.ShapeFillColor;
                }
                return color;
            }
        }
    }
}
