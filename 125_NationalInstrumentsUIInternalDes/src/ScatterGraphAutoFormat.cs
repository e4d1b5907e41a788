/*
 * Narrows the XY auto-format hook to scatter types; the sealed override casts with "as," so a
 * non-scatter graph or plot reaches the abstract overload as null.
 */
using NationalInstruments.UI;
using NationalInstruments.Design;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class ScatterGraphAutoFormat : XYGraphAutoFormat
    {
        protected sealed override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
        {

            IScatterGraph scatter = graph as IScatterGraph;
            ScatterPlot scatterPlot = plot as ScatterPlot;
            ApplyChanges(scatter, scatterPlot, xAxis, yAxis);
        }

        protected abstract void ApplyChanges(IScatterGraph graph, ScatterPlot plot, XAxis xAxis, YAxis yAxis);
    }
}
