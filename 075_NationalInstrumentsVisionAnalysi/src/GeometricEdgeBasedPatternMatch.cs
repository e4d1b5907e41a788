using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains information about the position, rotation, scale, and match quality of a discovered edge-based geometric match.
	/// </summary>
    /// <seealso cref='NationalInstruments.Vision.Analysis.ShapePatternMatching'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.ShapePatternMatch'/>
	[Serializable]
	public sealed class GeometricEdgeBasedPatternMatch : IEquatable<GeometricEdgeBasedPatternMatch>
	{
		/// <summary>
		/// The constructor sets every reference field. Position and CalibratedPosition reject null,
		/// and the corner collections have no setter. Equals and GetHashCode therefore dereference
		/// the fields without checks.
		/// </summary>
		private PointContour _position;
        private double _rotation;
		private double _scale;
		private double _score;
		private Collection<PointContour> _corners;
		private bool _inverse;
		private double _occlusion;
		private double _templateMatchCurveScore;
		private double _matchTemplateCurveScore;
		private double _correlationScore;
		private PointContour _calibratedPosition;
		private double _calibratedRotation;		
		private Collection<PointContour> _calibratedCorners;

		
		/// <summary>
		/// Creates a new instance of <see cref='GeometricEdgeBasedPatternMatch'/>.
		/// </summary>
        public GeometricEdgeBasedPatternMatch() : base()
		{
			// The corner collections have no setter, so these instances last as long as the match.
			// Callers fill or edit them in place.
			_position = new PointContour();
			_corners = new Collection<PointContour>();
			_calibratedPosition = new PointContour();
			_calibratedCorners = new Collection<PointContour>();	
		}

		
        /// <summary>
        /// Gets the coordinates of location of the template's corners in the image.
        /// </summary>
		public Collection<PointContour> Corners
		{
			get 
			{
				return _corners;
			}
		}


        /// <summary>
        /// Gets the calibrated coordinates of location of the template's corners in the image.
        /// </summary>
		public Collection<PointContour> CalibratedCorners
		{
			get
			{
				return _calibratedCorners;
			} 
		}
		

        /// <summary>
        /// Gets/Sets the matching coefficient of a template match. For normalized correlation and normalized curve matching, the value is in the range [0,1000]. 
        /// 1000 indicates a perfect match between the template image and the match. For uncalibrated shape matching, the value is in the range of [0, 1000].
        /// A value of 1000 indicates a perfect match. A value of 1000 does not indicate a perfect gradient match. When you use calibrated shape matching the value is in the range of [800,1000].
        /// </summary>
        public double Score
		{
			get 
            {
				return _score;
			}
			set 
            {
				_score = value;
			}
		}
		
        /// <summary>
        /// Gets/Sets the scale with respect to the template image.
        /// </summary>
        /// <remarks>
		/// For example, a match with a scale of .5 means that the pattern found in the image is 1/2 the size of the template image.
		/// In addition, a match with a negative scale value, for example -.5, means that the pattern found in the image is ½ the 
        /// size of the template image and the rotation is 180 degree different than the rotation angle of the template image.
        /// </remarks>
		public double Scale
		{
			get 
            {
				return _scale;
			}
			set 
            {
				_scale = value;
			}
		}


		/// <summary>
		/// Gets the rotation angle, in degrees, and expressed as an offset from the 0 degree position.
		/// </summary>
		public double Rotation
		{
			get 
			{
				return _rotation;
			}
			set 
			{
				_rotation = value;
			} 
		}


        /// <summary>
        /// Gets/Sets the inverse match result. If true, then the matching object was matched to an inverse image of its template.
        /// </summary>
        public bool Inverse
		{
			get
			{
                return _inverse;
			}
			set
			{
				_inverse = value;
			}
		}


        /// <summary>
        /// Gets/Sets the number of points that are occluded.
        /// </summary>
        public double Occlusion
		{
			get 
            {
				return _occlusion;
			}
			set
            {
				_occlusion = value;
			}
		}
			

        /// <summary>
        /// Gets/Sets the match score returned by matching the edges of the grayscale image to the path of the template.
        /// </summary>
        public double TemplateMatchCurveScore
		{
			get 
            {
				return _templateMatchCurveScore;
			}
			set 
            {
				_templateMatchCurveScore = value;
			}
        }


		/// <summary>
		/// Gets/Sets the normalized path matching score that is returned by matching the result of the polarity for each sample in the template to the polarity for the corresponding pixel in the grayscale image.
		/// The match is found along the path of the edge.
		/// </summary>
		public double MatchTemplateCurveScore
		{
			get 
            {
				return _matchTemplateCurveScore;
			}
			set 
            {
				_matchTemplateCurveScore = value;
			}
		}

		
        /// <summary>
        /// Gets/Sets the NCC score that is returned by matching the edges of the template with the edges of the grayscale image.
        /// </summary>
        public double CorrelationScore
		{
			get 
			{
				return _correlationScore;
			}
			set 
			{
				_correlationScore = value;
			}
		}


        /// <summary>
        /// Gets/Sets the calibrated rotation angle, in degrees, and expressed as an offset from the 0 degree position.
        /// </summary>
		public double CalibratedRotation
		{
			get
			{
				return _calibratedRotation;
			}
			set 
            {
				_calibratedRotation = value;
			} 
		}


		/// <summary>
		/// Gets/Sets the x- and y- coordinates of the center of the matching object.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public PointContour Position
		{
			get 
			{
				return _position;
			}
			set 
			{
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_position = value;
			} 
		}
		
		
        /// <summary>
        /// Gets/Sets the coordinates of the center of the matching object.
        /// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public PointContour CalibratedPosition
		{
			get 
            {
				return _calibratedPosition;
			}
			set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_calibratedPosition = value;
			} 
		}


		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(GeometricEdgeBasedPatternMatch other)
		{
			if (other == null)
			{
				return false;
			}

			// Doubles are compared exactly with ==, so a NaN field makes an object unequal to
			// itself. Both corner collections are compared element by element, and
			// CorrelationScore is included.
			return _position.Equals(other._position) &&
				_rotation == other._rotation &&
				_scale == other._scale &&
				_score == other._score &&
				Utilities.CollectionsEqual(_corners, other._corners) &&
				_inverse == other._inverse &&
				_occlusion == other._occlusion &&
				_templateMatchCurveScore == other._templateMatchCurveScore &&
				_matchTemplateCurveScore == other._matchTemplateCurveScore &&
				_correlationScore == other._correlationScore &&
				_calibratedPosition.Equals(other._calibratedPosition) &&
				_calibratedRotation == other._calibratedRotation &&
				Utilities.CollectionsEqual(_calibratedCorners, other._calibratedCorners);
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

			// Exact type match. The class is sealed, so this only rejects objects of other types.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((GeometricEdgeBasedPatternMatch)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			// CorrelationScore and both corner collections are left out of the hash. This still
			// agrees with Equals, because equal objects share every hashed field.
			return _position.GetHashCode() ^
				_rotation.GetHashCode() ^
				_scale.GetHashCode() ^
				_score.GetHashCode() ^
				_inverse.GetHashCode() ^
				_occlusion.GetHashCode() ^
				_templateMatchCurveScore.GetHashCode() ^
				_matchTemplateCurveScore.GetHashCode() ^
				_calibratedPosition.GetHashCode() ^
				_calibratedRotation.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='GeometricEdgeBasedPatternMatch'/> object.
		/// </summary>
		public override string ToString()
		{
			// Collection<T> does not override ToString, so the Corners part prints the
			// collection's type name, not its points.
			return "GeometricEdgeBasedPatternMatch: " +
				"Position=" + _position.ToString() +
				", Corners=" + _corners.ToString();
		}
	}
}
