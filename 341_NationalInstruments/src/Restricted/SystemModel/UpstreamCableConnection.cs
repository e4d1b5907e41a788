using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Represents a connection from a downstream port to an upstream root and a collection of connectors which
    /// participate in the connection path.
    /// </summary>
    internal class UpstreamCableConnection
    {
        /// <summary>
        /// Initializes a new instance of an upstream cable connection.
        /// </summary>
        /// <param name="upstreamRoot">The root upstream process.</param>
        /// <param name="connectorPath">The connector path between the two endpoints.</param>
        /// <param name="upstreamEndpoint">The endpoint that is upstream.</param>
        /// <param name="downstreamEndpoint">The endpoint that is downstream.</param>
        public UpstreamCableConnection(
            ISystemModelContent upstreamRoot,
            IEnumerable<ISystemModelContent> connectorPath,
            IPort upstreamEndpoint,
            IPort downstreamEndpoint)
        {
            UpstreamRoot = upstreamRoot;
            // The path is copied to a list so it is enumerated once and indexed later by the
            // traversal.
            ConnectorPath = connectorPath.ToList();
            UpstreamEndpoint = upstreamEndpoint;
            DownstreamEndpoint = downstreamEndpoint;
        }

        /// <summary>
        /// Root upstream process.
        /// </summary>
        public ISystemModelContent UpstreamRoot { get; }

        /// <summary>
        /// Connector path between the two endpoints.
        /// </summary>
        public IReadOnlyList<ISystemModelContent> ConnectorPath { get; }

        /// <summary>
        /// The endpoint that is upstream.
        /// </summary>
        public IPort UpstreamEndpoint { get; }

        /// <summary>
        /// The endpoint that is downstream.
        /// </summary>
        public IPort DownstreamEndpoint { get; }

        /// <summary>
        /// The cable connecting the two endpoints.
        /// </summary>
        public IChannel Cable => UpstreamEndpoint.Channel;
    }
}
