/*
 * Holds a distance, a position of a point relative to a rectangle and a perpendicular distance,
 * and orders such values so that those in an inside position rank ahead of the rest. Equality
 * compares all three fields exactly. Ordering through CompareTo and the < and > operators uses
 * only the position group and the two distances, so two values can compare as 0 yet still be
 * unequal.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Core
{
	[StructLayout(LayoutKind.Sequential)]
	public struct RectOrthogonalDistance : IComparable<RectOrthogonalDistance>
	{
		private float _distance;
		private RelativePositionOfPointToRectangle _position;
		private float _perpendicualrDistance;

		public RectOrthogonalDistance(float distance,
			RelativePositionOfPointToRectangle position,
			float perpendicularDistance)
		{
			_distance = distance;
			_position = position;
			_perpendicualrDistance = perpendicularDistance;
		}

		public float Distance
		{
			get { return _distance; }
		}

		public RelativePositionOfPointToRectangle Position
		{
			get { return _position; }
		}

		public float PerpendicularDistance
		{
			get { return _perpendicualrDistance; }
		}

		public override bool Equals(object obj)
		{
			if (obj is RectOrthogonalDistance)
			{
				RectOrthogonalDistance other = (RectOrthogonalDistance)obj;
				return (_distance == other._distance) &&
					(_position == other._position) &&
					(_perpendicualrDistance == other._perpendicualrDistance);
			}

			return base.Equals(obj);
		}

		public static bool operator ==(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return !lhs.Equals(rhs);
		}

		/// <summary>
		/// Goes through CompareTo, so an inside value is less than any outside value even when its
		/// Distance is larger.
		/// </summary>
		public static bool operator <(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return lhs.CompareTo(rhs) < 0;
		}

		public static bool operator >(RectOrthogonalDistance lhs, RectOrthogonalDistance rhs)
		{
			return lhs.CompareTo(rhs) > 0;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Positions None, Left, Right, Top and Bottom count as inside, and any other value counts
		/// as outside. Within one group, Distance decides and PerpendicularDistance breaks ties: an
		/// inside value with distances 5 and 3 sorts after an inside value with 5 and 1, while an
		/// inside value at 10 still sorts before an outside value at 2.
		/// </summary>
		public int CompareTo(RectOrthogonalDistance other)
		{
			// If one is in and other is out, choose the one inside.
			bool thisIsInside = 
				(Position == RelativePositionOfPointToRectangle.None)
				|| (Position == RelativePositionOfPointToRectangle.Left)
				|| (Position == RelativePositionOfPointToRectangle.Right)
				|| (Position == RelativePositionOfPointToRectangle.Top)
				|| (Position == RelativePositionOfPointToRectangle.Bottom);

			bool otherIsInside = 
				(other.Position == RelativePositionOfPointToRectangle.None)
				|| (other.Position == RelativePositionOfPointToRectangle.Left)
				|| (other.Position == RelativePositionOfPointToRectangle.Right)
				|| (other.Position == RelativePositionOfPointToRectangle.Top)
				|| (other.Position == RelativePositionOfPointToRectangle.Bottom);

			if (thisIsInside == otherIsInside)
			{
				if (Distance != other.Distance)
				{
					return Distance.CompareTo(other.Distance);
				}
				else
				{
					return PerpendicularDistance.CompareTo(other.PerpendicularDistance);
				}
			}
			else if (thisIsInside)
			{
				return -1;
			}
			return 1;
		}
	}
}
