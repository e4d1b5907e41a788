/*
 * Supplies the colors a fill-style editor uses to draw an intensity point annotation's shape fill.
 * The foreground comes from the annotation's ShapeFillColor and the background from the owning
 * intensity graph's plot area. Each color falls back to the base editor's value when the edited
 * instance is not an IntensityPointAnnotation.
 */
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityPointAnnotationShapeFillStyleEditor : FillStyleEditor
	{
        protected override Color BackColor
        {
            get
            {
                Color tempBackgroundColor = base.BackColor;
                IntensityPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityPointAnnotation)) as IntensityPointAnnotation;
                if (annotation != null)
                {
                    // An annotation with no owner, or with an owner that is not an
                    // IIntensityGraph, keeps the base background.
                    IIntensityGraph owner = annotation.Owner as IIntensityGraph;
                    if (owner != null)
                    {
                        tempBackgroundColor = owner.PlotAreaColor;
                    }
                }
                return tempBackgroundColor;
            }
        }

        protected override Color ForeColor
        {
            get
            {
                Color tempForeColor = base.ForeColor;
                IntensityPointAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityPointAnnotation)) as IntensityPointAnnotation;
                if (annotation != null)
                {
                    tempForeColor = annotation.ShapeFillColor;
                }
                return tempForeColor;
            }
        }
	}
}
