using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Transform that attempts to decompose a ComplexAbsoluteValue prim into a DFIR graph.
    /// </summary>
    public sealed class ComplexAbsoluteValueTransform : IDfirTransform
    {
        /// <summary>
        /// Execute the transform on a VI.
        /// </summary>
        /// <param name="dfirRoot">The Dfir root of the VI on which ComplexAbsoluteValue will be decomposed into a Dfir graph if possible.</param>
        /// <param name="cancellationToken">Check if the transform should gracefully terminate.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Take transforms for complex fixed point types.
            dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<AbsoluteValuePrimitive>().Where(s => s.InputTerminal.DataType.IsAnyComplexFixedPointArrayOrScalar())
                .ToList().ForEach(prim => Transform(prim));
        }

        /// <summary>
        /// Attempts to decompose a ComplexAbsoluteValue prim into a ComplexToPolar prim.
        /// </summary>
        /// <param name="prim">The AbsoluteValuePrim that will be decomposed.</param>
        /// <returns>Any new nodes added to decompose the ComplexAbsoluteValue prim. An empty collection otherwise.</returns>
        public static IEnumerable<Node> Transform(AbsoluteValuePrimitive prim)
        {
            var newNodes = new List<Node>();
            var decompositionAssociator = DecompositionAssociator.Create();

            // The null check comes after the list and associator are built, so a null prim throws
            // before anything in the graph changes.
            Verifier.VerifyArgumentIsNotNull(prim, "prim");
            // An unwired result needs no replacement, so the prim is left in place and an empty
            // collection comes back.
            if (!prim.OutputTerminal.IsConnected)
            {
                return newNodes;
            }

            // For array inputs this yields the wrapping structure so the scalar conversion runs
            // per element; for scalars nothing is added.
            var structure = PolymorphicDecomposition.DecomposeArrayOperation(prim);
            if (structure != null)
            {
                newNodes.Add(structure);
            }

            var complexToPolarPrim = ComplexToPolarPrimitive.Create(prim.ParentDiagram);
            complexToPolarPrim.ComplexInTerminal.DataType = prim.InputTerminal.DataType;
            complexToPolarPrim.RhoTerminal.DataType = prim.OutputTerminal.DataType;
            // Wires move to the new terminals before the prim is unwired and removed, so its
            // connections still exist to be carried over.
            decompositionAssociator.UpdateConnections(prim.InputTerminal, complexToPolarPrim.ComplexInTerminal);
            decompositionAssociator.UpdateConnections(prim.OutputTerminal, complexToPolarPrim.RhoTerminal);
            // Rho is the magnitude the absolute value produced, so it and theta both take the
            // widest input word length rather than growing by the polar conversion's own output
            // rules.
            complexToPolarPrim.RhoTerminal.Override(FixedPointOutputLimits.WidestInputWordLength);
            complexToPolarPrim.ThetaTerminal.Override(FixedPointOutputLimits.WidestInputWordLength);
            newNodes.Add(complexToPolarPrim);

            decompositionAssociator.UpdateNodes(prim, newNodes);
            prim.RemoveFromGraphWithUnwire();

            return newNodes;
        }
    }
}
