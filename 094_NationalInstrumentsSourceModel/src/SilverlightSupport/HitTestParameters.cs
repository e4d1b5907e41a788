namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Base class for hit test parameters.
	/// </summary>
	public abstract class HitTestParameters
	{
		/// <summary>
		/// Initializes a new instance of the HitTestParameters class.
		/// </summary>
		protected HitTestParameters()
		{
		}
	}
}
