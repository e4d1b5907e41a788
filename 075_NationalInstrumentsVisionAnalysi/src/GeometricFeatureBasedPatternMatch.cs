using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains information about the position, rotation, scale, occlusion, and match quality of a discovered 
    /// feature-based geometric match.
	/// </summary>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BasicPatternMatching'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.BasicPatternMatch'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.ShapePatternMatching'/>
    /// <seealso cref='NationalInstruments.Vision.Analysis.ShapePatternMatch'/>
	[Serializable]
	public sealed class GeometricFeatureBasedPatternMatch : IEquatable<GeometricFeatureBasedPatternMatch>
	{
		/// <summary>
		/// The constructor sets every reference field, and every setter rejects null. Equals,
		/// GetHashCode and ToString rely on this and dereference the fields without checks.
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
        private Collection<GeometricFeatureData> _features;		
		private PointContour _calibratedPosition;
		private double _calibratedRotation;		
		private Collection<PointContour> _calibratedCorners;


		/// <summary>
		/// Creates a new instance of <see cref='GeometricFeatureBasedPatternMatch'/>.
		/// </summary>
		public GeometricFeatureBasedPatternMatch() : base()
		{
			// The collections start empty, not null. Their setters are internal, so callers
			// outside the assembly can change the contents but cannot replace the instances.
			_position = new PointContour();
			_corners = new Collection<PointContour>();
			_features = new Collection<GeometricFeatureData>();			
			_calibratedPosition = new PointContour();
			_calibratedCorners = new Collection<PointContour>();
		}


        /// <summary>
        /// Gets the calibrated2D Cartesian-coordinates of the corners of the template within the grayscale image.
        /// </summary>
        /// <exception cref='ArgumentNullException'>value is null.</exception>
		public Collection<PointContour> CalibratedCorners
		{
			get
			{
				return _calibratedCorners;
			}
			internal set 
            {
				if (value == null)
                {
					throw new ArgumentNullException("value");
                }

				_calibratedCorners = value;
            }
		}


        /// <summary>
        /// Gets/Sets the rotation angle, in degrees, and expressed as an offset from the 0 degree position in calibrated units.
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
        /// Gets/Sets the calibrated x- and y- coordinates of the center of the matching object.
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
		/// Gets the collection of matching features in the image.
		/// </summary>
        /// <exception cref='ArgumentNullException'>value is null.</exception>
        public Collection<GeometricFeatureData> Features
		{
			get
			{
                return _features;
			}
			internal set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

                _features = value;
			}
		}


        /// <summary>
        /// Gets/Sets the NCC score that is returned by matching the edges of the template with the edges of the grayscale image. The value is in the range of [-1000 to 1000].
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
        /// Gets/Sets the matching score that is returned by matching the normalized result of the polarity for each sample in the normalized template curve to the normalized polarity for the corresponding pixel in the grayscale image. The value is  in the range of [0-700].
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
        /// Gets/Sets the match score returned by matching the gradient of the features within the grayscale image to the template. 
        /// This value is in the range of [0, 1000]. A value of 1000 indicates the gradients of the features and the template pixel are similar.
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
        /// The percentage of features which are occluded.  Value will be in the range of [0, 100].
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
        /// Gets the coordinates of location of the template's corners in the image.
        /// </summary>
        /// <exception cref='ArgumentNullException'>value is null.</exception>
		public Collection<PointContour> Corners
		{
			get 
            {
				return _corners;
			}
			internal set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_corners = value;
			}
		}
		
		
		/// <summary>
		/// Gets/Sets the matching coefficient of a template match. The value is a percentage in the range [0, 1000]. 
		/// 1000 indicates a perfect match between the template image and the image region indicated by this template match.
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
		/// For example, a match with a scale of .5 means that the pattern found in the image is 1/2 the size of the template image.
		/// </summary>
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
		/// Gets the x- and y- coordinates of the center of the matching object.
		/// Note: This member assumes the image coordinate system.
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
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(GeometricFeatureBasedPatternMatch other)
		{
			if (other == null)
				return false;

			// Doubles are compared exactly with ==. Values that differ only by rounding make two
			// matches unequal, and a NaN in any field makes an object unequal even to itself.
			// Collections are compared element by element through CollectionsEqual.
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
				Utilities.CollectionsEqual(_features, other._features) &&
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

			return Equals((GeometricFeatureBasedPatternMatch)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the scalar fields. Corners and calibrated corners are left out, and features
			// enter only by count. Leaving parts out keeps equal objects hashing alike; it only
			// makes collisions more likely.
			return _position.GetHashCode() ^
				_rotation.GetHashCode() ^
				_scale.GetHashCode() ^
				_score.GetHashCode() ^
				_inverse.GetHashCode() ^
				_occlusion.GetHashCode() ^
				_templateMatchCurveScore.GetHashCode() ^
				_matchTemplateCurveScore.GetHashCode() ^
				_correlationScore.GetHashCode() ^
				_features.Count.GetHashCode() ^ 
				_calibratedPosition.GetHashCode() ^
				_calibratedRotation.GetHashCode();
		}


		/// <summary>
		/// Returns the string representation of a <see cref='GeometricFeatureBasedPatternMatch'/> object.
		/// </summary>
		public override string ToString()
		{
			// Only position and rotation are printed. Rotation uses the current culture, so 12.5
			// prints as "12,5" under a culture with a comma decimal separator.
			return "GeometricFeatureBasedPatternMatch: " +
				"Position=" + _position.ToString() +
				", Rotation=" + _rotation.ToString(CultureInfo.CurrentCulture);
		}
	}
}
