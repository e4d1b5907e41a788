using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the attribute value rewrite of the namespace schemas (309's MocCommon schema;
// 235's and 390's name it too).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Rewrites the value of an attribute on every element of a name, in files older than the mutation's version.
    /// </summary>
    public class AttributeValueForwardMutation : IXmlMutation
    {
        private readonly XName _elementName;
        private readonly XName _attributeName;
        private readonly Func<string, string> _mutateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueForwardMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is rewritten.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="mutateValue">Gives the new value of the attribute from its old value.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public AttributeValueForwardMutation(XName elementName, XName attributeName, Func<string, string> mutateValue, string version, DateTime dateAdded)
        {
            _elementName = elementName;
            _attributeName = attributeName;
            _mutateValue = mutateValue;
            Version = version.Parse();
            DateAdded = dateAdded;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;
            foreach (var attribute in rootElement.DescendantsAndSelf()
                .Where(element => element.Name == _elementName)
                .Select(element => element.Attribute(_attributeName))
                .Where(attribute => attribute != null))
            {
                string value = _mutateValue(attribute.Value);
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    mutated = true;
                }
            }
            return mutated;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only: the old value is not known.
            addedNamespaces = null;
            return false;
        }
    }
}
