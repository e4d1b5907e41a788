using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Manages the construction of connectivity trees and provides APIs for client
    /// code to determine if two processes are connected.
    /// </summary>
    internal class ConnectivityManager
    {
        #region Fields

        /// <summary>
        /// A map from a process to it's connectivity node.
        /// </summary>
        private readonly Dictionary<IProcess, ConnectivityNode> _connectivityTree = new Dictionary<IProcess, ConnectivityNode>();
        #endregion

        #region Internal Methods

        /// <summary>
        /// Creates a tree that contains all the descendents of the associated process.
        /// </summary>
        /// <param name="process">Process from which to start the tree.</param>
        /// <returns>Created node.</returns>
        internal ConnectivityNode CreateConnectivityNode(IProcess process)
        {
            // Processes without a connectivity service get no node and are left out of their
            // neighbours' connection lists.
            var connectivityService = process.QueryService<IConnectivityService>().FirstOrDefault();
            if (connectivityService == null)
            {
                return null;
            }

            if (_connectivityTree.ContainsKey(process))
            {
                return _connectivityTree[process];
            }

            var processNode = new ConnectivityNode(process);

            // Recorded before neighbours are visited so cycles end at the cached node instead of
            // recursing forever.
            _connectivityTree[process] = processNode;

            foreach (var associatedProcess in connectivityService.GetConnectedNeighbors(process))
            {
                var node = CreateConnectivityNode(associatedProcess);
                if (node != null)
                {
                    processNode.AddConnection(node);
                }
            }

            return processNode;
        }

        /// <summary>
        /// Determines if two processes are bound.
        /// </summary>
        /// <param name="targetProcess">Target process.</param>
        /// <param name="sourceProcess">Source process.</param>
        /// <returns>A boolean; if true, the two processes are bound somehow, otherwise <c>false</c>.</returns>
        internal bool IsConnectedTo(IProcess sourceProcess, IProcess targetProcess)
        {
            var connectivityService = sourceProcess.QueryService<IConnectivityService>().FirstOrDefault();
            if (connectivityService == null)
            {
                return false;
            }

            // Nodes are cached and never rebuilt, so connections added after the first query are
            // not seen.
            if (!_connectivityTree.ContainsKey(sourceProcess))
            {
                CreateConnectivityNode(sourceProcess);
            }

            var connectedProcesses = new List<IProcess>();
            // Breadth of the search is the whole connected component, including indirect links.
            FindConnectedProcesses(sourceProcess, connectedProcesses);
            return connectedProcesses.Contains(targetProcess);
        }

        /// <summary>
        /// Finds all of the system model content that is connected to the given source 
        /// system model content.
        /// </summary>
        /// <param name="process">Element for which to find connected neighbors.</param>
        /// <param name="connectedProcesses">Collection within which to store the connected
        /// elements.</param>
        internal void FindConnectedProcesses(IProcess process, IList<IProcess> connectedProcesses)
        {
            connectedProcesses.Add(process);
            // Assumes every reached process already has a node; creation recurses through all
            // neighbours, so this holds for nodes built by CreateConnectivityNode.
            foreach (var node in _connectivityTree[process].ConnectedNodes)
            {
                // Visited check on the output list keeps cycles from recursing endlessly; its
                // linear lookup makes large components quadratic.
                if (!connectedProcesses.Contains(node.AssociatedProcess))
                { 
                    FindConnectedProcesses(node.AssociatedProcess, connectedProcesses);
                }
            }
        }

        #endregion
    }
}
