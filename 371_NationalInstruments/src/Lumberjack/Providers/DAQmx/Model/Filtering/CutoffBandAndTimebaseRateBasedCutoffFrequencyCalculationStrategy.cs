using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    // This strategy handles filters whose cutoff frequency depends on the timebase, and can also change when the
    // cutoff band changes.
    public sealed class CutoffBandAndTimebaseRateBasedCutoffFrequencyCalculationStrategy :
        TimingBasedCutoffFrequencyCalculationStrategy
    {
        /// <summary>
        /// Dictionary from cutoff band to timebase multiplier.
        /// </summary>
        private readonly
            Dictionary<ValueAndUnit<Range<double>>, double> _cutoffBandToTimebaseMultiplierLookup;

        /// <summary>
        /// Available timebase rates.
        /// </summary>
        private readonly List<double> _availableTimebaseRates = new List<double>();

        /// <summary>
        /// Gets whether cutoff frequencies are available on the strategy.
        /// </summary>
        public override bool AreCutoffFrequenciesAvailable
        {
            get
            {
                // While the band is invalid, the lookup indexers below would throw, so callers
                // check this before asking for frequencies.
                return !LowpassFilterModel.IsInvalidCutoffBand(FilterModel.CutoffBand);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cutoffBandToTimebaseMultiplierLookup">
        /// Dictionary with the timebase multiplier for each cutoff band range.
        /// </param>
        /// <param name="availableTimebaseRates">Available timebase rates.</param>
        public CutoffBandAndTimebaseRateBasedCutoffFrequencyCalculationStrategy(
            Dictionary<ValueAndUnit<Range<double>>, double> cutoffBandToTimebaseMultiplierLookup,
            IEnumerable<double> availableTimebaseRates)
        {
            // The dictionary is kept by reference, so later changes by the caller show up here;
            // the rates are copied into a private list.
            _cutoffBandToTimebaseMultiplierLookup = cutoffBandToTimebaseMultiplierLookup;
            _availableTimebaseRates.AddRange(availableTimebaseRates);
        }

        /// <summary>
        /// Gets the sample clock timebase rate.
        /// </summary>
        protected override double TimingRate
        {
            get
            {
                return FilterModel.SampleClockTimebaseRate;
            }
        }

        /// <summary>
        /// Gets the available cutoff frequencies.
        /// </summary>
        /// <returns>The available cutoff frequencies.</returns>
        public override IEnumerable<double> GetAvailableCutoffFrequencies()
        {
            // Based on the selected cutoff band, we look up the multiplier and apply it to each available
            // timebase.
            double cutoffBandRateMultiplier = _cutoffBandToTimebaseMultiplierLookup[FilterModel.CutoffBand];
            // One frequency per available timebase rate, in the same order; for example rates of
            // 10 MHz and 20 MHz with a multiplier of 0.001 give 10 kHz and 20 kHz.
            var cutoffFrequencies = new List<double>();
            foreach (var timebaseRate in _availableTimebaseRates)
            {
                var cuttoffFrequency = timebaseRate * cutoffBandRateMultiplier;
                cutoffFrequencies.Add(cuttoffFrequency);
            }

            return cutoffFrequencies;
        }

        /// <summary>
        /// Gets the available cutoff frequency ranges.
        /// </summary>
        /// <returns>The available cutoff frequency ranges.</returns>
        public override IEnumerable<ValueAndUnit<Range<double>>> GetAvailableCutoffFrequencyRanges()
        {
            // Returns a copy of the keys, so callers cannot change the lookup through it.
            return _cutoffBandToTimebaseMultiplierLookup.Keys.ToList();
        }

        /// <summary>
        /// Called when the sample clock timebase rate changes.
        /// </summary>
        /// <param name="sampleClockTimebaseRate">New sample clock timebase rate.</param>
        public override void OnSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
            // Only the timebase drives the cutoff frequency here, so the sample rate notifications
            // keep the base no-op behaviour.
            OnTimingRateChanged(sampleClockTimebaseRate);
        }

        /// <summary>
        /// Called when the cutoff band changes.
        /// </summary>
        /// <param name="cutoffBand">New cutoff band.</param>
        public override void OnFilterCutoffBandChanged(ValueAndUnit<Range<double>> cutoffBand)
        {
            // The band has already changed on the model, so this reads the new band's multiplier
            // together with the current timebase rate.
            var newCutoffFrequency = GetNewCutoffFrequency();

            // Update the cutoff frequency accordingly.
            FilterModel.UpdateCutoffFrequency(newCutoffFrequency);
        }

        /// <summary>
        /// Gets the value indicating whether the cutoff frequency depends on the timebase rate.
        /// </summary>
        public override bool CutoffFrequencyDependsOnTimebaseRate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the cutoff frequency depends on the cutoff band.
        /// </summary>
        public override bool CutoffFrequencyDependsOnCutoffBand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the timebase rate for the given cutoff frequency.
        /// </summary>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        /// <returns>Timebase rate.</returns>
        public override double GetTimebaseRateForCutoffFrequency(double cutoffFrequency)
        {
            var cutoffBand = FilterModel.CutoffBand;
            // Throws KeyNotFoundException if the model's band is not one of the lookup keys.
            var multiplier = _cutoffBandToTimebaseMultiplierLookup[cutoffBand];
            // Inverse of GetCutoffFrequencyForTimebaseRate: a cutoff of 20 kHz with a multiplier
            // of 0.001 needs a 20 MHz timebase.
            return cutoffFrequency / multiplier;
        }

        /// <summary>
        /// Called when the requested sample clock timebase rate changes.
        /// </summary>
        /// <param name="sampleClockTimebaseRate">New requested timebase rate.</param>
        public override void OnRequestedSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
            double cutoffFrequency = GetCutoffFrequencyForTimebaseRate(sampleClockTimebaseRate);
            FilterModel.UpdateCutoffFrequency(cutoffFrequency);
        }

        /// <summary>
        /// Gets the new cutoff frequency based on the current timebase rate on the filter model.
        /// </summary>
        /// <returns>The new cutoff frequency.</returns>
        protected override double GetNewCutoffFrequency()
        {
            return GetCutoffFrequencyForTimebaseRate(TimingRate);
        }

        /// <summary>
        /// Gets the cutoff frequency for the given timebase rate.
        /// </summary>
        /// <param name="sampleClockTimebaseRate">Sample clock timebase rate.</param>
        /// <returns>Cutoff frequency.</returns>
        private double GetCutoffFrequencyForTimebaseRate(double sampleClockTimebaseRate)
        {
            // An invalid rate returns NaN before the lookup, so an invalid rate never throws, even
            // when the band is missing from the lookup.
            if (TimingModel.IsInvalidTimingRate(sampleClockTimebaseRate))
            {
                // Cutoff frequency should be NaN in this case.
                return double.NaN;
            }

            var cutoffBand = FilterModel.CutoffBand;
            var multiplier = _cutoffBandToTimebaseMultiplierLookup[cutoffBand];

            // For example, a 10 MHz timebase with a multiplier of 0.001 gives a 10 kHz cutoff.
            return sampleClockTimebaseRate * multiplier;
        }

        /// <summary>
        /// Receives the other cutoff frequency and updates the model accordingly.
        /// </summary>
        /// <param name="otherCutoffFrequency">The other cutoff frequency.</param>
        public override void ReceiveConfiguration(double otherCutoffFrequency)
        {
            // Only the band is matched to the other filter; the cutoff frequency is set to NaN and
            // not copied.
            FilterModel.CutoffBand = GetBestSuitedCutoffBandForDesiredCutoffFrequency(otherCutoffFrequency);
            FilterModel.UpdateCutoffFrequency(double.NaN);
        }

        /// <summary>
        /// Gets the best suited cutoff band for the given desired cutoff frequency.
        /// </summary>
        /// <param name="desiredCutoffFrequency">Desired cutoff frequency.</param>
        /// <returns>The best suited cutoff band.</returns>
        private ValueAndUnit<Range<double>> GetBestSuitedCutoffBandForDesiredCutoffFrequency(
            double desiredCutoffFrequency)
        {
            if (LowpassFilterModel.IsInvalidFrequency(desiredCutoffFrequency))
            {
                return FilterModel.DefaultCutoffBand;
            }

            // SingleOrDefault throws if two bands both contain the frequency, so the bands must
            // not overlap, including at shared edges, since both ends count as inside.
            var cutoffBand = _cutoffBandToTimebaseMultiplierLookup
                .Keys
                .Where(
                    x => x.Value.Maximum >= desiredCutoffFrequency
                        && x.Value.Minimum <= desiredCutoffFrequency)
                .SingleOrDefault();
            if (cutoffBand != null)
            {
                return cutoffBand;
            }

            // A frequency outside every band falls back to the default band, as an invalid
            // frequency does.
            return FilterModel.DefaultCutoffBand;
        }

        /// <summary>
        /// Gets whether the given filter model is equivalent to the filter model on the strategy.
        /// </summary>
        /// <param name="otherLowpassFilterModel">The other lowpass filter model.</param>
        /// <returns>True if the other filter model is equivalent, and false if it doesn't.</returns>
        public override bool IsEquivalentFilter(LowpassFilterModel otherLowpassFilterModel)
        {
            // If the cutoff bands match, it is the best we can do to determine whether the filter is the same.
            return (FilterModel.CutoffBand.Value.Maximum == otherLowpassFilterModel.CutoffBand.Value.Maximum)
                && (FilterModel.CutoffBand.Value.Minimum == otherLowpassFilterModel.CutoffBand.Value.Minimum)
                && (FilterModel.CutoffBand.Unit == otherLowpassFilterModel.CutoffBand.Unit);
        }
    }

    [Export(typeof(ICutoffFrequencyCalculationStrategyProvider))]
    internal sealed class CutoffBandAndTimebaseRateBasedCutoffFrequencyCalculationStrategyProvider :
        ICutoffFrequencyCalculationStrategyProvider
    {
        /// <summary>
        /// Creates a new cutoff frequency calculation strategy.
        /// </summary>
        /// <param name="info">Create info (unused).</param>
        /// <param name="datasheet">Datasheet.</param>
        /// <param name="filter">Filter (unused).</param>
        /// <returns>A new cutoff frequency calculation strategy.</returns>
        public ICutoffFrequencyCalculationStrategy Create(
            IElementCreateInfo info,
            IAnalogFilterCapabilities datasheet,
            Filter filter)
        {
            // Multipliers are paired with bands by position, so both datasheet lists must be in
            // the same order and there must be at least as many multipliers as bands.
            var multipliers = datasheet.ButterworthSampleClockTimebaseMultipliers;
            var flattenedCutoffBandRanges = datasheet.ButterworthCutOffFrequencyRanges;
            var cutoffbandRanges = Input.RangeInputModel.UnflattenRanges(
                flattenedCutoffBandRanges,
                Unit.Hertz);

            var cutoffBandToTimebaseMultiplierDictionary = new Dictionary<ValueAndUnit<Range<double>>, double>();
            int i = 0;
            
            foreach (var cutoffBandRange in cutoffbandRanges)
            {
                // Add throws if two unflattened ranges are equal as keys.
                cutoffBandToTimebaseMultiplierDictionary.Add(cutoffBandRange, multipliers.ElementAt(i));
                i++;
            }

            // The cast holds because IsSupported rejects datasheets that are not
            // IAnalogInputDatasheet.
            var availableTimebaseRates = ((IAnalogInputDatasheet)datasheet).SupportedTimebaseRates;

            return new CutoffBandAndTimebaseRateBasedCutoffFrequencyCalculationStrategy(
                cutoffBandToTimebaseMultiplierDictionary,
                availableTimebaseRates);
        }

        /// <summary>
        /// Gets whether the strategy is supported for the given filter and datasheet.
        /// </summary>
        /// <param name="datasheet">The datasheet.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// True if supported, and false if not.
        /// </returns>
        public bool IsSupported(IAnalogFilterCapabilities datasheet, Filter filter)
        {
            // The supported timebase rates come from the analog input datasheet.
            if (datasheet as IAnalogInputDatasheet == null)
            {
                return false;
            }

            // With no ranges there would be no bands to look up, so the strategy is not offered.
            return filter == Filter.Butterworth
                && datasheet.ButterworthFilterCutoffFrequencyDependsOnTimebase
                && !datasheet.ButterworthCutOffFrequencyRanges.IsEmpty();
        }
    }
}
