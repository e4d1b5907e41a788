using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

// Written new (no part declares it; only VirtualInstrumentNamespaceSchema names it): a property added to an element
// with the value older files meant.
namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Adds an attribute with a given saved value to every element of a name that lacks it, in files older than the
    /// mutation's version (the value older files meant for a property they could not save).
    /// </summary>
    internal class AddAttributeForwardMutation : ForwardMutation
    {
        private readonly XName _elementName;
        private readonly XName _attributeName;
        private readonly string _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddAttributeForwardMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements the attribute is added to.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="value">Its saved value (for a property, with its type tag, such as "[EnumTypeName]Value").</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public AddAttributeForwardMutation(XName elementName, XName attributeName, string value, string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
            _elementName = elementName;
            _attributeName = attributeName;
            _value = value;
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var elements = rootElement.DescendantsAndSelf()
                .Where(element => element.Name == _elementName && element.Attribute(_attributeName) == null)
                .ToList();
            elements.ForEach(element => element.SetAttributeValue(_attributeName, _value));
            return elements.Count > 0;
        }
    }
}
