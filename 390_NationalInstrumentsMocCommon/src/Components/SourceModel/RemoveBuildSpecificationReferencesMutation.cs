/*
 * For project files only, as decided by MutationHelpers.IsProjectFile, deletes the parent element
 * of every BuildSpecificationReferenceDefinition in the GComponent namespace. The result is true
 * when at least one parent was removed. The constructor fixes the mutation's version and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class RemoveBuildSpecificationReferencesMutation : ForwardMutation
    {
        public RemoveBuildSpecificationReferencesMutation() : base("7.0.0d1", new DateTime(2019, 04, 22)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return result;
            }

            var buildSpecificationReferenceDefinitionsName = XName.Get("BuildSpecificationReferenceDefinition", "http://www.ni.com/GComponent.xsd");
            // The list is taken up front because removing elements while lazily enumerating
            // Descendants would disturb the iteration.
            var buildSpecificationReferenceDefinitions = rootElement.Descendants(buildSpecificationReferenceDefinitionsName).ToList();
            foreach (var buildSpecificationReferenceDefinition in buildSpecificationReferenceDefinitions)
            {
                var parentBuildSpecificationReferences = buildSpecificationReferenceDefinition.Parent;
                // A parent that has already been removed is detached and has no Parent, so it is
                // skipped. A definition sitting directly under the root is also left in place,
                // because the root has no parent.
                if (parentBuildSpecificationReferences?.Parent != null)
                {
                    // The whole parent container is removed, taking along any sibling definitions;
                    // later definitions under an already removed parent are skipped.
                    parentBuildSpecificationReferences.Remove();
                    result = true;
                }
            }

            return result;
        }
    }
}
