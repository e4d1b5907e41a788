/*
 * Decides how a mixed graph's queries treat each plot before the digital helper base does the
 * work. DataToRelative swaps the vertical value for a targeted sample on any plot that does not
 * unwrap to Plot. Parent lookup goes through MixedPlot, and a plot counts as digital only when it
 * unwraps to DigitalPlot or DigitalSignalPlot.
 */
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class QueryableGraphMixedHelper : QueryableGraphDigitalHelperBase
    {
        internal QueryableGraphMixedHelper(LayeredGraph graph, DataProcessorBase dataProcessor)
            : base(graph, dataProcessor) { }

        public override Point DataToRelative(
            IPlot plot,
            object? horizontalValue,
            object? verticalValue)
        {
            // Only work with raw data for MixedPlot (non-digital plot types).
            if (!plot.TryUnwrapTo<Plot>(out _))
            {
                // The base class then converts the sample that GetTargetedSample picks instead of
                // the value the caller passed in.
                verticalValue = GetTargetedSample(plot, verticalValue);
            }

            return base.DataToRelative(plot, horizontalValue, verticalValue);
        }

        protected override IPlot GetPlotParent(IChildPlot signalPlot)
        {
            return MixedPlot.GetPlotParent(signalPlot.PlotParent.AssertType<PlotBase>());
        }

        protected override bool IsDigitalPlot(IPlotObserver plot)
        {
            // The result decides whether the base class handles the plot with its digital logic.
            return plot.Value.TryUnwrapTo<DigitalPlot>(out _) || plot.Value.TryUnwrapTo<DigitalSignalPlot>(out _);
        }
    }
}
