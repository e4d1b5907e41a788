using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the namespace rename of 295's obsolete external code namespace schema.
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Moves the elements and attributes of an XML namespace into another namespace (their local names kept) in a file
    /// saved before the version; the file's prefix declarations of the old namespace name the new one. When something
    /// moved and the new namespace's version is given, the new namespace is reported as added.
    /// </summary>
    public class NamespaceRenameMutation : IXmlMutation
    {
        private readonly XNamespace _oldNamespace;
        private readonly XNamespace _newNamespace;
        private readonly Version _newNamespaceVersion;

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="oldNamespace">The namespace in older files.</param>
        /// <param name="newNamespace">The namespace now.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        /// <param name="newNamespaceVersion">The version of the new namespace that a renamed file holds.</param>
        public NamespaceRenameMutation(string oldNamespace, string newNamespace, Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion)
        {
            _oldNamespace = XNamespace.Get(oldNamespace);
            _newNamespace = XNamespace.Get(newNamespace);
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
            _newNamespaceVersion = newNamespaceVersion;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var moved = false;
            foreach (var element in rootElement.DescendantsAndSelf())
            {
                if (element.Name.Namespace == _oldNamespace)
                {
                    element.Name = _newNamespace + element.Name.LocalName;
                    moved = true;
                }
                foreach (var attribute in element.Attributes().ToList())
                {
                    if (attribute.IsNamespaceDeclaration && attribute.Value == _oldNamespace.NamespaceName)
                    {
                        attribute.Value = _newNamespace.NamespaceName;
                    }
                    else if (attribute.Name.Namespace == _oldNamespace)
                    {
                        attribute.Remove();
                        element.SetAttributeValue(_newNamespace + attribute.Name.LocalName, attribute.Value);
                        moved = true;
                    }
                }
            }
            if (moved && _newNamespaceVersion != null)
            {
                addedNamespaces = new Dictionary<string, Version> { { _newNamespace.NamespaceName, _newNamespaceVersion } };
            }
            return moved;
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
