using System;
using NationalInstruments.Controls.Data;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// IWritableGraph gives visibility to the amount of behavior exhibitable by an interactive graph.
	/// This interface adds interactive support to <see cref="IGraph"/>.
	/// This interface is implemented by multiple graph variants such as XYGraph, ChartControl, NumericScope, etc.
	/// IWritableGraph is a subset of <see cref="IQueryableGraph"/>.
	/// </summary>
	public interface IWritableGraph : IQueryableGraph
	{
		/// <summary>
		/// Gets a collection of input data for the graph. This collection 
		/// determines the data source associated with each input plot in the graph.
		/// </summary>
		InputDataCollection InputData { get; }

		/// <summary>
		/// Gets a collection of interactive plots for the graph.
		/// </summary>
		PlotCollection InputPlots { get; }

		/// <summary>
		/// Gets a list of all interactive plots for the graph.
		/// </summary>
		PlotObserverCollection AllInputPlots { get; }

		/// <summary>
		/// Gets or sets the selected interactive plot for the graph.
		/// </summary>
		Plot SelectedPlot { get; set; }

		/// <summary>
		/// Returns the interactive axis representation of the associated 
		/// plot index and orientation.  This method is reversible by <see cref="GetPlotObserver">GetPlotObserver</see>
		/// to enumerate the plots connected to the observer.  To determine the orientation of the axis related to this graph,
		/// use <see cref="GetOrientation">GetOrientation</see>.
		/// </summary>
		/// <param name="plotIndex">Index of the plot.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>IScaleObserver.</returns>
		IScaleObserver GetWritableAxis(int plotIndex, Orientation orientation);

		/// <summary>
		/// Returns the Plot object that currently exists for the index specified.  If the index
		/// is out of range this method returns null.  To get notifications about when this plot changes,
		/// use the PlotCollection associated with this graph (e.g., InputPlots).
		/// </summary>
		/// <param name="plotIndex">The zero-based index of the plot desired.</param>
		/// <returns>The Plot object if such an index exists, otherwise null.</returns>
		Plot GetInputPlot(int plotIndex);

		/// <summary>
		/// Gets the input data at the screen position specified.   If multiple
		/// input plots exist, this overloads uses GetDefaultPlot to determine which
		/// plot's DataSource should be used.  If no input data exists, it returns null.
		/// </summary>
		/// <param name="screenPosition">The screen position.</param>
		/// <returns>InputData. </returns>
		InputData GetInputDataAt(Point screenPosition);

		/// <summary>
		/// Refreshes the provided data source causing acquisition for realtime sources.
		/// For static sources, this operation is a no-op.  
		/// </summary>
		/// <param name="data">The data source.</param>
		void RefreshData(InputData data);
	}
}
