using System.Windows;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Hit test parameters for a rectangle.
	/// </summary>
	public class RectHitTestParameters : HitTestParameters
	{
        /// <summary>
        /// The rectangle to hit test.
        /// </summary>
        private Rect _rect;

		/// <summary>
		/// Initializes a new instance of the RectHitTestParameters class.
		/// </summary>
		/// <param name="rect">The rectangle to hit test.</param>
		public RectHitTestParameters(Rect rect)
		{
            // Rect is a value type, so the stored rectangle is a copy taken at construction.
            _rect = rect;
		}

		/// <summary>
		/// Gets the rectangle to hit test.
		/// </summary>
		public Rect HitRect
		{
			get
			{
				return _rect;
			}
		}
	}
}
