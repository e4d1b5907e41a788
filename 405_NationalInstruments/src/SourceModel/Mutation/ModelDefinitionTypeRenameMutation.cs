using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames a model definition type where a file names it: a definition whose element moved to another name or namespace
    /// (see <see cref="ElementRenameMutation"/>) is also named by its old keyword ("{namespace}name") in the values that refer
    /// to its type (the envoys of a project, bindings); those values are given the new keyword. Written new: declared in no
    /// part of this generation (309's license definition move uses it beside the element rename).
    /// </summary>
    public class ModelDefinitionTypeRenameMutation : IXmlMutation
    {
        private readonly string _oldKeyword;
        private readonly string _newKeyword;
        private readonly XName _newName;
        private readonly Version _newNamespaceVersion;

        /// <summary>Initializes a new instance of the <see cref="ModelDefinitionTypeRenameMutation"/> class.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="oldName">The old name of the definition's element (its old model definition type).</param>
        /// <param name="newName">The new name.</param>
        /// <param name="version">The version the mutation brings files to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="newNamespaceVersion">The version of the new name's namespace added to the file, or null.</param>
        public ModelDefinitionTypeRenameMutation(ICompositionHost host, XName oldName, XName newName, Version version, DateTime dateAdded, Version newNamespaceVersion)
        {
            Host = host;
            _oldKeyword = new BindingKeyword(oldName.LocalName, oldName.NamespaceName).ToString();
            _newKeyword = new BindingKeyword(newName.LocalName, newName.NamespaceName).ToString();
            _newName = newName;
            Version = version;
            DateAdded = dateAdded;
            _newNamespaceVersion = newNamespaceVersion;
        }

        /// <summary>Gets the composition host.</summary>
        protected ICompositionHost Host { get; }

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
            var attributes = rootElement?.DescendantsAndSelf().Attributes().Where(attribute => attribute.Value == _oldKeyword).ToList() ?? new List<XAttribute>();
            foreach (var attribute in attributes)
            {
                attribute.Value = _newKeyword;
            }
            if (attributes.Count > 0 && _newNamespaceVersion != null)
            {
                addedNamespaces = new Dictionary<string, Version> { { _newName.NamespaceName, _newNamespaceVersion } };
            }
            return attributes.Count > 0;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }
    }
}
