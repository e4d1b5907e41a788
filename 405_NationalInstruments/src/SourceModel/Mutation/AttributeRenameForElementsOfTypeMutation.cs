using System;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames an attribute of every element of a type in a file saved before the version.
    /// </summary>
    public class AttributeRenameForElementsOfTypeMutation : ElementsOfTypeMutation
    {
        private readonly XName _oldAttributeName;
        private readonly XName _newAttributeName;

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="elementType">The type of the elements whose attribute is renamed.</param>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="oldAttributeName">The attribute's name in older files.</param>
        /// <param name="newAttributeName">Its name now.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public AttributeRenameForElementsOfTypeMutation(Type elementType, ICompositionHost host, XName oldAttributeName, XName newAttributeName, Version version, DateTime dateAdded, MutationAttributes attributes)
            : base(elementType, host, version, dateAdded, attributes)
        {
            _oldAttributeName = oldAttributeName;
            _newAttributeName = newAttributeName;
        }

        /// <inheritdoc />
        protected override bool MutateElement(XElement element)
        {
            var attribute = element.Attribute(_oldAttributeName);
            if (attribute == null)
            {
                return false;
            }
            attribute.Remove();
            element.SetAttributeValue(_newAttributeName, attribute.Value);
            return true;
        }
    }
}
