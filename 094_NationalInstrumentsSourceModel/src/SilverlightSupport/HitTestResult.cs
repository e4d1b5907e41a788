using System.Windows;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// The result of a hit test.
	/// </summary>
	public class HitTestResult
	{
		/// <summary>
		/// Initializes a new instance of the HitTestResult class.
		/// </summary>
		public HitTestResult()
		{
		}

		/// <summary>
		/// Gets or sets the object that was hit.
		/// </summary>
		public DependencyObject VisualHit { get; set; }
	}
}
