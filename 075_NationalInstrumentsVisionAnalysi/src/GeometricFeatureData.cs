using System;
using System.Collections.ObjectModel;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Contains data describing a geometrical feature and a collection of contour points.
	/// </summary>
	[Serializable]
	public sealed class GeometricFeatureData
	{
		/// <summary>
		/// FeatureType and the runtime class of _feature are matched only by the constructor.
		/// Neither setter updates the other.
		/// </summary>
		private GeometricFeatureType _featureType;
		private Collection<PointContour> _contourPoints;
		private object _feature;


		/// <summary>
		/// Creates a new instance of <see cref='GeometricFeatureData'/> with the specified <see cref='GeometricFeatureType'/>.
		/// </summary>
		/// <param name='featureType'>The specific geometrical feature to describe.</param>
		public GeometricFeatureData(GeometricFeatureType featureType)
        {
			_featureType = featureType;
			_contourPoints = new Collection<PointContour>();

			// Each known type starts with an empty feature of its own class. None and any unlisted
			// value get a plain object, so Feature is never null after construction.
			switch(_featureType)
			{
				case GeometricFeatureType.None:
					_feature = new object();
					break;
				case GeometricFeatureType.Circle:
					_feature = new CircleFeature();
					break;
				case GeometricFeatureType.Ellipse:
					_feature = new EllipseFeature();
					break;
				case GeometricFeatureType.ConstCurve:
					_feature = new ConstCurveFeature();
					break;
				case GeometricFeatureType.Rectangle:
					_feature = new RectangleFeature();
					break;
				case GeometricFeatureType.Leg:
					_feature = new LegFeature();
					break;
				case GeometricFeatureType.Corner:
					_feature = new CornerFeature();
					break;
				case GeometricFeatureType.ParallelLinePair:
					_feature = new ParallelLinePairFeature();
					break;
				case GeometricFeatureType.PairOfParallelLinePairs:
					_feature = new PairOfParallelLinePairsFeature();
					break;
				case GeometricFeatureType.Line:
					_feature = new LineFeature();
					break;
				case GeometricFeatureType.ClosedCurve:
					_feature = new ClosedCurveFeature();
					break;
				default:
					_feature = new object();
					break;
			}
		}


        /// <summary>
        /// Gets/Sets the geometrical feature object for the detected geometrical feature.
        /// The object must be of the correct type as specified by the FeatureType property.
        /// </summary>
        /// <exception cref='ArgumentNullException'>value is null.</exception>
		public object Feature
		{
			get 
            {
				return _feature;
			}
			set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_feature = value;
			}
		}
		

		/// <summary>
		/// Gets the collection of points in pixel coordinates forming a contour outlining a geometrical feature.
		/// </summary>
		/// <exception cref='ArgumentNullException'>value is null.</exception>
		public Collection<PointContour> ContourPoints
		{
			get
			{
				return _contourPoints;
			} 
			internal set 
            {
				if (value == null) 
                {
					throw new ArgumentNullException("value");
				}

				_contourPoints = value;
			}
		}


        /// <summary>
        /// Gets/Sets the type of the geometrical feature.
        /// </summary>
		public GeometricFeatureType FeatureType
		{
			get 
            {
				return _featureType;
			}
			// Changing the type does not replace Feature. Assign a feature of the matching class
			// as well.
			set 
            {
				_featureType = value;
			}
		}


 		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		public bool Equals(GeometricFeatureData other)
		{
			if (other == null)
			{
				return false;
			}

			// object.Equals defers to the feature class's own Equals. A plain object matches only
			// itself, so two None-type instances are equal only when they share one feature
			// object.
			return _featureType.Equals(other._featureType) &&
				Utilities.CollectionsEqual(_contourPoints, other._contourPoints) &&
				object.Equals(_feature, other._feature);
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

			return Equals((GeometricFeatureData)obj);
		}


		/// <summary>
		/// Gets a hash code for the object
		/// </summary>
		public override int GetHashCode()
		{
			// Contour points enter only by count. Equal collections have equal counts, so objects
			// that are equal still hash alike.
			return _featureType.GetHashCode() ^
				_contourPoints.Count.GetHashCode() ^
				_feature.GetHashCode();
		}


        /// <summary>
        /// Returns the string representation of a <see cref='GeometricFeatureData'/> object.
        /// </summary>
		public override string ToString()
		{
			return "GeometricFeatureData: " +
				"FeatureType=" + _featureType.ToString() +
				", Feature=" + _feature.ToString();
		}
	}
}
