using NationalInstruments.Design;
using NationalInstruments.UI;

using Microsoft.Win32;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Base class for generic ScatterGraphAutoFormat.
    /// </summary>
    internal abstract class ScatterGraphAutoFormat : XYGraphAutoFormat
    {
        /// <summary>
        /// Applies the changes to the graph.
        /// </summary>
        /// <param name="graph">The graph owner of the axes.</param>
        /// <param name="plot">The plot of the of the axes.</param>
        /// <param name="xAxis">The X-axis to apply changes to.</param>
        /// <param name="yAxis">The Y-axis to apply changes to.</param>
        protected abstract void ApplyChanges(NationalInstruments.UI.IScatterGraph graph, NationalInstruments.UI.ScatterPlot plot, XAxis xAxis, YAxis yAxis);

        /// <summary>
        /// Applies the changes to the graph.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="plot">The plot.</param>
        /// <param name="xAxis">The X-axis to apply changes to.</param>
        /// <param name="yAxis">The Y-axis to apply changes to.</param>
        protected sealed override void ApplyChanges(NationalInstruments.UI.IXYGraph graph, NationalInstruments.UI.XYPlot plot, XAxis xAxis, YAxis yAxis)
        {
            // The "as" casts give null rather than throwing when the graph or plot is not a
            // scatter type, so the typed overload must cope with null arguments.
            NationalInstruments.UI.IScatterGraph casterGraph = graph as NationalInstruments.UI.IScatterGraph;
            NationalInstruments.UI.ScatterPlot casterPlot = plot as NationalInstruments.UI.ScatterPlot;

            // Forwards to the scatter-specific overload, so subclasses only ever see scatter graph
            // and scatter plot types.
            this. ApplyChanges(casterGraph, casterPlot, xAxis, yAxis);
        }
    }
}
