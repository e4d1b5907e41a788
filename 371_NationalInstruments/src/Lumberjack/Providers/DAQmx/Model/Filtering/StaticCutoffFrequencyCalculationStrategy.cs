using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Cutoff frequencies that the hardware fixes, whatever the timing: the list its provider read from the datasheet.
    /// A copied configuration takes the nearest of them.
    /// </summary>
    internal sealed class StaticCutoffFrequencyCalculationStrategy : CutoffFrequencyCalculationStrategy
    {
        private readonly IReadOnlyList<double> _cutoffFrequencies;

        public StaticCutoffFrequencyCalculationStrategy(IReadOnlyList<double> cutoffFrequencies)
        {
            _cutoffFrequencies = cutoffFrequencies;
        }

        public override bool AreCutoffFrequenciesAvailable => _cutoffFrequencies.Count > 0;

        public override IEnumerable<double> GetAvailableCutoffFrequencies() => _cutoffFrequencies;

        public override void ReceiveConfiguration(double otherCutoffFrequency)
        {
            BestEffortUpdateCutoffFrequency(otherCutoffFrequency);
        }

        public override bool IsEquivalentFilter(LowpassFilterModel otherLowpassFilterModel)
        {
            return FilterModel.CutoffFrequency == otherLowpassFilterModel.CutoffFrequency;
        }
    }
}
