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
    /// Class to support XYRangeAnnotation range fill style editor.
    /// </summary>
    internal class XYRangeAnnotationRangeFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// Gets the color for the preview's background.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                // Uses the owning XY graph's plot area color when present, otherwise the base
                // background.
                Color color = base.BackColor;
                XYRangeAnnotation rangeAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) as XYRangeAnnotation;
                if (rangeAnnotation != null)
                {
                    IXYGraph xyGraph = rangeAnnotation.Owner as IXYGraph;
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
                // The fill preview foreground is the range fill color when the instance is a range
                // annotation.
                Color color = base.ForeColor;
                XYRangeAnnotation rangeAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) as XYRangeAnnotation;
                if (rangeAnnotation != null)
                {
                    // The color in the fill style preview of the range annotation is the range's color.
                    color = rangeAnnotation.RangeFillColor;
                }

                return color;
            }
        }      
    }
}
