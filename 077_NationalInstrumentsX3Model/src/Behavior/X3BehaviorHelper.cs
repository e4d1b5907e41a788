using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Model.Wiring;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.X3.Shared;
using NationalInstruments.SourceModel.Persistence;
using Point = System.Windows.Point;


namespace NationalInstruments.X3.Model.Behavior
{
    public static class X3BehaviorHelper
    {
        /// <summary>
        ///  An object of this type will track the properties of the boundary structure
        ///  item that the walked chain of nodes hit earlier in the process of depth
        ///  first walking.
        /// </summary>
        public class StructureBoundaryWalkingResult
        {

            /// <summary>
            /// The boundary structure item that was hit
            /// </summary>
            public SnapperWrapper StructureBoundaryNode { get; set; }

            /// <summary>
            /// Whether the boundary structure item was already moved by the caller
            /// </summary>
            public bool StructureBoundaryNodeAlreadyMoved { get; set; }

            /// <summary>
            /// The X delta by which the caller moved the boundary structure item
            /// </summary>
            public double OriginalDeltaX { get; set; }

            /// <summary>
            /// Indicates whether the node walk came in via a snapped wire
            /// </summary>
            public bool HitSnappedStructureBoundary { get; set; }
        }
       
        public const int ExtraSeqTermWidth = 13;

        /// <summary>
        /// Opens or closes the gap after this node's sequence output, depending on whether its wire
        /// is snapped.
        /// </summary>
        public static void MakeOrRetractWireSpace(SnapperWrapper thisNode)
        {
            // if we are already in a transaction then just get out
            if (thisNode.TransactionManager.IsTransacting)
            {
                X3Log.DebugLog.Assert(false, " Already in a transaction during MakeOrRetractWireSpace, doing nothing.");
                return;
            }
            WireableTerminal thisNodeOutSeqTerm = X3WireHelper.GetNodeSequenceTerminal(thisNode, Direction.Output);
            // if there's no connected wire, then a click will create a node! get out.
            if (thisNodeOutSeqTerm.Connected) // There is a node connected to this terminal
            {
                Wire wire = (Wire)thisNodeOutSeqTerm.ConnectedTerminal.Parent;
                IEnumerable<WireTerminal> terms = wire.WireTerminals.Where(t =>
						((t.DataType == X3SequenceWireDataType.DataType) && (t.Direction == Direction.Output)));
		
                // Acts only when the wire has exactly one output sequence terminal, so it leads to
                // a single next node.
                if (terms.Count() == 1)
                {
                    WireTerminal nextNodeInputWireTerm = terms.FirstOrDefault();
                    if (nextNodeInputWireTerm.Connected) 
                    {
                        // Nodes that cannot be snapped to are left alone.
                        if (SnapperWrapper.CanSnapTo(nextNodeInputWireTerm.ConnectedTerminal.Parent))
                        {
                            WireableTerminal nextNodeInputTerminal = (WireableTerminal)nextNodeInputWireTerm.ConnectedTerminal;
                            SnapperWrapper nextNode = new SnapperWrapper((Wireable)nextNodeInputTerminal.Parent);
                            bool retract = X3WireHelper.IsWireSnapped(wire);

                            if (retract)
                            {
                                using (IActiveTransaction transactionRetract = thisNode.TransactionManager.BeginTransaction("Retract Wire Space",
														  TransactionPurpose.User))
                                {
                                    MakeSpace(thisNode, thisNodeOutSeqTerm, wire, nextNodeInputTerminal);
                                    transactionRetract.Commit();
                                }
                            
                            }
                            else  // make space
                            {

                                using (IActiveTransaction transactionMakeSpace = thisNode.TransactionManager.BeginTransaction("Retract Wire Space",
														  TransactionPurpose.User))
                                {
                                    RetractSpace(thisNode, thisNodeOutSeqTerm, wire, nextNodeInputTerminal, nextNode);
                                    transactionMakeSpace.Commit();    
                                }
                               
                            }
                        }
		            }
		            else // no node connected. Delete the wire!! 
		            {

                        using (IActiveTransaction transactionGenericMake = thisNode.TransactionManager.BeginTransaction("Retract Wire Space",
							TransactionPurpose.User))
		                {
		                    // A sequence wire with no node at its far end is removed.
		                    wire.Delete();
		                    transactionGenericMake.Commit();
			                
			            }
              
		            }
                }
            }
        }

        /// <summary>
        /// Try to retract wire space if it's already unsnapped and is not longer than the 
        /// minimum layed out size of a wire
        /// </summary>
        /// <param name="thisNode"></param>
        public static void RetractWireSpace(SnapperWrapper thisNode)
        {
            WireableTerminal thisNodeOutSeqTerm = X3WireHelper.GetNodeSequenceTerminal(thisNode, Direction.Output);
            // Unlike MakeOrRetractWireSpace, this runs inside the caller's transaction and
            // tolerates a node with no sequence output.
            if (thisNodeOutSeqTerm != null && thisNodeOutSeqTerm.Connected) // There is a node connected to this terminal
            {
                Wire wire = (Wire)thisNodeOutSeqTerm.ConnectedTerminal.Parent;
                IEnumerable<WireTerminal> terms = wire.WireTerminals.Where(t =>
                        ((t.DataType == X3SequenceWireDataType.DataType) && (t.Direction == Direction.Output)));

                if (terms.Count() == 1)
                {
                    WireTerminal nextNodeInputWireTerm = terms.FirstOrDefault();
                    if (nextNodeInputWireTerm.Connected && SnapperWrapper.CanSnapTo(nextNodeInputWireTerm.ConnectedTerminal.Parent))
                    {
                        WireableTerminal nextNodeInputTerminal = (WireableTerminal)nextNodeInputWireTerm.ConnectedTerminal;
                        SnapperWrapper nextNode = new SnapperWrapper((Wireable)nextNodeInputTerminal.Parent);
                        // Only an unsnapped wire gets its space retracted; a snapped one is
                        // already closed.
                        if (!X3WireHelper.IsWireSnapped(wire))
                        {
                            RetractSpace(thisNode, thisNodeOutSeqTerm, wire, nextNodeInputTerminal, nextNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removing whitespace between sequence terminals of two nodes, making them bumped together.
        /// The destination node will hance snap to this node if the left double-arrow handle is drag
        /// to a vecinity of our right double-arrow handle, or it will pop open if the whitespace stays 
        /// longer than the snapping threshold.
        /// </summary>
        /// <param name="thisNode"></param>
        private static void RetractSpace(SnapperWrapper thisNode, 
										 WireableTerminal myOutSequenceTerminal,
                                         Wire wire,  
										 WireableTerminal nextNodeInputTerminal, 
										 SnapperWrapper nextNode)
        {
			// Shifting the next chain by the hotspot difference brings its input terminal onto
			// this node's output, and the wire is then drawn again between them.
			Point hotspotDelta = X3WireHelper.HotspotSubtract(myOutSequenceTerminal, nextNodeInputTerminal);
			MoveNodeChainRecursive(nextNode, hotspotDelta.X, hotspotDelta.Y, WalkDirection.Right);
            wire.Delete();
			thisNode.TerminalDiagram.WireWithin(myOutSequenceTerminal, nextNodeInputTerminal);
        }

        /// <summary>
        /// Adding whitespace between sequence terminals of two nodes, making them unsnapped.
        /// The destination node will pop open after dragging it far enough to break the threshold.
        /// </summary>
        /// <param name="thisNode"></param>
        /// <param name="thisNodeOutSeqTerm"></param>
        /// <param name="wire"></param>
        /// <param name="nextNodeInputTerminal"></param>
        private static void MakeSpace(SnapperWrapper thisNode, WireableTerminal thisNodeOutSeqTerm, Wire wire, WireableTerminal nextNodeInputTerminal)
        {
			SnapperWrapper otherNode = new SnapperWrapper((Wireable)((WireableTerminal)X3WireHelper.GetWireSequenceTerminal(wire, Direction.Output).ConnectedTerminal).Parent);
			// Pushes the downstream chain 40 units right to open a gap, and any enclosing
			// structure grows to match.
			MoveNodeChainRecursive(otherNode, 40, 0, WalkDirection.Right);
        }

        public static void MoveNodeChainRecursive(SnapperWrapper startingNode, double deltaX, double deltaY, WalkDirection walkDirection)
        {
            MoveNodeChainRecursive(startingNode, deltaX, deltaY, walkDirection, false, null);
        }
        
        public static void MoveNodeChainRecursive(Node startingNode, 
												double deltaX, 
												double deltaY, 
						                        WalkDirection walkDirection, 
						                        bool forDrag, 
						                        Dictionary<Element, IShiftableViewModel> modelToViewModel)
        {
            MoveNodeChainRecursive(new SnapperWrapper(startingNode), deltaX, deltaY, walkDirection, forDrag, modelToViewModel);
        }
        
        private static void MoveNodeChainRecursive(SnapperWrapper startingNode, double deltaX, double deltaY, WalkDirection walkDirection, bool forDrag, Dictionary<Element, IShiftableViewModel> modelToViewModel)
        {
            // One result object is shared by the whole walk, so it holds the last structure
            // boundary reached.
            StructureBoundaryWalkingResult structureBoundaryWalkingResult = new StructureBoundaryWalkingResult();
            MoveNodeChainRecursiveCore(startingNode, deltaX, deltaY, new HashSet<SnapperWrapper>(), walkDirection, forDrag, modelToViewModel, structureBoundaryWalkingResult, true, null);
            HandleStructureBoundaryWalkingResult(structureBoundaryWalkingResult, deltaX);
        }

        /// <summary>
        /// This function is used by scenario: Stretch or retract wiring space
        /// It handles the case that the first node in the chain of nodes 
        /// to move has already been wired up.
        /// </summary>
        /// <param name="startingNode"></param>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
		/// <param name="sequenceOutWasSnapped"></param>
        public static void MoveNodeChainRecursiveFirstNodeDone(Node startingNode, 
                                                               double deltaX, 
						                                       double deltaY,
															   bool sequenceOutWasSnapped)
        {
            StructureBoundaryWalkingResult structureBoundaryWalkingResult = new StructureBoundaryWalkingResult();
            // Walks right only, outside a drag, and treats the first node as already moved.
            MoveNodeChainRecursiveCore(new SnapperWrapper(startingNode), deltaX, deltaY, new HashSet<SnapperWrapper>(), WalkDirection.Right, false, null, structureBoundaryWalkingResult, true, sequenceOutWasSnapped);
            HandleStructureBoundaryWalkingResult(structureBoundaryWalkingResult, deltaX);
        }

        /// <summary>
        ///  This function initializes the StructureBoundaryWalkingResult if the passed node is a 
        ///  structure boundary with the information it will need later to call GrowOrShrinkStructure,
        ///  via HandleStructureBoundaryWalkingResult
        /// </summary>
        /// <param name="node"></param>
        /// <param name="structureBoundaryWalkingResult"></param>
        /// <param name="sequenceInWasSnapped"></param>
        /// <param name="nodeAlreadyMoved"></param>
        /// <param name="deltaX"></param>
        private static void FillOutStructureBoundaryWalkingResult(SnapperWrapper node, StructureBoundaryWalkingResult structureBoundaryWalkingResult,
            bool sequenceInWasSnapped, bool nodeAlreadyMoved, double deltaX)
        {
            if (node != null && node.IsRightStructureSpecialNode)
            {
                structureBoundaryWalkingResult.StructureBoundaryNode = node;
                structureBoundaryWalkingResult.HitSnappedStructureBoundary = sequenceInWasSnapped;
                structureBoundaryWalkingResult.StructureBoundaryNodeAlreadyMoved = nodeAlreadyMoved;
                structureBoundaryWalkingResult.OriginalDeltaX = deltaX;
            }   
        }

        /// <summary>
        /// Computes how wide the structure needs to be based on the nodes inside it.
        /// Does NOT compensate for border thickness (the hotspot isn't necessarily on the border), 
        /// but will do everything else required to enforce the minimum size of the structure.
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        private static double ComputeRequiredDiagramWidth(Structure structure)
        {
            // All the nodes inside the structure including structure nodes
            IEnumerable<SnapperWrapper> allNodesInsideStructure = structure.NestedDiagrams.SelectMany(t => t.Nodes).Select(t => new SnapperWrapper(t));

            // Get the right-most edge of non-boundary nodes
            IEnumerable<double> nonBoundaryNodesRightPositions = 
                allNodesInsideStructure.Where(t => !t.IsRightStructureSpecialNode).Select(t => t.Bounds.Right);

            // Get the right-most edge of connected (both to other nodes) boundary nodes
            IEnumerable<double> connectedBoundaryNodesRightPositions = allNodesInsideStructure.
              Where(t => t.IsRightStructureSpecialNode && X3WireHelper.GetNodeSequenceTerminal(t, Direction.Input).Connected).
              Select(t =>
              {
                  Wire wire = X3WireHelper.GetWireIfConnected(X3WireHelper.GetNodeSequenceTerminal(t, Direction.Input));
                  if (wire.WireTerminals.Count == 2)
                  {
                      NodeTerminal leftTerm = wire.WireTerminals[0].ConnectedWireableTerminal as NodeTerminal;
                      NodeTerminal rightTerm = wire.WireTerminals[1].ConnectedWireableTerminal as NodeTerminal;
                      // Only a two-ended wire between node terminals at equal hotspot heights is
                      // treated as straight and measurable.
                      if (leftTerm != null && rightTerm != null && // Doesn't succeed if chain contains non-node terminal
                          X3WireHelper.DiagramHotspot(leftTerm).Y == X3WireHelper.DiagramHotspot(rightTerm).Y) // Same height implies wire unbent implies already compensated
                      {
                          // Don't take into account the border thickness because the wires on the right side of the structure
                          // are attached to the structure, NOT to the border, and thus compensate for the border thickness!!!
                          Rect rightBoundaryNodeBounds = t.Bounds;
                          // The boundary node's width plus its padding is the space the structure
                          // needs beyond the neighbour's right edge.
                          double extraStructureWidth = rightBoundaryNodeBounds.Width + t.RightStructureSpecialNodePadding;
                          // Measures from whichever end of the wire is the neighbour rather than
                          // the boundary node itself.
                          if (leftTerm.Node != t.Node)
                          {
                              return leftTerm.Node.Bounds.Right + extraStructureWidth;
                          }
                          else
                          {
                              return rightTerm.Node.Bounds.Right + extraStructureWidth;
                          }
                      }
                  }
                  // Boundary nodes whose wire cannot be measured contribute negative infinity,
                  // which never wins the Max because the minimum width is always in the set.
                  return double.NegativeInfinity; 
              })                            
            ;

            // The minimum structure width without the left and right outer borders serves as the
            // lower bound.
            double mw = structure.MinimumSize.Width - structure.OuterBorderThickness.Left - structure.OuterBorderThickness.Right;

            // Max never sees an empty sequence because mw is always included.
            return 
                nonBoundaryNodesRightPositions.
                Concat(connectedBoundaryNodesRightPositions).
                Concat(mw.SingleItemAsEnumerable()).
                Max()
            ;
        }

        /// <summary>
        /// Grows or shrinks a structure to meet requirements.
        /// </summary>
        /// <param name="structureBoundaryWalkingResult"></param>
        /// <param name="deltaX"></param>
        private static void GrowOrShrinkStructure(StructureBoundaryWalkingResult structureBoundaryWalkingResult, double deltaX)
        {
            Structure structure = (Structure)structureBoundaryWalkingResult.StructureBoundaryNode.StructureBuiltInHelperForStructureSpecialNode.Structure;
            WireableTerminal nodeSequenceTerminal = X3WireHelper.GetNodeSequenceTerminal(structure, Direction.Output);
            Wire wire = X3WireHelper.GetWireIfConnected(nodeSequenceTerminal);
            // Records whether the structure's outgoing sequence wire is snapped before anything
            // moves, so the chain after it keeps that state.
            bool sequenceOutWasSnapped = wire != null && X3WireHelper.IsWireSnapped(wire);
            double deltaX2 = deltaX;
            if (structureBoundaryWalkingResult.StructureBoundaryNodeAlreadyMoved)
            {
                // If the boundary node was marked as already moved by OriginalDeltaX, only the
                // remainder is applied, so its total shift equals deltaX. Example: original 30,
                // clamped deltaX 10 gives a shift of -20.
                deltaX2 -= structureBoundaryWalkingResult.OriginalDeltaX;
            }
            structureBoundaryWalkingResult.StructureBoundaryNode.Shift(deltaX2, 0);
            // The structure itself and the chain after it follow the new right edge. Passing a
            // non-null snapped flag marks the structure as already moved, so the walk does not
            // shift it again and only moves what hangs off its output.
            MoveNodeChainRecursiveFirstNodeDone(structure, deltaX, 0, sequenceOutWasSnapped);
        }

        /// <summary>
        /// Handles the StructureBoundaryWalkingResult returned after calling MoveNodeChainRecursive when
        /// we are moving a non-boundary node far enough away from a boundary that we need to grow the structure 
        /// to compensate, or shrink the structure to compensate if this motion back towards the boundary
        /// means that we no longer need to stay at the old width.
        /// </summary>
        /// <param name="structureBoundaryWalkingResult"></param>
        /// <param name="deltaX"></param>
        private static void HandleStructureBoundaryWalkingResult(StructureBoundaryWalkingResult structureBoundaryWalkingResult, double deltaX)
        {
            // Nothing to resize when the walk never reached a structure boundary.
            if (structureBoundaryWalkingResult.StructureBoundaryNode == null)
            {
                return;
            }
            // A move of zero is handled as a rightward move.
            if (deltaX < 0)
            {
                if (structureBoundaryWalkingResult.HitSnappedStructureBoundary)
                {
                    Structure structure = (Structure)structureBoundaryWalkingResult.StructureBoundaryNode.StructureBuiltInHelperForStructureSpecialNode.Structure;
                    double requiredDiagramWidth = ComputeRequiredDiagramWidth(structure);
                    double currentDiagramWidth = structureBoundaryWalkingResult.StructureBoundaryNode.TerminalDiagram.Width;
                    // When shrinking, the step is the larger (less negative) of the requested move
                    // and the width that can be given back, then capped at zero so a leftward move
                    // never grows the structure. Example: deltaX -30, required 240, current 250
                    // gives max(-30, -10) = -10; if required were 260, min(10, 0) gives 0.
                    double deltaX2 = Math.Max(deltaX, requiredDiagramWidth - currentDiagramWidth);
                    deltaX2 = Math.Min(deltaX2, 0);
                    GrowOrShrinkStructure(structureBoundaryWalkingResult, deltaX2);
                }
            }
            else
            {
                if (structureBoundaryWalkingResult.HitSnappedStructureBoundary)
                {
					// A snapped boundary travels with the chain, so the full deltaX is applied
					// without clamping.
					GrowOrShrinkStructure(structureBoundaryWalkingResult, deltaX);
                }
                else
                {
                    Structure structure = (Structure)structureBoundaryWalkingResult.StructureBoundaryNode.StructureBuiltInHelperForStructureSpecialNode.Structure;
                    double requiredDiagramWidth = ComputeRequiredDiagramWidth(structure);
                    double currentDiagramWidth = structureBoundaryWalkingResult.StructureBoundaryNode.TerminalDiagram.Width;
                    // When growing without a snapped boundary, grow only as far as the contents
                    // need, never shrink. Example: deltaX 30, required 260, current 250 gives
                    // min(30, 10) = 10; if required were 240, max(-10, 0) gives 0.
                    double deltaX2 = Math.Min(deltaX, requiredDiagramWidth - currentDiagramWidth);
                    deltaX2 = Math.Max(deltaX2, 0);
                    GrowOrShrinkStructure(structureBoundaryWalkingResult, deltaX2);
                }
            }

            // Revert the wire bend (usually after the display thread had already optimized for the bent wire and
            // didn't notice it became unbent until this happened).
			WireableTerminal nodeSequenceTerminal = X3WireHelper.GetNodeSequenceTerminal(structureBoundaryWalkingResult.StructureBoundaryNode, Direction.Input);
            Wire wire = X3WireHelper.GetWireIfConnected(nodeSequenceTerminal);
            if (wire != null)
            {
                List<WireableTerminal> wireableTerminals = new List<WireableTerminal>(wire.WireTerminals.Select(t => t.ConnectedWireableTerminal).Where(t => t != null));
				if (wireableTerminals.Count == 2)
				{
					wire.Delete();
					wireableTerminals[0].Diagram.WireWithinNoAutoRouting(wireableTerminals[0], wireableTerminals[1]);
				}
            }
        }

        /// <summary>
        /// Logical implication: false only when a is true and b is false.
        /// </summary>
        static private bool Implies(bool a, bool b)
        {
            return a ? b : true;
        }

        /// <summary>
        /// Core of depth first walking algorithm.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        /// <param name="movedNodes"></param>
        /// <param name="walkDirection"></param>
        /// <param name="forDrag"></param>
        /// <param name="modelToViewModel"></param>
        /// <param name="structureBoundaryWalkingResult"></param>
        /// <param name="sequenceInWasSnapped"></param>
        /// <param name="sequenceOutWasSnappedOverride"></param>
        private static void MoveNodeChainRecursiveCore(SnapperWrapper node, 
						                               double deltaX, 
						                               double deltaY, 
						                               HashSet<SnapperWrapper> movedNodes, 
						                               WalkDirection walkDirection, 
						                               bool forDrag,
						                               Dictionary<Element, IShiftableViewModel> modelToViewModel,
						                               StructureBoundaryWalkingResult structureBoundaryWalkingResult,
						                               bool sequenceInWasSnapped,
						                               bool? sequenceOutWasSnappedOverride)
        {
            // forDrag and the view-model map must both be present or both be absent. Left walks
            // are only allowed while dragging, and an override only outside a drag.
            X3Log.DebugLog.Assert(forDrag == (modelToViewModel != null), "Unexpected parameter combination of forDrag/modelToViewModel");
            X3Log.DebugLog.Assert(Implies(walkDirection == WalkDirection.Left, forDrag), "Unexpected parameter combination of walkDirection/forDrag");
            X3Log.DebugLog.Assert(Implies(sequenceOutWasSnappedOverride != null, !forDrag), "Unexpected parameter combination of sequenceOutWasSnappedOverride/forDrag");

            // Walking left follows input sequence terminals and walking right follows output ones.
            Direction direction = walkDirection == WalkDirection.Left ? Direction.Input : Direction.Output;
            
            // We can leave early if we have a view model doing the drag and not moving a view model
            if (forDrag && (!modelToViewModel.ContainsKey(node.Node)))
            {
                return;
            }
            
            // movedNodes keeps each node from moving twice when branches of the walk meet again,
            // and stops cycles.
            if (!movedNodes.Contains(node))
            {
                movedNodes.Add(node);

                // A non-null override means the caller already positioned this first node, so it
                // is walked from but not shifted.
                bool nodeAlreadyMoved = sequenceOutWasSnappedOverride != null;

                // Structure boundary nodes end the walk here. They are only recorded, and
                // HandleStructureBoundaryWalkingResult resizes the structure once after the whole
                // walk.
                if (node.IsStructureSpecialNode)
                {
                    FillOutStructureBoundaryWalkingResult(node, structureBoundaryWalkingResult, sequenceInWasSnapped, nodeAlreadyMoved, deltaX);
                    return;
                }

				NationalInstruments.SourceModel.Modeling.WireableTerminal thisNodeSequenceTerminal = X3WireHelper.GetNodeSequenceTerminal(node, direction);
				NationalInstruments.SourceModel.Modeling.Wire wire = null;
                if (thisNodeSequenceTerminal != null)
                {
                    wire = X3WireHelper.GetWireIfConnected(thisNodeSequenceTerminal);
                }

                // ?? binds looser than &&, so this reads override ?? (wire != null && snapped). A
                // missing wire counts as not snapped.
                bool sequenceOutWasSnapped = sequenceOutWasSnappedOverride ?? wire != null && X3WireHelper.IsWireSnapped(wire);

                if (!nodeAlreadyMoved)
                {
                    node.Shift(deltaX, deltaY);

                    if (forDrag && modelToViewModel.ContainsKey(node.Node))
                    {
                        IShiftableViewModel viewModel = modelToViewModel[node.Node];
                        // The model moves by delta while the view is offset by -delta, so the
                        // visual stays where the drag left it.
                        viewModel.CanvasOffsetLeft = -deltaX;
                        viewModel.CanvasOffsetTop = -deltaY;
                        foreach (Terminal terminal in node.Node.Terminals)
                        {
                            if (terminal.Connected && X3DataTypeHelper.GetX3TypeFromDataType(terminal.DataType) != X3Type.X3Sequence &&
                                modelToViewModel.ContainsKey(terminal))
                            {
                                IShiftableViewModel viewModel2 = modelToViewModel[terminal];
                                viewModel2.CanvasOffsetLeft = -deltaX;
                                viewModel2.CanvasOffsetTop = -deltaY;
                            }
                        }

                        // If this node is a call or an creation VI, we'll need to take care of the paired structure
                        if (node.Node is PairedConfigurableMethodCall)
                        {
                            ConfigurableCaseStructure structure = ((PairedConfigurableMethodCall)node.Node).PairedStructure;
                            IShiftableViewModel viewModel3 = modelToViewModel[structure];
                            viewModel3.CanvasOffsetLeft = -deltaX;
                            viewModel3.CanvasOffsetTop = -deltaY;
                            foreach (Terminal terminal in structure.Terminals)
                            {
                                if (terminal.Connected && X3DataTypeHelper.GetX3TypeFromDataType(terminal.DataType) != X3Type.X3Sequence
                                    && modelToViewModel.ContainsKey(terminal))
                                {
                                    IShiftableViewModel viewModel4 = modelToViewModel[terminal];
                                    viewModel4.CanvasOffsetLeft = -deltaX;
                                    viewModel4.CanvasOffsetTop = -deltaY;
                                }
                            }
                        }
                    }
                }
                
                // If this node links a pair of structures, continue the walk at its paired node
                if (node.Node is PairedConfigurableMethodCall || node.Node is ConfigurableCaseStructure)
                {
                    // Rightward walks jump from the call to its structure, and leftward walks from
                    // the structure back to the call. The return means this node's own sequence
                    // wire is not followed.
                    if (walkDirection == WalkDirection.Right)
                    {
                        if (node.Node is PairedConfigurableMethodCall)
                        {
                            SnapperWrapper otherNode = new SnapperWrapper(((PairedConfigurableMethodCall)node.Node).PairedStructure);
                            MoveNodeChainRecursiveCore(otherNode, deltaX, deltaY, movedNodes, walkDirection, forDrag, modelToViewModel, structureBoundaryWalkingResult, sequenceInWasSnapped, null);
                            return;
                        }
                    }
                    else
                    {
                        if (node.Node is ConfigurableCaseStructure)
                        {
                            SnapperWrapper otherNode = new SnapperWrapper(((ConfigurableCaseStructure)node.Node).PairedConfigurableMethodCall);
                            MoveNodeChainRecursiveCore(otherNode, deltaX, deltaY, movedNodes, walkDirection, forDrag, modelToViewModel, structureBoundaryWalkingResult, sequenceInWasSnapped, null);
                            return;
                        }
                    }
                }
                if (wire == null)
                {
                    return;
                }
                
                // The far ends of the wire are its inputs when walking left and its outputs when
                // walking right.
                IEnumerable<Terminal> otherTerminalList = direction == Direction.Input ? wire.InputTerminals : wire.OutputTerminals;
                IEnumerable<Wireable> wireables = otherTerminalList.Select(outTerms =>
                {
                    return (Wireable)((NationalInstruments.SourceModel.Modeling.WireableTerminal)outTerms.ConnectedTerminal).Parent;
                });

                foreach (Wireable otherNode in wireables)
                {
                    // This node's outgoing snap state becomes the incoming snap state of each next
                    // node, and it decides later whether a boundary counts as snapped.
                    MoveNodeChainRecursiveCore(new SnapperWrapper(otherNode), deltaX, deltaY, movedNodes, walkDirection, forDrag, modelToViewModel, structureBoundaryWalkingResult, sequenceOutWasSnapped, null);
                }
            }
        }

        /// <summary>
        /// Moves node over to make space before making a wire. Also starts wiring
        /// </summary>
        public static void MakeSpaceAndStartWiring(SnapperWrapper thisNode, FrameworkElement nodeVisual)
        {
            // Does nothing, not even start wiring, while a transaction is open.
            if (thisNode.TransactionManager.IsTransacting)
            {
                return;
            }

            WireableTerminal thisNodeOutSeqTerm = X3WireHelper.GetNodeSequenceTerminal(thisNode, Direction.Output);

            if (thisNodeOutSeqTerm.Connected) // There is a node connected to this terminal
            {
                Wire wire = (Wire)thisNodeOutSeqTerm.ConnectedTerminal.Parent;
                // Space is opened only when the existing wire is snapped, and wiring starts either
                // way.
                if (X3WireHelper.IsWireSnapped(wire))
                {
                    WireTerminal nextSequenceInputWireTerm = X3WireHelper.GetWireSequenceTerminal(wire, Direction.Output);
                    WireableTerminal nextSequenceInputTerminal = (WireableTerminal)nextSequenceInputWireTerm.ConnectedTerminal;
                    using (IActiveTransaction transactionMakeSpace = thisNode.TransactionManager.BeginTransaction("Make Wire Space",
                                                          TransactionPurpose.User))
                    {
                        MakeSpace(thisNode, thisNodeOutSeqTerm, wire, nextSequenceInputTerminal);
                        transactionMakeSpace.Commit();
                    }
                }
            }

            WiringTool tool = WiringTool.GetWiringTool(nodeVisual);
            // Wiring starts only when a wiring tool can be found for the visual.
            tool?.StartOrEndWiringFromTerminal(thisNodeOutSeqTerm, nodeVisual);
        }
    }
}
