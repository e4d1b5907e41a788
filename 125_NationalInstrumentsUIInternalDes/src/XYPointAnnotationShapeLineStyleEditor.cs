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
    /// Class to support XYPointAnnotation shape line style editor.
    /// </summary>
    internal class XYPointAnnotationShapeLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the line color.
        /// </summary>
        protected override System.Drawing.Color LineColor
        {
            get
            {
                // Keeps the base line color unless the edited instance is a point annotation.
                Color color = base.LineColor;
                XYPointAnnotation pointAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
                if (pointAnnotation != null)
                {
                    // The color in the line style editor for point annotations is the shape line color.
                    color = pointAnnotation.ShapeLineColor;
                }

                return color;
            }
        }
    }
}
