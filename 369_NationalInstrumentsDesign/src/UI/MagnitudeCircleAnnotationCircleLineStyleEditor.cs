/*
 * Line-style editor whose previews use the circle line color of the MagnitudeCircleAnnotation
 * being edited. When no such annotation can be found from the edited instance, it falls back to
 * the base editor's color.
 */
using NationalInstruments.UI;
using System.Drawing;
using System.Drawing.Design;

namespace NationalInstruments.Design.UI
{
    internal class MagnitudeCircleAnnotationCircleLineStyleEditor : LineStyleEditor
    {
        protected override Color LineColor
        {
            get
            {
                Color color =  base.LineColor;
                MagnitudeCircleAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudeCircleAnnotation)) as MagnitudeCircleAnnotation;
                if (annotation  != null)
                {
                    color =  annotation.CircleLineColor;
                }
                return color;
            }
        }
    }
}
