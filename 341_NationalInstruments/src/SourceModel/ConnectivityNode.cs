/*
 * Holds one process and its linked nodes; ConnectivityManager caches one node per process, so
 * these links can form cycles.
 */
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	internal sealed class ConnectivityNode
	{
		internal IProcess AssociatedProcess { get; set; }

		internal IList<ConnectivityNode> ConnectedNodes { get; set; }

		internal ConnectivityNode(IProcess process)
		{
			AssociatedProcess = process;
			ConnectedNodes = new List<ConnectivityNode>();
		}

		internal void AddConnection(ConnectivityNode processToAdd)
		{
			ConnectedNodes.Add(processToAdd);
		}
	}
}
