using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Rendering.Internal
{
	/// <summary>
	/// This interface provides an API for RenderTargetDrawCoordinator to display the
	/// plot image to users.
	/// </summary>
	internal interface IImageDisplayLoopCoordinator
	{
		/// <summary>
		/// RenderTargetDrawCoordinator calls this method to get exclusive access to
		/// the pixel array.
		/// </summary>
		/// <returns>
		/// A ScopedAccess object that contains the PixelArray if successful. The Value
		/// property will be null if unable to gain exclusive access to the pixel array.
		/// </returns>
		ScopedAccess< SizedPixelArray > TryGetPixels();
	}
}
