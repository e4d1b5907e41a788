using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing
{
    /// <summary>
    /// Base class for <see cref="ChassisSampleTimingModel"/> and <see cref="TopLevelSampleTimingModel"/>
    /// </summary>
    public abstract class BaseSampleTimingModel : TimingModel, IReconfigureCurator
    {
        /// <summary>
        /// Gets the property name for "Value".
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// Gets the property name for "Units".
        /// </summary>
        public const string UnitsName = "Units";

        /// <summary>
        /// Get the symbol for the "Value" property exposed from this <see cref="TimingModel"/> <see cref="TimingModel" />
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<BaseSampleTimingModel>("Value", double.NaN);

        /// <summary>
        /// Get the symbol for the "Units" property exposed from this <see cref="TimingModel" />
        /// </summary>
        public static readonly PropertySymbol UnitsSymbol = ExposePropertySymbol<BaseSampleTimingModel>("Units", Unit.Hertz);

        /// <summary>
        /// Defaults are in hertz; InitializeDefaults always starts a model with Unit.Hertz.
        /// </summary>
        internal const double DefaultDigitalRate = 10.0;
        internal const double DefaultSlowRate = 1.0;
        internal const double DefaultMediumRate = 100.0;
        internal const double DefaultFastRate = 1000.0;
        internal const double DefaultCounterRate = 100.0;

        /// <summary>
        /// 5e-3 Hz is one sample every 200 seconds. Slow, medium, fast and digital have no upper
        /// bound; counter rates stop at 2e7 Hz (20 MHz).
        /// </summary>
        private static readonly double _minimumRate = 5e-3;
        private static readonly double _maximumRate = double.PositiveInfinity;
        private static readonly double _maximumCounterRate = 2e7;

        /// <summary>
        /// Determines the shared range for slow/medium/fast rates
        /// </summary>
        public static readonly Range<double> DefaultRateLimits = new Range<double>(_minimumRate, _maximumRate);

        /// <summary>
        /// Determines the range for the counter rate
        /// </summary>
        public static readonly Range<double> DefaultCounterRateLimits = new Range<double>(_minimumRate, _maximumCounterRate);

        /// <summary>
        /// Gets a list of supported units
        /// A conversion method back to Hertz must be maintained when editing this list
        /// </summary>
        public static readonly IEnumerable<Unit> SupportedUnits = new List<Unit>
        {
            Unit.Hertz,
            Unit.UpdatesPerSecond,
            Unit.KiloUpdatesPerSecond,
            Unit.MegaUpdatesPerSecond,
            Unit.SamplesPerSecond
        };

        /// <summary>
        /// Every level a sample timing model may hold needs an entry here; DefaultLimits and
        /// DefaultRate index by Level and throw KeyNotFoundException otherwise. OnDemand has no
        /// entry.
        /// </summary>
        private static readonly Dictionary<SampleRateLevel, SampleRateInformation> _defaultRateDictionary =
            new Dictionary<SampleRateLevel, SampleRateInformation>
            {
                {SampleRateLevel.Slow, new SampleRateInformation(DefaultSlowRate, DefaultRateLimits)},
                {SampleRateLevel.Medium, new SampleRateInformation(DefaultMediumRate, DefaultRateLimits)},
                {SampleRateLevel.Fast, new SampleRateInformation(DefaultFastRate, DefaultRateLimits)},
                {SampleRateLevel.Counter, new SampleRateInformation(DefaultCounterRate, DefaultCounterRateLimits)},
                {SampleRateLevel.LegacyCounter, new SampleRateInformation(DefaultCounterRate, DefaultCounterRateLimits)},
                {SampleRateLevel.Digital, new SampleRateInformation(DefaultDigitalRate, DefaultRateLimits)}
            };

        private class SampleRateInformation
        {
            public SampleRateInformation(double rate, Range<double> limits)
            {
                Rate = rate;
                Limits = limits;
            }

            public double Rate { get; }

            public Range<double> Limits { get; }
        }
        /// <summary>
        /// Limits are rebuilt from the hertz defaults in the new units, then the current number is
        /// clamped into them. The number itself is not converted, so 100 Hz switched to a
        /// reciprocal unit keeps 100, clamped to the new limits.
        /// </summary>
        internal void UpdateUnits(Unit units)
        {
            Units = units;
            Limits = ConvertRangeFromHertz(DefaultLimits, Units);

            UpdateValue(Value);
        }

        internal void UpdateValue(double desiredValue)
        {
            // Out-of-range values are silently clamped to the nearest bound, never rejected. NaN
            // fails both comparisons and passes through unchanged.
            Value = CoerceValueIntoLimits(desiredValue);
        }

        private Range<double> DefaultLimits => _defaultRateDictionary[Level].Limits;

        private double DefaultRate => _defaultRateDictionary[Level].Rate;

        /// <summary>
        /// Relies on Limits already being in the current Units; call only after Limits has been set
        /// by InitializeDefaults, InitializeModel or UpdateUnits.
        /// </summary>
        private double CoerceValueIntoLimits(double value)
        {
            if (value > Limits.Maximum)
            {
                return Limits.Maximum;
            }

            if (value < Limits.Minimum)
            {
                return Limits.Minimum;
            }

            return value;
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        public double Value
        {
            get { return ImmediateValueOrDefault<double>(ValueSymbol); }
            private set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>
        /// Gets the units
        /// </summary>
        public Unit Units
        {
            get { return ImmediateValueOrDefault<Unit>(UnitsSymbol); }
            private set { SetOrReplaceImmediateValue(UnitsSymbol, value); }
        }
        /// <summary>
        /// Gets the limits
        /// </summary>
        public Range<double> Limits { get; private set; }

        /// <inheritdoc cref="TimingModel.DesiredRate"/>
        public override double DesiredRate => ConvertToHertz(Value, Units);

        /// <summary>
        /// Converts a value in specified units to its hertz equivalent
        /// </summary>
        /// <param name="value">Value in specified units</param>
        /// <param name="units">The starting units for the value</param>
        internal static double ConvertToHertz(double value, Unit units)
        {
            // Only the units in SupportedUnits are accepted; any other unit throws
            // ArgumentException before conversion.
            if (!SupportedUnits.Contains(units))
            {
                throw new ArgumentException("unsupported units");
            }

            return TimeUnitConverter.Instance.Convert(units, Unit.Hertz, value);
        }

        internal static double ConvertFromHertz(double rate, Unit destinationUnits)
        {
            if (!SupportedUnits.Contains(destinationUnits))
            {
                throw new ArgumentException("unsupported destination units");
            }

            return TimeUnitConverter.Instance.Convert(Unit.Hertz, destinationUnits, rate);
        }

        internal static Range<double> ConvertRangeFromHertz(Range<double> range, Unit destinationUnits)
        {
            if (!SupportedUnits.Contains(destinationUnits))
            {
                throw new ArgumentException("unsupported destination units");
            }

            // For units whose base is not hertz the conversion is reciprocal, so a larger rate
            // becomes a smaller number. The converted maximum therefore becomes the new minimum.
            // For example, limits 5e-3 to 2e7 Hz map to 5e-8 to 200 in a reciprocal time unit.
            if (destinationUnits.GetBaseUnits() != Unit.Hertz)
            {
                // reciprocal units conversion flipped the ordering of the maximum and minimum
                return new Range<double>(ConvertFromHertz(range.Maximum, destinationUnits), ConvertFromHertz(range.Minimum, destinationUnits));
            }

            return new Range<double>(ConvertFromHertz(range.Minimum, destinationUnits), ConvertFromHertz(range.Maximum, destinationUnits));
        }

        internal static string FormatRateForDisplay(double rate, Unit units)
        {
            return ConvertFromHertz(rate, units).FormatForDisplayWithUnits(units);
        }

        /// <inheritdoc cref="TimingModel.ForDisplay" />
        public override string ForDisplay => $"{LocalizedStrings.ResourceManager.GetString(Level.ToString(), LocalizedStrings.Culture)} ({Value.FormatForDisplayWithUnits(Units)})";

        /// <summary>
        /// Sets Units before Value and Limits so the three stay consistent; Limits is in hertz here
        /// because Units is Hz.
        /// </summary>
        internal override void InitializeDefaults(SampleRateLevel level)
        {
            base.InitializeDefaults(level);

            Units = Unit.Hertz;
            Value = DefaultRate;
            Limits = DefaultLimits;
        }

        /// <inheritdoc cref="TimingModel.InitializeModel" />
        protected internal override void InitializeModel()
        {
            // Convert ranges to selected unit strings
            Limits = ConvertRangeFromHertz(DefaultLimits, Units);

            base.InitializeModel();
        }

        /// <inheritdoc cref="TimingModel.CopyFrom"/>
        public override void CopyFrom(TimingModel source)
        {
            base.CopyFrom(source);

            // A non-sample source, such as an on-demand model, copies only the base state and
            // leaves Value, Units and Limits as they were.
            if (!(source is BaseSampleTimingModel timingModel))
            {
                return;
            }

            Value = timingModel.Value;
            Units = timingModel.Units;
            Limits = timingModel.Limits;
        }
        /// <summary>
        /// Copies the value and units from another timing model
        /// </summary>
        /// <param name="source">The timing model from which to copy the value and units</param>
        public void CopyValueAndUnitsFrom(TimingModel source)
        {
            if (!(source is BaseSampleTimingModel timingModel))
            {
                return;
            }

            Value = timingModel.Value;
            Units = timingModel.Units;
        }

        internal override void ConfigureTiming(IDaqTask task, double sampleRate)
        {
            // Buffer holds ten seconds of samples, for example 1000 Hz gives 10000 samples. The
            // size is rounded up, so any positive rate gives at least one sample. A NaN rate casts to an
            // unspecified value.
            var bufferSize = (ulong)Math.Ceiling(10 * sampleRate);
            task.SetSampQuantSampMode(AcquisitionType.ContinuousSamples);
            task.SetSampTimingType(SampleTimingType.SampleClock);
            task.SetSampClkRate(sampleRate);
            task.SetSampQuantSampPerChan(bufferSize);
            ((Lumberjack.DAQmx.Internal.DaqTaskProxy)task).Attributes.Timing.AddSampClkTimebaseRateRequest();
        }

        internal override void QueryTiming(IDaqTask task, out double acquiredRate, out double sampleClockTimebaseRate)
        {
            task.GetSampClkRate(out acquiredRate);
            task.GetSampClkTimebaseRate(out sampleClockTimebaseRate);
        }

        /// <inheritdoc cref="IReconfigureCurator"/>
        public virtual void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // Returns without queuing anything when the model is not under a processing element,
            // such as while it is still detached.
            var processingElementModel = GetFirstAncestorOfType<DAQmxProcessingElementModel>();
            if (processingElementModel == null)
            {
                return;
            }

            // we only need to re-configure channels on ancestor level change
            var channels = GetConfiguredInputChannelsFromModules(processingElementModel.Modules);
            context.AddPendingChannelToModifyRange(channels);
        }

        /// <summary>
        /// Gets configured input channels from the given list of modules
        /// </summary>
        /// <param name="modules">List of DAQmxModules</param>
        /// <returns>List of input channels matching this timing model's level</returns>
        protected IEnumerable<InputChannelModel> GetConfiguredInputChannelsFromModules(IList<DAQmxModuleModel> modules)
        {
            // Lazy query: it is evaluated when the context enumerates it, so it sees the modules'
            // state at that time, not at this call.
            var channels = modules
                        .SelectMany(m => m.ChannelSubsystems)
                        .Where(m => m.SampleRateLevel == Level)
                        .SelectMany(m => m.InputChannelAdapters
                            .Where(channel => channel.Configured)
                            .Select(channel => channel.InputChannelModel));

            return channels;
        }

        /// <inheritdoc cref="IReconfigureCurator"/>
        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
            // no-op. We already reconfigure on add/remove in the input channel adapters
        }

        /// <inheritdoc cref="IReconfigureCurator"/>
        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
            // no-op. We already reconfigure on add/remove in the input channel adapters
        }
    }
}
