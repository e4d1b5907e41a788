/*
 * Adds an AppliedValueFullName attribute to the analog or digital output channel inside each
 * OutputChannelAdapter element. The value is "[string]" followed by the Alias from the adapter's
 * OutputChannelOutputInfo element. The method returns true when at least one adapter holds such a
 * channel.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    [System.ComponentModel.Composition.Export(typeof(ForwardMutation))]
    public class OutputWrittenValueMutation : ForwardMutation
    {
        private readonly XName _outputChannelAdapterXName =
            XName.Get("OutputChannelAdapter", "http://www.ni.com/FlexLogger/DAQmx");

        private readonly XName _analogOutputChannelXName =
            XName.Get("AnalogOutputChannel", "http://www.ni.com/FlexLogger/DAQmx");

        private readonly XName _digitalOutputChannelXName =
            XName.Get("DigitalOutputChannel", "http://www.ni.com/FlexLogger/DAQmx");

        private readonly XName _writtenOutputChannelXName =
            XName.Get("OutputChannelOutputInfo", "http://www.ni.com/FlexLogger/DAQmx");

        public OutputWrittenValueMutation()
            : base("8.4.0f0", new DateTime(2020, 11, 17))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;

            foreach (var channelAdapterElement in rootElement.Descendants(_outputChannelAdapterXName).ToList())
            {
                // An analog channel is preferred; the digital one is looked up only when there is
                // no analog one. SingleOrDefault throws if an adapter holds more than one channel
                // of the kind being searched for.
                var channelElement = channelAdapterElement.Descendants(_analogOutputChannelXName).SingleOrDefault()
                    ?? channelAdapterElement.Descendants(_digitalOutputChannelXName).SingleOrDefault();

                if (channelElement != null)
                {
                    mutated = true;
                    // Single requires exactly one OutputChannelOutputInfo under the adapter, and
                    // the Alias attribute must be present, or the lookup throws.
                    var channelAlias = channelAdapterElement.Descendants(_writtenOutputChannelXName)
                        .Single().Attribute(XName.Get("Alias")).Value;
                    // For an alias of "AO0" the written value is "[string]AO0". An existing
                    // attribute of that name is overwritten.
                    channelElement.SetAttributeValue(XName.Get("AppliedValueFullName"),
                        $"[string]{channelAlias}");
                }
            }

            return mutated;
        }
    }
}
