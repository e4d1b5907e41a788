/*
 * Translates source-model sequence structures, for loops, format-into-string and format-into-file
 * nodes, growable arithmetic nodes, Initialize Array and in-place element structures into DFIR
 * nodes on the current diagram. Each source element and terminal is paired with its DFIR
 * counterpart through MapNode and MapTerminalAndType. A sequence becomes a chain of DFIR frames,
 * one per nested diagram, built by a delegate that receives the frame made before it. Tunnels go
 * onto those frames, then border nodes and nested diagrams are visited, and consecutive frames are
 * finally joined by order connections. In-place poser visits look up the DFIR structure in _map,
 * so the structure must be mapped before its border nodes are visited.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using BorderNode = NationalInstruments.Dfir.BorderNode;
using Direction = NationalInstruments.Dfir.Direction;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;
using ForLoop = NationalInstruments.VI.SourceModel.ForLoop;
using InPlaceElementStructure = NationalInstruments.VI.SourceModel.InPlaceElementStructure;
using DataValueReferenceReadPoser = NationalInstruments.VI.SourceModel.DataValueReferenceReadPoser;
using DataValueReferenceWritePoser = NationalInstruments.VI.SourceModel.DataValueReferenceWritePoser;
using ArrayIndexReplaceReadPoser = NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser;
using ArrayIndexReplaceWritePoser = NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser;
using UnbundleBundleReadPoser = NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>Visitor for a VI that generates a Dataflow Intermediate Form (DFIR) graph.</summary>
    public partial class VIDfirBuilder : IVirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        /// <summary>Apply overrides to the target terminal based on information from the source terminal.</summary>
        /// <param name="source">Source model terminal with override information.</param>
        /// <param name="target">Target terminal to apply the overrides to.</param>
        private static void OverrideWithLimits(IConfigurableTerminal source, Terminal target)
        {
            // Gathers every fixed-point override setting of the source terminal into one limits
            // object, so the DFIR terminal receives them in a single Override call.
            var limits = FixedPointOutputLimits.Create(
                source.TypeOverrideKind,
                source.FixedPointOutputLimitsStrategy,
                source.FixedPointRangeLimit,
                source.FixedPointWordLengthLimit,
                source.FixedPointWordLengthLimitOffset,
                source.FixedPointGuardBits);

            target.Override(limits);
        }

        #region IElementVisitor

        /// <notintellisense />        
        public void VisitElement(Element element)
        {
            // Any element that reaches this general overload has no DFIR translation and is
            // rejected.
            throw new NotSupportedException();
        }
        #endregion
        
        #region Structures
        /// <param name="sequenceStructure">The structure.</param>
        /// <param name="createDfirFrame">Delegate for creating the Dfir Structure that represents a frame.</param>
        private void VisitSequenceStructureCore<T>(SequenceStructure sequenceStructure, CreateDfirFrameDelegate<T> createDfirFrame)
            where T : NationalInstruments.Dfir.Structure
        {
            // frames[i] must stay in nested-diagram order, because tunnel placement indexes this
            // list by NestedDiagram.Index and the closing loop connects frames[i] to frames[i +
            // 1].
            var frames = new List<T>(sequenceStructure.NestedDiagrams.Count());
            // A sequence needs at least one nested diagram; First throws InvalidOperationException
            // on an empty sequence.
            var firstDiagram = sequenceStructure.NestedDiagrams.First();
            // The first frame has no predecessor, so null is passed; every later frame receives
            // the frame built just before it.
            var previous = createDfirFrame(sequenceStructure, null);
            // The source diagram is mapped to the frame's first DFIR diagram now, before the
            // nested diagrams are visited at the end of this method.
            MapNode(firstDiagram, previous.Diagrams.First());
            frames.Add(previous);
            // Only the first frame uses the structure's ID without a fragment.
            if (_mapNodes)
            {
                previous.SetSourceModelId(sequenceStructure);
            }

            // Counting starts at 1 because frame 0 already exists; for three diagrams the later
            // frames get fragments "1" and "2".
            var frameIndex = 1;
            foreach (var diagram in sequenceStructure.NestedDiagrams.Skip(1))
            {
                var frame = createDfirFrame(sequenceStructure, previous);
                MapNode(diagram, frame.Diagrams.First());
                frames.Add(frame);
                if (_mapNodes)
                {
                    // The diagram is the same as the sequence structure so we need a fragment
                    // to make this ID unique.
                    frame.SetSourceModelId(sequenceStructure, frameIndex.ToString(CultureInfo.InvariantCulture));
                }

                previous = frame;
                frameIndex++;
            }

            // After the loop, previous is the last frame, so the structure itself maps to the
            // final frame; with a single diagram that is the first frame.
            MapNode(sequenceStructure, previous);
            // Every frame is run through VisitStructureCore with the same source structure.
            foreach (var frame in frames)
            {
                VisitStructureCore(sequenceStructure, frame);
            }

            // This first pass builds DFIR tunnels for the sequence's border nodes. A plugin border
            // node is handled here only when the structure is itself a plugin structure.
            foreach (var borderNode in sequenceStructure.BorderNodes)
            {
                // Continue if this is a plugin border node with a plugin structure.
                if (!(borderNode is IDfirBuilderBorderNodeProvider) || sequenceStructure is IDfirBuilderNodeProvider)
                {
                    // A parent tunnel belongs to a single frame. That frame is picked by the
                    // diagram index of the tunnel's first primary inner terminal.
                    if (borderNode.Relationship == BorderNodeRelationship.Parent)
                    {
                        // create a sequence frame border node
                        // this will be a tunnel on the frame that corresponds to the inner terminal diagram.
                        var frameIndex2 = ((NestedDiagram)borderNode.PrimaryInnerTerminals.First().Diagram).Index;
                        var borderNodeTunnel = CreateSequenceTunnels(borderNode, frames,
                            frameIndex2, TranslateDataType(borderNode.PrimaryOuterTerminal.DataType));

                        MapNode(borderNode, borderNodeTunnel);
                        // Outer terminals map by position to the tunnel's outer terminals.
                        var outerTerminalIndex = 0;
                        foreach (var terminal in borderNode.OuterTerminals)
                        {
                            MapTerminalAndType(terminal, borderNodeTunnel.GetOuterTerminal(outerTerminalIndex));
                            outerTerminalIndex++;
                        }

                        // Every inner terminal maps into inner diagram 0; the counter is reused
                        // here as the inner-terminal position.
                        outerTerminalIndex = 0;
                        foreach (var terminal in borderNode.InnerTerminals)
                        {
                            MapTerminalAndType(terminal, borderNodeTunnel.GetInnerTerminal(0, outerTerminalIndex));
                            outerTerminalIndex++;
                        }
                    }
                    else
                    {
                        // A sibling tunnel's terminals lie on two frames. Distinct diagram indexes
                        // give the two frame numbers, and ElementAt(1) throws if only one index is
                        // found.
                        var tunnelGroups = borderNode.SiblingTerminals.Select(term => ((NestedDiagram)term.Diagram).Index)
                        .Distinct().ToList();
                        int tunnel1;
                        int tunnel2;
                        NationalInstruments.SourceModel.Terminal terminal1;
                        // The indexes are ordered so that tunnel1 is the earlier frame. terminal1
                        // is the primary sibling terminal at the same position, e.g. indexes [3,
                        // 2] give tunnel1 = 2, tunnel2 = 3 and PrimarySiblingTerminals[1].
                        if (tunnelGroups.ElementAt(0) < tunnelGroups.ElementAt(1))
                        {
                            tunnel1 = tunnelGroups.ElementAt(0);
                            tunnel2 = tunnelGroups.ElementAt(1);
                            terminal1 = borderNode.PrimarySiblingTerminals.ElementAt(0);
                        }
                        else
                        {
                            tunnel1 = tunnelGroups.ElementAt(1);
                            tunnel2 = tunnelGroups.ElementAt(0);
                            terminal1 = borderNode.PrimarySiblingTerminals.ElementAt(1);
                        }

                        // Frames 2 and 3 pass this check; frames 1 and 3 throw.
                        if (tunnel2 - tunnel1 != 1)
                        {
                            throw new SanityException("Sibling tunnels can only exist between consecutive frames.");
                        }

                        // Creates the tunnel pair: the first tunnel goes on frame tunnel1, its
                        // sibling on frame tunnel1 + 1, and their outer terminals are wired
                        // together. The type comes from the earlier frame's terminal.
                        var siblingTunnel1 = CreateSequenceTunnels(borderNode, frames, tunnel1,
                            TranslateDataType(terminal1.DataType));
                        // The second tunnel is not returned by CreateSequenceTunnels. It is found
                        // by following the wire from the first tunnel's outer terminal to the node
                        // that owns its sink terminal.
                        var siblingTunnel2 = siblingTunnel1.GetOuterTerminal(
                            0).GetImmediateSinkTerminals().First().ParentNode as BorderNode;
                        MapNode(borderNode, siblingTunnel1);
                        // Source terminals on the earlier frame map in order to the first tunnel's
                        // input terminals.
                        var diagram1Terms = borderNode.Terminals.Where(term => ((NestedDiagram) term.Diagram).Index == tunnel1).ToList();
                        var terminalIndex = 0;
                        foreach (var term in siblingTunnel1.InputTerminals)
                        {
                            MapTerminalAndType(diagram1Terms.ElementAt(terminalIndex), term);
                            terminalIndex++;
                        }

                        // Source terminals on the later frame map in order to the second tunnel's
                        // output terminals.
                        var diagram2Terms = borderNode.Terminals.Where(term => ((NestedDiagram)term.Diagram).Index == tunnel2).ToList();
                        terminalIndex = 0;
                        foreach (var term in siblingTunnel2.OutputTerminals)
                        {
                            MapTerminalAndType(diagram2Terms.ElementAt(terminalIndex), term);
                            terminalIndex++;
                        }

                        // Both outer terminals carry the same border node's ID, so either side
                        // traces back to one source tunnel.
                        if (_mapNodes)
                        {
                            siblingTunnel1.GetOuterTerminal(0).SetSourceModelId(borderNode);
                            siblingTunnel2.GetOuterTerminal(0).SetSourceModelId(borderNode);
                        }
                    }
                }
            }

            // visit the other border nodes declared on structures other than the sequence.
            // these will be handled as a normal border node.
            foreach (var borderNode in sequenceStructure.BorderNodes)
            {
                // Border nodes whose owning structure is not a plugin structure are visited
                // through their own visit methods. For a flat sequence tunnel, the visit method in
                // this file does nothing.
                if (!(borderNode.Structure is IDfirBuilderNodeProvider))
                {
                    borderNode.AcceptVisitor(this);
                }
            }

            // Frame contents are visited only after every tunnel and its terminals have been
            // mapped.
            foreach (var nestedDiagram in sequenceStructure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }

            // n frames get n - 1 order connections, e.g. three frames link 0→1 and 1→2. A
            // single-frame sequence gets none.
            for (var i = 0; i < sequenceStructure.NestedDiagrams.Count() - 1; i++)
            {
                NationalInstruments.Dfir.Node.CreateOrderConnection(frames[i], frames[i + 1]);
            }
        }

        /// <summary>
        /// To be used to create a flat sequence frame.
        /// </summary>
        /// <param name="sourceModelStructure">Only required to satisfy a delegate parameter.</param>
        /// <param name="previous">The previous Flat Sequence Frame.</param>
        /// <returns>A new Flat Sequence Frame.</returns>
        private FlatSequenceFrame CreateFlatSequenceFrame(SequenceStructure sourceModelStructure,
            NationalInstruments.Dfir.Structure previous)
        {
            // The source structure is not used. The predecessor is cast with as, so the null
            // passed for the first frame stays null.
            return FlatSequenceFrame.Create(_currentDiagram, previous as FlatSequenceFrame);
        }

        /// <summary>
        /// To be used to create a plugin structure frame.
        /// </summary>
        /// <param name="sourceModelStructure">The plugin structure.</param>
        /// <param name="previous">Only required to satisfy a delegate parameter.</param>
        /// <returns>A new frame.</returns>
        private NationalInstruments.Dfir.Structure CreatePluginSequenceStructureFrame(
            SequenceStructure sourceModelStructure,
            NationalInstruments.Dfir.Structure previous)
        {
            // The cast requires a plugin structure; VisitSequenceStructure checks this before
            // passing in this delegate. Each frame is a separate node built from the same source
            // structure, and the previous frame is not used.
            var builder = (IDfirBuilderNodeProvider) sourceModelStructure;
            var info = CreateExtensionNodeTerminalInfo(sourceModelStructure);

            // The plugin builds the node from terminal info with a null second argument, and the
            // result is moved into the current diagram.
            var dfirFrame = builder.BuildDfirNode(info, null) as NationalInstruments.Dfir.Structure;
            dfirFrame.ReparentNodeInto(_currentDiagram);
            return dfirFrame;
        }

        /// <summary>
        /// There are two types of sequence tunnels in the Dfir:
        /// (1) Siblings - tunnels that go between frames.
        /// (2) Parent tunnels - tunnels that are local to a single frame.
        /// </summary>
        /// <typeparam name="T">The type of Dfir Structure.</typeparam>
        /// <param name="tunnel">The source model Border Node.</param>
        /// <param name="dfirFrames">List of Dfir frames that we are creating tunnels on.</param>
        /// <param name="index">The index of the Dfir frame where the tunnel should be placed.</param>
        /// <param name="dataType">The data type of the tunnel.</param>
        /// <returns>Border node created.</returns>
        private BorderNode CreateSequenceTunnels<T>(NationalInstruments.SourceModel.BorderNode tunnel, List<T> dfirFrames, int index, ValriTor dataType)
            where T : NationalInstruments.Dfir.Structure
        {
            // For a sibling pair, tunnel1 goes on frame index and tunnel2 on frame index + 1, so
            // the caller must ensure the next frame exists.
            BorderNode tunnel1;
            BorderNode tunnel2;
            // A plugin border node builds its own DFIR border node from the terminal info gathered
            // for it.
            if (tunnel is IDfirBuilderBorderNodeProvider builder)
            {
                var info = CreateExtensionNodeTerminalInfo(tunnel);
                tunnel1 = builder.BuildDfirBorderNode(info);
                
                // The source model can have valid Tunnel or border nodes that
                // isn't recognized in the Dfir and therefore are not created. 
                // For example, Placeholder Tunnels 
                Log.Assert(
                    0x20849A17,
                    tunnel.Terminals.Count() == tunnel1.Terminals.Count(),
                    "Dfir border node does not have same number of terminals as source model border node.");
                // The built node is moved onto the chosen frame.
                tunnel1.ReparentNodeInto(dfirFrames[index]);
                // A parent tunnel needs no partner or wire, so it returns straight away.
                if (tunnel.Relationship == BorderNodeRelationship.Parent)
                {
                    return tunnel1;
                }

                Log.Assert(0x48BBB0C0, tunnel1 is PlaceholderTunnel || tunnel1 is PlaceholderBorderNode, "The tunnel should be a Placeholder Tunnel or Placeholder Border Node");
                // The partner is read from whichever placeholder type tunnel1 turned out to be,
                // and is placed on the following frame.
                tunnel2 = (tunnel1 as PlaceholderTunnel)?.Sibling ?? (tunnel1 as PlaceholderBorderNode).Sibling;
                tunnel2.ReparentNodeInto(dfirFrames[index + 1]);
            }
            else
            {
                // A non-plugin border node must be a flat sequence tunnel here.
                Log.Assert(0x811487E1, tunnel is FlatSequenceTunnel, "The tunnel should be a flat sequence Tunnel");

                // In this branch dataType is not used. Direction and both types come from the
                // source tunnel's primary outer and first inner terminals.
                if (tunnel.Relationship == BorderNodeRelationship.Parent)
                {
                    return dfirFrames[index].CreateTunnel(
                        TranslateDirection(tunnel.PrimaryOuterTerminal.Direction),
                        TunnelMode.LastValue,
                        TranslateDataType(tunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(tunnel.PrimaryInnerTerminals.First().DataType));
                }

                // Flat sequence sibling tunnels are always created as output, last-value tunnels
                // whose outer and inner types are both the given type.
                tunnel1 = (dfirFrames[index] as FlatSequenceFrame).CreateSiblingTunnels(
                    Direction.Output,
                    TunnelMode.LastValue,
                    dataType,
                    dataType);

                // The second tunnel is the Sibling of the one returned by CreateSiblingTunnels.
                tunnel2 = (tunnel1 as SiblingTunnel).Sibling;
            }

            // Only sibling pairs reach this point. Their outer terminals are wired on the current
            // diagram, which carries the value from the earlier frame to the later one.
            var wire = Wire.Create(_currentDiagram, tunnel1.GetOuterTerminal(0), tunnel2.GetOuterTerminal(0));
            if (_mapNodes)
            {
                // The wire and the second tunnel get the source tunnel's ID here; the first tunnel
                // is mapped by the caller.
                wire.SetSourceModelId(tunnel);
                tunnel2.SetSourceModelId(tunnel);
            }

            return tunnel1;
        }

        /// <notintellisense />
        public void VisitSequenceStructure(SequenceStructure sequenceStructure)
        {
            // Only plugin sequence structures can be translated; any other kind throws.
            if (sequenceStructure is IDfirBuilderNodeProvider)
            {
                VisitSequenceStructureCore(sequenceStructure, CreatePluginSequenceStructureFrame);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        
        /// <notintellisense />
        public void VisitFlatSequence(FlatSequence flatSequence)
        {
            // Flat sequences use FlatSequenceFrame frames linked to their predecessors.
            VisitSequenceStructureCore(flatSequence, CreateFlatSequenceFrame);
        }

        /// <notintellisense />
        public void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel)
        {
        }
        
        /// <notintellisense />
        public void VisitForLoop(ForLoop forLoop)
        {
            NationalInstruments.Dfir.ForLoop dfirForLoop;
            // A loop condition makes the for loop conditional. ContinueIfTrue maps to WhileLoop
            // and any other mode to UntilLoop. Without a condition, the loop is created with no
            // condition type.
            if (forLoop.Condition != null)
            {
                var forLoopType = forLoop.Condition.LoopConditionMode == LoopConditionMode.ContinueIfTrue
                    ? LoopConditionType.WhileLoop
                    : LoopConditionType.UntilLoop;
                dfirForLoop = NationalInstruments.Dfir.ForLoop.Create(_currentDiagram, forLoopType);
            }
            else
            {
                dfirForLoop = NationalInstruments.Dfir.ForLoop.Create(_currentDiagram);
            }

            // The loop is mapped before VisitLoopCore runs.
            MapNode(forLoop, dfirForLoop);
            VisitLoopCore(forLoop);
        }

        /// <notintellisense />
        public void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            // VerticalChunkCount sets how many element inputs the DFIR node has. The fixed
            // terminals map one to one.
            var dfirNode = FormatIntoStringNode.Create(_currentDiagram, formatIntoString.VerticalChunkCount);
            MapNode(formatIntoString, dfirNode);
            MapTerminalAndType(formatIntoString.InitialStringTerminal, dfirNode.InputTerminal);
            MapTerminalAndType(formatIntoString.FormatStringTerminal, dfirNode.FormatStringTerminal);
            MapTerminalAndType(formatIntoString.ErrorInTerminal, dfirNode.ErrorInTerminal);
            MapTerminalAndType(formatIntoString.ResultingStringTerminal, dfirNode.OutputTerminal);
            MapTerminalAndType(formatIntoString.ErrorOutTerminal, dfirNode.ErrorOutTerminal);

            // Zip pairs source and DFIR element inputs by position and stops at the shorter
            // sequence.
            foreach (var element in formatIntoString.ElementInputTerminals
                .Zip(dfirNode.ElementInputTerminals, Tuple.Create))
            {
                MapTerminalAndType(element.Item1, element.Item2);
            }
        }

        /// <notintellisense />
        /// <param name="formatIntoFile">Format into file source model element</param>
        public void VisitFormatIntoFile(FormatIntoFile formatIntoFile)
        {
            // Built the same way as the format-into-string node, with file terminals in place of
            // the string terminals.
            var dfirNode = FormatIntoFileNode.Create(_currentDiagram, formatIntoFile.VerticalChunkCount);
            MapNode(formatIntoFile, dfirNode);
            MapTerminalAndType(formatIntoFile.InputFileTerminal, dfirNode.InputFileTerminal);
            MapTerminalAndType(formatIntoFile.FormatStringTerminal, dfirNode.FormatStringTerminal);
            MapTerminalAndType(formatIntoFile.ErrorInTerminal, dfirNode.ErrorInTerminal);
            MapTerminalAndType(formatIntoFile.OutputFileTerminal, dfirNode.OutputFileTerminal);
            MapTerminalAndType(formatIntoFile.ErrorOutTerminal, dfirNode.ErrorOutTerminal);

            // Element inputs pair by position; Zip stops at the shorter sequence.
            foreach (var element in formatIntoFile.ElementInputTerminals
                .Zip(dfirNode.ElementInputTerminals, Tuple.Create))
            {
                MapTerminalAndType(element.Item1, element.Item2);
            }
        }
        #endregion
        #region Nodes

        /// <notintellisense />
        public void VisitAdd(Add add)
        {
            // Add, multiply and the three logical operations all share the growable
            // compound-arithmetic path and differ only in mode.
            VisitGrowableArithmeticNode(add, CompoundArithmeticNodeMode.Add);
        }

        /// <notintellisense />
        public void VisitMultiply(Multiply multiply)
        {
            VisitGrowableArithmeticNode(multiply, CompoundArithmeticNodeMode.Multiply);
        }

        /// <notintellisense />
        public void VisitLogicalAnd(LogicalAnd logicalAnd)
        {
            VisitGrowableArithmeticNode(logicalAnd, CompoundArithmeticNodeMode.LogicalAnd);
        }

        /// <notintellisense />
        public void VisitLogicalOr(LogicalOr logicalOr)
        {
            VisitGrowableArithmeticNode(logicalOr, CompoundArithmeticNodeMode.LogicalOr);
        }

        /// <notintellisense />
        public void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr)
        {
            VisitGrowableArithmeticNode(logicalExclusiveOr, CompoundArithmeticNodeMode.LogicalExclusiveOr);
        }

        /// <summary>Visit a GrowableArithmeticNode.</summary>
        /// <param name="growableArithmeticNode">Node to visit.</param>
        /// <param name="mode">Corresponding compound arithmetic mode.</param>
        protected virtual void VisitGrowableArithmeticNode(GrowableArithmeticNode growableArithmeticNode,
            CompoundArithmeticNodeMode mode)
        {
            // The DFIR node gets one input per source input terminal.
            var dfirNode = CompoundArithmeticNode.Create(_currentDiagram,
                growableArithmeticNode.InputTerminals.Count(),
                mode);
            // Output inversion is copied directly. Input inversion flags are copied by position,
            // so InvertibleInputTerminals must list inputs in the same order as the DFIR node's
            // InvertedInputs.
            dfirNode.InvertedOutput = growableArithmeticNode.InvertibleOutputTerminal.Inverted;
            var index = 0;
            foreach (var invertibleTo in growableArithmeticNode.InvertibleInputTerminals)
            {
                dfirNode.InvertedInputs[index] = invertibleTo.Inverted;
                index++;
            }

            // The node is mapped first, and then its terminals are mapped by the standard
            // positional mapping.
            MapNode(growableArithmeticNode, dfirNode);
            StandardMapTerminalsAndTypes(growableArithmeticNode, dfirNode);
        }
        #endregion

        #region Non Dataflow
        /// <notintellisense />
        public void VisitIcon(Icon icon)
        {
            // The icon is not part of the dataflow and has no DFIR node.
            throw new NotSupportedException();
        }
        #endregion

        #region Array

        /// <param name="initializeArray">Initialize Array node source model element</param>
        public virtual void VisitInitializeArray(InitializeArray initializeArray)
        {
            // There is one dimension-size terminal per vertical chunk, e.g. a chunk count of 2
            // maps dimension terminals 0 and 1.
            var dfirNode = InitializeArrayNode.Create(_currentDiagram, initializeArray.VerticalChunkCount);
            MapNode(initializeArray, dfirNode);
            MapTerminalAndType(initializeArray.GetElementTerminal(), dfirNode.ElementTerminal);
            MapTerminalAndType(initializeArray.GetInitializedArrayTerminal(), dfirNode.ArrayOutTerminal);

            for (var i = 0; i < initializeArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(initializeArray.GetDimensionSizeTerminal(i), dfirNode.GetDimensionTerminal(i));
            }
        }
        #endregion

        #region In-Place Element Structure
        /// <param name="inPlaceElementStructure">InPlace element structure source model.</param>
        public void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
        {
            // The structure and its diagram are mapped first. The write-poser visits later look up
            // this DFIR structure through _map.
            var inPlaceElement = NationalInstruments.Dfir.InPlaceElementStructure.Create(_currentDiagram);
            MapNode(inPlaceElementStructure, inPlaceElement);
            var diagram = inPlaceElement.Diagram;
            MapNode(inPlaceElementStructure.NestedDiagram, diagram);

            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                // Only in-place tunnels get DFIR tunnels in this pass. Posers are created later
                // when their own border nodes are visited.
                var input = borderNode as InPlaceTunnel;
                if (input != null)
                {
                    var dfirInTunnel = inPlaceElement.CreateTunnel(
                        TranslateDirection(input.PrimaryOuterTerminal.Direction),
                        TunnelMode.LastValue,
                        TranslateDataType(input.PrimaryOuterTerminal.DataType),
                        TranslateDataType(input.PrimaryInnerTerminals.First().DataType));
                    MapNode(input, dfirInTunnel);
                }
            }

            // This second pass visits every border node, tunnels included, after the structure is
            // mapped and its tunnels exist.
            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            VisitStructureCore(inPlaceElementStructure, inPlaceElement);

            // The nested diagram is visited last, after all border nodes have DFIR counterparts.
            inPlaceElementStructure.NestedDiagram.AcceptVisitor(this);
        }

        /// <notintellisense />
        public void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // Visiting the read poser is handled as part of visiting the write poser.
        }

        /// <notintellisense />
        public void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // The DFIR structure found for the poser's owning structure must be an in-place
            // element structure, and the cast fails otherwise. It creates the read poser, whose
            // WritePoser is its paired write node.
            var dfirNode =
                ((NationalInstruments.Dfir.InPlaceElementStructure)_map.GetDfirNode(
                    dataValueReferenceWritePoser.Structure))
                .CreateDataValueReferenceReadPoser();
            // Both source posers are mapped here, which is why the read poser's own visit does
            // nothing.
            MapNode(dataValueReferenceWritePoser.ReadPoser, dfirNode);
            MapNode(dataValueReferenceWritePoser, dfirNode.WritePoser);

            StandardMapTerminalsAndTypes(dataValueReferenceWritePoser.ReadPoser, dfirNode);
            StandardMapTerminalsAndTypes(dataValueReferenceWritePoser, dfirNode.WritePoser);
        }

        /// <notintellisense />
        public void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // Visiting the read poser is handled as part of visiting the write poser.
        }

        /// <notintellisense />
        public void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            // Rank and VerticalChunkCount shape the created array poser pair. The read and write
            // sides are both mapped here, as for data value references.
            var dfirNode =
                ((NationalInstruments.Dfir.InPlaceElementStructure) _map.GetDfirNode(
                    arrayIndexReplaceWritePoser.Structure))
                .CreateArrayIndexReplaceReadPoser(arrayIndexReplaceWritePoser.Rank,
                    arrayIndexReplaceWritePoser.VerticalChunkCount);
            MapNode(arrayIndexReplaceWritePoser.ReadPoser, dfirNode);
            MapNode(arrayIndexReplaceWritePoser, dfirNode.WritePoser);

            StandardMapTerminalsAndTypes(arrayIndexReplaceWritePoser.ReadPoser, dfirNode);
            StandardMapTerminalsAndTypes(arrayIndexReplaceWritePoser, dfirNode.WritePoser);
        }

        /// <notintellisense />
        public void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
        }
        #endregion
    }
}
