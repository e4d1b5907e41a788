/*
 * Rewrites the Source attribute of each LegacyCounterInputChannel element. The text after the last
 * slash is lowercased, and the device part before the first slash is kept.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    // Source in DAQmx1 is now just the counter name, while in DAQmx (Classic), it was DeviceName/CounterName (DeviceName isn't lowercase)
    [System.ComponentModel.Composition.Export(typeof(ForwardMutation))]
    internal class LegacyCounterSourceMutation : ForwardMutation
    {
        private readonly XName _legacyCounterChannelName =
            XName.Get("LegacyCounterInputChannel", "http://www.ni.com/FlexLogger/DAQmx");

        public LegacyCounterSourceMutation() : base("8.4.0d0", new DateTime(2020, 10, 21))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool anyMutations = false;
            foreach (var legacyInput in rootElement.Descendants(_legacyCounterChannelName).ToList())
            {
                if (this.TryGetString(legacyInput, "Source", out var source))
                {
                    // Only the first and last slash-separated segments are kept. "Dev1/Ctr0" and
                    // "Dev1/x/Ctr0" both become "Dev1/ctr0", and "Ctr0" with no slash becomes
                    // "ctr0/ctr0".
                    string device = source.Split('/').First();
                    string counterName = source.Split('/').Last().ToLowerInvariant();
                    string updatedSource = device + "/" + counterName;
                    legacyInput.SetAttributeValue(XName.Get("Source"), updatedSource);
                    // A change is reported whenever a Source was read, even if the rewritten value
                    // equals the old one.
                    anyMutations = true;
                }
            }

            return anyMutations;
        }
    }
}
