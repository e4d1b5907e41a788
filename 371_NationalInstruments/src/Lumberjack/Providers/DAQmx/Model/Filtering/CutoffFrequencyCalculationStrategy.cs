using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Base class to get the cutoff frequency of a filter model.
    /// </summary>
    public abstract class CutoffFrequencyCalculationStrategy :
        Internal.ICutoffFrequencyCalculationStrategy
    {
        /// <summary>
        /// Gets the filter model.
        /// </summary>
        protected LowpassFilterModel FilterModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether cutoff frequencies are available on the strategy.
        /// </summary>
        public virtual bool AreCutoffFrequenciesAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the available cutoff frequency ranges.
        /// </summary>
        /// <returns>The available cutoff frequency ranges.</returns>
        public virtual IEnumerable<ValueAndUnit<Range<double>>>
            GetAvailableCutoffFrequencyRanges()
        {
            return Enumerable.Empty<ValueAndUnit<Range<double>>>();
        }

        /// <summary>
        /// Gets the available cutoff frequencies.
        /// </summary>
        /// <returns>The available cutoff frequencies.</returns>
        public abstract IEnumerable<double> GetAvailableCutoffFrequencies();

        /// <summary>
        /// Called when the sample clock timebase rate changes.
        /// </summary>
        /// <param name="sampleClockTimebaseRate">New sample clock timebase rate.</param>
        public virtual void OnSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
        }

        /// <summary>
        /// Called after the actual sample rate changes.
        /// </summary>
        /// <param name="sampleRate">New actual sample rate.</param>
        public virtual void OnActualSampleRateChanged(double sampleRate)
        {
        }

        /// <summary>
        /// Called when the requested sample clock timebase rate changes.
        /// </summary>
        /// <param name="sampleClockTimebaseRate">New requested sample clock timebase rate.</param>
        public virtual void OnRequestedSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
        }

        /// <summary>
        /// Called when the requested sample rate changes.
        /// </summary>
        /// <param name="sampleRate">New requested sample rate.</param>
        public virtual void OnRequestedSampleRateChanged(double sampleRate)
        {
        }

        /// <summary>
        /// Called when the cutoff band changes.
        /// </summary>
        /// <param name="cutoffBand">New cutoff band.</param>
        public virtual void OnFilterCutoffBandChanged(ValueAndUnit<Range<double>> cutoffBand)
        {
        }

        /// <summary>
        /// Initializes the cutoff frequency calculation strategy.
        /// </summary>
        /// <param name="filterModel">Filter model.</param>
        public virtual void Initialize(LowpassFilterModel filterModel)
        {
            // FilterModel stays null until this runs, and every member that reads it throws before
            // then.
            FilterModel = filterModel;
        }

        /// <summary>
        /// Tries to update the cutoff frequency best effort to the given value based on available cutoff
        /// frequencies.
        /// </summary>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        public void BestEffortUpdateCutoffFrequency(double cutoffFrequency)
        {
            // The result is always one of the available frequencies, never the requested value
            // itself unless it is in the list.
            var bestCutoffFrequency = GetNearestFrequencyToDesiredFromAvailable(
                cutoffFrequency);

            FilterModel.UpdateCutoffFrequency(bestCutoffFrequency);
        }

        /// <summary>
        /// Gets the nearest frequency to the desired from the cutoff frequencies on the strategy.
        /// </summary>
        /// <param name="desiredFrequency">The desired frequency.</param>
        /// <returns>The nearest frequency to the desired.</returns>
        protected double GetNearestFrequencyToDesiredFromAvailable(double desiredFrequency)
        {
            // First throws when no frequencies are available. Ties keep the earlier frequency
            // because OrderBy is a stable sort.
            return
                GetAvailableCutoffFrequencies().OrderBy(
                    f => Math.Abs(f - desiredFrequency)).First();
        }

        /// <summary>
        /// Gets the value indicating whether the cutoff frequency depends on the timebase rate.
        /// </summary>
        public virtual bool CutoffFrequencyDependsOnTimebaseRate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the cutoff frequency depends on the sample rate.
        /// </summary>
        public virtual bool CutoffFrequencyDependsOnSampleRate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the cutoff frequency depends on the cutoff band.
        /// </summary>
        public virtual bool CutoffFrequencyDependsOnCutoffBand
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the timebase rate for the given cutoff frequency.
        /// </summary>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        /// <returns>Timebase rate.</returns>
        public virtual double GetTimebaseRateForCutoffFrequency(double cutoffFrequency)
        {
            // should not get to this class
            return double.NaN;
        }

        /// <summary>
        /// Invalidates any pending actions for receiving a configuration.
        /// </summary>
        public virtual void InvalidatePendingActionsForReceiveConfiguration()
        {
            // do nothing
        }

        /// <summary>
        /// Receives the other cutoff frequency and updates the model accordingly.
        /// </summary>
        /// <param name="otherCutoffFrequency">The other cutoff frequency.</param>
        public abstract void ReceiveConfiguration(double otherCutoffFrequency);

        /// <summary>
        /// Gets whether the given filter model is equivalent to the filter model on the strategy.
        /// </summary>
        /// <param name="otherLowpassFilterModel">The other lowpass filter model.</param>
        /// <returns>True if the other filter model is equivalent, and false if it doesn't.</returns>
        public abstract bool IsEquivalentFilter(LowpassFilterModel otherLowpassFilterModel);
    }
}
