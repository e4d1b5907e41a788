using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it; only VirtualInstrumentNamespaceSchema names it): the rename of an enum type whose
// values a property of an element saves.
namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Renames the enum type in the saved value of a property: an enum property value is saved as "[EnumTypeName]Value",
    /// so in files older than the mutation's version the attribute's "[oldName]" tag becomes "[newName]" on every element
    /// of a name.
    /// </summary>
    internal class EnumUsedAsPropertyValueRenameMutation : IXmlMutation
    {
        private readonly XName _elementName;
        private readonly XName _attributeName;
        private readonly string _oldTag;
        private readonly string _newTag;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumUsedAsPropertyValueRenameMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements whose property value is rewritten.</param>
        /// <param name="attributeName">The attribute the property is saved in.</param>
        /// <param name="oldEnumName">The enum type's name in older files.</param>
        /// <param name="newEnumName">The enum type's name now.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public EnumUsedAsPropertyValueRenameMutation(XName elementName, XName attributeName, string oldEnumName, string newEnumName, Version version, DateTime dateAdded)
        {
            _elementName = elementName;
            _attributeName = attributeName;
            _oldTag = "[" + oldEnumName + "]";
            _newTag = "[" + newEnumName + "]";
            Version = version;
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
            var attributes = rootElement.DescendantsAndSelf()
                .Where(element => element.Name == _elementName)
                .Select(element => element.Attribute(_attributeName))
                .Where(attribute => attribute != null && attribute.Value.StartsWith(_oldTag, StringComparison.Ordinal))
                .ToList();
            attributes.ForEach(attribute => attribute.Value = _newTag + attribute.Value.Substring(_oldTag.Length));
            return attributes.Count > 0;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only, as the schema's other steps.
            addedNamespaces = null;
            return false;
        }
    }
}
