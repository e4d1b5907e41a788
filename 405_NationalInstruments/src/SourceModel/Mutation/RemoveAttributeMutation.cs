using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the attribute removal of the namespace schemas, on the elements of one name
// (362's FrontPanelNamespaceSchema; 309's, 351's, 299's, 341's and others' schemas name it too).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Removes an attribute from every element of a name, in files older than the mutation's version.
    /// </summary>
    public class RemoveAttributeMutation : IXmlMutation
    {
        private readonly XName _elementName;
        private readonly XName _attributeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveAttributeMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is removed.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public RemoveAttributeMutation(XName elementName, XName attributeName, Version version, DateTime dateAdded)
        {
            _elementName = elementName;
            _attributeName = attributeName;
            Version = version;
            DateAdded = dateAdded;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveAttributeMutation"/> class with the version as text.
        /// </summary>
        /// <param name="elementName">The name of the elements whose attribute is removed.</param>
        /// <param name="attributeName">The attribute.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public RemoveAttributeMutation(XName elementName, XName attributeName, string version, DateTime dateAdded)
            : this(elementName, attributeName, version.Parse(), dateAdded)
        {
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
                .Where(attribute => attribute != null)
                .ToList();
            attributes.ForEach(attribute => attribute.Remove());
            return attributes.Count > 0;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only: the removed value is gone.
            addedNamespaces = null;
            return false;
        }
    }
}
