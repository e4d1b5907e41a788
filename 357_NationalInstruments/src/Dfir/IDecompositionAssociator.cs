using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface for clients to provide information on nodes associated with decomposition.
    /// </summary>
    public interface IDecompositionAssociator
    {
        /// <summary>
        /// Update data values based on new decomposed terminals
        /// </summary>
        /// <param name="originalTerminal">The original DfirRoot terminal.</param>
        /// <param name="newTerminal">The updated terminal on the FGV DfirRoot.</param>
        void UpdateConnections(Terminal originalTerminal, Terminal newTerminal);

        /// <summary>
        /// Update the data associated with scalar nodes
        /// </summary>
        /// <param name="originalNode">The original DfirRoot node.</param>
        /// <param name="newNodes">The updated/new nodes on the FGV DfirRoot.</param>
        void UpdateNodes(Node originalNode, IEnumerable<Node> newNodes);

        /// <summary>
        /// Update the data associated with scalar nodes
        /// </summary>
        /// <param name="originalNode">The original DfirRoot node.</param>
        /// <param name="newNodes">The updated/new nodes on the FGV DfirRoot.</param>
        /// <param name="propagateFixedPointParameters">Indicates if Fix Point attributes must be updated on the new nodes.</param>
        void UpdateNodes(Node originalNode, IEnumerable<Node> newNodes, bool propagateFixedPointParameters);
    }
}
