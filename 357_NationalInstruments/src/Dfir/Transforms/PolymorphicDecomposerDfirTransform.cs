using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Handles code generation for polymorphic node
    /// </summary>
    public class PolymorphicDecomposerDfirTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Reset to true at the start of every sweep and cleared whenever a node is decomposed, so
        /// the loop in ExecuteAsync stops after the first sweep that changes nothing.
        /// </summary>
        private bool _finished;
        private readonly IDfirTransformBase _semanticAnalyzer;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolymorphicDecomposerDfirTransform"/> class.
        /// </summary>
        /// <param name="semanticAnalyzer">The SemanticAnalyzer of the optimizing compiler.</param>
        public PolymorphicDecomposerDfirTransform(IDfirTransformBase semanticAnalyzer)
        {
            _semanticAnalyzer = semanticAnalyzer;
        }

        /// <summary>
        /// The async <see cref="IAsyncDfirTransform"/> implementation.
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _finished = false;

            // Decomposing one node can expose new qualifying nodes, so sweeps repeat until none
            // remain, with semantic analysis rerun between sweeps so terminal types are current
            // for the next check.
            while (!_finished)
            {
                // Once cancellation is requested, Execute returns with _finished already true, so
                // the loop ends after this iteration's analysis.
                Execute(dfirRoot.BlockDiagram, cancellationToken);
                await _semanticAnalyzer.ExecuteTransformAsync(dfirRoot, cancellationToken);
            }
        }

        /// <summary>
        /// Decomposes polymorphic nodes with arithmetic operations into two or more different nodes which have a machine-native primitive type.
        /// Different operations have decompositions based on the types of the polymorphic terminals.
        /// </summary>
        private void Execute(Diagram diagram, CompileCancellationToken cancellationToken)
        {
            // Set before the cancellation check so that a cancelled sweep also ends the outer loop
            // instead of spinning.
            _finished = true;
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Snapshot the node list because decomposition adds loops and case structures and
            // moves nodes while iterating.
            foreach (Node node in diagram.GetAllNodes().ToList())
            {
                if (IsQualifiedToBeDecomposed(node))
                {
                    // Equality primitives are routed separately even when
                    // IsStructurallyPolymorphic rejects them, because with CompareAggregates set
                    // they still qualify through the explicit type checks.
                    if (node is IsEqualPrimitive || node is IsNotEqualPrimitive)
                    {
                        // Structurally polymorphic nodes with comparisons are special.
                        // TypeInfo is different for a comparison node based on whether
                        // we decompose the comparison as "A > B" or "B < A"

                        if (PolymorphicDecomposerCore.DecomposeEqualityOperator(node, node is IsNotEqualPrimitive).Any())
                        {
                            _finished = false;
                        }
                    }
                    else
                    {
                        if (PolymorphicDecomposerCore.DecomposePolymorphicOperator(node).Any())
                        {
                            // We found a polymorphic structurally polymorphic node that needs to be decomposed
                            _finished = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if a node (e.g. a Multiply primitive) needs to be processed by the various PolymorphicDecomposition methods.
        /// </summary>
        /// <returns>True if the node is a structurally polymorphic primitive with at least one polymorphic terminal.</returns>
        private static bool IsQualifiedToBeDecomposed(Node node)
        {
            // Equality and inequality are admitted explicitly because IsStructurallyPolymorphic
            // returns false for them when they compare aggregates.
            bool isStructurallyPolymorphicCapable = PolymorphicDecomposition.IsStructurallyPolymorphic(node) ||
                                                    node is IsEqualPrimitive || node is IsNotEqualPrimitive;

            // comparison operators and node that can be structurally polymorphic are considered
            // as possible nodes that might need to be decomposed
            if (!isStructurallyPolymorphicCapable)
            {
                return false;
            }

            // A structurally polymorphic node is qualified if it has any terminal that
            // has a non-scalar type that includes a complex Fixed Point number.
            bool qualifiedAsNormalOp = PolymorphicDecomposition.GetPolymorphicTerminals(node).Any(
                t => t.DataType.IsOrContains(dt => dt.IsAnyComplexFixedPoint()) && !t.DataType.IsScalar());

            // special primitives are set to be special if they have any terminal that
            // has a non-scalar type that includes a real Fixed Point number.
            bool qualifiedAsSpecialOp = IsDecomposableFixedPointPrimitive(node) &&
                                        PolymorphicDecomposition.GetPolymorphicTerminals(node).Any(
                                            t => t.DataType.IsOrContains(dt => dt.IsAnyRealFixedPoint()) && !t.DataType.IsScalar());

            // Both halves require a non-scalar terminal, so a purely scalar fixed-point node is
            // never decomposed here.
            return isStructurallyPolymorphicCapable && (qualifiedAsNormalOp || qualifiedAsSpecialOp);
        }

        /// <summary>
        /// Checks if the node is one of the primitives that are support Fixed Point operations but the
        /// generated code calculates the result via another primitive.
        /// </summary>
        /// <param name="node">The node itself.</param>
        /// <returns>True if the node is one of the supported primitive types; False, otherwise.</returns>
        private static bool IsDecomposableFixedPointPrimitive(Node node)
        {
            // These are the primitives for which real fixed-point arrays qualify as well as
            // complex ones; all other primitives qualify only on complex fixed point.
            return node is SineAndCosinePrimitive ||
                   node is SinePrimitive ||
                   node is CosinePrimitive ||
                   node is InverseTangentXYPrimitive ||
                   node is SquareRootPrimitive ||
                   node is RealAndImaginaryToPolarPrimitive ||
                   node is PolarToRealAndImaginaryPrimitive;
        }
    }
}
