/*
 * Upgrades project files so that references to the GResource process type and its definition point
 * to their SharedResourceCollection versions. MutateForward visits the root and all of its
 * descendants. For each element it runs three rewrites: source file reference attributes, the
 * Source attribute of Instance elements, and the system diagram process name. It reports whether
 * any of them made a change. Files that are not project files are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    internal class GResourceToSharedResourceCollectionMutation : ForwardMutation
    {
        public GResourceToSharedResourceCollectionMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var madeChanges = false;
            // No namespaces are added, so callers always receive null here.
            addedNamespaces = null;

            if (MutationHelpers.IsProjectFile(rootElement) == false)
            {
                return false;
            }

            // ToArray takes a snapshot first, so rewrites made on the way cannot disturb the
            // enumeration.
            foreach (XElement element in rootElement.DescendantsAndSelf().ToArray())
            {
                // The non-short-circuit |= makes all three rewrites run on every element, even
                // after one of them has already reported a change.
                madeChanges |= MutateSourceFileReferenceUsage(element);
                madeChanges |= MutateInstanceMapping(element);
                madeChanges |= MutateSystemDiagramContent(element);
            }

            return madeChanges;
        }

        private bool MutateSystemDiagramContent(XElement element)
        {
            return MutateProcessNameChangeUtilities.MutateProcessName(
                element,
                "[{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource]Process.GResource",
                "[{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection",
                true);
        }

        private bool MutateInstanceMapping(XElement element)
        {
            var targetCondition = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
            // Only Instance elements in the SystemModelCore namespace are targeted, and only their
            // Source attribute.
            return MutationHelpers.ReplaceAttributeValueIfFullMatch(element, targetCondition, "Source", "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
        }

        private bool MutateSourceFileReferenceUsage(XElement element)
        {
            var madeChanges = false;

            var targetCondition = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // The three Bindings replacements work on substrings and run in order, each on the
            // output of the one before. For example, a Bindings value that contains the old
            // process type, the old definition name and the old Moc assembly name comes out with
            // all three rewritten.
            madeChanges |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, targetCondition, "Bindings", "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
            madeChanges |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, targetCondition, "Bindings", "GResourceDefinition", "SharedResourceCollection");
            madeChanges |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, targetCondition, "Bindings", "NationalInstruments.GResource.Moc", "NationalInstruments.SharedResourceCollection.Moc");
            // ModelDefinitionType gets the same definition name rewrite as Bindings.
            madeChanges |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, targetCondition, "ModelDefinitionType", "GResourceDefinition", "SharedResourceCollection");
            return madeChanges;
        }
    }
}
