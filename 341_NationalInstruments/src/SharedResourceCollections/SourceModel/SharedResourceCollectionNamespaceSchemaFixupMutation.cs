/*
 * Rewrites a project file's XML so that shared resource collection process references move from
 * the SystemDesigner/SystemModel namespace to the SharedResourceCollection/SystemModel namespace.
 * It also renames the GResourceDefinition target and GResource catalog to their
 * SharedResourceCollection counterparts. MutateForward skips anything that is not a project file.
 * It then runs three rewrites on the root and each descendant, returning true if any of them
 * changed something. The out dictionary of added namespaces is left null on every path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    internal class SharedResourceCollectionNamespaceSchemaFixupMutation : ForwardMutation
    {
        public SharedResourceCollectionNamespaceSchemaFixupMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            addedNamespaces = null;

            // Check if the given root element is a project file
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                // Non-project documents are left untouched and reported as unchanged.
                return false;
            }

            // Iterate all elements in the project file to find elements to modify
            foreach (XElement currentElement in rootElement.DescendantsAndSelf().ToArray())
            {
                // The elements are copied with ToArray before the loop, so edits made here don't
                // disturb the enumeration. Using |= instead of || keeps all three rewrites running
                // even after an earlier one reports a change.
                result |= MutateSourceFileReferenceUsage(currentElement);

                result |= MutateInstanceMapping(currentElement);

                result |= MutateSystemDiagramContent(currentElement);
            }

            return result;
        }

        /// <summary>
        /// Renames the bracketed, namespace-qualified process name as it appears in system diagram
        /// content.
        /// </summary>
        private bool MutateSystemDiagramContent(XElement element)
        {
            string oldStringValue = "[{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection";
            string newStringValue = "[{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection";
            return MutateProcessNameChangeUtilities.MutateProcessName(element, oldStringValue, newStringValue, true);
        }

        private bool MutateInstanceMapping(XElement element)
        {
            // Targets the Source attribute of SystemModelCore Instance elements, replacing the old
            // qualified process name with the new one.
            XName instanceNodeName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
            XName mappedProcessAttributeName = "Source";
            return MutationHelpers.ReplaceAttributeValueIfFullMatch(element, instanceNodeName, mappedProcessAttributeName, "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection");
        }

        private bool MutateSourceFileReferenceUsage(XElement element)
        {
            bool result = false;

            // Rewrites the Bindings attribute of PlatformFramework SourceFileReference elements.
            // In turn, it updates the qualified process name, the target name and the catalog
            // name.
            XName sourceFileReferenceNodeName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

            XName sourceFileReferenceBindingsAttributeName = XName.Get("Bindings", string.Empty);
            string fullModelVersionOld = "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection";
            string fullModelVersionNew = "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection";
            result |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, sourceFileReferenceNodeName, sourceFileReferenceBindingsAttributeName, fullModelVersionOld, fullModelVersionNew);

            string oldTrueTarget = "GResourceDefinition";
            string newTrueTarget = "SharedResourceCollection";
            result |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, sourceFileReferenceNodeName, sourceFileReferenceBindingsAttributeName, oldTrueTarget, newTrueTarget);

            string oldCatalog = "NationalInstruments.GResource.Moc";
            string newCatalog = "NationalInstruments.SharedResourceCollection.Moc";
            result |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, sourceFileReferenceNodeName, sourceFileReferenceBindingsAttributeName, oldCatalog, newCatalog);

            // The ModelDefinitionType attribute gets only the target rename, with no namespace or
            // catalog change.
            XName sourceFileInstanceModelDefinitionMoniker = XName.Get("ModelDefinitionType", string.Empty);
            result |= MutationHelpers.ReplaceOccurrencesInAttributeValue(element, sourceFileReferenceNodeName, sourceFileInstanceModelDefinitionMoniker, oldTrueTarget, newTrueTarget);

            return result;
        }
    }
}
