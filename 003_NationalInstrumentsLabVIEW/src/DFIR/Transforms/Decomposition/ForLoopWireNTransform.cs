using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// This transform handles the wiring LoopMax terminals on For loops.
    /// 
    /// It calculates the minimum size among the LoopMax source and every auto-indexed input tunnel - and wires it to LoopMax.
    /// </summary>
    public class ForLoopWireNTransform : IDFIRTransform
    {
        /// <summary>
        /// Token name.
        /// </summary>
        public const string TokenName = "DFIRTransformForLoopWireN";

        /// <summary>
        /// The attribute token for marking nodes modified.
        /// </summary> 
        internal SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// The attribute token for for loops modified.
        /// </summary> 
        internal SparseAttributeToken<bool> LoopMaxWiredForLoopsAttributeToken { get; set; }

        /// <summary>
        /// Calculates the lowest N for auto-indexed input tunnels.
        /// </summary>
        private Terminal CalculateActualN(ForLoop forLoop)
        {
            // Null when LoopMax is unwired; the first array size then becomes N.
            var actualNTerminal = Terminal.GetImmediateSourceTerminal(forLoop.LoopMax.GetOuterTerminal(0));

            foreach (var tunnel in forLoop.Tunnels)
            {
                if (BorderNode.IsInput(tunnel) && tunnel.IsAutoIndexed)
                {
                    var sourceTerminal = Terminal.GetImmediateSourceTerminal(tunnel.GetOuterTerminal(0));
                    // One size node is added per auto-indexed input tunnel.
                    var sizePrimitive = ArraySizePrimitive.Create(forLoop.ParentDiagram);
                    sourceTerminal.WireTo(sizePrimitive.ArrayTerminal);
                    var sizeTerminalToBeUsed = sizePrimitive.SizeTerminal;
                    MarkNodesAsModified(sizePrimitive,
                                        sizePrimitive.ArrayTerminal.ConnectedTerminal.ParentNode);

                    // For a multi-dimensional array, array size gives an array of sizes; element
                    // 0, the first dimension, is indexed out.
                    var rank = sourceTerminal.DataType.GetArrayRank();
                    if (rank > 1)
                    {
                        var index = ArrayIndexNode.Create(forLoop.ParentDiagram, rank, 1);
                        sizeTerminalToBeUsed.WireTo(index.ArrayInTerminal);
                        var constant = Constant.Create(forLoop.ParentDiagram, 0);
                        constant.OutputTerminal.WireTo(index.GetIndexTerminal(0, 0));
                        sizeTerminalToBeUsed = index.GetElementTerminal(0);
                        MarkNodesAsModified(index, constant,
                                            index.ArrayInTerminal.ConnectedTerminal.ParentNode,
                                            constant.OutputTerminal.ConnectedTerminal.ParentNode);
                    }                   

                    // With no count so far, this size is N.
                    if (actualNTerminal == null)
                    {
                        actualNTerminal = sizeTerminalToBeUsed;
                    }
                    else
                    {
                        // Calculate the minimum among the different tunnels by using MinMaxNode
                        var minMaxPrimitive = MaxAndMinPrimitive.Create(forLoop.ParentDiagram);
                        sizeTerminalToBeUsed.WireTo(minMaxPrimitive.XTerminal);
                        actualNTerminal.WireTo(minMaxPrimitive.YTerminal);
                        // The count is folded through a min node per tunnel. Example: LoopMax 10
                        // with arrays of 4 and 7 elements gives min(7, min(4, 10)) = 4.
                        actualNTerminal = minMaxPrimitive.MinTerminal;
                        MarkNodesAsModified(minMaxPrimitive, 
                                            minMaxPrimitive.XTerminal.ConnectedTerminal.ParentNode,
                                            minMaxPrimitive.YTerminal.ConnectedTerminal.ParentNode);
                    } 
                }
            }

            return actualNTerminal;
        }

        /// <summary>
        /// Transform main function.
        /// </summary>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");
            ModifiedNodesAttributeToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            // The token records which loops are already rewired, so a second run skips them.
            LoopMaxWiredForLoopsAttributeToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            RewireLoopMaxForAllForLoops(dfirVI);
        }

        /// <summary>
        /// Finds all for loops in the entire hierarchy of nodes and adds them to the provided list object.
        /// </summary>
        private void FindAllForLoopsToBeRewired(Structure parentStructure, List<ForLoop> forLoopsToBeRewired)
        {
            foreach (var diagram in parentStructure.Diagrams)
            {
                foreach (var structure in diagram.Nodes.OfType<Structure>())
                {
                    // Nested loops are collected before the loop that contains them.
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
        /// Check if the forloop LoopMax was already rewired.
        /// </summary>
        private bool IsLoopMaxAlreadyRewired(ForLoop forLoop)
        {
            // A loop is rewired once.
            return forLoop.HasAttribute(LoopMaxWiredForLoopsAttributeToken)
                   && forLoop.GetAttribute(LoopMaxWiredForLoopsAttributeToken);
        }

        /// <summary>
        /// Set the given nodes as modified, if the modified nodes attribute token is set.
        /// </summary>
        private void MarkNodesAsModified(params Node[] nodesToBeMarked)
        {
            if (ModifiedNodesAttributeToken != null)
            {
                foreach (var node in nodesToBeMarked)
                {
                    node.SetAttribute(ModifiedNodesAttributeToken, true);
                }
            }
        }

        /// <summary>
        /// Wires the LoopMax terminal on a for loop.
        /// </summary>
        /// <remarks>How the transform works:
        /// (1) Find the lowest N among the LoopMax source and all the auto-indexed tunnels on the input side of the for loop.
        /// (2) Wire that value to the LoopMax terminal.
        /// </remarks>
        private void RewireLoopMax(ForLoop forLoop)
        {
            // Every loop is rewired, even with no auto-indexed tunnels; then the LoopMax source is
            // wired back to LoopMax.
            if (!IsLoopMaxAlreadyRewired(forLoop))
            {
                var actualNTerminal = CalculateActualN(forLoop);
                // If LoopMax was unwired and no input is auto-indexed, CalculateActualN returns
                // null here.
                actualNTerminal.WireTo(forLoop.LoopMax.GetOuterTerminal(0));
                MarkNodesAsModified(forLoop.ParentDiagram, forLoop.LoopMax, 
                                    forLoop.LoopMax.GetOuterTerminal(0).ConnectedTerminal.ParentNode);
                // Flagged after wiring, so only loops actually rewired are skipped later.
                forLoop.SetAttribute(LoopMaxWiredForLoopsAttributeToken, true);
            }
        }

        /// <summary>
        /// Finds all for loops in the entire application and rewires their LoopMax terminals.
        /// Implementation details:
        /// (1) Find all for loops in the application.
        /// (2) Use the found information and rewire the LoopMax terminals.
        /// </summary>
        private void RewireLoopMaxForAllForLoops(Structure structure)
        {
            var forLoops = new List<ForLoop>();
            FindAllForLoopsToBeRewired(structure, forLoops);

            foreach (var forLoop in forLoops)
            {
                RewireLoopMax(forLoop);
            }
        }
    }
}
