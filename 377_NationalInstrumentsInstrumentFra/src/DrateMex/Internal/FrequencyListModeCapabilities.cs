using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.ModularInstruments.Fgen;
using NationalInstruments.ModularInstruments.DrateMex;
using Newtonsoft.Json.Linq;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.Fgen.TerminalConfiguration;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    ///     Holds frequency list mode capabilities of a source.
    /// </summary>
    internal sealed class FrequencyListModeCapabilities : IFrequencyListModeCapabilities
    {
        private readonly IEnumerable<Constraint> _listLengthConstraints;
        private readonly IEnumerable<Constraint> _stepDurationConstraints;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public FrequencyListModeCapabilities(StaticSourceCapabilities owner)
        {
            var frequencyListModeCapabilitiesKey = owner.CreateQualifiedString("Frequency List Mode Capabilities");
            var capabilitiesToken = owner.JsonCapabilities.GetValueForKey<JToken>(frequencyListModeCapabilitiesKey);

            _listLengthConstraints = Constraint.ParseConstraints(capabilitiesToken, "List Length Constraints", Units.None);
            _stepDurationConstraints = Constraint.ParseConstraints(capabilitiesToken, "Step Duration Constraints", Units.Seconds);
        }

        /// <summary>
        ///     Fetches constraints on the list length attribute.
        /// </summary>
        public IAttributeValueConstraints ListLengthConstraints()
        {
            // No load impedance is passed, so the divider types cannot be used for list length.
            // The maximum is taken as the JSON reports it.
            var constraints = GetConstraints(this._listLengthConstraints);
            double maximum = constraints.Range.Maximum;
            double minimum = constraints.Range.Minimum;
            return AttributeValueConstraints.CreateRangeConstraints(
                Units.None,
                minimum,
                maximum);
        }

        /// <summary>
        ///     Fetches constraints on the step duration attribute.
        /// </summary>
        public IAttributeValueConstraints StepDurationConstraints()
        {
            // This assumes a range-type constraint; a range is not required here, unlike in list
            // length.
            return GetConstraints(this._stepDurationConstraints);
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
            // No frequency or filter filtering happens here, so only the first JSON entry is ever
            // used. An empty list throws.
            return matchingConstraints
                    .First().CreateConstraints(gain, outputImpedance, loadImpedance, null, terminalConfiguration, offset);
        }
    }
}
