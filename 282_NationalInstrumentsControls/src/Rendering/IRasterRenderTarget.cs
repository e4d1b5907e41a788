using System.Windows;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents a render target that can diplay a raster result.
	/// </summary>
	public interface IRasterRenderTarget : IRenderTarget
	{
		/// <summary>
		/// Gets the actual raster render mode, which may differ from the requested
		/// render mode.
		/// </summary>
		RenderMode ActualRenderMode { get; }

		/// <summary>
		/// Draws a solid ARGB color rectangle at the position specified within
		/// the RenderTarget.  The portion of the rectangle that does not reside
		/// inside the bounds of the RenderTarget will be clipped.
		/// </summary>
		/// <param name="color">The color in 0xAARRGGBB format.</param>
		/// <param name="left">The X-position to begin drawing at.  (Zero is left of the RenderTarget)</param>
		/// <param name="top">The Y-position to begin drawing at. (Zero is the top of the RenderTarget)</param>
		/// <param name="width">Width in pixels.</param>
		/// <param name="height">Height in pixels.</param>
		void DrawRectangle(int color, int left, int top, int width, int height);
	}
}
