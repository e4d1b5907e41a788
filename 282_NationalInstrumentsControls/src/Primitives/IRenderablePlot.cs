using System;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides access to the rendering plot interface (e.g., the common properties
	/// on graph objects that have renderers).
	/// </summary>
	public interface IRenderablePlot : IPlot
	{
		/// <summary>
		/// Gets the parent graph for this plot instance.
		/// </summary>
		IRenderableGraph GraphParent { get; }

		/// <summary>
		/// Gets the actual renderer being used to display the plot.
		/// </summary>
		PlotRenderer ActualRenderer { get; }

		/// <summary>
		/// Gets or sets the renderer for this plot instance.
		/// </summary>
		PlotRenderer Renderer { get; set; }

		/// <summary>
		/// Gets or sets the Z-Index of the plot used to determine the order of
		/// rendering of the plot's renderer.  This property does not affect
		/// hit testing or any other control facilities developers might be
		/// accustom to from UIElement.
		/// </summary>
		int ZIndex { get; set; }
	}
}
