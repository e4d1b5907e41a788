/*
 * Supplies the preview colors for a complex point annotation's shape fill. The back color is the
 * owning complex graph's plot area color and the fore color is the annotation's shape fill color,
 * and each falls back to the base editor's color when its source is missing.
 */
using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Represents an editor for a complex point annotation's shape
    /// <see cref="FillStyle"/>.
	/// </summary>
	internal class ComplexPointAnnotationShapeFillStyleEditor : FillStyleEditor
	{
        protected override System.Drawing.Color BackColor
        {
            get
            {
                System.Drawing.Color retVal = base.BackColor;

                ComplexPointAnnotation complexPointAnnotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;

                if (complexPointAnnotation != null)
                {
                    // The owner must be an IComplexGraph to have a plot area color. An owner that
                    // is null or of another type leaves the base back color in place.
                    IComplexGraph graph = complexPointAnnotation.Owner as IComplexGraph;

                    if (graph != null)
                        retVal = graph.PlotAreaColor;
                }

                return retVal;
            }
        }

        protected override System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.Color retVal = base.ForeColor;

                ComplexPointAnnotation complexPointAnnotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;

                // The fore color needs only the annotation, not its owner, so it is set whenever
                // an annotation is found.
                if (complexPointAnnotation != null)
                    retVal = complexPointAnnotation.ShapeFillColor;

                return retVal;
            }
        }
	}
}
