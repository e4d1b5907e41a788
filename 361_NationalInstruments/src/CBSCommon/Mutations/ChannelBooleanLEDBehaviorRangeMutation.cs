/*
 * Moves each LEDBehavior attribute on ChannelLED elements below the root into a
 * BooleanRangeBehavior attribute, swapping the LedBehaviorState type tag for
 * BooleanRangeBehaviorState, and reports whether any element changed.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.CBSCommon.Mutations
{
    /// <summary>
    /// This mutation is used to replace the old LedBehaviorState with BooleanRangeBehaviorState.
    /// </summary>
    public class ChannelBooleanLEDBehaviorRangeMutation : ForwardMutation
    {
        public ChannelBooleanLEDBehaviorRangeMutation() : base("5.2.0f0", new DateTime(2017, 9, 8))
        {
        }
        private static readonly string _parsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        private static readonly XName _ledModelXName = XName.Get("ChannelLED", _parsableNamespaceName);

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;
            // Descendants skips the root element itself, so a root that is a ChannelLED is left as
            // it is.
            foreach (var channelLED in rootElement.Descendants(_ledModelXName))
            {
                var ledBehaviorAttribute = channelLED.Attribute(XName.Get("LEDBehavior"));
                if (ledBehaviorAttribute != null)
                {
                    // Every occurrence of the tag is swapped and the rest of the text is kept, so
                    // "[LedBehaviorState]x" becomes "[BooleanRangeBehaviorState]x"; an existing
                    // BooleanRangeBehavior value is overwritten.
                    channelLED.SetAttributeValue("BooleanRangeBehavior", ledBehaviorAttribute.Value.Replace("[LedBehaviorState]", "[BooleanRangeBehaviorState]"));
                    ledBehaviorAttribute.Remove();
                    mutated = true;
                }
            }
            return mutated;
        }
    }
}
