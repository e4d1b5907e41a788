using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Contains utilities for interpreting match results.
    /// </summary>
    internal static class MatchedHardwareUtilities
    {
        /// <summary>
        /// Gets the match results for the given content translated to the content in the same place.
        /// For example, if the discovery process equivalent is in an item or endpoint, the item or 
        /// endpoint in the matching content is returned.
        /// </summary>
        /// <typeparam name="T">The type of the source content.</typeparam>
        /// <param name="contentInFirstDiagram">The source content.</param>
        /// <param name="otherDiagramMatchSelector">A function to get match information for the source content
        /// in terms of the second diagram.</param>
        /// <returns>The translated match results.</returns>
        public static IEnumerable<HardwareMatchQueryResult<T>> GetContentsInSameLocationOfMatchingSubtrees<T>(T contentInFirstDiagram, Func<ISystemModelContent, IEnumerable<HardwareMatchQueryResult<ISystemModelContent>>> otherDiagramMatchSelector) where T : class, ISystemModelContent
        {
            var directMatches = otherDiagramMatchSelector(contentInFirstDiagram);

            // Get the content directly out of the top-level match, in cases where top-level content is unambiguously matched
            if (directMatches.Any())
            {
                // The cast assumes the selector returns content of the same type as the queried
                // content.
                return directMatches.Select(x => new HardwareMatchQueryResult<T>((T)x.Content, x.MatchType));
            }

            // Get top-level matches for parent, and try to infer any match contents from the parent match.
            var parentMaches = contentInFirstDiagram.Parent != null
                ? GetContentsInSameLocationOfMatchingSubtrees(contentInFirstDiagram.Parent, otherDiagramMatchSelector)
                : Enumerable.Empty<HardwareMatchQueryResult<IProcess>>();

            // Now match children
            return parentMaches.Select(r => FindMatchingChildInParent(contentInFirstDiagram, r))
                               .Where(r => r.Content != null);
        }

        /// <summary>
        /// Finds the child's counterpart by name and by position among same-named siblings; for
        /// example, the second "Port" under the parent maps to the second "Port" under the matching
        /// parent.
        /// </summary>
        private static HardwareMatchQueryResult<T> FindMatchingChildInParent<T>(T child, HardwareMatchQueryResult<IProcess> parentMatch) where T : class, ISystemModelContent
        {
            var matchType = HardwareMatchType.None;

            var searchCollection = GetSubprocessesAndPortsWithName(parentMatch.Content, child.Name).ToArray();
            // no match
            if (searchCollection.Length == 0)
            {
                // No sibling in the matching parent has this name, so the default result is
                // returned and later dropped for its null content.
                return new HardwareMatchQueryResult<T>();
            }

            var childIndex = GetSubprocessesAndPortsWithName(child.Parent, child.Name).IndexOf(child);
            // ElementAtOrDefault returns null when the matching parent has fewer same-named
            // entries than the child's index.
            var matchContent = searchCollection.Cast<T>().ElementAtOrDefault(childIndex);

            if (parentMatch.MatchType != HardwareMatchType.None &&
                matchContent != null)
            {
                // Only content that is a catalog item root is compared on its own; other children
                // take the parent's match type.
                var matchComparer = CatalogItemUtilities.IsContentRootOfCatalogItem(child) ? child.QueryService<IHardwareMatchComparer>().FirstOrDefault() : null;
                matchType = matchComparer?.Compare(child, matchContent).MatchType ?? parentMatch.MatchType;
            }
            return new HardwareMatchQueryResult<T>(matchContent, matchType);
        }

        private static IEnumerable<ISystemModelContent> GetSubprocessesAndPortsWithName(IProcess parent, string name)
        {
            // Subprocesses come before ports, so the index order depends on this concatenation
            // order.
            return parent.Subprocesses.AsEnumerable<ISystemModelContent>()
                         .Concat(parent.Ports)
                         .Where(x => x.Name == name);
        }
    }
}
