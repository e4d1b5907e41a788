using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents an interface that offers rendering capabilities.
	/// </summary>
	public interface IRenderable
	{
        /// <summary>
        /// Indicates what render modes are supported by the object.
        /// </summary>
        SupportedRenderModes SupportedRenderModes { get; }
		
        /// <summary>
        /// Raised when the visual representation of the object changes.
        /// </summary>
        event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>
        /// Renders the item with the options provided to the render target specified.
        /// </summary>
        /// <param name="renderArgs">The arguments to render the plot with.</param>
        void Render(RenderArgs renderArgs);
	}
}
