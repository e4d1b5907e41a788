using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;


using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Class to support XYPointAnnotation shape fill style editor.
    /// </summary>
    internal class XYPointAnnotationShapeFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// Gets the color for the preview's background.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                // Falls back to the base color when the instance is not a point annotation or has
                // no XY graph owner.
                Color color = base.BackColor;
                XYPointAnnotation pointAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
                if (pointAnnotation != null)
                {
                    // The preview background matches the owning graph's plot area so the fill
                    // looks as it will on the graph.
                    IXYGraph xyGraph = pointAnnotation.Owner as IXYGraph;
                    if (xyGraph != null)
                    {
                        color = xyGraph.PlotAreaColor;
                    }
                }
                return color;
            }
        }

        /// <summary>
        /// Gets the color for the preview's foreground.
        /// </summary>
        protected override Color ForeColor
        {
            get
            {
                // Keeps the base foreground unless the edited instance is a point annotation.
                Color color = base.ForeColor;
                XYPointAnnotation pointAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
                if (pointAnnotation != null)
                {
                    // The color in the fill style preview of the point annotation is the shape's color.
                    color = pointAnnotation.ShapeFillColor;
                }

                return color;
            }
        }      
    }
}
