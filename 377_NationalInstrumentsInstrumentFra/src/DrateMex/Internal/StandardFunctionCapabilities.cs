/*
 * Reads one function's block from the capabilities JSON and parses its frequency range and its
 * amplitude, offset, duty cycle and output buffer constraint lists. Each getter passes the current
 * settings it has into a shared GetConstraints. That method converts the load impedance, drops
 * constraints whose frequency range does not fit, and lets the first remaining constraint compute
 * the allowed range from its constraint type.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.ModularInstruments.Fgen;
using Newtonsoft.Json.Linq;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.Fgen.TerminalConfiguration;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    internal sealed class StandardFunctionCapabilities
    {
        private readonly IEnumerable<Constraint> _amplitudeConstraints;
        private readonly IEnumerable<Constraint> _offsetConstraints;
        private readonly IEnumerable<Constraint> _dutyCycleConstraints;

        /// <summary>
        ///     An empty list in the case of outputs that don't contain this capability.
        /// </summary>
        private readonly IEnumerable<Constraint> _outputBufferConstraints;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public StandardFunctionCapabilities(Function function, StaticSourceCapabilities owner)
        {
            // The function's JSON name is joined with the "Function Capabilities" section to form
            // the qualified key of this function's block.
            string name = StaticSourceCapabilities.JsonKeyForFunction[function];
            var functionCapabilitiesKey = owner.CreateQualifiedString("Function Capabilities", name);
            var capabilitiesToken = owner.JsonCapabilities.GetValueForKey<JToken>(functionCapabilitiesKey);

            // A missing constraint list becomes an empty sequence in ParseConstraints, but
            // "Frequency Range" is read directly, so this key must be present.
            var frequencyRange = capabilitiesToken["Frequency Range"].ToObject<double[]>();
            this.FrequencyRange = StaticSourceCapabilities.CreateRange(UnitsFactory.CreateMetricUnits(Units.Hertz), frequencyRange);
            this._amplitudeConstraints = Constraint.ParseConstraints(capabilitiesToken, "Amplitude Constraints", Units.VoltsPeakToPeak);
            this._offsetConstraints = Constraint.ParseConstraints(capabilitiesToken, "Offset Constraints", Units.Volts);
            this._dutyCycleConstraints = Constraint.ParseConstraints(capabilitiesToken, "Duty Cycle Constraints", Units.Percent);

            if (owner.JsonCapabilities.IsKeyPathValid(functionCapabilitiesKey))
            {
                // Output buffer constraints are parsed only when the function's key path is valid
                // in the JSON.
                this._outputBufferConstraints = Constraint.ParseConstraints(capabilitiesToken, "Output Buffer Constraints", Units.Samples);
            }
        }

        public IRange FrequencyRange { get; private set; }

        public IAttributeValueConstraints GetAmplitudeConstraints(
            TerminalConfiguration terminalConfiguration,
            double loadImpedance,
            double outputImpedance,
            double frequency,
            double offset)
        {
            // The offset matters for "Voltage Divider Including Offset", which lowers the divider
            // maximum by twice the absolute offset: a divider maximum of 10 with an offset of -1
            // gives a maximum of 8.
            var constraints = GetConstraints(
                this._amplitudeConstraints,
                loadImpedance: loadImpedance,
                outputImpedance: outputImpedance,
                frequency: frequency,
                terminalConfiguration: terminalConfiguration,
                offset: offset);
            return constraints;
        }

        public IAttributeValueConstraints GetOffsetConstraints(
            TerminalConfiguration terminalConfiguration,
            double amplitude,
            double loadImpedance,
            double outputImpedance)
        {
            // The amplitude is passed positionally. For "Voltage Divider Including Amplitude" the
            // range is ±(divider maximum - amplitude) / 2: a maximum of 10 with an amplitude of 4
            // gives ±3.
            var constraints = GetConstraints(
                this._offsetConstraints,
                amplitude,
                loadImpedance: loadImpedance,
                outputImpedance: outputImpedance,
                terminalConfiguration: terminalConfiguration);
            return constraints;
        }

        public IAttributeValueConstraints GetDutyCycleConstraints(double frequency)
        {
            // For "Munich Duty Cycle Formula", the minimum is 100 × seconds × frequency and the
            // maximum is 100 minus that: 0.00001 s at 10 kHz gives 10% to 90%.
            var constraints = GetConstraints(
                this._dutyCycleConstraints,
                frequency: frequency);
            return constraints;
        }

        public IAttributeValueConstraints GetOutputBufferConstraints()
        {
            // No inputs are passed, so only constraint types that need none, such as "Constant
            // Range" or "Discrete", can serve here.
            var constraints = GetConstraints(this._outputBufferConstraints);
            return constraints;
        }

        private static IAttributeValueConstraints GetConstraints(
            IEnumerable<Constraint> constraints,
            double? amplitude = null,
            double? outputImpedance = null,
            double? loadImpedance = null,
            TerminalConfiguration? terminalConfiguration = null,
            double? frequency = null,
            double? offset = null)
        {
            if (loadImpedance != null)
            {
                // Whenever a load impedance is given, the output impedance must also be non-null,
                // because it is cast here.
                loadImpedance = StaticSourceCapabilities.GetRealLoadImpedance((double)loadImpedance, (double)outputImpedance);
            }

            // A null frequency makes the lifted comparisons false, so constraints that carry a
            // frequency range are skipped and only those without one remain.
            var filteredList = constraints
                .Where(constraint => constraint.MatchesFrequency(frequency));

            // The JSON order decides which constraint wins: the first match is used, and First
            // throws if none matched.
            return filteredList
                .First().CreateConstraints(amplitude, outputImpedance, loadImpedance, frequency, terminalConfiguration, offset);
        }
    }
}
