using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A structure contained the information of an upstream root, the path to its upstream port in a list, and the cable being communicated over.
    /// </summary>
    /// <remarks>
    /// The list of connector paths are constructed in an order starting from downstream route to upstream root, the last object found in the list will
    /// be the connector that is upstream of the root. Connector paths will also be inclusive of any hardware or accessories.
    /// </remarks>
    internal sealed class UpstreamCableConnection
    {
        /// <summary>
        /// The path is copied to a list so that it holds the order at construction.
        /// </summary>
        public UpstreamCableConnection(ISystemModelContent upstreamRoot, IEnumerable<ISystemModelContent> connectorPath, IPort upstreamEndpoint, IPort downstreamEndpoint)
        {
            UpstreamRoot = upstreamRoot;
            ConnectorPath = connectorPath.ToList();
            UpstreamEndpoint = upstreamEndpoint;
            DownstreamEndpoint = downstreamEndpoint;
        }

        public ISystemModelContent UpstreamRoot { get; }
        public IReadOnlyList<ISystemModelContent> ConnectorPath { get; }
        public IPort UpstreamEndpoint { get; }
        public IPort DownstreamEndpoint { get; }
        /// <summary>
        /// This is the channel of the upstream endpoint, so it is null when that endpoint has no
        /// channel.
        /// </summary>
        public IChannel Cable => UpstreamEndpoint.Channel;
    }
}
