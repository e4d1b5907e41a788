using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// DFIR transform to wire end value of the For Loop's dynamic auto-indexed input tunnels.
    /// </summary>
    public class ForLoopWireNTransform : IDfirTransform
    {
        /// <summary>
        /// The attribute descriptor for the DFIR attribute that represents the state of this transform.
        /// </summary>
        public static readonly AttributeDescriptor TokenName = new AttributeDescriptor("DfirTransformForLoopWireN", false);

        /// <summary>
        /// Token used to store information regarding whether a ForLoop has already been rewired.
        /// </summary>
        /// <remarks>
        /// This is used to prevent infinite loops when a transform fails to resolve an error because missing
        /// implementations.
        /// </remarks>
        internal SparseAttributeToken<bool> LoopMaxWiredForLoopsAttributeToken { get; set; }

        // Calculates N by finding a source of N terminal and minimum of it and all sizes of dynamic auto-indexed inputs.
        private static Terminal CalculateActualN(ForLoop forLoop)
        {
            // This is null when nothing feeds N; then the first auto-indexed input's size becomes
            // the count.
            var sourceOfN = WiringHelpers.GetImmediateSourceTerminal(forLoop.LoopMax.OuterTerminal);

            foreach (var tunnel in forLoop.Tunnels)
            {
                // Every auto-indexed input adds one more MIN, so for N = 10 with input sizes 4 and
                // 7 the count becomes min(min(4, 10), 7) = 4.
                if (BorderNode.IsInput(tunnel) && tunnel.IsAutoIndexed)
                {
                    Terminal dynamicSource = WiringHelpers.GetImmediateSourceTerminal(tunnel.GetOuterTerminal(0));

                    // connect up automatically size => minvalue.
                    ArraySizePrimitive arraySize = ArraySizePrimitive.Create(forLoop.ParentDiagram);
                    WiringHelpers.WireTogether(dynamicSource, arraySize.InputTerminal);
                    Terminal sourceOfUpperBoundForAutoIndexingSource = arraySize.OutputTerminal;

                    //If the input tunnel is an nD (n>1) the original dynamic source is a row or column of an nD array.
                    //We need to extract the corresponding row or column and calculate the size of it.
                    int dynamicSourceRank = dynamicSource.DataType.GetRank();
                    // The size node returns one size per dimension here, and element 0 of that
                    // list is used as the indexing bound.
                    if (dynamicSourceRank > 1)
                    {
                        int indexToUse = 1;
                        ArrayIndexNode node = ArrayIndexNode.Create(forLoop.ParentDiagram, dynamicSourceRank, indexToUse);
                        WiringHelpers.WireTogether(sourceOfUpperBoundForAutoIndexingSource, node.ArrayInTerminal);
                        WiringHelpers.WireTogether(Constant.Create(forLoop.ParentDiagram, 0).OutputTerminal, node.GetIndexTerminal(0, 0));
                        sourceOfUpperBoundForAutoIndexingSource = node.GetElementOutTerminal(0); 
                    }

                    // With no N wired, the first array's size is used as is and later arrays are
                    // combined with MIN.
                    if (sourceOfN == null)
                    {
                        // Scenario for minT or minP.  No source for N, so wire the auto-indexing size through.
                        sourceOfN = sourceOfUpperBoundForAutoIndexingSource;
                    }
                    else
                    {
                        // Otherwise N is a real terminal, so do a MIN with the auto-indexing size.
                        MaxAndMinPrimitive min = MaxAndMinPrimitive.Create(forLoop.ParentDiagram);
                        WiringHelpers.WireTogether(sourceOfUpperBoundForAutoIndexingSource, min.XTerminal);
                        WiringHelpers.WireTogether(sourceOfN, min.YTerminal);
                        sourceOfN = min.MinValueTerminal;
                    }
                }
            }

            // Not possible to have an object wired to a tunnel without the tunnel being connected to something.
            Log.Assert(4269354211u, sourceOfN != null, "forLoop has no terminal connected after ForLoopWireN transform");
            // Null here means neither N nor any auto-indexed input is wired, which the assertion
            // treats as impossible.
            return sourceOfN;
        }

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Since transforms can be used in a standalone manner, validate the args.
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");

            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            this.LoopMaxWiredForLoopsAttributeToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            this.RewireLoopMaxForAllForLoops(dfirRoot);
        }

        /// <summary>
        /// Finds all ForLoops to be transformed.  This method is called recursively.
        /// </summary>
        /// <param name="parentStructure">The structure whose children will be searched for for-loops.</param>
        /// <param name="forLoopsToBeRewired">List containing all for-loops that need to be rewired.  This list will
        /// be populated by this method.</param>
        private static void FindAllForLoopsToBeRewired(Structure parentStructure, List<ForLoop> forLoopsToBeRewired)
        {
            foreach (var diagram in parentStructure.Diagrams)
            {
                foreach (var structure in diagram.Nodes.OfType<Structure>())
                {
                    FindAllForLoopsToBeRewired(structure, forLoopsToBeRewired);

                    var forLoop = structure as ForLoop;
                    if (forLoop != null)
                    {
                        forLoopsToBeRewired.Add(forLoop);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not we are already done rewiring the 
        /// LoopMax for the specified forLoop.
        /// </summary>
        /// <param name="forLoop">The forLoop.</param>
        /// <returns><c>true</c> if the forLoop has already been decomposed; otherwise, <c>false</c>.</returns>
        private bool IsLoopMaxAlreadyRewired(ForLoop forLoop)
        {
            // A loop with no attribute storage counts as not rewired.
            return forLoop.HasAttributeStorage(this.LoopMaxWiredForLoopsAttributeToken) 
                   && forLoop.GetAttribute(this.LoopMaxWiredForLoopsAttributeToken);
        }

        private void RewireLoopMaxForAllForLoops(Structure structure)
        {
            var forLoopsToBeRewired = new List<ForLoop>();
            ForLoopWireNTransform.FindAllForLoopsToBeRewired(structure, forLoopsToBeRewired);
            foreach (var forLoop in forLoopsToBeRewired)
            {
                // Every loop found is rewired, including nested ones, which come before the loop
                // that contains them.
                this.RewireLoopMax(forLoop);
            }
        }

        /// <summary>
        /// Wire end value of the For Loop's dynamic auto-indexed input tunnels.  Marked public to provide for the possibility that
        /// some other component wants to call this transform directly.
        /// </summary>
        public void RewireLoopMax(ForLoop forLoop)
        {
            // Here for the rare case where a user calls this outside of the ForLoopWireNTransform.Execute() method,
            // and this wasn't otherwise initialized.
            this.LoopMaxWiredForLoopsAttributeToken = forLoop.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            // Without this check a second call would add another chain of MIN nodes in front of an
            // N that was already reduced.
            if (IsLoopMaxAlreadyRewired(forLoop))
            {
                return;
            }

            Terminal sourceOfLoopMaxTerminal = ForLoopWireNTransform.CalculateActualN(forLoop);
            // The computed minimum replaces the loop's N source, so the loop never indexes past
            // the shortest input array.
            WiringHelpers.WireTogether(sourceOfLoopMaxTerminal, forLoop.LoopMax.OuterTerminal);
            forLoop.SetAttribute(this.LoopMaxWiredForLoopsAttributeToken, true);  
        }
    }
}
