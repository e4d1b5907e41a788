using System;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// IGraph gives visibility to the amount of behavior exhibitable by a graph.
	/// This interface is implemented by multiple graph variants such as XYGraph, ChartControl, NumericScope, etc.
	/// IGraph is a subset of the IQueryableGraph.
	/// </summary>
	public interface IGraph
	{
		/// <summary>
		/// Gets the data represented by the graph as a <see cref="DataCollection"/>.
		/// </summary>
		/// <remarks>Components should use this property only when there is a need to know
		/// about connections in data.  Otherwise, the <see cref="DataSource"/> and
		/// <see cref="IQueryableGraph.AllPlots"/> properties should be used.</remarks>
		DataCollection Data { get; }

		/// <summary>
		/// Gets or sets an object used as a source for the graph's data. The type of the
		/// returned value will depend on the graph type. Setting the property will cause
		/// the graph to perform graph-specific date pre-processing.
		/// </summary>
		object DataSource { get; set; }

		/// <summary>
		/// True while the graph is pre-processing a newly set DataSource. Results read from Data or
		/// AllPlots during that time may not reflect the new source yet.
		/// </summary>
		bool IsProcessingData { get; }

		/// <summary>
		/// Raised when processing of the data source finishes. Subscribe here rather than reading
		/// results right after setting DataSource.
		/// </summary>
		event EventHandler<DataProcessedEventArgs> DataProcessed;

		/// <summary>
		/// Fires a Refresh call to all children that implement <see cref="IGraphChild"/> without changing the data source.
		/// </summary>
		void Refresh();
	}
}
