using System.Drawing;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for MagnitudePhaseRangeAnnotationRangeLineStyleEditor.
	/// </summary>
	internal class MagnitudePhaseRangeAnnotationRangeLineStyleEditor : LineStyleEditor
	{
        /// <summary>
        /// Gets the Color of the line to be drawn.
        /// </summary>
        protected override Color LineColor
        {
            // Get the Line Color from the specified RangeAnnotation instance
            get
            {
                Color lineColor = base.LineColor;
                // Falls back to the base line color when the instance is not a
                // MagnitudePhaseRangeAnnotation.
                MagnitudePhaseRangeAnnotation rangeAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) as MagnitudePhaseRangeAnnotation;
                if (rangeAnnotation != null)
                {
                    lineColor = rangeAnnotation.RangeLineColor;
                }
                return lineColor;
            }
        }
	}
}
