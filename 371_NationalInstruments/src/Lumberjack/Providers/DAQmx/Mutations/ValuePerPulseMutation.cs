using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    /// <summary>
    /// Mutation for changes to DAQmx model for revision 7.0
    /// </summary>
    public class ValuePerPulseMutation : ForwardMutation
    {
        /// <summary>
        /// Two separate renames are wrapped here so that both attributes move under this mutation's
        /// version and date.
        /// </summary>
        private IXmlMutation _valueMutation;
        private IXmlMutation _unitMutation;

        /// <summary>
        /// Initializes a <see cref="ValuePerPulseMutation"/>
        /// </summary>
        public ValuePerPulseMutation() : base("7.0.0d1", new DateTime(2019, 4, 9))
        {
            // Attribute rename mutation DistancePerPulse --> ValuePerPulse
            _valueMutation = new AttributeRenameMutation(
                XName.Get("DistancePerPulseScalePropertyModel", "http://www.ni.com/FlexLogger/DAQmx"),
                XName.Get("DistancePerPulse"),
                XName.Get("ValuePerPulse"),
                Version,
                DateAdded,
                MutationAttributes.KeepOldIfValueEqualsDefault);

            // Attribute rename mutation DistancePerPulseUnit --> ValuePerPulseUnit
            _unitMutation = new AttributeRenameMutation(
               XName.Get("DistancePerPulseScalePropertyModel", "http://www.ni.com/FlexLogger/DAQmx"),
               XName.Get("DistancePerPulseUnit"),
               XName.Get("ValuePerPulseUnit"),
                Version,
                DateAdded,
                MutationAttributes.KeepOldIfValueEqualsDefault);
        }

        /// <summary>
        /// Applies the mutation to move attribute values from the DistancePerPulse attributes to the ValuePerPulse attributes.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">A dictionary containing any xml namespaces added to the XML.</param>
        /// <returns>True, if a mutation occurs.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var mutated = false;
            addedNamespaces = null;

            // Any namespaces reported by the inner renames are discarded, and the result always
            // reports none.
            mutated |= _valueMutation.MutateForward(ref rootElement, out var innerNamespaces);
            // A non-short-circuit OR ensures the second rename runs even when the first one
            // already changed something.
            mutated |= _unitMutation.MutateForward(ref rootElement, out innerNamespaces);

            return mutated;
        }
    }
}
