using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// MeterScaleElement is a RadialScaleElement used to display a scale on a MeterElement,
	/// by converting from graph-space to physical-space.
	/// </summary>
	internal class MeterScaleElement : RadialScaleElement
	{
		/// <summary>
		/// Initializes a new instance of MeterScaleElement.
		/// </summary>
		/// <param name="obj">The owner object.</param>
		public MeterScaleElement(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Gets the location of the spindle point.
		/// </summary>
		/// <returns>The location of the spindle point.</returns>
		public override SpindlePointLocation GetSpindlePointLocation()
		{
			// Both ends are normalized before the quadrant lookup, so equivalent angles from
			// different turns land in the same quadrant.
			float startAngle = (float)MathInternal.NormalizeAngle(Arc.StartAngle);
			float endAngle = (float)MathInternal.NormalizeAngle(Arc.EndAngle);

			Quadrant startQuad = MathInternal.GetQuadrant(startAngle);
			Quadrant endQuad = MathInternal.GetQuadrant(endAngle);

			SpindlePointLocation ret;

			// Full circle always has a middle spindle point
			if (Math.Abs(Arc.SweepAngle) == 360f)
			{
				ret = SpindlePointLocation.Middle;
			}
			else if (!IsClockwiseSweep)
			{
				// Counter-clockwise sweep. When both ends share a quadrant and the start does not
				// pass the end, the spindle goes to a fixed corner of the bounds. When the start
				// lies past the end in the same quadrant, no branch matches and the result is
				// Middle.
				if (startQuad == Quadrant.Two && endQuad == Quadrant.Two && startAngle <= endAngle)
				{
					ret = SpindlePointLocation.LowerRight;
				}
				else if (startQuad == Quadrant.Three && endQuad == Quadrant.Three && startAngle <= endAngle)
				{
					ret = SpindlePointLocation.UpperRight;
				}
				else if (startQuad == Quadrant.One && endQuad == Quadrant.One && startAngle <= endAngle)
				{
					ret = SpindlePointLocation.LowerLeft;
				}
				else if (startQuad == Quadrant.Four && endQuad == Quadrant.Four && startAngle <= endAngle)
				{
					ret = SpindlePointLocation.UpperLeft;
				}
				else if (startQuad == Quadrant.Three && endQuad == Quadrant.Four)
				{
					// Ends in adjacent quadrants put the spindle at the middle of one edge. Any
					// other pair of quadrants falls back to Middle.
					ret = SpindlePointLocation.MiddleTop;
				}
				else if (startQuad == Quadrant.One && endQuad == Quadrant.Two)
				{
					ret = SpindlePointLocation.MiddleBottom;
				}
				else if (startQuad == Quadrant.Four && endQuad == Quadrant.One)
				{
					ret = SpindlePointLocation.MiddleLeft;
				}
				else if (startQuad == Quadrant.Two && endQuad == Quadrant.Three)
				{
					ret = SpindlePointLocation.MiddleRight;
				}
				else
				{
					ret = SpindlePointLocation.Middle;
				}
			}
			else
			{
				// The clockwise branch uses the same table with the angle test reversed. In the
				// adjacent cases start and end are swapped: Four to Three gives MiddleTop here, as
				// Three to Four does counter-clockwise.
				if (startQuad == Quadrant.Two && endQuad == Quadrant.Two && startAngle >= endAngle)
				{
					ret = SpindlePointLocation.LowerRight;
				}
				else if (startQuad == Quadrant.Three && endQuad == Quadrant.Three && startAngle >= endAngle)
				{
					ret = SpindlePointLocation.UpperRight;
				}
				else if (startQuad == Quadrant.One && endQuad == Quadrant.One && startAngle >= endAngle)
				{
					ret = SpindlePointLocation.LowerLeft;
				}
				else if (startQuad == Quadrant.Four && endQuad == Quadrant.Four && startAngle >= endAngle)
				{
					ret = SpindlePointLocation.UpperLeft;
				}
				else if (startQuad == Quadrant.Four && endQuad == Quadrant.Three)
				{
					ret = SpindlePointLocation.MiddleTop;
				}
				else if (startQuad == Quadrant.Two && endQuad == Quadrant.One)
				{
					ret = SpindlePointLocation.MiddleBottom;
				}
				else if (startQuad == Quadrant.One && endQuad == Quadrant.Four)
				{
					ret = SpindlePointLocation.MiddleLeft;
				}
				else if (startQuad == Quadrant.Three && endQuad == Quadrant.Two)
				{
					ret = SpindlePointLocation.MiddleRight;
				}
				else
				{
					ret = SpindlePointLocation.Middle;
				}
			}
			return ret;
		}

		#region Layout Properties

		/// <summary>
		/// Both public layout methods build their inputs here, so radius and spindle point are
		/// computed from the same arc and label and tick sizes.
		/// </summary>
		private SpindleLayoutArgs GetLayoutProperties(Rectangle bounds)
		{
			return new SpindleLayoutArgs(
				Arc,
				LargestDivisionWidth,
				LargestDivisionHeight,
				LabelWidth,
				LabelHeight,
				PaddedTickLength,
				bounds);
		}

		#endregion

		/// <summary>
		/// Gets the pivot point of the meter element radius.
		/// </summary>
		/// <param name="bounds">The bounds of the scale.</param>
		/// <param name="spindlePoint">The point location of the pivot point.</param>
		/// <param name="location">The location of the spindle point relative to the bounds.</param>
		/// <returns>The radius to the pivot point.</returns>
		public override float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
		{
			SpindleLayoutArgs args = this.GetLayoutProperties(bounds);
			// The caller supplies the location. The radius agrees with GetSpindlePoint only when
			// that location is the one GetSpindlePointLocation returns for the current arc.
			return location.GetRadiusFromSpindlePoint(args, spindlePoint);
		}

		/// <summary>
		/// Gets the spindle point based on the given bounds.
		/// </summary>
		/// <param name="bounds">The bounds of the meter element.</param>
		/// <returns>The point on the spindle.</returns>
		public override PointF GetSpindlePoint(Rectangle bounds)
		{
			// The location is recomputed from the current arc on every call, so arc changes take
			// effect with no cached state.
			SpindlePointLocation location = this.GetSpindlePointLocation();
			SpindleLayoutArgs args = this.GetLayoutProperties(bounds);
			return location.GetSpindlePoint(args);
		}
	}
}
