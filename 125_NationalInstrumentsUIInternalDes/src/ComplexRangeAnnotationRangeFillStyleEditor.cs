/*
 * Gives the fill style editor for a complex range annotation colors that match the annotation. The
 * background is the plot area color of its owning graph, and the foreground is the range fill
 * color. Each falls back to the base editor's color when the needed object is missing.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the editor for the <see cref="ComplexRangeAnnotation.RangeFillStyle"/> property.
    /// </summary>
    internal class ComplexRangeAnnotationRangeFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// The background color of the editor.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                Color color = base.BackColor;
                // The edited instance is resolved to a complex range annotation; if that fails,
                // the base color read just above is kept.
                ComplexRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexRangeAnnotation)) as ComplexRangeAnnotation;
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
                Color color = base.ForeColor;
                // Repeats the same lookup as the background on each read, keeping the base
                // foreground when no range annotation is found.
                ComplexRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexRangeAnnotation)) as ComplexRangeAnnotation;
                if (annotation != null)
                {
                    color = annotation.RangeFillColor;
                }
                return color;
            }
        }
    }
}
