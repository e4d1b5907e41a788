/*
 * Makes the line-style editor draw in the ShapeLineColor of the IntensityPointAnnotation being
 * edited, or in the base color when the instance is not one.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityPointAnnotationShapeLineStyleEditor : LineStyleEditor
    {
        protected override Color LineColor
        {
            get
            {
                Color tempColor = base.LineColor;
                IntensityPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityPointAnnotation)) as IntensityPointAnnotation;
                if (annotation != null)
                {
                    tempColor = annotation.ShapeLineColor;
                }
                return tempColor;
            }
        }
    }
}
