using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Provides utility methods for traversal through connectors and hardware, discovering if specific hardware exists.
    /// </summary>
    internal static class CableTraversalUtilities
    {
        public static IEnumerable<UpstreamCableConnection> GetUpstreamCablePaths(this ISystemModelContent content)
        {
            // For each upstream connector port under this content, yields the cable link to the
            // hardware on the far side. Unconnected ports and cables with no upstream root are
            // dropped.
            return content.GetDescendantConnectedPorts()
                          .Where(ConnectorHelpers.IsConnectorUpstream)
                          .Select(CreateUpstreamCableConnection)
                          .Where(x => x != null);
        }

        /// <summary>
        /// Traverses all paths up from a startingPoint content and will return the first instance of content that met the predicate.
        /// If no content matches the predicate it returns null.
        /// </summary>
        /// <remarks>
        /// This method uses a depth first search method to traverse all possible upstream cables and a variation of DFBT
        /// to traverse the downstream siblings. This algorithm was chosen as the number of nodes is an upper bounds on the total
        /// number of nodes to search through and the predicate is expected to match much closer to the startingPoint.
        /// If this assumption is not true then the alternative algorithm of breadth first search should be used.
        /// </remarks>
        /// <param name="startingPoint">The <see cref="ISystemModelContent"/> to start the search from.</param>
        /// <param name="predicate">The predicate to match the system model content.</param>
        /// <returns>Returns the system model content if found. Returns null if not found.</returns>
        /// <exception cref="ArgumentNullException">
        /// If the starting point is null.
        /// </exception>
        public static ISystemModelContent TraverseUpstreamCablesAndFindContent(ISystemModelContent startingPoint, Func<ISystemModelContent,bool> predicate)
        {
            if (startingPoint == null)
            {
                throw new ArgumentNullException(nameof(startingPoint));
            }

            // Keeps only the connectors on the current DFS path, so a connector reached again
            // through a separate branch is not taken for a loop.
            var visitedConnectors = new HashSet<ISystemModelContent>();
            ISystemModelContent foundContent;
            ISystemModelContent loopCompleter;

            // The search starts at the root ancestor, so the predicate is tested on the whole tree
            // that contains the starting point, not only its descendants.
            FindContentOrLoop(startingPoint.GetRootAncestorOrSelf(), visitedConnectors, predicate, out foundContent, out loopCompleter);

            // If a loop stops the search first, null is returned even when a match might exist
            // beyond the loop.
            return foundContent;
        }

        /// <summary>
        /// Checks if an upstream port has hardware that leads make a cycle up stream, which could cause an error in the communication domain manager.
        /// </summary>
        /// <param name="upstreamConnector">The upstream connector to check validity of.</param>
        /// <exception cref="ArgumentException">Thrown if naming a non upstream connector.</exception>
        /// <returns>Returns true if the structure contains a loop, otherwise false.</returns>
        public static bool DoesUpstreamPortLoopExist(IProcess upstreamConnector)
        {
            // Throws ArgumentException rather than returning false for a connector that is not
            // upstream.
            if (!ConnectorHelpers.IsConnectorUpstream(upstreamConnector))
            {
                throw new System.ArgumentException("The specified content is not an upstream connector", nameof(upstreamConnector));
            }

            ISystemModelContent loopCompleter;
            ISystemModelContent foundResult;
            var visitedConnectors = new HashSet<ISystemModelContent>();

            // A null predicate makes the traversal only look for loops.
            FindContentOrLoop(upstreamConnector.GetRootAncestorOrSelf(), visitedConnectors, null, out foundResult, out loopCompleter);

            // CrossCompile does not support inner tuples but structs are necessary to boost performance,
            // the loopCompleter check is located here instead of in the structs.
            return loopCompleter == upstreamConnector;
        }

        /// <summary>
        /// Traverses the children of a a <see cref="ISystemModelContent"/> in a depth first manner using recursion, stopping once it has found
        /// a particular predicate, or if a ports upstream connector has already been visited.
        /// </summary>
        /// <remarks>
        /// This method should only be used to traverse hardware definitions where there is a higher chance of finding a specific match closer to
        /// the root. In the case where the matching condition is deeper in the graph a breadth first traversal should be used.
        /// </remarks>
        private static void FindContentOrLoop(ISystemModelContent root, HashSet<ISystemModelContent> visitedUpstreamConnectors, Func<ISystemModelContent, bool> predicate, out ISystemModelContent foundContent, out ISystemModelContent loopCompleter)
        {
            // The set is shared across recursion to track the current path, so the caller must
            // supply it.
            Log.AssertIsNotNull(514707787u, visitedUpstreamConnectors, "visitedUpstreamConnectors must be instantiated by the caller");
            loopCompleter = null;

            // The whole subtree under root is tested before any cable is followed, so local
            // matches win over upstream ones.
            foundContent = predicate != null ? root.SelfAndDescendantContent.FirstOrDefault(predicate) : null;

            if (foundContent != null)
            {
                return;
            }

            foreach (var upstreamConnection in GetUpstreamCablePaths(root))
            {
                // The first upstream connector on the path identifies this hop; finding it again
                // on the current path closes a cycle.
                var upstreamConnector = upstreamConnection.ConnectorPath.First(ConnectorHelpers.IsConnectorUpstream);
                if (!visitedUpstreamConnectors.Add(upstreamConnector))
                {
                    loopCompleter = upstreamConnector;
                    return;
                }

                // Recurses into the hardware on the other end of the cable. The out values are
                // overwritten, so either result ends the loop below.
                FindContentOrLoop(upstreamConnection.UpstreamRoot, visitedUpstreamConnectors, predicate, out foundContent, out loopCompleter);

                if (foundContent != null || loopCompleter != null)
                {
                    return;
                }

                // Backtracking: the connector is removed again so that sibling branches may pass
                // through it without being reported as a loop.
                visitedUpstreamConnectors.Remove(upstreamConnector);
            }
        }

        /// <summary>
        /// Creates an <see cref="UpstreamCableConnection"/> with the upstream root and the connector path. Will return null if no upstream root can be found.
        /// </summary>
        /// <remarks>
        /// This method ignores links, however Compile Rule: SMD2553 prevents having multiple cables in the same path and links inserted
        /// into the same path offers no benefit so for simplicity it has been left out.
        /// </remarks>
        private static UpstreamCableConnection CreateUpstreamCableConnection(IPort downstreamEndpoint)
        {
            // The upstream endpoint is the cable's first endpoint that is not itself an upstream
            // connector. A null channel gives null.
            var upstreamEndpoint = GetUpstreamEndpoint(downstreamEndpoint.Channel);
            // The upstream root is the outermost process that contains the upstream endpoint.
            var upstreamRoot = GetUpstreamRoot(upstreamEndpoint);
            if (upstreamRoot != null)
            {
                var connectorPath = BuildConnectorPath(downstreamEndpoint, upstreamEndpoint);
                return new UpstreamCableConnection(upstreamRoot, connectorPath, upstreamEndpoint, downstreamEndpoint);
            }

            return null;
        }

        private static IPort GetUpstreamEndpoint(IChannel channel)
        {
            return GetEndpoint(channel, p => !ConnectorHelpers.IsConnectorUpstream(p));
        }

        private static IPort GetEndpoint(IChannel channel, Func<IPort, bool> filter)
        {
            if (channel == null)
            {
                return null;
            }

            return channel.Endpoints.FirstOrDefault(filter);
        }

        private static IProcess GetUpstreamRoot(IPort upstreamEndpoint)
        {
            if (upstreamEndpoint == null)
            {
                return null;
            }

            // The last process ancestor is the top-level process, and null is returned if there is
            // none.
            return upstreamEndpoint.AncestorContent.OfType<IProcess>().LastOrDefault();
        }

        private static IEnumerable<IProcess> BuildConnectorPath(IPort downstreamEndpoint, IPort upstreamEndpoint)
        {
            // The path runs from the downstream root down to its port, then from the upstream port
            // out to its root. Union drops duplicates, so a process shared by both chains appears
            // once.
            return downstreamEndpoint.Process.SelfAndAncestorProcesses.Reverse().Union(upstreamEndpoint.Process.SelfAndAncestorProcesses);
        }
    }
}
