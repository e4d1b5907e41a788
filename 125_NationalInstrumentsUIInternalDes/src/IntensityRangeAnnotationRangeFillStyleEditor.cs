/*
 * Gives the fill-style editor for an intensity range annotation its colors: the range fill color
 * in front, and the owning intensity graph's plot area color behind.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityRangeAnnotationRangeFillStyleEditor : FillStyleEditor
	{

		/// <summary>
		/// Same as PlotArea
		/// </summary>
		protected override Color BackColor
		{
			get
			{
                // Falls back to the base background unless the instance is an
                // IntensityRangeAnnotation whose Owner is an IIntensityGraph.
                Color tempBackgroundColor = base.BackColor;
                IntensityRangeAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityRangeAnnotation)) as IntensityRangeAnnotation;
                if (annotation != null)
                {
                    IIntensityGraph owner = annotation.Owner as IIntensityGraph;
                    if (owner != null)
                    {
                        tempBackgroundColor = owner.PlotAreaColor;
                    }
                }
                return tempBackgroundColor;
			}
		}

		/// <summary>
		/// The fill color of the range annotation
		/// </summary>
		protected override Color ForeColor
		{
			get
			{
				// The base foreground is kept when the edited instance is not an
				// IntensityRangeAnnotation.
				Color tempForeColor = base.ForeColor;
				IntensityRangeAnnotation annotationc = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityRangeAnnotation)) as IntensityRangeAnnotation;
				if (annotationc != null)
				{
					tempForeColor = annotationc.RangeFillColor;
				}
				return tempForeColor;
			}
		}
	}
}
