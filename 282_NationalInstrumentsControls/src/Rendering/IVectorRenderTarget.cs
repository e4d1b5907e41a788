using System.Windows;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents a render target that can diplay a vector result.
	/// </summary>
	public interface IVectorRenderTarget : IRenderTarget
	{
		/// <summary>
		/// Adds a UIElement to the render target.
		/// </summary>
		/// <param name="element">The UIElement object to add.</param>
		/// <param name="hitTestOwner">The plot that owns this UIElement.</param>
		void AddUIElement(UIElement element, IRenderable hitTestOwner);
	}
}
