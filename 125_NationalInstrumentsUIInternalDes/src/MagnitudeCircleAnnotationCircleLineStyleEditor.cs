/*
 * Previews circle line styles in the edited magnitude circle annotation's CircleLineColor. When
 * the edited object is of another type, it falls back to the LimeGreen default from
 * LineStyleEditor.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class MagnitudeCircleAnnotationCircleLineStyleEditor : LineStyleEditor
    {
        #region Base Class Override

        protected override Color LineColor
        {
            get
            {
                Color lineColor = base.LineColor;
                MagnitudeCircleAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudeCircleAnnotation)) as MagnitudeCircleAnnotation;
                if (annotation != null)
                { lineColor = annotation.CircleLineColor; }
                return lineColor;
            }
        }
        #endregion
    }
}
