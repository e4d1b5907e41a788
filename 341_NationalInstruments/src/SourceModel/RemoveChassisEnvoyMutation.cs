using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Because system definitions will have chassis in the system diagram, but other definitions might not,
    /// and we don't have a way for superimpositions to optionally exist for symbols in one but not another,
    /// we're going to remove the chassis envoy, and move that process to the top systemdefinition.
    /// </summary>
    internal sealed class RemoveChassisEnvoyMutation : ForwardMutation
    {
        /// <summary>Constructs a new instance.</summary>
        /// <param name="version">The version of file format this mutation updates the file to.</param>
        public RemoveChassisEnvoyMutation(string version, DateTime dateAdded)
                  : base(version, dateAdded)
        {
        }

        /// <summary>Checks to see if this file requires mutation.</summary>
        /// <param name="rootElement">The xml root element of the file to be checked.</param>
        /// <param name="addedNamespaces">
        /// This will be an output that should list which namespaces are being added as a result of this mutation. The key is the namespace and the version is the associated mutation version.
        /// </param>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var returnValue = false;
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // Snapshotted with ToArray because each match removes its parent from the tree during
            // the loop.
            foreach (var chassis in rootElement.DescendantsAndSelf()
                                               .Where(e => e.Name == XName.Get("SystemDiagramChassis", "http://www.ni.com/SystemDesigner/SystemDiagram"))
                                               .ToArray())
            {
                // Add copies the element when it already has a parent, so the original siblings
                // stay under the chassis parent until that parent is removed, and enumeration is
                // not disturbed.
                foreach (XElement child in chassis.Parent.Elements())
                {
                    if (child != chassis)
                    {
                        chassis.Parent.Parent.Add(child);
                    }
                }
                // Throws at the comparison below if the chassis parent has no Id attribute but a
                // Symbols element does carry the association attribute.
                var chassisId = chassis.Parent.Attribute(XName.Get("Id"));

                // can likely discard all discoverygroups that belong to the chassis
                foreach (var symbols in rootElement.DescendantsAndSelf().Where(e => e.Name == XName.Get("Symbols", SystemModelCoreNamespaceSchema.ParsableNamespaceName)))
                {
                    var processAssociatedAttribute = symbols.Attribute(XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel"));
                    if (processAssociatedAttribute != null && processAssociatedAttribute.Value == chassisId.Value)
                    {
                        processAssociatedAttribute.Remove();
                    }
                }
                // Removes the chassis together with the originals of the siblings that were copied
                // up to the grandparent.
                chassis.Parent.Remove();
                returnValue = true;
            }

            return returnValue;
        }
    }
}
