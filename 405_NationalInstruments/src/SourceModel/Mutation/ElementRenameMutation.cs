using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the element rename of the namespace schemas (318's PanelCommonNamespaceSchema,
// 309's, 351's, 390's; 341's and 362's renames derive from it).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames the elements of a name (its local name, its namespace or both) in a file saved before the version. When
    /// the new name is in another namespace and that namespace's version is given, the namespace is reported as added.
    /// </summary>
    public class ElementRenameMutation : IXmlMutation
    {
        private readonly XName _oldName;
        private readonly XName _newName;
        private readonly Version _newNamespaceVersion;

        /// <summary>
        /// Creates the mutation of a rename within a namespace.
        /// </summary>
        /// <param name="oldName">The name in older files.</param>
        /// <param name="newName">The name now.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public ElementRenameMutation(XName oldName, XName newName, Version version, DateTime dateAdded, MutationAttributes attributes)
            : this(oldName, newName, version, dateAdded, attributes, null)
        {
        }

        /// <summary>
        /// Creates the mutation of a rename that may move the elements to another namespace.
        /// </summary>
        /// <param name="oldName">The name in older files.</param>
        /// <param name="newName">The name now.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        /// <param name="newNamespaceVersion">The version of the new name's namespace that a renamed file holds.</param>
        public ElementRenameMutation(XName oldName, XName newName, Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion)
        {
            _oldName = oldName;
            _newName = newName;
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
            var elements = rootElement.DescendantsAndSelf().Where(element => ShouldRename(element, _oldName)).ToList();
            foreach (var element in elements)
            {
                element.Name = _newName;
            }
            if (elements.Count > 0 && _newNamespaceVersion != null && _newName.Namespace != _oldName.Namespace)
            {
                addedNamespaces = new Dictionary<string, Version> { { _newName.NamespaceName, _newNamespaceVersion } };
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

        /// <summary>
        /// Gets whether an element is renamed: by default every element of the old name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="oldName">The name in older files.</param>
        /// <returns>Whether it is renamed.</returns>
        protected virtual bool ShouldRename(XElement element, XName oldName)
        {
            return element.Name == oldName;
        }
    }
}
