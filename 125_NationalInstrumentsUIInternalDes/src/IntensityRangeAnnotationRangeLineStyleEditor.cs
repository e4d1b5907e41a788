/*
 * Line-style editor that draws in the edited IntensityRangeAnnotation's RangeLineColor, keeping
 * the base line color when the instance is some other type.
 */
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityRangeAnnotationRangeLineStyleEditor : LineStyleEditor
    {
		protected override Color LineColor
		{
			get
			{
				Color tempColor = base.LineColor;
				IntensityRangeAnnotation annotation = DesignUtility.GetInstanceOfType(this.Instance, typeof(IntensityRangeAnnotation)) as IntensityRangeAnnotation;
				if (annotation != null)
				{
					tempColor = annotation.RangeLineColor;
				}
				return tempColor;
			}
        }
    }
}
