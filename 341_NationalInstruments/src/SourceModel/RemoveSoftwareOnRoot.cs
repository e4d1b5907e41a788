using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Remove all software on root.
    /// </summary>
    /// <remarks>
    /// Starting with SD 2019, software on root is no longer valid. Hardware on
    /// root will be moved to the DevSystem and root software will be removed.
    /// This mutation removes all software on root.
    /// Note: Depending on existing mutations, hardware on root may have been
    /// mutated out of the project already.
    /// </remarks>
    internal sealed class RemoveSoftwareOnRoot : ForwardMutation
    {
        private const string SystemDiagramNamespace = "http://www.ni.com/SystemDesigner/SystemDiagram";

        public RemoveSoftwareOnRoot(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Finds all software on root and removes it from superimposition and mapping manager.
        /// </summary>
        /// <remarks>
        /// Even though this is a card-a only mutation, a check for MappingIsOn is not included
        /// since software on root should not be allowed in any SD project.
        /// </remarks>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool dirty = false;

            var mappingManager = rootElement.Descendants(MutationHelper.MappingManagerXName).FirstOrDefault();
            // Only the superimposition named "Root Superimposition" is searched, not the first one
            // found.
            var rootSuperimposition = FindRootSuperimposition(rootElement);
            if (mappingManager != null && rootSuperimposition != null)
            {
                // ToList takes a snapshot so removing instances does not break the enumeration.
                foreach (var softwareOnRoot in FindSoftwareInstances(mappingManager).ToList())
                {
                    var softwareInstanceId = softwareOnRoot.Attribute(MutationHelper.IdAttribute)?.Value;
                    var superimpose = FindSoftwareOnRoot(rootSuperimposition, softwareInstanceId);

                    // Software not superimposed on root is not on root and is kept.
                    if (superimpose != null)
                    {
                        superimpose.Remove();
                        softwareOnRoot.Remove();

                        // The matching SystemHardware document model is removed as well, if one is
                        // found; a missing root diagram or model is skipped.
                        RemoveDocumentModel(rootElement, softwareInstanceId);
                        dirty = true;
                    }
                }
            }
            addedNamespaces = null;
            return dirty;
        }

        private XElement FindRootSuperimposition(XElement rootElement)
        {
            return rootElement.Descendants(MutationHelper.SuperimpositionXName).FirstOrDefault(
                e => e.Attribute("Name")?.Value == "Root Superimposition");
        }

        private IEnumerable<XElement> FindSoftwareInstances(XElement mappingManager)
        {
            return mappingManager.Elements(MutationHelper.InstanceXName).Where(MutationHelper.IsSoftwareInstance);
        }

        private XElement FindSoftwareOnRoot(XElement rootSuperimposition, string softwareInstanceId)
        {
            if (string.IsNullOrEmpty(softwareInstanceId))
            {
                return null;
            }

            return rootSuperimposition.Elements(MutationHelper.SuperimposeXName).FirstOrDefault(
                e => e.Attribute("Source")?.Value == softwareInstanceId);
        }

        private void RemoveDocumentModel(XElement rootElement, string instanceId)
        {
            var rootDiagram = FindRootDiagram(rootElement);
            var documentModel = FindDocumentModel(rootDiagram, instanceId);
            documentModel?.Remove();
        }

        private XElement FindRootDiagram(XElement rootElement)
        {
            var systemDiagramRootDiagram = XName.Get("SystemDiagramRootDiagram", SystemDiagramNamespace);
            return rootElement.Descendants(systemDiagramRootDiagram).FirstOrDefault();
        }

        private XElement FindDocumentModel(XElement rootDiagram, string instanceId)
        {
            // The trailing brace keeps the StartsWith match exact: id 1 gives "{:/1}", which does
            // not match content for id 12.
            var instanceIdScope = "{:/" + instanceId + "}";
            var systemHardware = XName.Get("SystemHardware", SystemDiagramNamespace);

            return rootDiagram?.Elements(systemHardware).FirstOrDefault(
                e => IsDocumentModelForInstanceId(e, instanceIdScope));
        }

        private bool IsDocumentModelForInstanceId(XElement documentModel, string instanceId)
        {
            return documentModel.Attribute("SystemModelContent")?.Value.StartsWith(instanceId) ?? false;
        }
    }
}
