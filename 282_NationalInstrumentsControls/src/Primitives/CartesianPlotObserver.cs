/*
 * A renderable observer of a cartesian Plot that gives its base the fixed list of cartesian plot
 * property names to watch.
 */
using System.ComponentModel;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <exclude/>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CartesianPlotObserver : RenderablePlotObserver<Plot>
	{
		public CartesianPlotObserver(IRenderableGraph parent, Plot component)
			: base(parent, component, ObserverConstants.CartesianPlotProperties)
		{
		}
	}
}
