/*
 * A gauge form of the radial scale: the spindle sits at the centre of the bounds and the radius is
 * the shortest distance from it to an edge. Ticks point inward from the base radius, and a label
 * point passes only while it lies inside that radius.
 */
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class GaugeScaleElement : RadialScaleElement
	{
		public GaugeScaleElement (object obj) : base(obj)
		{
		}

		#region Overriden member functions

		public override PointF GetSpindlePoint(Rectangle bounds)
		{
			return GetMiddleOrigin(bounds);
		}

		public override float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
		{
            // Each CalculateRadius call keeps the shorter distance, or 1 if either is zero or
            // negative. For bounds 0,0,100,60 and spindle (50,30), the left gives 30 and the right
            // min(29,49)=29, so the radius is 29.
            float radiusOnLeft = CalculateRadius((spindlePoint.Y - bounds.Top), (spindlePoint.X - bounds.Left));
            float radiusOnRight = CalculateRadius((bounds.Bottom - 1 - spindlePoint.Y), (bounds.Right - 1 - spindlePoint.X));
            float radius = CalculateRadius(radiusOnLeft, radiusOnRight);

			return radius;
		}

		#endregion

        // Calculate the number of labels we should show along an axis given the specified delta and the average width of our labels
        // numberOfLabelsConstant can be adjusted to allow more or less labels
        protected override double CalculateNumberOfLabelsToShow(Graphics graphics, double deviceDomainDelta)
        {
            // This divisor is larger than the base class's 1.5, so it gives fewer labels over the
            // same arc length.
            const double numberOfLabelsConstant = 2;
            return CalculateNumberOfLabelsToShow(graphics, deviceDomainDelta, numberOfLabelsConstant);
        }

        protected override bool IsLabelPointOK(PointF testPoint, Rectangle labelBounds)
        {
            bool result = true;

            // A point passes only while its computed distance is below ScaleBaseRadius, unlike the
            // base test, which rejects labels that touch the circle.
            float testPointDistance = (float)MathInternal.CalculateDistance(testPoint);

            result = testPointDistance < ScaleBaseRadius;

            return result;
        }

        internal override bool IsTickOutsideArc
        {
            get
            {
                return false;
            }
        }
    }
}
