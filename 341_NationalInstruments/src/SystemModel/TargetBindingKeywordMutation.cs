using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Xso mutation to add MoCTarget to the Envoy Target binding for SystemModelTargetModels.
    /// </summary>
    sealed class TargetBindingKeywordMutation : ForwardMutation
    {
        /// <summary>
        /// Envoy attribute.
        /// </summary>
        private const string BindingAttribute = "Bindings";

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetBindingKeywordMutation" /> class.
        /// </summary>
        /// <param name="version">The associated version string.</param>
        /// <param name="dateAdded">The date this mutation was added to this version of the model.</param>
        public TargetBindingKeywordMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }


        /// <summary>
        /// Perform the forward version of this mutation.
        /// </summary>
        /// <param name="rootElement">The element on which to perform the mutation.</param>
        /// <param name="addedNamespaces">A list of namespaces that were added.</param>
        /// <returns>True if the XSO was mutated, otherwise false.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Set only when an envoy's bindings actually gain the new keyword, so files that are
            // already converted report no change.
            bool modified = false;
            addedNamespaces = null;

            // don't do RSM files
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // we're looking for an envoy
            XName elementName = XName.Get("NameScopingEnvoy", "http://www.ni.com/PlatformFramework");
            // Every matching envoy in the document is visited, not just the first one.
            foreach (var envoyElement in rootElement.Descendants(elementName))
            {
                var bindingAttribute = envoyElement.Attribute(BindingAttribute);

                if (bindingAttribute != null)
                {
                    var bindingValueRaw = bindingAttribute.Value;
                    // This is a plain substring test on the raw attribute, so any binding value
                    // containing this text qualifies.
                    if (bindingValueRaw.Contains("SystemDiagramTargetModel"))
                    {
                        // Bindings are a comma-separated list, and each entry is compared whole,
                        // with no trimming of spaces.
                        var bindingValues = new List<string>(bindingValueRaw.Split(','));
                        // The duplicate check makes the mutation idempotent, so running it twice
                        // adds MoCTarget only once.
                        if (!bindingValues.Contains("MoCTarget"))
                        {
                            bindingValues.Add("MoCTarget");
                            // The keyword is appended to the end, and the existing entries keep
                            // their order.
                            envoyElement.SetAttributeValue(BindingAttribute, string.Join(",", bindingValues.ToArray()));
                            modified = true;
                        }
                    }
                }
            }

            return modified;
        }
    }
}
