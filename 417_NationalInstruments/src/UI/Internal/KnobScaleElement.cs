/*
 * Puts the knob scale's spindle at the middle origin of the bounds and takes the middle radius for
 * it, ignoring the spindle location argument.
 */
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class KnobScaleElement : RadialScaleElement
	{
		public KnobScaleElement(object obj)
			: base(obj)
		{
		}
		public override float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
		{
			return GetMiddleRadius(bounds, spindlePoint);
		}
		public override PointF GetSpindlePoint(Rectangle bounds)
		{
			PointF origin = RadialScaleElement.GetMiddleOrigin(bounds);
			return origin;
		}
	}
}
