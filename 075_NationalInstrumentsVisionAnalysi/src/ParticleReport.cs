using System;
using System.Drawing;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains information about a measured particle in pixel units. 
	/// </summary>
	/// <seealso cref='NationalInstruments.Vision.Analysis.BinaryMorphology.GetParticleReports(NationalInstruments.Vision.Image,MeasurementType[])'/>
    [Serializable]
	public sealed class ParticleReport : IEquatable<ParticleReport> 
	{
		/// <summary>
		/// All values are in pixel units. The reference fields start as new instances and their
		/// setters reject null, so the object methods dereference them directly.
		/// </summary>
		private double _area;
		private RectangleContour _boundingRect;
        private PointContour _centerOfMass;
		private int _numberOfHoles;
		private double _orientation;


		/// <summary>
		/// Gets/Sets the orientation of the particle in degrees. This value is in the range [-90, 90].
		/// </summary>
		/// <remarks>
		/// The value may be valid even if there is an associated error, 
		/// so be sure to check the ErrorCalculation class for error information 
		/// when getting this member.
		/// </remarks>
		/// <seealso cref='ErrorCalculation.Orientation'/>
		public double Orientation
		{
			get 
			{
				return _orientation;
			}
			set 
			{
				_orientation = value;
			}
		}
		

		/// <summary>
		/// Gets/Sets the number of holes inside the particle.
		/// </summary>
		public int NumberOfHoles
		{
			get
			{
				return _numberOfHoles;
			}
			set
			{
				_numberOfHoles = value;
			}
		}
		

		/// <summary>
		/// Gets/Sets the center of mass of the particle, in pixels.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public PointContour CenterOfMass
		{
			get 
            {
				return _centerOfMass;
			}
			set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_centerOfMass = value;
			}
		}
		

		/// <summary>
		/// Gets/Sets the bounding box of the particle, in pixels.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public RectangleContour BoundingRect
		{
			get 
            {
				return _boundingRect;
			}
			set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_boundingRect = value;
			}
		}
			
		
		/// <summary>
		/// Gets/Sets the total number of pixels in the particle. That is, the area of the particle expressed in pixelsquared (x2). 
		/// </summary>
		public double Area
		{
			get 
            {
				return _area;
			}
			set 
            {
				_area = value;
			}
        }


		/// <summary>
		/// Creates a new instance of <see cref='ParticleReport'/>.
		/// </summary>
		public ParticleReport()
		{
			// Area, NumberOfHoles and Orientation keep their default of zero.
			_centerOfMass = new PointContour();
			_boundingRect = new RectangleContour();
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(ParticleReport other)
		{
			if (other == null)
				return false;

			// Doubles are compared exactly with ==, so tiny rounding differences, or a NaN, make
			// reports unequal.
			return _area == other._area &&
				_boundingRect.Equals(other._boundingRect) &&
				_centerOfMass.Equals(other._centerOfMass) &&
				_numberOfHoles == other._numberOfHoles &&
				_orientation == other._orientation;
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

			// Exact type match. The class is sealed, so this only rejects objects of other types.
			return Equals((ParticleReport)obj);
		}


		/// <summary>
		/// Gets a hash code for the object.
		/// </summary>
		public override int GetHashCode()
		{
			return _area.GetHashCode() ^
				_boundingRect.GetHashCode() ^
				_centerOfMass.GetHashCode() ^
				_numberOfHoles.GetHashCode() ^
				_orientation.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='ParticleReport'/> object.
		/// </summary>
		public override string ToString()
		{
			// Orientation and NumberOfHoles are left out of the text. Area uses the current
			// culture's number format, so 12.5 may print as "12,5".
			return "ParticleReport: " +
				"CenterOfMass=" + _centerOfMass.ToString() +
				", Area=" + _area.ToString(CultureInfo.CurrentCulture) +
				", BoundingRect=" + _boundingRect.ToString();
		}
	}
}
