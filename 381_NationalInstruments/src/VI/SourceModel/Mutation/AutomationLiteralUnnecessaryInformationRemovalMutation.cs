/*
 * Removes three redundant attributes from every AutomationRefnumBehavior element in the document
 * during forward migration. MutateForward collects the matching descendants and passes them to
 * MutateNodes, which strips the listed attributes. It reports true only if at least one element
 * lost an attribute, and backward migration is not offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// 14.0 introduced a new AutomationRefnumBehavior element as a child of the Automation/Literal element,
    /// including a few redundant attributes. To simplify the on-disk format, we're removing them before we
    /// save to disk.
    /// </summary>
    internal class AutomationLiteralUnnecessaryInformationRemovalMutation : ForwardMutation
    {
        private static readonly XName _automationRefnumBehaviorXName = XName.Get("AutomationRefnumBehavior", "http://www.ni.com/LabVIEW.VI");
        /// <summary>
        /// Attributes are compared by XName.ToString(), which includes any namespace in braces, so
        /// only attributes without a namespace match these names.
        /// </summary>
        private static readonly List<string> _automationRefnumBehaviorAttributesToRemove = new List<string>()
        {
            "ActiveXLibraryName",
            "ActiveXTypeName",
            "ActiveXTypeInterfaceName"
        };

        public AutomationLiteralUnnecessaryInformationRemovalMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(
            ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var nodes = rootElement.Descendants(_automationRefnumBehaviorXName);
            return MutateNodes(nodes);
        }

        public override bool MutateBackward(
            ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // We do not support migrating files backward.
            throw new NotSupportedException();
        }

        private bool MutateNodes(IEnumerable<XElement> nodes)
        {
            var mutated = false;
            foreach (var node in nodes)
            {
                // The filter is deferred: Any evaluates it once, and the Remove extension copies
                // the matches before detaching them, so removal does not disturb the query.
                var attributesToRemove = node.Attributes().Where(
                    a => _automationRefnumBehaviorAttributesToRemove.Contains(a.Name.ToString()));
                if (attributesToRemove.Any())
                {
                    attributesToRemove.Remove();
                    mutated = true;
                }
            }

            return mutated;
        }
    }
}
