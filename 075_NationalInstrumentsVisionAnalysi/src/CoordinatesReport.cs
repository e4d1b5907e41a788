using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains the 2D coordinates report of a Line Gage or Edge Detection.
	/// </summary>
	[Serializable]
	public sealed class CoordinatesReport : IEquatable<CoordinatesReport>
	{
		/// <summary>
		/// Points and ValidPoints are two separate collections. Both start empty and can be
		/// replaced only inside the assembly, never with null.
		/// </summary>
		private Collection<PointContour> _points;
		private Collection<bool> _validPoints;


		/// <summary>
		/// Gets the 2D Cartesian coordinate of the edge point.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public Collection<PointContour> Points
		{
			get 
			{
				return _points;
			}
			internal set 
			{
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_points = value;
			}
		}
		
		
		/// <summary>
		/// Gets a flag that represents that the 2D Cartesian coordinate of the edge points is valid.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public Collection<bool> ValidPoints
		{
			get 
            {
				return _validPoints;
			}
			internal set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_validPoints = value;
			}
		}


		/// <summary>
		/// Creates a new instance of <see cref='CoordinatesReport'/>.
		/// </summary>
        public CoordinatesReport()
		{
			// Both collections exist from construction, so callers can add to them without a null
			// check.
			_points = new Collection<PointContour>();
			_validPoints = new Collection<bool>();
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(CoordinatesReport other)
		{
			if (other == null)
			{
				return false;
			}

			return _points.SequenceEqual(other._points) &&
				_validPoints.SequenceEqual(other._validPoints);
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((CoordinatesReport)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			return _points.Count ^ _validPoints.Count;
		}


		/// <summary>
		/// Returns the string representation of a <see cref='CoordinatesReport'/> object.
		/// </summary>
		public override string ToString()
		{
			// Only Points is printed. ValidPoints does not appear in the text.
			return "CoordinatesReport: " +
				"Points=" + _points.ToString();
		}
	}
}
