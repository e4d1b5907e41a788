/*
 * Moves the AccessoryIdentifier attribute from inside each DAQmx input or output channel adapter
 * onto the adapter element itself. For every InputChannelAdapter and OutputChannelAdapter anywhere
 * under the root, the first descendant carrying the attribute supplies the value. The adapter's
 * own attribute is set to that value, replacing any it already had, and the original attribute is
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class AccessoryIdentifierChannelAdapterMutation : ForwardMutation
    {
        private const string DAQmxNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public AccessoryIdentifierChannelAdapterMutation() : base("7.0.0f0", new System.DateTime(2019, 6, 25))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;

            XName analogInputAdapterXName = XName.Get("InputChannelAdapter", DAQmxNamespace);
            XName analogOutputAdapterXName = XName.Get("OutputChannelAdapter", DAQmxNamespace);
            var channelAdapters = rootElement.Descendants(analogInputAdapterXName).Concat(rootElement.Descendants(analogOutputAdapterXName));

            foreach (var adapter in channelAdapters)
            {
                // Only the first matching descendant in document order is used; any further
                // descendants with an AccessoryIdentifier keep theirs, and the adapter itself is
                // not a descendant, so its own attribute never counts.
                var channel = adapter.Descendants()
                    .FirstOrDefault(e => e.Attribute("AccessoryIdentifier") != null);
                if (channel != null)
                {
                    var attribute = channel.Attribute("AccessoryIdentifier");
                    adapter.SetAttributeValue("AccessoryIdentifier", attribute.Value);
                    attribute.Remove();
                    mutated = true;
                }
            }

            // True only if at least one adapter had a descendant to take the value from.
            return mutated;
        }
    }
}
