/*
 * Translates LabVIEW source-model elements into DFIR as part of the DFIRBuilder visitor. Each
 * Visit method creates a DFIR node on _currentDiagram, records the source-to-DFIR pairing with
 * MapNode, and pairs terminals with MapTerminalAndType. Structures such as flat sequences and For
 * loops work in two passes: first the frames or loop and their tunnels are created and mapped,
 * then border nodes and nested diagrams are visited. Those later visitors find the DFIR objects
 * created earlier by looking them up in _map. VisitDiagram switches _currentDiagram to the nested
 * diagram while its contents are visited, so new nodes are created inside that diagram.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        public void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            // The node is sized by Rank and gets one index terminal per dimension; for a rank of
            // 2, index terminals 0 and 1 are paired by the loop below.
            var node = DFIR.DeleteFromArrayNode.Create(_currentDiagram, deleteFromArray.Rank);
            MapNode(deleteFromArray, node);
            MapTerminalAndType(deleteFromArray.GetInputArrayTerminal(), node.ArrayInTerminal);
            MapTerminalAndType(deleteFromArray.GetLengthTerminal(), node.LengthTerminal);
            MapTerminalAndType(deleteFromArray.GetOutputArrayTerminal(), node.ArrayOutTerminal);
            MapTerminalAndType(deleteFromArray.GetDeletedPortionTerminal(), node.DeletedPortionTerminal);

            for (int i = 0; i < deleteFromArray.Rank; i++)
            {
                MapTerminalAndType(deleteFromArray.GetIndexTerminal(i), node.GetIndexTerminal(i));
            }
        }

        public void VisitDiagram(Diagram diagram)
        {
            // The DFIR diagram is not created here; the containing structure's visitor must
            // already have mapped this diagram with MapNode, or this lookup has nothing to return.
            var newDiagram = (DFIR.Diagram)_map.GetDFIRNode(diagram);
            // The previous diagram is saved because VisitDiagram recurses through structures
            // nested in this diagram's nodes.
            var previousDiagram = _currentDiagram;
            _currentDiagram = newDiagram;

            // Since the translation process results in a reordered graph with new indexes
            // from potentially reordered values (attributes in the SourceModel), the current
            // listing order of VI elements is given preference in all further generation. This
            // strategy eliminates much of the need to sort based on VI-space attributes
            // in DFIR generation.
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }

            // Nodes are visited before wires, so every node in this diagram has been translated
            // and its terminals mapped by the time its wires are visited.
            foreach (Wire wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }

            // Without this restore, nodes visited later in the enclosing diagram would be created
            // inside this nested diagram.
            _currentDiagram = previousDiagram;
        }

        public void VisitFlatSequence(FlatSequence flatSequence)
        {
            // Frames are collected in source order, so a list position matches a frame's position
            // in NestedDiagrams; the tunnel code below indexes this list by NestedDiagram.Index.
            var allDFIRFrames = new List<DFIR.FlatSequenceFrame>(flatSequence.NestedDiagrams.Count);
            // First throws InvalidOperationException when the sequence has no frames, so at least
            // one nested diagram is required.
            Diagram firstDiagram = flatSequence.NestedDiagrams.First();

            DFIR.FlatSequenceFrame firstDFIRFrame = DFIR.FlatSequenceFrame.Create(_currentDiagram);
            // The flat sequence as a whole maps to the first DFIR frame, so a _map lookup of the
            // sequence returns frame 0.
            MapNode(flatSequence, firstDFIRFrame);
            MapNode(firstDiagram, firstDFIRFrame.Diagram);
            allDFIRFrames.Add(firstDFIRFrame);

            DFIR.FlatSequenceFrame previousDFIRFrame = firstDFIRFrame;

            foreach (Diagram diagram in flatSequence.NestedDiagrams.Skip(1))
            {
                // Each later frame is created with the frame before it passed in, building the
                // chain frame by frame; for three frames, frame 1 gets frame 0 and frame 2 gets
                // frame 1.
                var newDFIRFrame = DFIR.FlatSequenceFrame.Create(_currentDiagram, previousDFIRFrame);
                MapNode(diagram, newDFIRFrame.Diagram);
                allDFIRFrames.Add(newDFIRFrame);
                previousDFIRFrame = newDFIRFrame;
            }

            // Map border nodes
            foreach (BorderNode borderNode in flatSequence.BorderNodes)
            {
                // Border nodes that are not FlatSequenceTunnels get no DFIR object here but are
                // still visited at the end of this loop.
                if (borderNode is FlatSequenceTunnel)
                {
                    var tunnel = borderNode as FlatSequenceTunnel;
                    // An ancestor-to-descendant tunnel links the enclosing diagram to a single
                    // frame; that frame is found from the diagram of the first inner terminal.
                    if (tunnel.Relationship == BorderNodeRelationship.AncestorToDescendant)
                    {
                        // The primary inner terminal is only relevant to determining the frame.
                        var childTerminal = (NestedDiagram)tunnel.PrimaryInnerTerminals.First().Diagram;
                        int childIndex = childTerminal.Index;

                        // Create a tunnel for the given outer terminal.
                        DFIR.Tunnel newTunnel = allDFIRFrames[childIndex].CreateTunnel(
                            TranslateDirection(tunnel.PrimaryOuterTerminal.Direction),
                            DFIR.TunnelIndexingMode.NonIndexing,
                            TranslateDataType(tunnel.PrimaryOuterTerminal.DataType),
                            TranslateDataType(tunnel.PrimaryInnerTerminals.First().DataType));

                        // Both the outer terminal and the first inner terminal of the new tunnel
                        // are paired here, because VisitFlatSequenceTunnel does no mapping of its
                        // own.
                        MapNode(tunnel, newTunnel);
                        MapTerminalAndType(tunnel.PrimaryOuterTerminal, newTunnel.GetOuterTerminal(0));
                        MapTerminalAndType(tunnel.PrimaryInnerTerminals.First(), newTunnel.GetInnerTerminal(0, 0));
                    }
                    else
                    {
                        // Otherwise the tunnel passes data between two sibling frames; the Index
                        // of each of its first two sibling terminals' diagrams gives the two frame
                        // positions.
                        int firstTunnelFrame =
                            (tunnel.PrimarySiblingTerminals.ElementAt(0).Diagram as NestedDiagram).Index;
                        int secondTunnelFrame =
                            (tunnel.PrimarySiblingTerminals.ElementAt(1).Diagram as NestedDiagram).Index;
                        int outerFrameIndex, innerFrameIndex;
                        NationalInstruments.SourceModel.Modeling.Terminal outerFrameTerminal, innerFrameTerminal;
                        // The lower frame index becomes the outer (sending) frame; sibling
                        // terminals in frames 3 and 2 give outer 2 and inner 3, with the terminals
                        // swapped to match.
                        if (firstTunnelFrame < secondTunnelFrame)
                        {
                            outerFrameIndex = firstTunnelFrame;
                            innerFrameIndex = secondTunnelFrame;
                            outerFrameTerminal = tunnel.PrimarySiblingTerminals.ElementAt(0);
                            innerFrameTerminal = tunnel.PrimarySiblingTerminals.ElementAt(1);
                        }
                        else
                        {
                            outerFrameIndex = secondTunnelFrame;
                            innerFrameIndex = firstTunnelFrame;
                            outerFrameTerminal = tunnel.PrimarySiblingTerminals.ElementAt(1);
                            innerFrameTerminal = tunnel.PrimarySiblingTerminals.ElementAt(0);
                        }

                        // Only adjacent frames are accepted: frames 1 and 2 pass, while frames 1
                        // and 3 give a difference of 2 and throw SanityException.
                        if (innerFrameIndex - outerFrameIndex != 1)
                        {
                            throw new DFIR.SanityException(
                                "Sibling tunnels can only exist between consecutive frames.");
                        }

                        // Create a tunnel for the given outer terminal.
                        DFIR.SiblingTunnel newOuterFrameTunnel = allDFIRFrames[outerFrameIndex].CreateSiblingTunnels(
                            DFIR.Direction.Output,
                            DFIR.TunnelIndexingMode.NonIndexing,
                            TranslateDataType(outerFrameTerminal.DataType),
                            TranslateDataType(outerFrameTerminal.DataType));
                        // The tunnel is created on the outer frame with Output direction, and both
                        // data types come from the outer frame terminal; its partner in the next
                        // frame is reached through Sibling.
                        DFIR.SiblingTunnel newInnerFrameTunnel = newOuterFrameTunnel.Sibling;

                        // Add wire between the tunnels
                        DFIR.Wire.Create(_currentDiagram, new DFIR.Terminal[]
                        {
                            newOuterFrameTunnel.GetOuterTerminal(0),
                            newInnerFrameTunnel.GetOuterTerminal(0)
                        });

                        // Only the outer-frame tunnel is recorded in _map; each DFIR tunnel's
                        // inner terminal is paired with the source sibling terminal in its own
                        // frame.
                        MapNode(tunnel, newOuterFrameTunnel);
                        MapTerminalAndType(outerFrameTerminal, newOuterFrameTunnel.GetInnerTerminal(0, 0));
                        MapTerminalAndType(innerFrameTerminal, newInnerFrameTunnel.GetInnerTerminal(0, 0));
                    }
                }

                // Every border node is visited, whatever its type; for flat sequence tunnels the
                // visit is empty.
                borderNode.AcceptVisitor(this);
            }

            // Frames are visited only after all tunnels exist and are mapped, so wires inside a
            // frame can reach tunnel inner terminals.
            foreach (Diagram diagram in flatSequence.NestedDiagrams)
            {
                diagram.AcceptVisitor(this);
            }

            // Consecutive frames get an order connection each, Count - 1 in total: three frames
            // give 0→1 and 1→2, and a single frame gives none.
            for (int i = 0; i < flatSequence.NestedDiagrams.Count - 1; i++)
            {
                DFIR.Node.CreateOrderConnection(allDFIRFrames[i], allDFIRFrames[i + 1]);
            }
        }

        /// <summary>
        /// Everything for these tunnels, including terminal mapping, is done in VisitFlatSequence.
        /// </summary>
        public void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel)
        {
            // Tunnels outer terminals are taken care of by their containing structures.
        }

        public void VisitForLoop(ForLoop forLoop)
        {
            // Create the loop.
            DFIR.ForLoop newLoop;
            // A conditional For loop keeps its condition: continue-if-true or stop-if-true.
            if (forLoop.Condition != null)
            {
                // A non-null Condition makes the loop conditional; ContinueIfTrue picks the
                // matching condition type, and any other setting gives StopIfTrue.
                newLoop = DFIR.ForLoop.Create(
                    _currentDiagram,
                    forLoop.Condition.ContinueIfTrue ? DFIR.LoopConditionType.ContinueIfTrue :
                                                       DFIR.LoopConditionType.StopIfTrue);
            }
            else
            {
                newLoop = DFIR.ForLoop.Create(_currentDiagram);
            }

            // The loop is mapped before its border nodes are visited because the loop condition,
            // count and iteration visitors look the loop up in _map.
            MapNode(forLoop, newLoop);
            DFIR.Diagram newDiagram = newLoop.Diagram;
            MapNode(forLoop.NestedDiagram, newDiagram);

            // Process tunnels first to make sure there's something to map terminals to.
            foreach (BorderNode borderNode in forLoop.BorderNodes)
            {
                // ConfigurableLoopTunnel is also a LoopTunnel, so it is caught by this cast;
                // auto-indexed tunnels become Indexing tunnels, all others NonIndexing.
                var tunnel = borderNode as LoopTunnel;
                if (tunnel != null)
                {
                    DFIR.Tunnel newtunnel =
                        newLoop.CreateTunnel(
                            TranslateDirection(tunnel.PrimaryOuterTerminal.Direction),
                            tunnel.AutoIndex
                                ? DFIR.TunnelIndexingMode.Indexing
                                : DFIR.TunnelIndexingMode.NonIndexing,
                            TranslateDataType(tunnel.PrimaryOuterTerminal.DataType),
                            TranslateDataType(tunnel.PrimaryInnerTerminals.First().DataType));

                    // Only the tunnel itself is mapped here; its terminals are paired later by
                    // VisitLoopTunnel, which finds it through _map.
                    MapNode(tunnel, newtunnel);
                }
            }

            // The second pass visits every border node, so each one finds the loop and tunnels
            // already mapped.
            foreach (BorderNode borderNode in forLoop.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            // The nested diagram is visited last, after tunnel terminals are mapped, so wires
            // inside the loop can reach them.
            forLoop.NestedDiagram.AcceptVisitor(this);
        }

        public void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            // The node is sized by VerticalChunkCount, with one element input per chunk in
            // addition to the fixed string and error terminals.
            var node = DFIR.FormatIntoStringNode.Create(_currentDiagram, formatIntoString.VerticalChunkCount);
            MapNode(formatIntoString, node);
            MapTerminalAndType(formatIntoString.GetInitialStringTerminal(), node.InputTerminal);
            MapTerminalAndType(formatIntoString.GetFormatStringTerminal(), node.FormatStringTerminal);
            MapTerminalAndType(formatIntoString.GetErrorInTerminal(), node.ErrorInputTerminal);
            MapTerminalAndType(formatIntoString.GetResultingStringTerminal(), node.OutputTerminal);
            MapTerminalAndType(formatIntoString.GetErrorOutTerminal(), node.ErrorOutputTerminal);

            for (int i = 0; i < formatIntoString.VerticalChunkCount; i++)
            {
                MapTerminalAndType(formatIntoString.GetInputTerminal(i), node.GetElementInputTerminal(i));
            }
        }

        public void VisitInitializeArray(InitializeArray initializeArray)
        {
            // Each vertical chunk is one dimension-size input; three chunks pair dimension
            // terminals 0, 1 and 2.
            var node = DFIR.InitializeArrayNode.Create(_currentDiagram, initializeArray.VerticalChunkCount);
            MapNode(initializeArray, node);
            MapTerminalAndType(initializeArray.GetElementTerminal(), node.ElementTerminal);
            MapTerminalAndType(initializeArray.GetInitializedArrayTerminal(), node.ArrayOutTerminal);

            for (int i = 0; i < initializeArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(initializeArray.GetDimensionSizeTerminal(i), node.GetDimensionTerminal(i));
            }
        }

        public void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
        {
            var node = DFIR.InRangeAndCoercePrimitive.Create(_currentDiagram);
            MapNode(inRangeAndCoerce, node);

            // CompareAggregates is true only for ComparisonMode.CompareAggregates; any other mode
            // sets it false.
            node.CompareAggregates = inRangeAndCoerce.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(inRangeAndCoerce, node);
        }

        public void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
        {
            // Index terminals follow Rank and element terminals follow VerticalChunkCount, so rank
            // 2 with three chunks pairs two index terminals and three element terminals.
            var node = DFIR.InsertIntoArrayNode.Create(
                _currentDiagram,
                insertIntoArray.Rank,
                insertIntoArray.VerticalChunkCount);
            node.NumberOfDimensions = insertIntoArray.Rank;

            MapNode(insertIntoArray, node);
            MapTerminalAndType(insertIntoArray.GetInputArrayTerminal(), node.ArrayInTerminal);
            MapTerminalAndType(insertIntoArray.GetOutputArrayTerminal(), node.ArrayOutTerminal);

            for (int i = 0; i < insertIntoArray.Rank; i++)
            {
                MapTerminalAndType(insertIntoArray.GetIndexTerminal(i), node.GetIndexTerminal(i));
            }

            for (int i = 0; i < insertIntoArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(insertIntoArray.GetElementTerminal(i), node.GetElementTerminal(i));
            }
        }

        public void VisitInterleaveArray(InterleaveArray interleaveArray)
        {
            // Each vertical chunk is one input array; the single output terminal is paired before
            // the inputs.
            DFIR.InterleaveArrayNode node = DFIR.InterleaveArrayNode.Create(
                _currentDiagram,
                interleaveArray.VerticalChunkCount);

            MapNode(interleaveArray, node);
            MapTerminalAndType(interleaveArray.GetOutputArrayTerminal(), node.ArrayOutTerminal);

            for (int i = 0; i < interleaveArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(interleaveArray.GetInputArrayTerminal(i), node.GetInputTerminal(i));
            }
        }

        public void VisitIsEqual(IsEqual isEqual)
        {
            // The other comparison visitors below follow the same steps: create the primitive, map
            // it, copy the aggregate mode, then map terminals.
            var node = DFIR.IsEqualPrimitive.Create(_currentDiagram);
            MapNode(isEqual, node);

            node.CompareAggregates = isEqual.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isEqual, node);
        }

        public void VisitIsGreater(IsGreater isGreater)
        {
            var node = DFIR.IsGreaterPrimitive.Create(_currentDiagram);
            MapNode(isGreater, node);

            node.CompareAggregates = isGreater.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isGreater, node);
        }

        public void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
        {
            var node = DFIR.IsGreaterOrEqualPrimitive.Create(_currentDiagram);
            MapNode(isGreaterOrEqual, node);

            node.CompareAggregates = isGreaterOrEqual.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isGreaterOrEqual, node);
        }

        public void VisitIsLess(IsLess isLess)
        {
            var node = DFIR.IsLessPrimitive.Create(_currentDiagram);
            MapNode(isLess, node);

            node.CompareAggregates = isLess.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isLess, node);
        }

        public void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
        {
            var node = DFIR.IsLessOrEqualPrimitive.Create(_currentDiagram);
            MapNode(isLessOrEqual, node);

            node.CompareAggregates = isLessOrEqual.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isLessOrEqual, node);
        }

        public void VisitIsNotEqual(IsNotEqual isNotEqual)
        {
            var node = DFIR.IsNotEqualPrimitive.Create(_currentDiagram);
            MapNode(isNotEqual, node);

            node.CompareAggregates = isNotEqual.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(isNotEqual, node);
        }

        [SuppressMessage(
            "Microsoft.Naming",
            "CA1725:ParameterNamesShouldMatchBaseDeclaration",
            MessageId = "0#",
            Justification = "TODO")]
        public void VisitLeftShiftRegister(LeftShiftRegister leftRegister)
        {
        }

        public void VisitLiteral(Literal literal)
        {
            // The constant is built from the literal's data and data type, and it has only an
            // output terminal to pair.
            DFIR.Constant constant = DFIR.Constant.Create(_currentDiagram, literal.Data, literal.DataType);
            MapNode(literal, constant);
            MapTerminalAndType(literal.OutputTerminal, constant.OutputTerminal);
        }

        public void VisitLoopCondition(LoopCondition loopCondition)
        {
            // No new node is created; the loop condition that the DFIR loop already owns is
            // reused, which requires the loop to have been mapped first.
            DFIR.LoopCondition newLoopCondition =
                ((DFIR.Loop)_map.GetDFIRNode(loopCondition.Loop)).LoopCondition;

            MapNode(loopCondition, newLoopCondition);

            // Only the first input terminal of the source condition is paired, with the DFIR
            // condition's terminal at position 0.
            MapTerminalAndType(
                loopCondition.InputTerminals.ElementAt(0),
                newLoopCondition.Terminals[0]);
        }

        public void VisitLoopCount(LoopCount loopCount)
        {
            // The count is found through loopCount.Parent, and the cast requires that parent to
            // have been mapped to a DFIR.ForLoop.
            DFIR.LoopMax newLoopCount = ((DFIR.ForLoop)_map.GetDFIRNode(loopCount.Parent)).LoopMax;
            MapNode(loopCount, newLoopCount);

            MapTerminalAndType(loopCount.PrimaryOuterTerminal, newLoopCount.GetOuterTerminal(0));
            MapTerminalAndType(loopCount.PrimaryInnerTerminals.First(), newLoopCount.GetInnerTerminal(0, 0));
        }

        public void VisitLoopIteration(LoopIteration loopIteration)
        {
            // Like the loop condition, the loop's existing index node is reused, and its terminal
            // 0 is paired with the first output terminal.
            DFIR.LoopIndex newLoopIteration =
                ((DFIR.Loop)_map.GetDFIRNode(loopIteration.Loop)).LoopIndex;

            MapNode(loopIteration, newLoopIteration);

            MapTerminalAndType(
                loopIteration.OutputTerminals.ElementAt(0),
                newLoopIteration.Terminals[0]);
        }

        public void VisitLoopTunnel(LoopTunnel loopTunnel)
        {
            // The tunnel must already have been created and mapped by the structure's first pass;
            // only outer terminal 0 and the first inner terminal are paired.
            var newTunnel = (DFIR.Tunnel)_map.GetDFIRNode(loopTunnel);
            MapTerminalAndType(loopTunnel.PrimaryOuterTerminal, newTunnel.GetOuterTerminal(0));
            MapTerminalAndType(loopTunnel.PrimaryInnerTerminals.First(), newTunnel.GetInnerTerminal(0, 0));
        }

        public void VisitConfigurableLoopTunnel(ConfigurableLoopTunnel configurableLoopTunnel)
        {
            // A configurable loop tunnel is translated in the same way as a plain loop tunnel.
            VisitLoopTunnel(configurableLoopTunnel);
        }

        public void VisitConfigurableCaseTunnel(ConfigurableCaseTunnel configurableCaseTunnel)
        {
            // The base case tunnel visit runs first so the tunnel is in _map before the attribute
            // lookup below.
            this.VisitCaseTunnel(configurableCaseTunnel);
            
            var dfirNode = _map.GetDFIRNode(configurableCaseTunnel);
            // The bool sparse attribute is obtained by name from the DFIR node's VI and then set
            // to true on that node.
            var attribute = dfirNode.VI.GetOrCreateNamedSparseAttributeToken<bool>("UseDefaultValuesForTunnels");
            dfirNode.SetAttribute(attribute, true);
        }

        public void VisitMaxAndMin(MaxAndMin maxAndMin)
        {
            DFIR.MaxAndMinPrimitive newMaxAndMin = DFIR.MaxAndMinPrimitive.Create(_currentDiagram);
            MapNode(maxAndMin, newMaxAndMin);

            // The aggregate flag follows the same rule as in the comparison visitors.
            newMaxAndMin.CompareAggregates = maxAndMin.ComparisonMode == ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(maxAndMin, newMaxAndMin);
        }

        /// <summary>
        /// Terminals are paired by position, so the DFIR method call needs at least as many
        /// terminals as the source call.
        /// </summary>
        private void MapMethodCallTerminalsDirectly(MethodCall callStatic, DFIR.MethodCall dfirMethodCall)
        {
            for (int i = 0; i < callStatic.Terminals.Count; i++)
            {
                Terminal visualTerminal = callStatic.Terminals[i];
                DFIR.Terminal dataTerminal = dfirMethodCall.Terminals[i];

                MapTerminalAndType(visualTerminal, dataTerminal);
                // Each DFIR terminal also takes its direction from its source terminal; an input
                // at position 2 makes DFIR terminal 2 an input.
                dataTerminal.Direction = TranslateDirection(visualTerminal.Direction);
            }
        }
    }
}
