using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using System.Linq;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    /// <summary>
    /// VireoTarget doesn't support non-growable multi-chunk arrays
    /// </summary>
    public class GrowableArrayIndexDecomposition : IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            //Create a temporary collection so we don't break the enumeration when modifying the arrays
            var arrayNodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<ArrayIndexNode>().ToList();
            foreach (var arrayNode in arrayNodes)
            {
                // Checking cancel after each growable array node is transformed should be good.
                if (cancellationToken.IsCancellationRequested)
                {
                    // Cancellation is checked before a node is touched, so a node is never left
                    // partly decomposed.
                    CompileCanceledException.ThrowIt();
                }
                // Single-chunk index nodes are left unchanged. A multi-chunk node is removed only
                // after the helper has built its replacement from it.
                if (arrayNode.NumberOfChunks > 1)
                {
                    GrowableArrayIndexDecompositionHelper.DecomposeMultiChunkArrayIndexNode(arrayNode);
                    arrayNode.RemoveFromGraphWithUnwire();
                }
            }
        }
    }
}
