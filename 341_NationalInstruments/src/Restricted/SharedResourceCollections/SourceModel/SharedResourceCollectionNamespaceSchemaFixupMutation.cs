/*
 * Rewrites project files so that references to the shared resource collection process use the
 * SharedResourceCollection names in place of the older SystemDesigner and GResource ones.
 * MutateForward visits every element and applies three rewrites to each: source file reference
 * bindings and model definition type, the Source attribute of Instance mappings, and the system
 * diagram process name. Each rewrite reports whether it changed the element, and the results are
 * ORed, so the method returns true if any element changed. Files that are not project files come
 * back untouched with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Mutates data where GResourceDefinition targets updated to SharedResourceCollection.
    /// </summary>
    internal class SharedResourceCollectionNamespaceSchemaFixupMutation : ForwardMutation
    {
        public SharedResourceCollectionNamespaceSchemaFixupMutation(string version, DateTime dateAdded) :
            base(version, dateAdded)
        {
        }

        /// <see cref="Mutation.MutateForward(ref XElement, out IDictionary&lt;string, Version&gt;)"/>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var mutated = false;
            // This mutation never adds namespaces, so the out value is always null.
            addedNamespaces = null;

            if (!rootElement.IsProjectFile())
            {
                return false;
            }

            // ToArray takes a snapshot of the element tree, so edits made during the loop do not
            // disturb the enumeration.
            foreach (var element in rootElement.DescendantsAndSelf().ToArray())
            {
                // The non-short-circuit |= makes all three rewrites run on every element, even
                // after an earlier one has reported a change.
                mutated |= MutateSourceFileReferenceUsage(element);
                mutated |= MutateInstanceMapping(element);
                mutated |= MutateSystemDiagramContent(element);
            }

            return mutated;
        }

        private bool MutateSystemDiagramContent(XElement element)
        {
            return element.MutateProcessName("[{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection",
            "[{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection", true);
        }

        private bool MutateInstanceMapping(XElement element)
        {
            var mappingName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
            // Only a Source attribute whose whole value equals the old process name is replaced; a
            // partial match is left alone.
            return element.ReplaceAttributeValueIfFullMatch(mappingName, "Source", "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
        }

        /// <summary>
        /// Mutates source file reference usage.
        /// </summary>
        /// <param name="element">The source file reference element.</param>
        /// <returns>True if element was mutated.</returns>
        private bool MutateSourceFileReferenceUsage(XElement element)
        {
            var mutated = false;
            var sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

            // Bindings can hold several names, so substrings are replaced. Four separate
            // replacements run, and each result is ORed into mutated.
            mutated |= element.ReplaceOccurrencesInAttributeValue(sourceFileReferenceName, "Bindings",
                "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection",
                "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
            mutated |= element.ReplaceOccurrencesInAttributeValue(sourceFileReferenceName, "Bindings",
                "GResourceDefinition", "SharedResourceCollection");
            mutated |= element.ReplaceOccurrencesInAttributeValue(sourceFileReferenceName, "Bindings",
                "NationalInstruments.GResource.Moc", "NationalInstruments.SharedResourceCollection.Moc");
            mutated |= element.ReplaceOccurrencesInAttributeValue(sourceFileReferenceName, "ModelDefinitionType",
                "GResourceDefinition", "SharedResourceCollection");

            return mutated;
        }
    }
}
