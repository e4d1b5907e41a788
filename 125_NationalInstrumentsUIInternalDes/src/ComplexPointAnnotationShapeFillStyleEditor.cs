/*
 * Gives the fill style editor colors that match a complex point annotation. The background takes
 * the plot area color of the graph that owns the annotation, and the foreground takes the
 * annotation's shape fill color.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the editor for the <see cref="ComplexPointAnnotation.ShapeFillStyle"/> property.
    /// </summary>
    internal class ComplexPointAnnotationShapeFillStyleEditor : FillStyleEditor
    {
		/// <summary>
		/// Gets the background color of the editor.
		/// </summary>
		protected override Color BackColor
        {
            get
            {
                // The base color is returned unchanged when the edited instance does not resolve
                // to a complex point annotation, or when its owner is not a complex graph.
                Color color = base.BackColor;
                ComplexPointAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;

                if (annotation != null)
                {
                    IComplexGraph annotationGraph = annotation.Owner as IComplexGraph;

                    if (annotationGraph != null)
                    {
                        color = annotationGraph.PlotAreaColor;
                    }
                }
                return color;
            }
        }

		/// <summary>
		/// The foreground color of the editor.
		/// </summary>
		protected override Color ForeColor
        {
            get
            {
                // Falls back to the base foreground when no complex point annotation can be found
                // from the edited instance.
                Color color = base.ForeColor;
                ComplexPointAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;

                if (annotation != null)
                {
                    color = annotation.ShapeFillColor;
                }
                return color;
            }
        }
    }
}
