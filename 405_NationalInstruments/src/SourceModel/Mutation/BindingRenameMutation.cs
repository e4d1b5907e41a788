using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

// Written new from its callers (the component schemas of 259 and 390 rename a binding keyword of the envoys they save):
// a rename of one keyword in the "Bindings" attribute (a comma-separated list) of the elements of one name.
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames a binding keyword of every element of a name, in files older than the mutation's version.
    /// </summary>
    public class BindingRenameMutation : IXmlMutation
    {
        private const string BindingsAttributeName = "Bindings";
        private readonly XName _elementName;
        private readonly string _oldBinding;
        private readonly string _newBinding;

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingRenameMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements whose keyword is renamed.</param>
        /// <param name="oldBinding">The keyword's old name.</param>
        /// <param name="newBinding">The keyword's new name.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public BindingRenameMutation(XName elementName, string oldBinding, string newBinding, Version version, DateTime dateAdded)
        {
            _elementName = elementName;
            _oldBinding = oldBinding;
            _newBinding = newBinding;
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
            var changed = false;
            foreach (var element in rootElement.DescendantsAndSelf().Where(element => element.Name == _elementName).ToList())
            {
                var attribute = element.Attribute(BindingsAttributeName);
                if (attribute == null)
                {
                    continue;
                }
                var bindings = attribute.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(keyword => keyword.Trim()).ToList();
                if (!bindings.Contains(_oldBinding))
                {
                    continue;
                }
                var renamed = bindings.Select(keyword => keyword == _oldBinding ? _newBinding : keyword).Distinct().ToList();
                attribute.Value = string.Join(",", renamed);
                changed = true;
            }
            return changed;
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
