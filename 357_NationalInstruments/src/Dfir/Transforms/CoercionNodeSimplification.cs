/*
 * Replaces coercion nodes with explicit conversion primitives, picking fixed-point or
 * floating-point coercions depending on a constructor flag. Execute checks cancellation once and
 * hands each coercion node to Decompose. Decompose filters through ShouldDecompose, inserts the
 * conversion, moves the wires onto its terminals, records the replacement and deletes the
 * original.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    public sealed class CoercionNodeSimplification : IDfirTransform
    {
        bool DecomposeFloatingPointOnly { get; set; }
        public CoercionNodeSimplification() : this(false)
        {
            
        }
        public CoercionNodeSimplification(bool decomposeFloatingPointOnly)
        {
            DecomposeFloatingPointOnly = decomposeFloatingPointOnly;
        }

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                CompileCanceledException.ThrowIt();
            // The list is a snapshot because Decompose removes nodes from the diagram while this
            // runs.
            dfirRoot.BlockDiagram.GetAllNodes().OfType<CoercionNode>().ToList().ForEach(Decompose);
        }

        private void Decompose(CoercionNode coercionNode)
        {
            if (!ShouldDecompose(coercionNode))
                return;
            Terminal primarySource, primaryDest;
            var allNodesCreated = ConversionInserterHelper.InsertConversionPrimitive(coercionNode.ParentDiagram, coercionNode.OutputTerminal.DataType, coercionNode.SourceModelIds, out primarySource, out primaryDest);
            // If no conversion nodes were produced, the coercion stays in place untouched.
            if (!allNodesCreated.Any())
                return;
            var associator = DecompositionAssociator.Create();
            associator.UpdateConnections(coercionNode.InputTerminal, primarySource);
            associator.UpdateConnections(coercionNode.OutputTerminal, primaryDest);
            associator.UpdateNodes(coercionNode, allNodesCreated);
            // Removal comes last, after both wires have been moved to the new terminals.
            coercionNode.RemoveFromGraphWithUnwire();
        }

        private bool ShouldDecompose(CoercionNode coercionNode)
        {
            // An unconnected output means no consumer, so the node is left alone.
            if (!coercionNode.OutputTerminal.IsConnected)
                return false;
            var destinationType = coercionNode.OutputTerminal.DataType;
            var sourceType = coercionNode.InputTerminal.DataType;
            bool involvesFixedPoint = destinationType.IsAnyFixedPoint() || sourceType.IsAnyFixedPoint();
            bool involvesFloatingPoint = destinationType.IsFloatingPoint() || sourceType.IsFloatingPoint();
            // A floating-point to fixed-point coercion qualifies in either mode; an
            // integer-to-integer one qualifies in neither.
            return (!DecomposeFloatingPointOnly && involvesFixedPoint) || (DecomposeFloatingPointOnly && involvesFloatingPoint);
        }
    }
}
