using System;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Removes an attribute that the elements of a type no longer have, from a file saved before the version.
    /// </summary>
    public class RemoveAttributeFromElementsOfTypeMutation : ElementsOfTypeMutation
    {
        private readonly XName _attributeName;

        /// <summary>
        /// Creates the forward mutation.
        /// </summary>
        /// <param name="elementType">The type of the elements whose attribute is removed.</param>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        public RemoveAttributeFromElementsOfTypeMutation(Type elementType, ICompositionHost host, XName attributeName, Version version, DateTime dateAdded)
            : this(elementType, host, attributeName, version, dateAdded, MutationAttributes.Forward)
        {
        }

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="elementType">The type of the elements whose attribute is removed.</param>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public RemoveAttributeFromElementsOfTypeMutation(Type elementType, ICompositionHost host, XName attributeName, Version version, DateTime dateAdded, MutationAttributes attributes)
            : base(elementType, host, version, dateAdded, attributes)
        {
            _attributeName = attributeName;
        }

        /// <inheritdoc />
        protected override bool MutateElement(XElement element)
        {
            var attribute = element.Attribute(_attributeName);
            attribute?.Remove();
            return attribute != null;
        }
    }
}
