/*
 * Models a lowpass filter's cutoff frequency, order and cutoff band as immediate property values,
 * and leaves the question of which cutoff frequencies are possible to a calculation strategy.
 * InitializeModel must run first: it creates the strategy from the first exported provider that
 * supports the datasheet and filter, then hands the strategy this model. Most members use that
 * strategy without a null check. InitializeDefaults then chooses an order, a band and a cutoff.
 * Copying another filter's settings goes through ReceiveConfiguration and
 * UpdateFilterPropertiesFromAnother. The band setter and the rate-change methods pass each new
 * value on to the strategy.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Base model of a lowpass filter: its cutoff frequency, order and cutoff band, with the cutoff
    /// frequencies worked out by the cutoff frequency calculation strategy that supports the device.
    /// </summary>
    public abstract class LowpassFilterModel : FilterModel
    {
        /// <summary>
        /// Defaults to NaN, which IsInvalidFrequency treats as no cutoff chosen.
        /// </summary>
        public static readonly PropertySymbol CutoffFrequencySymbol = UIModel.ExposePropertySymbol<LowpassFilterModel>(
            nameof(CutoffFrequency),
            double.NaN);

        /// <summary>
        /// Defaults to 0, which MetadataItems treats as no order worth showing.
        /// </summary>
        public static readonly PropertySymbol OrderSymbol = UIModel.ExposePropertySymbol<LowpassFilterModel>(
            nameof(Order),
            default(uint));

        /// <summary>
        /// The default band has NaN bounds, so IsInvalidCutoffBand reports it invalid.
        /// </summary>
        public static readonly PropertySymbol CutoffBandSymbol = UIModel.ExposePropertySymbol<LowpassFilterModel>(
            nameof(CutoffBand),
            new ValueAndUnit<Range<double>>(new Range<double>(double.NaN, double.NaN), Unit.Hertz));

        /// <summary>
        /// Set only by InitializeModel, so members that read it need that call to have run.
        /// </summary>
        internal ICutoffFrequencyCalculationStrategy CutoffFrequencyCalculationStrategy { get; private set; }

        public abstract IEnumerable<uint> SupportedOrders { get; }

        public double CutoffFrequency
        {
            get { return ImmediateValueOrDefault<double>(CutoffFrequencySymbol); }
            // Private, so outside callers go through UpdateCutoffFrequency, which records the
            // previous valid value.
            private set { SetOrReplaceImmediateValue(CutoffFrequencySymbol, value); }
        }

        /// <summary>
        /// Gets the last valid cutoff frequency the filter held before the current one.
        /// </summary>
        public double PreviousValidCutoffFrequency { get; private set; } = double.NaN;

        public uint Order
        {
            get { return ImmediateValueOrDefault<uint>(OrderSymbol); }
            set { SetOrReplaceImmediateValue(OrderSymbol, value); }
        }

        public ValueAndUnit<Range<double>> CutoffBand
        {
            get { return ImmediateValueOrDefault<ValueAndUnit<Range<double>>>(CutoffBandSymbol); }
            set
            {
                SetOrReplaceImmediateValue(CutoffBandSymbol, value);
                // The null-conditional call lets a band set before InitializeModel be stored
                // without notifying any strategy.
                CutoffFrequencyCalculationStrategy?.OnFilterCutoffBandChanged(value);
            }
        }

        /// <summary>
        /// Gets the first cutoff band the device lists.
        /// </summary>
        public ValueAndUnit<Range<double>> DefaultCutoffBand => GetAvailableCutoffBands().FirstOrDefault();

        /// <summary>
        /// Gets the sample clock timebase rate last reported to the filter.
        /// </summary>
        public double SampleClockTimebaseRate { get; private set; } = double.NaN;

        public bool AreCutoffFrequenciesAvailable => CutoffFrequencyCalculationStrategy.AreCutoffFrequenciesAvailable;

        public bool CutoffFrequencyDependsOnTimebaseRate => CutoffFrequencyCalculationStrategy.CutoffFrequencyDependsOnTimebaseRate;

        /// <summary>
        /// NaN, infinities, 0 and -5 are invalid, while 1000.0 is valid.
        /// </summary>
        public static bool IsInvalidFrequency(double frequency) => double.IsNaN(frequency) || double.IsInfinity(frequency) || frequency <= 0;

        /// <summary>
        /// A null band counts as invalid; only NaN bounds are checked, so a range such as (10, 5)
        /// passes.
        /// </summary>
        public static bool IsInvalidCutoffBand(ValueAndUnit<Range<double>> cutoffBand) =>
            cutoffBand == null || double.IsNaN(cutoffBand.Value.Minimum) || double.IsNaN(cutoffBand.Value.Maximum);

        public IEnumerable<double> GetAvailableCutoffFrequencies() => CutoffFrequencyCalculationStrategy.GetAvailableCutoffFrequencies();

        /// <summary>
        /// Without a datasheet there are no bands; otherwise the datasheet's Butterworth ranges are
        /// regrouped as hertz ranges.
        /// </summary>
        public IEnumerable<ValueAndUnit<Range<double>>> GetAvailableCutoffBands() =>
            Datasheet == null
                ? Enumerable.Empty<ValueAndUnit<Range<double>>>()
                : Input.RangeInputModel.UnflattenRanges(Datasheet.ButterworthCutOffFrequencyRanges, Unit.Hertz);

        public double GetTimebaseRateForCutoffFrequency(double cutoffFrequency) =>
            CutoffFrequencyCalculationStrategy.GetTimebaseRateForCutoffFrequency(cutoffFrequency);

        /// <summary>
        /// Sets the cutoff frequency, keeping the one it replaces when that one was valid.
        /// </summary>
        public void UpdateCutoffFrequency(double cutoffFrequency)
        {
            var current = CutoffFrequency;
            // Only a valid value is remembered: 1000 then NaN then 500 leaves
            // PreviousValidCutoffFrequency at 1000, not NaN.
            if (!IsInvalidFrequency(current))
            {
                PreviousValidCutoffFrequency = current;
            }

            CutoffFrequency = cutoffFrequency;
        }

        public void OnActualSampleRateChanged(double sampleRate) => CutoffFrequencyCalculationStrategy.OnActualSampleRateChanged(sampleRate);

        public void OnSampleClockTimebaseRateChanged(double sampleClockTimebaseRate)
        {
            // Stored before the strategy is told, so a strategy that reads the model during its
            // callback sees the new rate.
            SampleClockTimebaseRate = sampleClockTimebaseRate;
            CutoffFrequencyCalculationStrategy.OnSampleClockTimebaseRateChanged(sampleClockTimebaseRate);
        }

        public void InvalidatePendingActionsForReceiveConfiguration() =>
            CutoffFrequencyCalculationStrategy.InvalidatePendingActionsForReceiveConfiguration();

        /// <summary>
        /// Copies the order, cutoff band and cutoff frequency of another lowpass filter.
        /// </summary>
        public void UpdateFilterPropertiesFromAnother(LowpassFilterModel other)
        {
            // An order this filter does not support is skipped, and the current order stays.
            if (SupportedOrders.Contains(other.Order))
            {
                Order = other.Order;
            }

            // The band is copied only when this strategy uses bands and the other filter's band
            // has real bounds.
            if (CutoffFrequencyCalculationStrategy.CutoffFrequencyDependsOnCutoffBand && !IsInvalidCutoffBand(other.CutoffBand))
            {
                CutoffBand = other.CutoffBand;
            }

            // The frequency is not assigned directly; the strategy maps it, after the order and
            // band above are already in place.
            CutoffFrequencyCalculationStrategy.ReceiveConfiguration(other.CutoffFrequency);
        }

        public override bool IsEquivalentFilter(FilterModel otherFilterModel)
        {
            var other = otherFilterModel as LowpassFilterModel;
            // The base checks, equal orders and the strategy's verdict must all hold; the static
            // strategy compares cutoffs exactly.
            return base.IsEquivalentFilter(otherFilterModel)
                && Order == other.Order
                && CutoffFrequencyCalculationStrategy.IsEquivalentFilter(other);
        }

        internal override void InitializeModel(IAnalogFilterCapabilities datasheet, ICompositionHost host)
        {
            base.InitializeModel(datasheet, host);
            // The first provider whose IsSupported accepts this datasheet and filter wins; First
            // throws InvalidOperationException if none does.
            CutoffFrequencyCalculationStrategy = host.GetSharedExportedValues<ICutoffFrequencyCalculationStrategyProvider>()
                .First(p => p.IsSupported(datasheet, Filter))
                .Create(new ElementCreateInfo(host), datasheet, Filter);
            // The strategy gets this model so it can read and set the filter's properties.
            CutoffFrequencyCalculationStrategy.Initialize(this);
        }

        internal override void InitializeDefaults()
        {
            // With no supported orders, FirstOrDefault gives 0.
            Order = SupportedOrders.FirstOrDefault();
            // The band is set before the cutoff so the strategy works from the default band.
            if (CutoffFrequencyCalculationStrategy.CutoffFrequencyDependsOnCutoffBand)
            {
                CutoffBand = DefaultCutoffBand;
            }

            if (CutoffFrequencyCalculationStrategy.AreCutoffFrequenciesAvailable)
            {
                // Available cutoffs {100, 1000, 10000} give 10000, which the strategy applies on a
                // best-effort basis.
                CutoffFrequencyCalculationStrategy.BestEffortUpdateCutoffFrequency(GetAvailableCutoffFrequencies().Max());
            }
        }

        internal override void ReceiveConfiguration(FilterModel otherModel)
        {
            // A model that is not a lowpass filter is ignored.
            if (otherModel is LowpassFilterModel other)
            {
                UpdateFilterPropertiesFromAnother(other);
            }
        }

        /// <summary>
        /// Both properties feed MetadataItems, so a change to either changes its items.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange { get; } =
            new[] { nameof(CutoffFrequency), nameof(Order) };

        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var metadataItems = new List<IMetadataItem> { MetadataItem.FromPropertySymbol(this, CutoffFrequencySymbol) };
                // Orders {0} show only the cutoff frequency; orders {2, 4} show both the cutoff
                // and the order.
                if (SupportedOrders.Any(o => o != 0))
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, OrderSymbol));
                }

                return metadataItems;
            }
        }
    }
}
