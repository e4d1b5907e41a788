/*
 * Rewrites each ChannelLED element in the project XML so that its LEDBehavior attribute becomes a
 * BooleanRangeBehavior attribute, with the type tag inside the value swapped. MutateForward
 * reports whether any element changed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.CBSCommon.Mutations
{
    /// <summary>
    /// Mutation class for when we changed the behavior to use the [BooleanRangeBehaviorState]
    /// </summary>
    public class ChannelBooleanLEDBehaviorRangeMutation : ForwardMutation
    {
        #region Member Declarations
        static readonly string _parsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        static readonly XName _ledModelXName = XName.Get("ChannelLED", _parsableNamespaceName);
        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChannelBooleanLEDBehaviorRangeMutation()
            :   base("5.2.0f0", new DateTime(2017, 9, 8))
        {
        }

        #endregion

        #region Public Methods.

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            //We need to change Behavior from [LedBehaviorState] to [BooleanRangeBehaviorState]
            addedNamespaces = null;

            var result = false;
            foreach (var channelLEDElement in rootElement.Descendants(_ledModelXName))
            {
                var behavior = channelLEDElement.Attribute(XName.Get("LEDBehavior"));
                if(behavior != null)
                {
                    // Replace only swaps the type tag, so "[LedBehaviorState]X" becomes
                    // "[BooleanRangeBehaviorState]X"; a value without the tag is copied unchanged.
                    channelLEDElement.SetAttributeValue("BooleanRangeBehavior", behavior.Value.Replace( "[LedBehaviorState]", "[BooleanRangeBehaviorState]"));
                    // The old attribute is removed after its value is copied, so a second run
                    // finds no LEDBehavior and returns false.
                    behavior.Remove();
                    result = true;
                }
            }
            // False means no ChannelLED carried LEDBehavior, including when the document has no
            // ChannelLED elements.
            return result;
        }
        #endregion
    }
}
