/*
 * Sets an ElectricalUnits attribute on the input model inside every AnalogInputChannel and
 * CounterInputChannel element in the DAQmx namespace. For each channel it finds the one descendant
 * whose local name has the form DAQmx…Input and looks that name up in the defaults table. A table
 * value of null means the unit is copied from the Units attribute of the channel's single
 * StandardUnitModel instead. The method returns true when any channel was updated.
 */
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    public class ElectricalUnitMutation : ForwardMutation
    {
        /// <summary>
        /// The keys are input-model local names. An input type missing from the table makes the
        /// lookup below throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string> _defaultElectricalUnitsForInputModel = new Dictionary<string, string>
        {
            {"DAQmxBridgeInput", "[Unit]MillivoltsPerVolt"},
            {"DAQmxCurrentInput", "[Unit]Amps"},
            {"DAQmxFrequencyInput", "[Unit]Hertz"},
            {"DAQmxIepeInput", "[Unit]Volts"},
            {"DAQmxPulseWidthInput", "[Unit]Seconds"},
            {"DAQmxStrainInput", "[Unit]MillivoltsPerVolt"},
            {"DAQmxVoltageInput", "[Unit]Volts"},
            {"DAQmxThermocoupleInput", null}, // get from measurement concern
            {"DAQmxRtdInput", null}, // get from measurement concern
            {"DAQmxLinearVelocityEncoderInput", null}, // get from measurement concern
            {"DAQmxAngularVelocityEncoderInput", null} // get from measurement concern
        };

        public ElectricalUnitMutation()
            : base("6.0.0d2", new DateTime(2018, 2, 14))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            const string daqmxModelsNamespace = "http://www.ni.com/FlexLogger/DAQmx";
            var mutationWasDone = false;

            // The pattern is anchored at both ends. DAQmxVoltageInput matches and
            // DAQmxVoltageInputModel does not; because \w* may be empty, DAQmxInput also matches.
            var inputModelRegex = new Regex(@"^DAQmx\w*Input$");
            string[] channelNames = { "AnalogInputChannel", "CounterInputChannel" };
            foreach (var channelName in channelNames)
            {
                foreach (var channelElement in rootElement.Descendants(XName.Get(channelName, daqmxModelsNamespace)))
                {
                    // Single throws if a channel has no matching descendant or more than one.
                    var inputModel = channelElement.Descendants().Single(element => inputModelRegex.IsMatch(element.Name.LocalName));
                    var electricalUnits = _defaultElectricalUnitsForInputModel[inputModel.Name.LocalName];
                    if (electricalUnits == null)
                    {
                        // Single throws unless the channel has exactly one StandardUnitModel. If
                        // it has no Units attribute, reading Value throws NullReferenceException.
                        var standardUnitModel = channelElement.Descendants(XName.Get("StandardUnitModel", daqmxModelsNamespace)).Single();
                        electricalUnits = standardUnitModel.Attribute(XName.Get("Units")).Value;
                    }

                    // SetAttributeValue creates the attribute or overwrites an existing one. The
                    // text is written exactly as obtained, with any tag prefix it carries.
                    inputModel.SetAttributeValue("ElectricalUnits", electricalUnits);
                    mutationWasDone = true;
                }
            }

            return mutationWasDone;
        }
    }
}
