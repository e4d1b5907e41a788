/*
 * Rewrites the DigitalFilterType attribute on DAQmx counter input channels from the old filter
 * enumeration to the new one. The constructor fixes the five element names to scan: frequency,
 * angular and linear velocity encoder, pulse width and edge counter inputs. MutateForward visits
 * each matching descendant under the root and passes the attribute's current value through
 * DigitalFilterTypeAttributeMapping.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    public class CounterDigitalFilterTypeMutation : ForwardMutation
    {
        /// <summary>
        /// Fully qualified names, so only elements in the DAQmx namespace match.
        /// </summary>
        private readonly List<XName> _counterInputElementNames;
        private readonly string _namespace = "http://www.ni.com/FlexLogger/DAQmx";
        /// <summary>
        /// Unqualified, so it matches the attribute in no namespace.
        /// </summary>
        private readonly XName _attributeName = XName.Get("DigitalFilterType");

        /// <summary>
        /// Initializes a CounterDigitalFilterTypeMutation.
        /// </summary>
        public CounterDigitalFilterTypeMutation() : base("6.4.0d1", new DateTime(2019, 2, 27))
        {
            // Built here rather than in a field initializer, since a field initializer cannot read
            // the instance field _namespace.
            _counterInputElementNames = new List<XName>()
            {
                XName.Get("DAQmxFrequencyInput", _namespace),
                XName.Get("DAQmxAngularVelocityEncoderInput", _namespace),
                XName.Get("DAQmxLinearVelocityEncoderInput", _namespace),
                XName.Get("DAQmxPulseWidthInput", _namespace),
                XName.Get("DAQmxEdgeCounterInput", _namespace)
            };
        }

        /// <summary>
        /// Applies the mutation to the xdocument. This changes the pulse width value for the DigitalFilterType in the counter input channels.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">A dictionary containing any xml namespaces added to the XML.</param>
        /// <returns>True, if a mutation occurs.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var hasMutated = false;

            foreach (var elementName in _counterInputElementNames)
            {
                var elements = rootElement.Descendants(elementName);
                foreach (var element in elements)
                {
                    var filterType = element.Attribute(_attributeName);
                    // Channels without the attribute are left as they are.
                    if (filterType != null)
                    {
                        // DigitalOption.PulseWidth changed to DigitalFilterType.Enabled
                        var oldDigitalFilterType = filterType.Value;
                        var newDigitalFilterType = DigitalFilterTypeAttributeMapping(oldDigitalFilterType);
                        // Only an actual change counts, so a value that already equals its mapped
                        // result, such as "[DigitalFilterType]Disabled", leaves hasMutated
                        // unchanged.
                        if (oldDigitalFilterType != newDigitalFilterType)
                        {
                            hasMutated = true;
                            filterType.Value = newDigitalFilterType;
                        }
                    }
                }
            }
            return hasMutated;
        }

        /// <summary>
        /// Uses a case-sensitive exact match: "[Filter]PulseWidth" becomes
        /// "[DigitalFilterType]Enabled", and every other string becomes
        /// "[DigitalFilterType]Disabled".
        /// </summary>
        private string DigitalFilterTypeAttributeMapping(string oldValue)
        {
            if (oldValue.Equals("[Filter]PulseWidth"))
                return "[DigitalFilterType]Enabled";
            else
                // In new version, DigitalOption.None maps to DigitalFilterType.Disabled
                return "[DigitalFilterType]Disabled";
        }
    }
}
