using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Removes named source file references bound to the Rcx namespace from project files.
    /// </summary>
    internal class RemoveEnvoysUnderRcxRepositoryMutation : ForwardMutation
    {
        /// <summary>
        /// Constructor for mutations.
        /// </summary>
        /// <param name="nameToRemove">Envoy name to remove</param>
        /// <param name="version">Version this mutation was added in</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public RemoveEnvoysUnderRcxRepositoryMutation(string nameToRemove, string version, DateTime dateAdded) : base(version, dateAdded)
        {
            // A single name is wrapped in a one-element list, so both constructors share the same
            // matching code.
            _namesToRemove = new[] { nameToRemove };
        }

        ///<summary>
        /// Constructor for mutations.
        ///</summary>
        ///<param name="namesToRemove">Envoy names to remove</param>
        ///<param name="version">Version this mutation was added in</param>
        ///<param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public RemoveEnvoysUnderRcxRepositoryMutation(IReadOnlyList<string> namesToRemove, string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
            _namesToRemove = namesToRemove;
        }

        /// <summary>
        /// Names of the Envoys to remove.
        /// </summary>
        private readonly IReadOnlyList<string> _namesToRemove;

        /// <summary>
        /// Mutates the source model forward.
        /// </summary>
        /// <param name="rootElement">Root element to mutate.</param>
        /// <param name="addedNamespaces">Namespaces that were added</param>
        /// <returns>if the source model was changed</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool changedVersion = false;
            XName reference = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // Only project files are changed; any other root is left as it is and reported as
            // unchanged.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // ToList takes a snapshot first, because removing elements while still walking the
            // Descendants query would cut the walk short.
            foreach (XElement reference1 in rootElement.Descendants(reference).ToList())
            {
                XAttribute attribute = reference1.Attribute("Bindings");
                XAttribute nameAttribute = reference1.Attribute("Name");

                // A reference is removed only when it has both attributes, its Name exactly
                // matches a listed name (case-sensitive), and its Bindings text contains the Rcx
                // keyword anywhere.
                if (nameAttribute != null && attribute != null && _namesToRemove.Contains(nameAttribute.Value) &&
                    attribute.Value.Contains("RcxNamespaceKeyword"))
                {
                    reference1.Remove();
                    changedVersion = true;
                }
            }
            return changedVersion;
        }
    }
}
