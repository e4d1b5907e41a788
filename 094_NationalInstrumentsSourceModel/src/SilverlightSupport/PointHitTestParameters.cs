using System.Windows;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Hit test parameters for a point.
	/// </summary>
	public class PointHitTestParameters : HitTestParameters
	{
        /// <summary>
        /// The point to hit test.
        /// </summary>
        private Point _point;

		/// <summary>
		/// Initializes a new instance of the PointHitTestParameters class.
		/// </summary>
		/// <param name="point">The point to hit test.</param>
		public PointHitTestParameters(Point point)
		{
            // Point is a value type, so later edits to the caller's variable do not affect the
            // stored hit point.
            _point = point;
		}

		/// <summary>
		/// Gets the point to hit test.
		/// </summary>
		public Point HitPoint
		{
			get
			{
				return _point;
			}
		}
	}
}
