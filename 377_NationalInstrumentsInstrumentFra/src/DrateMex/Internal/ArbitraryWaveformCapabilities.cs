using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.ModularInstruments.Fgen;
using Newtonsoft.Json.Linq;
using ModularFgenModeType = NationalInstruments.ModularInstruments.DrateMex.DrateMexModeType;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.Fgen.TerminalConfiguration;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    ///     Instantiates an instance of a capability for a static source given a capabilities
    ///     JSON file.
    /// </summary>
    internal sealed class ArbitraryWaveformCapabilities : IArbitraryWaveformModeCapabilities
    {
        /// <summary>
        /// Each list keeps the order of its JSON array; lookups take the first entry that survives
        /// filtering, so earlier entries win.
        /// </summary>
        private readonly IEnumerable<Constraint> _gainConstraints;
        private readonly IEnumerable<Constraint> _offsetConstraints;
        private readonly IEnumerable<Constraint> _sampleRateConstraints;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public ArbitraryWaveformCapabilities(StaticSourceCapabilities owner)
        {
            // The key is qualified by the owner, so this section is read per source rather than
            // globally.
            var arbitraryWaveformCapabilitiesKey = owner.CreateQualifiedString("Arbitrary Waveform Capabilities");
            var capabilitiesToken = owner.JsonCapabilities.GetValueForKey<JToken>(arbitraryWaveformCapabilitiesKey);

            // Gain is unitless; offset and sample rate carry volts and hertz so the ranges they
            // produce report matching metric units.
            _gainConstraints = Constraint.ParseConstraints(capabilitiesToken, "Gain Constraints", Units.None);
            _offsetConstraints = Constraint.ParseConstraints(capabilitiesToken, "Offset Constraints", Units.Volts);
            _sampleRateConstraints = Constraint.ParseConstraints(capabilitiesToken, "Sample Rate Constraints", Units.Hertz);
        }

        /// <summary>
        ///     Fetches constraints on a gain attribute, which are based on channel attributes.
        /// </summary>
        public IAttributeValueConstraints GainConstraints(
            TerminalConfiguration terminalConfiguration,
            double loadImpedance,
            double outputImpedance,
            double offset)
        {
            return GetConstraints(
                this._gainConstraints,
                loadImpedance: loadImpedance,
                outputImpedance: outputImpedance,
                terminalConfiguration: terminalConfiguration,
                offset: offset);
        }

        /// <summary>
        ///     Fetches constraints on an offset attribute, which are based on session attributes.
        /// </summary>
        public IAttributeValueConstraints OffsetConstraints(
            TerminalConfiguration terminalConfiguration,
            double gain,
            double loadImpedance,
            double outputImpedance)
        {
            return GetConstraints(
                this._offsetConstraints,
                gain: gain,
                loadImpedance: loadImpedance,
                outputImpedance: outputImpedance,
                terminalConfiguration: terminalConfiguration);
        }

        /// <summary>
        ///     Fetches constraints on a sample rate attribute, which are based on session attributes.
        /// </summary>
        public IAttributeValueConstraints SampleRateConstraints(bool digitalFilterEnabled)
        {
            // Entries without a "Digital Filter" field match either filter state, so a catch-all
            // entry must come after the filter-specific ones.
            var matchingSampleRateConstraints =
                this._sampleRateConstraints
                    .Where(constraint => constraint.MatchesDigitalFilter(digitalFilterEnabled));

            return GetConstraints(
                matchingSampleRateConstraints);
        }

        /// <summary>
        ///     Gets the first attribute value constraint in the list that fits current configuration
        ///     and generates the range of acceptable values for the attribute given the current
        ///     configuration
        /// </summary>
        private static IAttributeValueConstraints GetConstraints(
                            IEnumerable<Constraint> matchingConstraints,
                            double? gain = null,
                            double? outputImpedance = null,
                            double? loadImpedance = null,
                            TerminalConfiguration? terminalConfiguration = null,
                            double? offset = null)
        {
            // Load impedance is replaced by the owner's real load value before use; this branch
            // casts outputImpedance to double, so a load impedance must always come with an output
            // impedance.
            if (loadImpedance != null)
            {
                loadImpedance = StaticSourceCapabilities.GetRealLoadImpedance((double)loadImpedance, (double)outputImpedance);
            }

            // First() throws when no constraint is configured or none matches, for example a
            // sample rate list whose entries all name the other filter state. Frequency is passed
            // as null, so frequency-based constraint types cannot be served from here.
            return matchingConstraints
                    .First().CreateConstraints(gain, outputImpedance, loadImpedance, null, terminalConfiguration, offset);
        }
    }

    /// <summary>
    ///     Attribute value constraints.
    /// </summary>
    internal sealed class AttributeValueConstraints : IAttributeValueConstraints
    {
        /// <summary>
        /// Instances come only from the two factory methods, so each one has either Range or
        /// DiscreteValues set, and the other stays null.
        /// </summary>
        private AttributeValueConstraints()
        {
        }

        /// <summary>
        ///     Range.
        /// </summary>
        public IRange Range { get; private set; }

        /// <summary>
        ///     Non-overlapping values.
        /// </summary>
        public IEnumerable<double> DiscreteValues { get; private set; }

        /// <summary>
        ///     Creates range constraints using the given range.
        /// </summary>
        public static AttributeValueConstraints CreateRangeConstraints(Units units, params double[] rangeValues)
        {
            var actualUnits = UnitsFactory.CreateMetricUnits(units);

            return new AttributeValueConstraints
            { Range = StaticSourceCapabilities.CreateRange(actualUnits, rangeValues) };
        }

        /// <summary>
        ///     Creates discrete constraints.
        /// </summary>
        public static AttributeValueConstraints CreateDiscreteConstraints(params double[] discreteValues)
        {
            return new AttributeValueConstraints { DiscreteValues = discreteValues };
        }
    }

    /// <summary>
    /// Holds information about constraint value constraint information.
    /// </summary>
    internal sealed class Constraint
    {
        private readonly IRange _frequencyRange;
        private readonly bool? _digitalFilterValue;
        private readonly string _constraintType;
        private readonly JToken _constraintValueJToken;
        private readonly Units _units;

        /// <summary>
        /// Initializes a new instance of the <see cref="Constraint"/> class.
        /// </summary>
        public Constraint(JToken constraintJToken, Units units)
        {
            _units = units;

            // "Frequency Range" and "Digital Filter" are optional selectors. When one is absent,
            // its field stays null and the constraint matches any value.
            var constraintParamsToken = constraintJToken["Frequency Range"];
            if (constraintParamsToken != null)
            {
                var frequencyRange = constraintParamsToken.ToObject<double[]>();
                var rangeUnits = UnitsFactory.CreateMetricUnits(Units.Hertz);
                _frequencyRange = StaticSourceCapabilities.CreateRange(rangeUnits, frequencyRange);
            }

            var digitalFilterToken = constraintJToken["Digital Filter"];
            if (digitalFilterToken != null)
            {
                // Any string other than "Enabled" counts as disabled, including misspellings.
                _digitalFilterValue = digitalFilterToken.ToObject<string>() == "Enabled";
            }

            // "Constraint Type" is required; a missing field throws here. The value is kept raw
            // and is only interpreted when CreateConstraints runs.
            _constraintType = constraintJToken["Constraint Type"].ToObject<string>();
            _constraintValueJToken = constraintJToken["Constraint Value"];
        }

        /// <summary>
        /// Parses the constraints from JSON and returns a list.
        /// </summary>
        public static IEnumerable<Constraint> ParseConstraints(
            JToken capabilitiesToken,
            string constraintsKey,
            Units units)
        {
            if (capabilitiesToken[constraintsKey] == null)
            {
                return Enumerable.Empty<Constraint>();
            }

            // Select is lazy, so a new Constraint is built on every enumeration, and JSON errors
            // surface on first use rather than at load time.
            return capabilitiesToken[constraintsKey]
                .ToObject<IEnumerable<JToken>>()
                .Select(constraintJson => new Constraint(constraintJson, units));
        }

        /// <summary>
        /// Returns whether a supplied frequency would match the constraint for use in constraint selection.
        /// </summary>
        public bool MatchesFrequency(double? frequency)
        {
            // A null frequency against a frequency-bound constraint compares false, so that
            // constraint is skipped.
            return (_frequencyRange == null || frequency >= _frequencyRange.Minimum) &&
                   (_frequencyRange == null || frequency <= _frequencyRange.Maximum);
        }

        /// <summary>
        /// Returns whether a supplied digital filter would match the constraint for use in constraint selection.
        /// </summary>
        public bool MatchesDigitalFilter(bool? digitalFilter)
        {
            if (_digitalFilterValue != null)
            {
                return _digitalFilterValue == digitalFilter;
            }

            return true;
        }

        /// <summary>
        /// Creates driver-compatible constraints using all supplied argument values.
        /// </summary>
        public IAttributeValueConstraints CreateConstraints(double? amplitude, double? outputImpedance, double? loadImpedance, double? frequency, TerminalConfiguration? terminalConfiguration, double? offset)
        {
            // An unrecognised type string returns null; callers that read Range will then throw.
            switch (_constraintType)
            {
                case "Constant Range":
                    return this.CreateConstantRangeConstraints();

                case "Fraction Of Amplitude Range":
                    return CreateFractionOfAmplitudeRangeConstraints(amplitude);

                case "Discrete":
                    return CreateDiscreteConstraints();

                case "Voltage Divider":
                    return CreateVoltageDividerConstraints(outputImpedance, loadImpedance, terminalConfiguration);

                case "Munich Duty Cycle Formula":
                    return CreateMunichDutyCycleConstraints(frequency);

                case "Voltage Divider Including Offset":
                    var innerVoltageDividerConstraints =
                        CreateVoltageDividerConstraints(
                            outputImpedance: outputImpedance,
                            loadImpedance: loadImpedance,
                            terminalConfiguration: terminalConfiguration);

                    if (offset != null)
                    {
                        // The usable span shrinks by twice the offset magnitude while the minimum
                        // is kept. Example: divider max 10 with offset -1.5 gives max 7.
                        var maximum = innerVoltageDividerConstraints.Range.Maximum - (2 * Math.Abs((double)offset));
                        innerVoltageDividerConstraints =
                            AttributeValueConstraints.CreateRangeConstraints(
                                _units,
                                innerVoltageDividerConstraints.Range.Minimum,
                                maximum);
                    }

                    return innerVoltageDividerConstraints;

                case "Voltage Divider Including Amplitude":
                    var redundantVoltageDividerConstraints =
                        CreateVoltageDividerConstraints(
                            outputImpedance: outputImpedance,
                            loadImpedance: loadImpedance,
                            terminalConfiguration: terminalConfiguration);

                    if (amplitude != null)
                    {
                        // The result is a symmetric range. Example: divider max 10 with amplitude
                        // 4 gives offset limits of ±3.
                        var maximum = (redundantVoltageDividerConstraints.Range.Maximum - (double)amplitude) / 2;
                        var minimum = -maximum;
                        redundantVoltageDividerConstraints =
                            AttributeValueConstraints.CreateRangeConstraints(
                                _units,
                                minimum,
                                maximum);
                    }

                    return redundantVoltageDividerConstraints;

                case "Fraction Of Amplitude Range With Voltage Divider Including Amplitude":
                    return this.CreateVoltageDividerConstraintsWithFractionOfAmplitudeRange(
                        amplitude,
                        outputImpedance,
                        loadImpedance,
                        terminalConfiguration);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Calculates a voltage divider where
        /// vin is the max value or the min value of the forwarding constraint,
        /// outputImpedance is the actual value of the output impedance attribute,
        /// loadImpedance is the actual value of the load impedance attribute,
        /// and terminalConfigurationIndex is the index of the actual value of the terminal configuration attribute.
        /// </summary>
        /// <returns>limit calculation in volts.</returns>
        private static double CalculateVoltageDivider(double vin, double outputImpedance, double loadImpedance, TerminalConfiguration terminalConfiguration)
        {
            // Differential output halves the limit relative to single-ended.
            double terminalMultiplier = terminalConfiguration == TerminalConfiguration.SingleEnded ? 1.0 : 0.5;
            // Standard divider. Example: load 50, output 50, vin 10, single-ended gives 5.
            return (loadImpedance / (loadImpedance + outputImpedance)) * vin * terminalMultiplier;
        }

        /// <summary>
        /// Receives & returns fixed range constraints.
        /// </summary>
        /// <returns> The Constant Range Constraints. </returns>
        private IAttributeValueConstraints CreateConstantRangeConstraints()
        {
            var capabilitiesByModel = _constraintValueJToken.ToObject<double[]>();
            return AttributeValueConstraints.CreateRangeConstraints(_units, capabilitiesByModel);
        }

        /// <summary>
        /// Calculates & Returns a range of a percent of an actual attribute value.
        /// </summary>
        /// <returns> The Fraction of Amplitude Range Constraints.</returns>
        private IAttributeValueConstraints CreateFractionOfAmplitudeRangeConstraints(double? amplitude)
        {
            var decimalPercentage = _constraintValueJToken.ToObject<double>();
            // The value is a fraction, not a percent. Example: 0.5 with amplitude 4 gives -2 to 2.
            // Amplitude must be non-null, or .Value throws.
            var minimum = amplitude.Value * -decimalPercentage;
            var maximum = amplitude.Value * decimalPercentage;
            return AttributeValueConstraints.CreateRangeConstraints(_units, minimum, maximum);
        }

        /// <summary>
        /// Calculates & Returns voltage divider 1x & voltage divider 2x.
        /// </summary>
        /// <returns>The Voltage Divider Constraints.</returns>
        private IAttributeValueConstraints CreateVoltageDividerConstraints(double? outputImpedance, double? loadImpedance, TerminalConfiguration? terminalConfiguration)
        {
            // The JSON array holds the maximum first and the minimum second, and both are passed
            // to CreateRange in that order.
            var maxToMinVoltage = _constraintValueJToken.ToObject<double[]>();
            var maximum = CalculateVoltageDivider(maxToMinVoltage[0], outputImpedance.Value, loadImpedance.Value, terminalConfiguration.Value);
            var minimum = CalculateVoltageDivider(maxToMinVoltage[1], outputImpedance.Value, loadImpedance.Value, terminalConfiguration.Value);
            return AttributeValueConstraints.CreateRangeConstraints(_units, maximum, minimum);
        }

        /// <summary>
        /// Calculates 1x & 2x voltage divider. Then, calculates & returns a range of a percent of an actual attribute value.
        /// </summary>
        /// <returns>The Voltage Divider Constraints With Fraction Of Amplitude Range.</returns>
        private IAttributeValueConstraints CreateVoltageDividerConstraintsWithFractionOfAmplitudeRange(double? amplitude, double? outputImpedance, double? loadImpedance, TerminalConfiguration? terminalConfiguration)
        {
            var fraction = _constraintValueJToken.ToObject<double[]>();
            // Only elements 0 and 2 are read. Element 2 is the voltage fed through the divider,
            // and element 0 is the fraction.
            var voltageDividerResult = CalculateVoltageDivider(fraction[2], outputImpedance.Value, loadImpedance.Value, terminalConfiguration.Value);
            var decimalPercentage = fraction[0];
            var preMaximum = amplitude.Value * decimalPercentage;
            // The fraction is used unless amplitude plus twice the offset would pass the divider
            // limit; in that case the headroom is split. Example: fraction 0.5, amplitude 4, limit
            // 6 gives 4+4 > 6, so the maximum is 1.
            var maximum = (amplitude.Value + (2.0 * preMaximum)) > voltageDividerResult ? (voltageDividerResult - amplitude.Value) / 2.0 : preMaximum;
            var minimum = -maximum;
            return AttributeValueConstraints.CreateRangeConstraints(_units, minimum, maximum);
        }

        /// <summary>
        /// Calculates & Returns a range of 2 percentages of an actual attribute value.
        /// </summary>
        /// <returns>The Munich Duty Cycle Constraints.</returns>
        private IAttributeValueConstraints CreateMunichDutyCycleConstraints(double? frequency)
        {
            var secValue = _constraintValueJToken.ToObject<double>();
            var period = 1 / frequency.Value;
            // The value is a minimum time in seconds, and the same margin is kept at both ends.
            // Example: 1e-6 s at 100 kHz gives a period of 1e-5, so the limits are 10% to 90%. A
            // frequency of zero gives a period of infinity and a 0–100 range.
            var minimum = 100 * secValue / period;
            var maximum = 100.0 - minimum;
            return AttributeValueConstraints.CreateRangeConstraints(_units, minimum, maximum);
        }

        /// <summary>
        /// Receives & returns decimal constraints.
        /// </summary>
        /// <returns>Sample rate, Frequency, Burst Count</returns>
        private IAttributeValueConstraints CreateDiscreteConstraints()
        {
            // The discrete list keeps the JSON order and is not deduplicated.
            var capabilitiesByModel = _constraintValueJToken.ToObject<double[]>();
            return AttributeValueConstraints.CreateDiscreteConstraints(capabilitiesByModel);
        }
    }
}
