using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the attribute rename of the namespace schemas, on the elements of one name
// (362's FrontPanelNamespaceSchema; 309's and 351's schemas name it too).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames an attribute of every element of a name, in files older than the mutation's version.
    /// </summary>
    public class AttributeRenameMutation : IXmlMutation
    {
        private readonly XName _elementName;
        private readonly XName _oldAttributeName;
        private readonly XName _newAttributeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRenameMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is renamed.</param>
        /// <param name="oldAttributeName">The attribute's old name.</param>
        /// <param name="newAttributeName">The attribute's new name.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public AttributeRenameMutation(XName elementName, XName oldAttributeName, XName newAttributeName, Version version, DateTime dateAdded)
        {
            _elementName = elementName;
            _oldAttributeName = oldAttributeName;
            _newAttributeName = newAttributeName;
            Version = version;
            DateAdded = dateAdded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRenameMutation"/> class with the mutation's attributes
        /// (390's component schema marks its renames as breaking older readers).
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is renamed.</param>
        /// <param name="oldAttributeName">The attribute's old name.</param>
        /// <param name="newAttributeName">The attribute's new name.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public AttributeRenameMutation(XName elementName, XName oldAttributeName, XName newAttributeName, Version version, DateTime dateAdded, MutationAttributes attributes)
            : this(elementName, oldAttributeName, newAttributeName, version, dateAdded)
        {
            _attributes = attributes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeRenameMutation"/> class with the mutation's attributes and
        /// the version of the namespace that older readers can't read past (the attribute stays in its element's
        /// namespace, so no namespace is added to the file).
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is renamed.</param>
        /// <param name="oldAttributeName">The attribute's old name.</param>
        /// <param name="newAttributeName">The attribute's new name.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        /// <param name="breaksBackwardVersion">The version that older readers can't read.</param>
        public AttributeRenameMutation(XName elementName, XName oldAttributeName, XName newAttributeName, Version version, DateTime dateAdded, MutationAttributes attributes, Version breaksBackwardVersion)
            : this(elementName, oldAttributeName, newAttributeName, version, dateAdded, attributes)
        {
        }

        private readonly MutationAttributes _attributes = MutationAttributes.Forward;

        /// <inheritdoc />
        public MutationAttributes Attributes => _attributes;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var elements = rootElement.DescendantsAndSelf()
                .Where(element => element.Name == _elementName && element.Attribute(_oldAttributeName) != null)
                .ToList();
            foreach (var element in elements)
            {
                var attribute = element.Attribute(_oldAttributeName);
                attribute.Remove();
                element.SetAttributeValue(_newAttributeName, attribute.Value);
            }
            return elements.Count > 0;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only.
            addedNamespaces = null;
            return false;
        }
    }
}
