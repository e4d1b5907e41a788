using System;
using System.Collections.Generic ;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted;


namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Utilities for hardware matching
    /// </summary>
    internal static class MatchedHardwareUtilities
    {
        /// <summary>
        /// Returns a sequence of objects in the same location as the ISystemModelContent object in diagramA that matches the ISystemModelContent object in diagramB.
        /// </summary>
        /// <typeparam name="T"> The type of the result</typeparam>
        /// <param name="contentInFirstDiagram">The ISystemModelContent object in diagramA.</param>
        /// <param name="otherDiagramMatchSelector">A function that queries the results based on diagram B.</param>
        /// <returns>matchResultsInDiagramB</returns>
        public static IEnumerable<HardwareMatchQueryResult<T>> GetContentsInSameLocationOfMatchingSubtrees<T>(this T contentInFirstDiagram, Func<ISystemModelContent, IEnumerable<HardwareMatchQueryResult<ISystemModelContent>>> otherDiagramMatchSelector) where T : class, ISystemModelContent
        {
            // check if the current item in diagram "A" was a match in diagram "B", if so return it's match. If the two are the same that is fine!
            var matchResultsFromContent =  otherDiagramMatchSelector(contentInFirstDiagram);
            // Any() enumerates the selector's result, and the Select below enumerates it again, so
            // a lazy selector runs twice.
            if (matchResultsFromContent.Any())
            {
                // The cast assumes a match of this content is of the same type T; a match of
                // another type throws when the result is enumerated.
                return matchResultsFromContent.Select(x => new HardwareMatchQueryResult<T>((T)x.Content, x.MatchType));
            }

            // With no direct match, climb to the parent and look for its match instead. A node
            // with no parent and no match yields an empty sequence, which ends the recursion.
            var matchingParent = (contentInFirstDiagram.Parent != null) ? GetContentsInSameLocationOfMatchingSubtrees<IProcess>(contentInFirstDiagram.Parent, otherDiagramMatchSelector) : Enumerable.Empty<HardwareMatchQueryResult<IProcess>>();

            // Matched parents that have no child at the same position are dropped here, so the
            // result can be shorter than the parent matches.
            return matchingParent.Select(r => FindMatchingChildInParent(contentInFirstDiagram, r)).Where(r => r.Content != null);
        }

        // Want to find the child in the new parent with the same name and position.
        private static HardwareMatchQueryResult<T> FindMatchingChildInParent<T>(T child, HardwareMatchQueryResult<IProcess> parentMatch) where T : class, ISystemModelContent
        {
            // Stays None when the parent match itself was None or no child exists at the matching
            // position.
            var matchType = HardwareMatchType.None;

            // Siblings are matched by name and then by their order among same-named siblings, so
            // renaming or reordering children breaks the match.
            var subprocesses = GetSubprocessesAndPortsWithName(parentMatch.Content, child.Name).ToArray();
            if (subprocesses.Length == 0)
                return new HardwareMatchQueryResult<T>();

            // IndexOf is -1 if the child is not found under its own parent, and ElementAtOrDefault
            // then gives null, which the caller filters out.
            var location = GetSubprocessesAndPortsWithName(child.Parent, child.Name).IndexOf(child);
            var matchingSubprocess = subprocesses.Cast<T>().ElementAtOrDefault(location);
            // A parent match of None is never upgraded by the comparer, even when a child is
            // found.
            if ((parentMatch.MatchType != HardwareMatchType.None) && (matchingSubprocess != null))
            {
                // Only the root of a catalog item gets its own comparison; every other child
                // inherits the match type of its parent.
                var hardwareMatchComparer = (child.IsContentRootOfCatalogItem())
                    ? child.QueryService<IHardwareMatchComparer>().FirstOrDefault()
                    : null;

                matchType = (hardwareMatchComparer != null) ? hardwareMatchComparer.Compare(child, matchingSubprocess).MatchType : parentMatch.MatchType;
            }

             return new HardwareMatchQueryResult<T>(matchingSubprocess, matchType);
        }
        
        // Can't call GetChildrenSubtreeOfType<ISubprocess>() since it is recursive. Also since we are using the root of a catalog item in one diagram
        // to query the subprocess tree. It is unlikely the structure of the subprocess tree underneath would match. For example 
        // c9140 root has PCI Chassis, PCIe Chassis and NetIO root has the subprocesses "PCI" and "Backplane 0"
        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "need a method to get the results I want.")]
        private static IEnumerable<ISystemModelContent> GetSubprocessesAndPortsWithName(IProcess parent, string name)
        {           
            // Subprocesses are listed before ports, and the position index in
            // FindMatchingChildInParent depends on this order.
            return parent.Subprocesses.AsEnumerable<ISystemModelContent>().Concat(parent.Ports).Where(x => x.Name == name);
        }
    }
}
