using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides access to the general rendering interface (e.g., the common properties
	/// on renderers).
	/// </summary>
	public interface IRenderableGraph : IQueryableGraph
	{
		/// <summary>
		/// Gets the actual <see cref="RenderMode">render mode</see> used to render
		/// plots in the graph.
		/// </summary>
		RenderMode ActualRenderMode { get; }
	}
}
