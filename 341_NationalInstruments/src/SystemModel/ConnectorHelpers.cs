using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A utility class for operating on System Definition types
    /// </summary>
    [StableApi]
    public static class ConnectorHelpers
    {
        /// <summary>
        /// Returns true if one cable can join the ports (CableUtilities.CanTerminalsConnect): each port has a connection
        /// endpoint from its connection facilitator service, every two endpoints accept each other, a cable of more than
        /// two ports needs every endpoint to support branched cables (the rules of the connection facilitators), and,
        /// unless <paramref name="ignoreIfPortConnected"/>, no port is connected already.
        /// </summary>
        public static bool CanPortsConnect(IReadOnlyList<IPort> ports, bool ignoreIfPortConnected)
        {
            if (ports.Count < 2 || (!ignoreIfPortConnected && ports.Any(port => port.Channel != null)))
            {
                return false;
            }
            var endpoints = ports
                .Select(port => port.QueryService<ExistingPortConnectionFacilitatorService>()
                    .Select(service => service.GetFacilitatorEndpointForPort(port))
                    .FirstOrDefault(endpoint => endpoint != null))
                .ToList();
            if (endpoints.Any(endpoint => endpoint == null)
                || (endpoints.Count > 2 && !endpoints.All(endpoint => endpoint.SupportsBranchedCables)))
            {
                return false;
            }
            for (int i = 0; i < endpoints.Count; i++)
            {
                for (int j = i + 1; j < endpoints.Count; j++)
                {
                    if (!endpoints[i].CanConnect(endpoints[j]) || !endpoints[j].CanConnect(endpoints[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true if the connectorProcess has the given direction
        /// </summary>
        public static bool IsConnectorDirectionEqualTo(ISystemModelContent connectorProcess, ConnectorDirection validDirection)
        {
            ConnectorDirection direction;
            // Null content, or content with no direction value set, compares unequal to every
            // direction, including None.
            return connectorProcess != null && 
                connectorProcess.TryGetValue(Symbols.ConnectorDirection, out direction) && 
                validDirection == direction;
        }

        /// <summary>
        /// Returns true if the parent connector (if present) has the given direction
        /// </summary>
        public static bool IsConnectorDirectionEqualTo(IPort port, ConnectorDirection validDirection)
        {
            // A null port or a port with no parent falls through to the null check above and
            // yields false.
            return IsConnectorDirectionEqualTo(port?.Parent, validDirection);
        }
        
        /// <summary>
        /// Returns whether the connectorProcess is downstream
        /// </summary>
        public static bool IsConnectorDownstream(this ISystemModelContent connectorProcess)
        {
            return IsConnectorDirectionEqualTo(connectorProcess, ConnectorDirection.Downstream);
        }

        /// <summary>
        /// Returns whether the parent of the port is downstream
        /// </summary>
        public static bool IsConnectorDownstream(this IPort port)
        {
            return IsConnectorDirectionEqualTo(port, ConnectorDirection.Downstream);
        }

        /// <summary>
        /// Returns whether the connectorProcess is upstream
        /// </summary>
        public static bool IsConnectorUpstream(this ISystemModelContent connectorProcess)
        {
            return IsConnectorDirectionEqualTo(connectorProcess, ConnectorDirection.Upstream);
        }

        /// <summary>
        /// Returns whether the parent of the port is upstream
        /// </summary>
        public static bool IsConnectorUpstream(this IPort port)
        {
            return IsConnectorDirectionEqualTo(port, ConnectorDirection.Upstream);
        }

        /// <summary>
        /// Returns all the port that is under the content and connected
        /// </summary>
        public static IEnumerable<IPort> GetDescendantConnectedPorts(this ISystemModelContent content)
        {
            // SelfAndDescendantContent includes the content itself, so a port passed in is checked
            // too. A non-null Channel is what counts as connected.
            return content.SelfAndDescendantContent.OfType<IPort>().Where(x => x.Channel != null);
        }

        /// <summary>
        /// Returns all the port that is under the content and unconnected
        /// </summary>
        public static IEnumerable<IPort> GetDescendantUnconnectedPorts(ISystemModelContent content)
        {
            return content.SelfAndDescendantContent.OfType<IPort>().Where(x => x.Channel == null);
        }

        /// <summary>
        /// Returns the other endpoints of the channels the given ports are connected to.
        /// </summary>
        public static IEnumerable<IPort> GetConnectedEndpoints(this IEnumerable<IPort> ports)
        {
            // Each port contributes every other endpoint on its channel, so a channel with three
            // endpoints yields two peers per port. A peer reached from two given ports appears
            // twice.
            return ports.Where(x => x.Channel != null).SelectMany(port => port.Channel.Endpoints.Where(x => x != port));
        }
        
        /// <summary>
        /// Returns all connectors that represent the actual protocol connectors for the root process
        /// </summary>
        public static IEnumerable<IProcess> GetConnectors(this IProcess rootProcess)
        {
            // Unrooted processes have no internals to look through, so they report no connectors
            // rather than a partial list.
            if (!rootProcess.IsRooted())
            {
                return Enumerable.Empty<IProcess>();
            }

			// When the process has no separate internals this returns the process itself, which
			// the equality check below relies on.
			IProcess internals = (IProcess)rootProcess.GetInternalsIfDefinedOrDesktopHost();

			if (rootProcess == internals)
			{
				// Same object: read its subprocesses once so connectors are not listed twice.
				return rootProcess.Subprocesses.OfKind<ConnectorKind>();
			}
			else
			{
				// Connectors may sit on the outer process and on its internals, so both are
				// searched, outer ones first.
				return new [] {rootProcess, internals}.SelectMany( x => x.Subprocesses.OfKind<ConnectorKind>());
			}
        }

        /// <summary>
        /// Gets the rootLevel ancestor processes of the cabled connectors.
        /// </summary>
        /// <param name="sourcePort">Port on a connector used to find cabled connectors</param>
        /// <returns>An enumerable of ConnectorKind IProcesses</returns>
        public static IEnumerable<IProcess> GetCabledRootLevelAncestors(IPort sourcePort)
        {
            // An unconnected port has no peers, so it returns empty instead of calling the
            // overload with a null channel.
            return sourcePort.Channel == null ? Enumerable.Empty<IProcess>() : GetCabledRootLevelAncestors(sourcePort, sourcePort.Channel);
        }

        /// <summary>
        /// Gets the rootLevel ancestor processes of the cabled connectors.
        /// </summary>
        /// <param name="sourcePort">Port on a connector used to find cabled connectors</param>
        /// <param name="channel">Channel to which sourcePort is attached</param>
        /// <returns>An enumerable of ConnectorKind IProcesses</returns>
        public static IEnumerable<IProcess> GetCabledRootLevelAncestors(IPort sourcePort, IChannel channel)
        {
            // Evaluated lazily, so the tree's root processes are searched again for each ancestor
            // of each peer.
            IEnumerable<IProcess> rootLevelProcesses = sourcePort.GetTree().RootProcesses();
            var peerContents = new List<IProcess>();

            // Get the cabled connectors that are linked to this port
            foreach (var peer in channel.GetPeersOf(sourcePort))
            {
                // Get the root level processes of this port.
                var peerRootProcesses = peer.Process.SelfAndAncestorProcesses.Where(content => rootLevelProcesses.Any(x => x.Equals(content)));
                // Several peers under one root-level process each add it, so the result can hold
                // duplicates.
                peerContents.AddRange(peerRootProcesses);
            }

            return peerContents;
        }
    }
}
