using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A node in a connectivity tree.
    /// </summary>
    internal class ConnectivityNode
    {
        #region Properties

        /// <summary>
        /// Gets or sets the associated process.
        /// </summary>
        internal IProcess AssociatedProcess { get; set; }

        /// <summary>
        /// Gets or sets the processes that are connected to the associated process.
        /// </summary>
        internal IList<ConnectivityNode> ConnectedNodes { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectivityNode"/> class.
        /// </summary>
        /// <param name="process">Process for the node.</param>
        internal ConnectivityNode(IProcess process)
        {
            AssociatedProcess = process;
            // Starts empty; duplicates are not prevented when connections are added.
            ConnectedNodes = new List<ConnectivityNode>();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds the given node to the collection of nodes that are connected to the 
        /// associated process.
        /// </summary>
        /// <param name="processToAdd">Process to add.</param>
        internal void AddConnection(ConnectivityNode processToAdd)
        {
            // One-directional: the added node does not get a link back.
            ConnectedNodes.Add(processToAdd);
        }

        #endregion
    }
}
