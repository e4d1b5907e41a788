using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents an object that can support interpolation of its value.
	/// </summary>
	public interface ISupportValueInterpolation
	{
		/// <summary>
		/// Gets value interpolator of this plot.
		/// </summary>
		Interpolator ValueInterpolator { get; }
		
	}
}
