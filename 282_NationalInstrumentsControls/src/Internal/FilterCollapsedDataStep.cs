using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Collapses the data for any collapsed plots.
    /// </summary>
    internal sealed class FilterCollapsedDataStep : AllDataStepBase
    {
        private readonly Dictionary<int, int[]> _plotInputIndices;

        public FilterCollapsedDataStep(IRenderableGraph owner, int inputCount, IReadOnlyDictionary<DefaultDataItemDescription, IReadOnlyList<PipelineDataDimensionInfo>> groupedDimensionInfo)
            : base(owner, inputCount)
        {
            // Maps each plot's data index to the pipeline inputs that feed it, fixed when the step
            // is built.
            _plotInputIndices = groupedDimensionInfo.ToDictionary(kvp => kvp.Key.DataIndex, kvp => GetInputIndices(kvp.Value));
        }

        protected override void Invoke(PipelineDataSet data)
        {
            // All buffers are taken out, edited in place and published back together, so plots
            // that are not collapsed pass through unchanged.
            var buffers = data.ExtractAll<IBuffer>();
            foreach (var plot in _plotInputIndices.Keys)
            {
                if (IsPlotCollapsed(plot))
                {
                    DisableCollapsedPlotData(plot, buffers);
                }
            }
            data.PublishAll(buffers);
        }

        private bool IsPlotCollapsed(int plotIndex)
        {
            // Get my graph's version of the plot
            var plot = (IPlot)Owner.AllPlots.ElementAtOrDefault(plotIndex);

            // This could happen if the pipeline hasn't yet been updated to match the current chart configuration.
            if (plot == null) { return false; }
            return plot.Visibility == System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The same inputs are replaced each time the plot is processed while collapsed. An input
        /// index not present in buffers would throw.
        /// </summary>
        private void DisableCollapsedPlotData(int plotIndex, IBuffer[] buffers)
        {
            var inputIndices = _plotInputIndices[plotIndex];
            foreach (var inputIndex in inputIndices)
            {
                // The original buffer is always disposed once it has been replaced, and the using
                // block does nothing when the slot is null.
                using (var bufferToDispose = buffers[inputIndex])
                {
                    if (bufferToDispose != null)
                    {
                        // Replace the original buffer with an empty buffer that has the same type.
                        buffers[inputIndex] = BufferExtensions.GetEmptyBuffer(bufferToDispose.DataType);
                    }
                }
            }
        }
    }
}
