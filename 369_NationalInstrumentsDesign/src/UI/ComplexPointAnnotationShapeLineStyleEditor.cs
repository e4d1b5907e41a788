using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a custom editor for the line style of annotations on graphs.
    /// </summary>
    internal class ComplexPointAnnotationShapeLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the color of the annotation shape line.
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                Color result = base.LineColor;
                // The annotation is looked up from the edited instance. When none is found, the
                // base line color is kept.
                ComplexPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;
                
                if (annotation != null)
                {
                    result = annotation.ShapeLineColor;
                }
               
                return result; 
            }
        }
    }
}
