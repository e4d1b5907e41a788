using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Provides the base implementation for a DAQmx measurement that uses a range.
    /// </summary>
    public abstract class RangeInputModel : InputModel
    {
        /// <summary>
        /// Converts a collection of range endpoints to a collection of range types for the channel creation.
        /// </summary>
        /// <param name="flattenedRangeList">The contiguous range endpoints.</param>
        /// <param name="unit">The unit for the range.</param>
        /// <returns>The list of range types.</returns>
        internal static IList<ValueAndUnit<Range<double>>> UnflattenRanges(IEnumerable<double> flattenedRangeList, Unit unit)
        {
            var ranges = flattenedRangeList.ToList();
            var convertedRanges = new List<ValueAndUnit<Range<double>>>();
            // The flat list is read as consecutive minimum and maximum pairs. For example, {-10,
            // 10, -1, 1} gives [-10,10] and [-1,1]. An odd count throws on the last index.
            for (int i = 0; i < ranges.Count; i += 2)
            {
                convertedRanges.Add(new ValueAndUnit<Range<double>>(new Range<double>(ranges[i], ranges[i + 1]), unit));
            }

            return convertedRanges;
        }

        internal static Range<double> UnflattenSingleRange(IEnumerable<double> flattenedRangeList)
        {
            // Only the first two values are read, and any more are ignored. Fewer than two values
            // throws.
            return new Range<double>(flattenedRangeList.ElementAt(0), flattenedRangeList.ElementAt(1));
        }

        /// <summary>
        /// A change to the terminal configuration means MetadataItems has to be rebuilt, because it
        /// exposes that property.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[] {TerminalConfigurationName};

        /// <summary>
        /// Name of the electrical units property.
        /// </summary>
        public const string ElectricalUnitsName = nameof(ElectricalUnits);

        /// <summary>
        /// Name of the active auto range property.
        /// </summary>       
        public const string ActiveAutoRangeName = nameof(ActiveAutoRange);

        /// <summary>
        /// Name of the electrical range property.
        /// </summary>
        public const string ElectricalRangeName = "ElectricalRange";

        /// <summary>
        /// Name of the terminal configuration property.
        /// </summary>
        public const string TerminalConfigurationName = nameof(TerminalConfiguration);

        /// <summary>
        /// This cast assumes the base mediator always implements the range mediator interface. If
        /// it does not, accessing this property throws InvalidCastException.
        /// </summary>
        internal new NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.IRangeConfigurationMediator ConfigurationMediator =>
            (NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.IRangeConfigurationMediator) base.ConfigurationMediator;

        /// <summary>
        /// Gets the default electrical units.
        /// </summary>
        public abstract Unit DefaultElectricalUnits { get; }

        /// <summary>
        /// Gets the unit converter used to convert between units.
        /// </summary>
        public abstract IUnitConverter ElectricalUnitConverter { get; }

        /// <summary>
        /// Gets the list of supported electrical ranges.
        /// </summary>
        public abstract IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges { get; }

        /// <summary>
        /// A static range that represents an automatically chosen range.
        /// </summary>
        public static ValueAndUnit<Range<double>> AutoChoiceRange => new ValueAndUnit<Range<double>>(new Range<double>(0, 0), Unit.None);

        /// <summary>
        /// Gets or sets the electrical units for this channel.
        /// </summary>
        public Unit ElectricalUnits
        {
            get => ImmediateValueOrDefault<Unit>(ElectricalUnitsSymbol);
            set => SetOrReplaceImmediateValue(ElectricalUnitsSymbol, value);
        }
        public static readonly PropertySymbol ElectricalUnitsSymbol = ExposePropertySymbol<NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.RangeInputModel>(ElectricalUnitsName, Unit.None);

        /// <summary>
        /// Gets a value indicating whether we should use hardware range or auto range.
        /// </summary>
        public bool UseHardwareRange => !ElectricalRange.Equals(AutoChoiceRange);

        /// <summary>
        /// Gets the automatically chosen electrical range, if this channel is set to auto range.
        /// </summary>
        public ValueAndUnit<Range<double>> ActiveAutoRange
        {
            get => ImmediateValueOrDefault<ValueAndUnit<Range<double>>>(ActiveAutoRangeSymbol);
            set => SetOrReplaceImmediateValue(ActiveAutoRangeSymbol, value);
        }
        /// <summary>
        /// This property is not persisted, because it reflects the hardware's runtime choice. Its
        /// default is null until the task reports a range.
        /// </summary>
        public static readonly PropertySymbol ActiveAutoRangeSymbol = ExposeNonPersistedPropertySymbol<NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.RangeInputModel>(ActiveAutoRangeName, null);

        /// <summary>
        /// Gets or sets the electrical range to use if we should not auto range.
        /// </summary>
        public ValueAndUnit<Range<double>> ElectricalRange
        {
            get => ImmediateValueOrDefault<ValueAndUnit<Range<double>>>(ElectricalRangeSymbol);
            set => SetOrReplaceImmediateValue(ElectricalRangeSymbol, value);
        }
        /// <summary>
        /// New channels default to auto range until InitializeDefaults assigns a concrete range.
        /// </summary>
        public static readonly PropertySymbol ElectricalRangeSymbol = ExposePropertySymbol<NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.RangeInputModel>(ElectricalRangeName, AutoChoiceRange);
        
        /// <summary>
        /// Converts the electrical units to the DAQmx pre-scaled unit type.
        /// </summary>
        internal static readonly DriverValueConverter<Unit, UnitsPreScaled> UnitConverter = new DriverValueConverter<Unit, UnitsPreScaled>(
            new System.Collections.Generic.Dictionary<Unit, UnitsPreScaled>
            {
                { Unit.Volts, UnitsPreScaled.Volts },
                { Unit.Amps, UnitsPreScaled.Amps },
                { Unit.DegreesFahrenheit, UnitsPreScaled.DegreesF },
                { Unit.DegreesCelsius, UnitsPreScaled.DegreesC },
                { Unit.DegreesRankine, UnitsPreScaled.DegreesR },
                { Unit.Kelvin, UnitsPreScaled.Kelvins },
                { Unit.Strain, UnitsPreScaled.Strain },
                { Unit.Ohms, UnitsPreScaled.Ohms },
                { Unit.Hertz, UnitsPreScaled.Hertz },
                { Unit.Seconds, UnitsPreScaled.Seconds },
                { Unit.Meters, UnitsPreScaled.Meters },
                { Unit.Inches, UnitsPreScaled.Inches },
                { Unit.AngleDegrees, UnitsPreScaled.Degrees },
                { Unit.Radians, UnitsPreScaled.Radians },
                { Unit.Ticks, UnitsPreScaled.Ticks },
                { Unit.RevolutionsPerMinute, UnitsPreScaled.RPM },
                { Unit.RadiansPerSecond, UnitsPreScaled.RadiansPerSecond },
                { Unit.DegreesPerSecond, UnitsPreScaled.DegreesPerSecond },
                { Unit.Gravity, UnitsPreScaled.G },
                { Unit.MetersPerSecondSquared, UnitsPreScaled.MetersPerSecondSquared },
                { Unit.InchesPerSecondSquared, UnitsPreScaled.InchesPerSecondSquared },
                { Unit.MetersPerSecond, UnitsPreScaled.MetersPerSecond },
                { Unit.InchesPerSecond, UnitsPreScaled.InchesPerSecond },
                { Unit.Pascals, UnitsPreScaled.Pascals },
                { Unit.Newtons, UnitsPreScaled.Newtons },
                { Unit.Pounds, UnitsPreScaled.Pounds },
                { Unit.KilogramForce, UnitsPreScaled.KilogramForce },
                { Unit.PoundsPerSquareInch, UnitsPreScaled.PoundsPerSquareInch },
                { Unit.Bar, UnitsPreScaled.Bar },
                { Unit.NewtonMeter, UnitsPreScaled.NewtonMeters },
                { Unit.OunceInch, UnitsPreScaled.InchOunces },
                { Unit.PoundInch, UnitsPreScaled.InchPounds },
                { Unit.PoundFoot, UnitsPreScaled.FootPounds },
                { Unit.VoltsOverVolts, UnitsPreScaled.VoltsPerVolt },
                { Unit.MillivoltsPerVolt, UnitsPreScaled.MillivoltsPerVolt },
                { Unit.Coulombs, UnitsPreScaled.Coulombs },
                { Unit.Picocoulombs, UnitsPreScaled.PicoCoulombs },
                { Unit.FromTeds, UnitsPreScaled.FromTeds }
            });

        /// <summary>
        /// Gets or sets the terminal configuration for this channel.
        /// </summary>
        public TerminalConfiguration TerminalConfiguration
        {
            get => ImmediateValueOrDefault<TerminalConfiguration>(TerminalConfigurationSymbol);
            set => SetOrReplaceImmediateValue(TerminalConfigurationSymbol, value);
        }
        public static readonly PropertySymbol TerminalConfigurationSymbol = ExposePropertySymbol<NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.RangeInputModel>(TerminalConfigurationName, TerminalConfiguration.Rse);

        /// <summary>
        /// Gets the default terminal configuration.
        /// </summary>
        public abstract TerminalConfiguration DefaultTerminalConfiguration { get; }

        /// <summary>
        /// Gets the list of supported terminal modes.
        /// </summary>
        public abstract IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations { get; }

        internal override void InitializeDefaults()
        {
            // The range is set before the units. Derived overrides of InitializeElectricalRange
            // therefore must not depend on ElectricalUnits holding its default yet.
            InitializeElectricalRange();
            ElectricalUnits = DefaultElectricalUnits;
            // The default terminal mode is kept when it is supported, or when the supported list
            // is empty. Otherwise the first supported mode is used.
            TerminalConfiguration = SupportedTerminalConfigurations.Contains(DefaultTerminalConfiguration) || !SupportedTerminalConfigurations.Any()
                ? DefaultTerminalConfiguration
                : SupportedTerminalConfigurations.First();
        }

        internal Range<double> GetMaximumElectricalRange()
        {
            // Every supported range is converted to the current electrical units before the widest
            // one is chosen, so ranges declared in different units are compared on the same scale.
            return SupportedElectricalRanges.Select(ConvertToElectricalUnit).ToList().MaxByOrDefault(range => range.Value.Maximum - range.Value.Minimum).Value;
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            // Channels that are not range based are ignored, and this channel's range stays as it
            // is.
            if (otherInputModel is RangeInputModel rangeInputModel)
            {
                if (rangeInputModel.UseHardwareRange)
                {
                    var copiedRange = rangeInputModel.ElectricalRange;
                    // A candidate must have the same unit and contain both ends of the copied
                    // range. Ranges in other units are not converted here.
                    var rangesWithSameUnit = SupportedElectricalRanges.Where(
                        r => (copiedRange.Unit == r.Unit) && r.Value.Contains(copiedRange.Value.Minimum) && r.Value.Contains(copiedRange.Value.Maximum)).ToList();
                    if (rangesWithSameUnit.Any())
                    {
                        ElectricalRange = FindBestFitRange(rangesWithSameUnit, copiedRange);
                    }
                    else
                    {
                        // To account for range unit change between old and new driver (old driver was "none" so a bit ambiguous)
                        ElectricalRange = new ValueAndUnit<Range<double>>(GetMaximumElectricalRange(), ElectricalUnits);
                    }
                }
                else
                {
                    // The source channel is on auto range, so this channel also stores the auto
                    // range marker rather than a concrete range.
                    ElectricalRange = AutoChoiceRange;
                }
            }
        }

        // List can never be empty (also checked outside of this method)
        private ValueAndUnit<Range<double>> FindBestFitRange(IEnumerable<ValueAndUnit<Range<double>>> rangeOptions, ValueAndUnit<Range<double>> copiedRange)
        {
            double copiedRangeSpan = copiedRange.Value.Maximum - copiedRange.Value.Minimum;
            // The score is copied span divided by candidate span, so the narrowest candidate that
            // still holds the copied range scores highest. For example, copying [-2,2] with
            // candidates [-5,5] and [-10,10] gives scores 0.4 and 0.2, so [-5,5] is chosen. A
            // zero-width candidate divides by zero and gives infinity or NaN.
            return rangeOptions.MaxByOrDefault(r => copiedRangeSpan / (r.Value.Maximum - r.Value.Minimum));
        }

        /// <summary>
        /// Converts the given range to the electrical units of this channel.
        /// </summary>
        /// <param name="range">The range to convert.</param>
        /// <returns>The range expressed in the electrical units.</returns>
        protected virtual ValueAndUnit<Range<double>> ConvertToElectricalUnit(ValueAndUnit<Range<double>> range)
        {
            return new ValueAndUnit<Range<double>>(
                new Range<double>(ElectricalUnitConverter.Convert(range.Unit, ElectricalUnits, range.Value.Minimum),
                    ElectricalUnitConverter.Convert(range.Unit, ElectricalUnits, range.Value.Maximum)),
                ElectricalUnits);
        }

        protected virtual void InitializeElectricalRange()
        {
            // The widest supported range becomes the initial range, so a new channel starts on a
            // hardware range instead of auto range. When there are no supported ranges, this
            // stores the default value.
            ElectricalRange = SupportedElectricalRanges.MaxByOrDefault(range => range.Value.Maximum - range.Value.Minimum);
        }

        protected virtual void UpdateElectricalRangeFromTask(double rangeMinimum, double rangeMaximum)
        {
            // Reverse then LastOrDefault yields the first supported range, in declared order, that
            // covers both reported limits. For example, with ranges [-1,1], [-5,5], [-10,10] and a
            // reported range of -3 to 4, the result is [-5,5]. If the list is declared from narrow
            // to wide, that is the narrowest covering range.
            var activeRange = SupportedElectricalRanges.Reverse().LastOrDefault(r => r.Value.Maximum >= rangeMaximum && r.Value.Minimum <= rangeMinimum);
            // When no supported range covers the reported limits, the last declared range is used
            // instead. This step throws if SupportedElectricalRanges is empty.
            if (activeRange is null)
            {
                activeRange = SupportedElectricalRanges.Last();
            }

            // This only records the range the hardware picked. It is excluded from reconfiguration
            // further down, so setting it does not rebuild the task.
            ActiveAutoRange = activeRange;
        }

        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        public override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>
        {
            MetadataItem.FromPropertySymbol(this, TerminalConfigurationSymbol),
        };

        public override bool ShouldModelPropertyChangeCauseReconfiguration(string propertyName)
        {
            // Reporting the active auto range must not trigger reconfiguration. Otherwise each
            // update from the task would reconfigure the task that produced it.
            if (propertyName == nameof(ActiveAutoRange))
            {
                return false;
            }

            return base.ShouldModelPropertyChangeCauseReconfiguration(propertyName);
        }
    }
}
