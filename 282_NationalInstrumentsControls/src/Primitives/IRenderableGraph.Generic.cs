using NationalInstruments.Controls.Rendering;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides access to the renderable graph interface for plots that have renderers.
	/// </summary>
	/// <typeparam name="TRenderer">The renderer type</typeparam>
	public interface IRenderableGraph<TRenderer> : IRenderableGraph where TRenderer : PlotRenderer
	{
		/// <summary>
		/// Gets the default plot renderer collection to use when a renderer is
		/// not provided.
		/// </summary>
		NotifyingCollection<TRenderer> DefaultPlotRenderers { get; }
	}
}
