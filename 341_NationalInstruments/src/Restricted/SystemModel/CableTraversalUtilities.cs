using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Provides helper functions related to upstream cable traversal.
    /// </summary>
    internal static class CableTraversalUtilities
    {
        /// <summary>
        /// Gets a collection of upstream connections from the specified content.
        /// </summary>
        /// <param name="content">The content to examine for upstream connections.</param>
        /// <returns>The collection of upstream connections.</returns>
        public static IEnumerable<UpstreamCableConnection> GetUpstreamCablePaths(ISystemModelContent content)
        {
            // Connections whose upstream endpoint has no process ancestor come back null and are
            // filtered out.
            return ConnectorHelpers.GetDescendantConnectedPorts(content)
                .Where(ConnectorHelpers.IsConnectorUpstream)
                .Select(CreateUpstreamCableConnection)
                .Where(x => x != null);
        }

        /// <summary>
        /// Traverses upstream cables to find the first instance of content which matches a given predicate.
        /// </summary>
        /// <param name="startingPoint">The content from which to start the search.</param>
        /// <param name="predicate">The predicate passed around every upstream connect and path to find a match.
        /// Returns if null is specified.</param>
        /// <returns>The content that was found or null.</returns>
        public static ISystemModelContent TraverseUpstreamCablesAndFindContent(ISystemModelContent startingPoint, Func<ISystemModelContent, bool> predicate)
        {
            if (startingPoint == null)
            {
                // A null predicate does not throw; it only makes the search look for loops, and
                // the found content is then null.
                throw new ArgumentNullException(nameof(startingPoint));
            }

            // The set records connectors on the current path only, so reaching the same upstream
            // root by separate branches is not a loop.
            var visitedUpstreamConnectors = new HashSet<ISystemModelContent>();
            // The search starts at the root ancestor so content anywhere in the starting tree can
            // match.
            FindContentOrLoop(
                startingPoint.GetRootAncestorOrSelf(),
                visitedUpstreamConnectors,
                predicate,
                out var foundContent,
                out var _);
            return foundContent;
        }

        /// <summary>
        /// Determines if an upstream induced loop would exist if an upstream connection was created.
        /// </summary>
        /// <param name="upstreamConnector">
        /// An upstream port that would be requested for connection on the given root process.
        /// </param>
        /// <returns>
        /// True if a loop would be induced, otherwise false.
        /// </returns>
        /// <remarks>
        /// This method mirror the behavior of <see cref="TraverseUpstreamCablesAndFindContent"/> by checking
        /// for loops between the root process of the upstream connector and any upstream
        /// content from that root.
        /// </remarks>
        public static bool DoesUpstreamPortLoopExist(IProcess upstreamConnector)
        {
            // Only upstream connectors can close a loop, so other content is rejected.
            if (!ConnectorHelpers.IsConnectorUpstream(upstreamConnector))
            {
                throw new ArgumentException(
                    $"The specified content is not an upstream connector",
                    nameof(upstreamConnector));
            }

            var visitedUpstreamConnectors = new HashSet<ISystemModelContent>();
            FindContentOrLoop(
                upstreamConnector.GetRootAncestorOrSelf(),
                visitedUpstreamConnectors,
                null,
                out var _,
                out var loopCompleter);
            // Only a loop closed at this exact connector counts; a loop found elsewhere in the
            // upstream graph returns false.
            return loopCompleter == upstreamConnector;
        }

        /// <summary>
        /// Attempts to find the specified content or an upstream connector path back to the root.
        /// </summary>
        /// <param name="root">The process from which to start the search.</param>
        /// <param name="visitedUpstreamConnectors">Internally modified structure containing visited upstream connectors.</param>
        /// <param name="predicate">The predicate passed around every upstream connect and path to find a match.
        /// If null, the search will only be for an induced loop.</param>
        /// <param name="foundContent">If found, the content from the predicate.</param>
        /// <param name="loopCompleter">If an upstream loop exists on the given upstream root, the port where the loop completes.</param>
        /// <remarks>
        /// If an upstream loop exists outside the <paramref name="root"/>, this method will not find it.
        /// </remarks>
        private static void FindContentOrLoop(
            ISystemModelContent root,
            HashSet<ISystemModelContent> visitedUpstreamConnectors,
            Func<ISystemModelContent, bool> predicate,
            out ISystemModelContent foundContent,
            out ISystemModelContent loopCompleter)
        {
            Log.AssertIsNotNull(514707787, visitedUpstreamConnectors, $"{nameof(visitedUpstreamConnectors)} must be instantiated by the caller");
            loopCompleter = null;

            // The predicate is tried on this root's content before any cable is followed, so
            // nearer content wins over upstream content.
            foundContent = predicate != null ? root.SelfAndDescendantContent.FirstOrDefault(predicate) : null;
            if (foundContent != null)
            {
                return;
            }

            foreach (var cableConnection in GetUpstreamCablePaths(root))
            {
                // first in connector path is always the upstream connector
                var upstreamConnector = cableConnection.ConnectorPath.First(ConnectorHelpers.IsConnectorUpstream);
                // A connector already on the current path means following it again would cycle, so
                // the search stops and reports it.
                if (!visitedUpstreamConnectors.Add(upstreamConnector))
                {
                    loopCompleter = upstreamConnector;
                    return;
                }
                FindContentOrLoop(
                    cableConnection.UpstreamRoot,
                    visitedUpstreamConnectors,
                    predicate,
                    out foundContent,
                    out loopCompleter);
                // Either result ends the whole search; the first match or loop wins and no later
                // cable is examined.
                if (foundContent != null || loopCompleter != null)
                {
                    return;
                }

                // Popping the connector after its subtree lets sibling cables reuse it without a
                // false loop.
                visitedUpstreamConnectors.Remove(upstreamConnector);
            }
        }

        private static UpstreamCableConnection CreateUpstreamCableConnection(IPort downstreamEndpoint)
        {
            // The upstream endpoint is the first channel endpoint whose direction is Downstream or
            // None; a null channel gives none.
            var upstreamEndpoint = GetUpstreamEndpoint(downstreamEndpoint.Channel);
            // The outermost process ancestor is the root, because LastOrDefault takes the farthest
            // ancestor.
            var upstreamRoot = GetUpstreamRoot(upstreamEndpoint);
            if (upstreamRoot != null)
            {
                var connectorPath = BuildConnectorPath(downstreamEndpoint, upstreamEndpoint);
                return new UpstreamCableConnection(
                    upstreamRoot,
                    connectorPath,
                    upstreamEndpoint,
                    downstreamEndpoint);
            }

            return null;
        }

        private static IPort GetUpstreamEndpoint(IChannel channel)
        {
            return GetEndpoint(
                channel,
                p => ConnectorHelpers.IsConnectorDirectionOneOf(p, ConnectorDirection.Downstream, ConnectorDirection.None));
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

            // Returns null when the endpoint has no process ancestor, which drops the connection.
            return upstreamEndpoint.AncestorContent.OfType<IProcess>().LastOrDefault();
        }

        private static IEnumerable<IProcess> BuildConnectorPath(IPort downstreamEndpoint, IPort upstreamEndpoint)
        {
            // Reversed so the downstream chain runs root to port before the upstream chain; Union
            // removes processes shared by both chains.
            return downstreamEndpoint.Process.SelfAndAncestorProcesses
                .Reverse().Union(upstreamEndpoint.Process.SelfAndAncestorProcesses); // first is assumed to be the downstream port
        }
    }
}
