/*
 * For every input channel model in the document, removes the UseHardwareRange attribute from the
 * channel's single sensor model. Unless that attribute was true, it also resets the
 * ElectricalRange attribute of the channel's single input model to the tagged default "0, 0,
 * None". Channels are recognised by model type through the ParsedElementFactory from the
 * composition host, not by element name. The method returns true when any attribute was removed or
 * any range was reset.
 */
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class RemoveUseHardwareRangeMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;

        public RemoveUseHardwareRangeMutation(ICompositionHost host)
            : base("6.2.0d0", new DateTime(2018, 6, 15))
        {
            _host = host;
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutationWasDone = false;

            var parsedElementFactory = _host.GetSharedExportedValue<ParsedElementFactory>();
            var inputChannels = MutationHelpers.ElementsOfType(
                rootElement.Descendants(),
                typeof(InputChannelModel),
                parsedElementFactory);
            foreach (var inputChannel in inputChannels)
            {
                // Single throws unless the channel has exactly one sensor model.
                var sensorModel = MutationHelpers.ElementsOfType(
                    inputChannel.Descendants(),
                    typeof(SensorModel),
                    parsedElementFactory).Single();

                // A sensor without the attribute counts as false, so its channel's range is reset.
                bool isHardwareRange = false;
                var oldAttribute = sensorModel.Attribute(XName.Get("UseHardwareRange"));
                if (oldAttribute != null)
                {
                    string value;
                    MutationHelpers.ParseTagString(oldAttribute.Value, "bool", out value);
                    // Boolean.Parse accepts only true or false, ignoring case and surrounding
                    // whitespace. It throws FormatException for other text and
                    // ArgumentNullException for null.
                    isHardwareRange = Boolean.Parse(value);
                    oldAttribute.Remove();
                    mutationWasDone = true;
                }

                // A channel that used the hardware range keeps its stored ElectricalRange.
                if (isHardwareRange)
                {
                    continue;
                }

                // This matches the broader InputModel type and again requires exactly one match.
                var analogInput = MutationHelpers.ElementsOfType(
                    inputChannel.Descendants(),
                    typeof(InputModel),
                    parsedElementFactory).Single();
                var electricalRangeAttribute = analogInput.Attribute(XName.Get("ElectricalRange"));
                if (electricalRangeAttribute != null)
                {
                    // Data only logs don't have `electricalRangeAttribute`
                    electricalRangeAttribute.SetValue("[ValueAndUnit:Range:double]0, 0, None");
                    mutationWasDone = true;
                }
            }

            return mutationWasDone;
        }
    }
}
