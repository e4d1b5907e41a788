/*
 * Defines a per-filter strategy that works out which cutoff frequencies a lowpass filter may use
 * and keeps them in step with timing changes. Initialize binds the strategy to a
 * LowpassFilterModel. The On...Changed methods feed it actual and requested sample rates, timebase
 * rates and the cutoff band, and the three Depends flags tell which of these inputs the cutoff
 * depends on.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    public interface ICutoffFrequencyCalculationStrategy
    {
        bool AreCutoffFrequenciesAvailable { get; }

        /// <summary>
        /// There are two views of the choice: discrete values as plain doubles, or continuous
        /// ranges that carry their unit.
        /// </summary>
        IEnumerable<double> GetAvailableCutoffFrequencies();
        IEnumerable<ValueAndUnit<Range<double>>> GetAvailableCutoffFrequencyRanges();
        void OnActualSampleRateChanged(double sampleRate);
        void OnSampleClockTimebaseRateChanged(double sampleClockTimebaseRate);

        void OnRequestedSampleRateChanged(double sampleRate);
        void OnRequestedSampleClockTimebaseRateChanged(double sampleClockTimebaseRate);
        void OnFilterCutoffBandChanged(ValueAndUnit<Range<double>> cutoffBand);
        void Initialize(LowpassFilterModel filterModel);
        void BestEffortUpdateCutoffFrequency(Double cutoffFrequency);

        bool CutoffFrequencyDependsOnTimebaseRate { get; }
        bool CutoffFrequencyDependsOnSampleRate { get; }
        bool CutoffFrequencyDependsOnCutoffBand { get; }

        Double GetTimebaseRateForCutoffFrequency(Double cutoffFrequency);

        void ReceiveConfiguration(Double otherCutoffFrequency);
        void InvalidatePendingActionsForReceiveConfiguration();

        bool IsEquivalentFilter(LowpassFilterModel otherLowpassFilterModel);
    }
}
