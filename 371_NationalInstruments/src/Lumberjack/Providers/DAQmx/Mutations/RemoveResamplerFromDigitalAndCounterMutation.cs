using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// This mutation is needed because we now have support for resampling only
    /// in the word waveform channel which is a subclass of AnalogInputChannel.
    /// Resampler doesn't make sense for digital or counter channels.
    /// </summary>
    internal class RemoveResamplerFromDigitalAndCounterMutation : ForwardMutation
    {
        public RemoveResamplerFromDigitalAndCounterMutation()
            : base("6.2.0d5", new DateTime(2018, 8, 17))
        {
        }

        public override bool MutateForward(
            ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            const string resampler = "http://www.ni.com/FlexLogger/DAQmx";

            var resampledChannelXName = XName.Get("ResampledChannelOutputInfo", resampler);
            var analogInputChannelXName = XName.Get("AnalogInputChannel", resampler);

            // ToList takes a snapshot because elements are removed during the loop.
            foreach (var resampledChannelElement in rootElement.Descendants(resampledChannelXName).ToList())
            {
                var parent = resampledChannelElement.Parent;
                // The search is of the parent's whole subtree, so an AnalogInputChannel anywhere
                // under the parent keeps the resampler.
                var codePathElements = parent.Descendants(analogInputChannelXName);
                if (codePathElements.Any())
                {
                    continue;
                }

                resampledChannelElement.Remove();
                mutated = true;
            }

            return mutated;
        }
    }
}
