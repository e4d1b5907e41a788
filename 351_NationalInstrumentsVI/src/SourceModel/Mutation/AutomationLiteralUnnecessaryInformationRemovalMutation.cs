/*
 * Strips the ActiveXLibraryName, ActiveXTypeName and ActiveXTypeInterfaceName attributes from
 * every AutomationRefnumBehavior element below the root. MutateForward finds those elements and
 * MutateNodes removes the attributes, reporting true if any attribute was removed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Mutation that removes extraneous information from AutomationRefnumBehavior elements:
    /// the ActiveX library, type and type interface names.
    /// </summary>
    internal class AutomationLiteralUnnecessaryInformationRemovalMutation : ForwardMutation
    {
        public AutomationLiteralUnnecessaryInformationRemovalMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Matched by full XName, so only elements in the LabViewNamespaceV2009 namespace qualify.
        /// </summary>
        private static readonly XName _automationReferenceBehaviorXName = XName.Get("AutomationRefnumBehavior",
            XmlConstants.LabViewNamespaceV2009);

        /// <summary>
        /// Compared against a.Name.ToString(), which for an attribute without a namespace is just
        /// its local name. A namespaced attribute renders as {namespace}name and never matches.
        /// </summary>
        private static readonly List<string> _automationReferenceBehaviorAttributesToRemove = new List<string>(new[]{ "ActiveXLibraryName", "ActiveXTypeName", 
                                                                                                                      "ActiveXTypeInterfaceName"});    

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Descendants excludes rootElement itself, so a root that is itself an
            // AutomationRefnumBehavior is not visited. No namespaces are added, so the out value
            // stays null.
            IEnumerable<XElement> automationReferenceBehaviorElements = rootElement.Descendants(_automationReferenceBehaviorXName);

            return MutateNodes(automationReferenceBehaviorElements);
        }

        private bool MutateNodes(IEnumerable<XElement> nodes)
        {
            bool mutated = false;

            foreach (var automationReferenceBehaviorNode in nodes)
            {
                // Lazy query over this node's attributes; Any evaluates it once and Remove
                // evaluates it again.
                var unnecessaryAttributes = automationReferenceBehaviorNode.Attributes()
                                                                            .Where(a =>
                                                                                   _automationReferenceBehaviorAttributesToRemove.
                                                                                       Contains(a.Name.ToString()));

                if (unnecessaryAttributes.Any())
                {
                    // Removes each matched attribute from its parent element; the element itself
                    // and its other attributes stay in place.
                    unnecessaryAttributes.Remove();
                    mutated = true;
                }
            }

            return mutated;
        }
    }
}
