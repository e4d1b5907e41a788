using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
	internal sealed class ConnectivityManager
	{
		private readonly Dictionary<IProcess, ConnectivityNode> _connectivityTree = new Dictionary<IProcess, ConnectivityNode>();

		internal ConnectivityNode CreateConnectivityNode(IProcess process)
		{
			// A process with no connectivity service gets no node, and is left out of its
			// neighbors' connections.
			var connectivityService = process.QueryService<IConnectivityService>().FirstOrDefault();
			if (connectivityService == null)
			{
				return null;
			}

			ConnectivityNode node;
			if (this._connectivityTree.TryGetValue(process, out node))
			{
				// Node has already visited, do not visit again
				// (avoids recursive projects causing stack overflow)
				return node;
			}

			node = new ConnectivityNode(process);
			// The node is stored before its neighbors are visited, so a cycle returns this partly
			// built node instead of recursing forever.
			this._connectivityTree[process] = node;
			foreach (var neighbor in connectivityService.GetConnectedNeighbors(process))
			{
				var connectedNode = CreateConnectivityNode(neighbor);
				if (connectedNode != null)
				{
					node.AddConnection(connectedNode);
				}
			}

			return node;
		}

		internal bool IsConnectedTo(IProcess sourceProcess, IProcess targetProcess)
		{
			// A source process with no connectivity service is never connected, even to itself.
			if (sourceProcess.QueryService<IConnectivityService>().FirstOrDefault() == null)
			{
				return false;
			}

			// Nodes are cached and never rebuilt, so connections changed after the first query are
			// not seen.
			if (!_connectivityTree.ContainsKey(sourceProcess))
			{
				CreateConnectivityNode(sourceProcess);
			}

			var connectedProcesses = new List<IProcess>();
			FindConnectedProcesses(sourceProcess, connectedProcesses);
			// The source is always in the list, so a process counts as connected to itself.
			return connectedProcesses.Contains(targetProcess);
		}

		/// <summary>
		/// Creates collection of connected process objects
		/// </summary>
		/// <param name="process">a process object to look for starting connections</param>
		/// <param name="connectedProcesses">collection of connected processes</param>
		internal void FindConnectedProcesses(IProcess process, IList<IProcess> connectedProcesses)
		{
			connectedProcesses.Add(process);
			// Every process reached must already have a node in the tree, or this lookup throws.
			foreach (var node in _connectivityTree[process].ConnectedNodes)
			{
				// The visited list stops cycles, though each Contains check scans the whole list.
				if (!connectedProcesses.Contains(node.AssociatedProcess))
				{
					// Recursively collect all the csl nodes connected to given one
					FindConnectedProcesses(node.AssociatedProcess, connectedProcesses);
				}
			}
		}
	}
}
