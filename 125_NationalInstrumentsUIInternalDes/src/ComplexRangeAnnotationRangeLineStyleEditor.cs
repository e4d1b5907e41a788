using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the editor for the <see cref="ComplexRangeAnnotation.RangeLineStyle"/> property.
    /// </summary>
    internal class ComplexRangeAnnotationRangeLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// The line color of the line.
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                // The base colour is the fallback when the instance is not a
                // ComplexRangeAnnotation.
                Color color = base.LineColor;
                ComplexRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexRangeAnnotation)) as ComplexRangeAnnotation;
                if (annotation != null)
                {
                    // Line styles are previewed in the range's current line colour.
                    color = annotation.RangeLineColor;
                }
                return color;
            }
        }
    }
}
