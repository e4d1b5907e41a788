using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// This transform handles the case where LoopMax is 0. In such cases a For loop is wrapped
    /// inside a case structure which acts as a DoNotRun gate. The for loop sits on the default diagram;
    /// for LoopMax values up to 0 the other diagram executes, which only passes default values and
    /// shift register initial values to the outputs.
    /// </summary>
    public class ForLoopHandleZeroNTransform : IDFIRTransform
    {
        /// <summary>
        /// Token name.
        /// </summary>
        public const string TokenName = "DFIRTransformForLoopHandleZeroN";

        /// <summary>
        /// The attribute token for marking nodes modified.
        /// </summary> 
        internal SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// The attribute token for for loops modified.
        /// </summary> 
        internal SparseAttributeToken<bool> ZeroNHandledForLoopsAttributeToken { get; set; }

        /// <summary>
        /// Transform main function.
        /// </summary>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");
            // The marking token is shared by name with the other decomposition transforms, so they
            // all mark the same attribute.
            ModifiedNodesAttributeToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            // The token records which loops are already wrapped, so running the transform again
            // leaves them alone.
            ZeroNHandledForLoopsAttributeToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>(TokenName);

            // The whole VI is searched because the VI is treated as a Structure.
            HandleZeroNForAllForLoops(dfirVI);
        }

        /// <summary>
        /// Finds all for loops in the entire hierarchy of nodes and adds them to the provided list object.
        /// </summary>
        private void FindAllForLoopsToBeWrapped(Structure parentStructure, List<ForLoop> forLoopsToBeWrapped)
        {
            // Walks every diagram, so loops nested in any structure are found.
            foreach (var diagram in parentStructure.Diagrams)
            {
                foreach (var structure in diagram.Nodes.OfType<Structure>())
                {
                    // Inner loops are collected before their outer loop, so nested loops are
                    // wrapped first.
                    FindAllForLoopsToBeWrapped(structure, forLoopsToBeWrapped);

                    var forLoop = structure as ForLoop;
                    if (forLoop != null)
                    {
                        // Loops with any unconnected left shift register are left unwrapped.
                        if (IsWrappingInCaseStructureNeeded(forLoop))
                        {
                            forLoopsToBeWrapped.Add(forLoop);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the given for loop inside a case structure. It also wires LoopMax to the selector and adds
        /// every tunnel into the case structure..
        /// </summary>
        /// <remarks>How the transform works:
        /// (1) Find all for loops.
        /// (2) Insert a case structure which has the purpose of handling 0 - hereafter referred to as inserted case structure:
        ///     (a) Put the for loop on the default case of the inserted structure.
        ///     (b) Create a second case structure case - this case executes for LoopMax values up to 0.
        ///     (c) Insert tunnels for each connected terminal found on the for loop.
        ///     (d) Port the values around the for loop across the boundary of the inserted case structure and to the for loop.
        /// (3) Wire the old LoopMax value to the selector.
        /// (4) On the second case, wire default values to the output tunnels and pass shift register initial values through.
        /// </remarks>
        private void HandleZeroN(ForLoop forLoop)
        {
            Verifier.VerifyArgumentIsNotNull(forLoop, "forloop");

            // A loop carrying the handled attribute is skipped.
            if (!IsForLoopAlreadyDecomposed(forLoop))
            {
                var parentDiagram = forLoop.ParentDiagram;
                MarkNodesAsModified(parentDiagram);

                // Create the inserted case structure and it's diagrams
                var zeroNCaseStructure = CaseStructure.Create(parentDiagram);
                // Case structure ends up with two diagrams: index 0 holds the loop, index 1 is the
                // zero case.
                zeroNCaseStructure.CreateDiagram();
                
                var defaultDiagram = zeroNCaseStructure.Diagrams[0];
                var nonZeroDiagram = zeroNCaseStructure.Diagrams[1];
                zeroNCaseStructure.Selector.DefaultDiagramIndex = 0;
                // Selector values from negative infinity up to 0 pick diagram 1; every other value
                // falls to the default diagram 0, so the loop runs only for a positive count.
                // Example: LoopMax -3 or 0 selects the zero case, 5 runs the loop.
                zeroNCaseStructure.Selector.CreateRange(1,
                                                       DataRange.CreateNegativelyUnboundedRange(0));                                                   
                MarkNodesAsModified(zeroNCaseStructure, defaultDiagram, nonZeroDiagram,
                                    zeroNCaseStructure.Selector);

                // Wire the LoopMax to gate
                var loopMaxTerminal = Terminal.GetImmediateSourceTerminal(forLoop.LoopMax.GetOuterTerminal(0));
                var selectorTerminal = zeroNCaseStructure.Selector.GetOuterTerminal(0);
                // The LoopMax source also feeds the selector, so the gate and the loop see the
                // same count.
                loopMaxTerminal.WireTo(selectorTerminal);
                MarkNodesAsModified(forLoop.LoopMax,
                                    forLoop.LoopMax.GetOuterTerminal(0).ConnectedTerminal.ParentNode);

                // Create inserted case structure's tunnels and save
                // them in a dictionary.
                var forLoopToZeroNTunnelMapping = new Dictionary<Terminal, Tunnel>();
                // Only connected terminals get a tunnel; unconnected ones stay on the loop.
                foreach (var forLoopTerminal in forLoop.Terminals)
                {
                    // If the terminal is not unbound, create the tunnel for the inserted case structure.
                    if (forLoopTerminal.IsConnected)
                    {
                        var zeroNTunnel = zeroNCaseStructure.CreateTunnel(forLoopTerminal.Direction,
                                                                          TunnelIndexingMode.NonIndexing,
                                                                          forLoopTerminal.DataType,
                                                                          forLoopTerminal.DataType);
                        MarkNodesAsModified(zeroNTunnel);
                        // Keyed by the loop's terminal, later looked up by each output tunnel and
                        // right shift register.
                        forLoopToZeroNTunnelMapping.Add(forLoopTerminal, zeroNTunnel);
                    }
                }

                // Wire the tunnels from the for loop to the tunnels on the inserted case structure.
                foreach (var mappingEntry in forLoopToZeroNTunnelMapping)
                {
                    // Outer sources are moved to the new tunnels' outer side before the loop
                    // leaves the parent diagram.
                    mappingEntry.Key.ConnectedTerminal.ConnectTo(mappingEntry.Value.GetOuterTerminal(0));
                }

                // Take all the downstream nodes and rewire them to point to the inserted case structure.
                foreach (var node in forLoop.OrderDownstreamNodes.ToList())
                {
                    // ToList is needed because order connections are changed while enumerating.
                    Node.DestroyOrderConnection(forLoop, node);
                    Node.CreateOrderConnection(zeroNCaseStructure, node);
                }

                // Take all the upstream nodes and rewire them to point to the inserted case structure.
                foreach (var node in forLoop.OrderUpstreamNodes.ToList())
                {
                    Node.DestroyOrderConnection(node, forLoop);
                    Node.CreateOrderConnection(node, zeroNCaseStructure);
                }

                // Move the for loop into the default diagram, and wire the default diagram's tunnels.
                zeroNCaseStructure.Diagrams[0].DisconnectAndMove(forLoop);
                foreach (var mappingEntry in forLoopToZeroNTunnelMapping)
                {
                    mappingEntry.Key.WireTo(mappingEntry.Value.GetInnerTerminal(0, 0));
                }

                // Provide the outputs of the second diagram: default values for output tunnels,
                // and initial values for shift registers.
                foreach (var borderNode in forLoop.BorderNodes)
                {
                    var tunnel = borderNode as Tunnel;
                    var rightShiftRegister = borderNode as RightShiftRegister;
                    if (tunnel != null && BorderNode.IsOutput(tunnel) 
                        && tunnel.GetOuterTerminal(0).IsConnected)
                    {
                        var dataType = tunnel.GetOuterTerminal(0).DataType;
                        // In the zero case an output tunnel gives the default value of its data
                        // type.
                        var constant = Constant.Create(zeroNCaseStructure.Diagrams[1], dataType.CreateDefaultValue(), dataType);
                        var zeroNTunnel = forLoopToZeroNTunnelMapping[tunnel.GetOuterTerminal(0)];
                        // Inner terminal (1, 0) belongs to diagram 1, the zero case.
                        constant.OutputTerminal.WireTo(zeroNTunnel.GetInnerTerminal(1, 0));
                    }
                    else if (rightShiftRegister != null && rightShiftRegister.GetOuterTerminal(0).IsConnected)
                    {
                        // A shift register output in the zero case passes through the value that
                        // initializes its left shift register.
                        var leftShiftRegisterInitializationTerminal = 
                            Terminal.GetImmediateSourceTerminal(rightShiftRegister.AssociatedLeftShiftRegister.GetOuterTerminal(0));
                        if (leftShiftRegisterInitializationTerminal != null)
                        {
                            // Assumes the initializer source is a tunnel; if it is another node
                            // type this is null.
                            var leftShiftRegisterInitializationTunnel = leftShiftRegisterInitializationTerminal.ParentNode as Tunnel;
                            var zeroNTunnel = forLoopToZeroNTunnelMapping[rightShiftRegister.GetOuterTerminal(0)];
                            leftShiftRegisterInitializationTunnel.GetInnerTerminal(1, 0).WireTo(zeroNTunnel.GetInnerTerminal(1, 0));
                        }
                    }
                }

                // Marked last, so a loop is only flagged once it has been fully wrapped.
                forLoop.SetAttribute(ZeroNHandledForLoopsAttributeToken, true);                                                       
            }

        }

        /// <summary>
        /// Finds all for loops in the entire application and handles 0 for all of them.
        /// Implementation details:
        /// (1) Find all for loops in the application.
        /// (2) Wrap each found for loop in a case structure.
        /// </summary>
        private void HandleZeroNForAllForLoops(Structure structure)
        {
            var forLoops = new List<ForLoop>();
            FindAllForLoopsToBeWrapped(structure, forLoops);

            foreach (var forLoop in forLoops)
            {
                HandleZeroN(forLoop);
            }
        }

        /// <summary>
        /// Check if the for loop is already wrapped in a case structure.
        /// </summary>
        private bool IsForLoopAlreadyDecomposed(ForLoop forLoop)
        {
            return forLoop.HasAttribute(ZeroNHandledForLoopsAttributeToken)
                   && forLoop.GetAttribute(ZeroNHandledForLoopsAttributeToken);
        }

        /// <summary>
        /// Check if the for loop needs to be wrapped.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool IsWrappingInCaseStructureNeeded(ForLoop forLoop)
        {
            // We cannot predict how many iterations the for loop will run through.
            // Therefore, we will just say that if the left shift registers are not connected to anything we should leave the node alone.
            if (forLoop.LeftShiftRegisters.Any(lsr => !lsr.GetOuterTerminal(0).IsConnected))
            {
                // One unconnected left shift register is enough to skip wrapping.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set the given nodes as modified, if the modified nodes attribute token is set.
        /// </summary>
        private void MarkNodesAsModified(params Node[] nodesToBeMarked)
        {
            // Marking is skipped if no token is set.
            if (ModifiedNodesAttributeToken != null)
            {
                foreach (var node in nodesToBeMarked)
                {
                    node.SetAttribute(ModifiedNodesAttributeToken, true);
                } 
            }
        }
    }
}
