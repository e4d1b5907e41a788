using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;


namespace NationalInstruments.VI.DfirBuilder
{
    using Dfir = NationalInstruments.Dfir;

    public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        private void VisitSequenceStructureCore<T>(SequenceStructure sequenceStructure, CreateDfirFrameDelegate<T> createDfirFrame)
            where T : Dfir.Structure
        {
            //Create new frame
            var frames = new List<T>(sequenceStructure.NestedDiagrams.Count());
            // First() throws if the structure has no nested diagrams, so a sequence must contain
            // at least one frame.
            var sourceModelDiagram = sequenceStructure.NestedDiagrams.First();
            // The first frame gets null as its predecessor; each later frame is given the one
            // before it.
            var lastFrame = createDfirFrame(sequenceStructure, null);
            MapNode(sourceModelDiagram, lastFrame.Diagrams.First());
            frames.Add(lastFrame);
            if (_mapNodes == true)
            {
                DfirSourceModelUtilities.SetSourceModelIds(lastFrame, sequenceStructure);
            }

            var frameNumber = 1;
            foreach (var sourceModelNestedDiagram in sequenceStructure.NestedDiagrams.Skip(1))
            {
                //Create additional frames if necessary
                var nestedDiagramFrame = createDfirFrame(sequenceStructure, lastFrame);
                MapNode(sourceModelNestedDiagram, nestedDiagramFrame.Diagrams.First());
                frames.Add(nestedDiagramFrame);
                if (_mapNodes == true)
                {
                    // Frame 0 is tagged with the bare structure id and later frames add their
                    // index, written with the invariant culture so the id does not depend on
                    // locale.
                    DfirSourceModelUtilities.SetSourceModelIds(nestedDiagramFrame, sequenceStructure, frameNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                lastFrame = nestedDiagramFrame;
                frameNumber++;
            }
            // Remapping the structure to the last frame after all frames are created means later
            // lookups of sequenceStructure resolve to the last frame, which owns the outer
            // terminals. This must follow the loop so the last frame is final.
            MapNode(sequenceStructure, lastFrame); //Make last frame represent the structure for purposes of 
            //wiring outer and inner nodes, since terminals and stuff are on the "outside" of the last frame
            foreach (var frame in frames)
            {
                // Every frame gets the structure-level translation, since each frame is a separate
                // Dfir structure.
                VisitStructureCore(sequenceStructure, frame);
            }

            // Tunnels are translated before the border nodes and nested diagrams are visited,
            // because those visits look up the Dfir tunnels through the map.
            foreach (var tunnel in sequenceStructure.BorderNodes)
            {
                // A plugin tunnel on a non-plugin structure is skipped; only plugin structures
                // pass their tunnels to the plugin builder.
                if ((tunnel as IDfirBuilderBorderNodeProvider) != null && !(sequenceStructure is IDfirBuilderNodeProvider))
                    //only translate if custom builder if from a structure with a custom builder
                    continue;
                if (tunnel.Relationship == BorderNodeRelationship.Paired)
                {
                    //find which frame the tunnel's nested diagram is associated with
                    var frameIndex = ((NestedDiagram)tunnel.PrimaryInnerTerminals.First().Diagram).Index;
                    //Create InterSequenceFrame
                    var borderNode = this.CreateSequenceTunnels(tunnel, frames, frameIndex, 
                        TranslateDataType(tunnel.PrimaryOuterTerminal.DataType));
                    MapNode(tunnel, borderNode);
                    int tunnelTerminalCount = 0;
                    foreach (var terminal in tunnel.OuterTerminals)
                    {
                        MapTerminalAndType(terminal, borderNode.GetOuterTerminal(tunnelTerminalCount));
                        tunnelTerminalCount++;
                    }
                    tunnelTerminalCount = 0;
                    foreach (var terminal in tunnel.InnerTerminals)
                    {
                        // Paired tunnels are mapped with inner diagram 0 because a Dfir frame has
                        // a single diagram.
                        MapTerminalAndType(terminal, borderNode.GetInnerTerminal(0, tunnelTerminalCount));
                        tunnelTerminalCount++;
                    }
                }
                else
                {
                    //sibling tunnel
                    var diagramIndices = tunnel.SiblingTerminals.Select(term => ((NestedDiagram)term.Diagram).Index).Distinct().ToList();
                    int firstIndex;
                    int secondIndex;
                    NationalInstruments.SourceModel.Terminal sourceModelTunnel;
                    // Sibling tunnels span two distinct frames, so the distinct index list is
                    // expected to hold exactly two entries; ElementAt(1) throws if both sibling
                    // terminals sit in the same frame.
                    var index1 = diagramIndices.ElementAt(0);
                    var index2 = diagramIndices.ElementAt(1);
                    // The primary sibling terminal is taken from the lower-indexed frame, so its
                    // data type (the one written by the earlier frame) types the Dfir tunnel pair.
                    if (index1 < index2)
                    {
                        firstIndex = index1;
                        secondIndex = index2;
                        sourceModelTunnel = tunnel.PrimarySiblingTerminals.ElementAt(0);
                    }
                    else
                    {
                        firstIndex = index2;
                        secondIndex = index1;
                        sourceModelTunnel = tunnel.PrimarySiblingTerminals.ElementAt(1);
                    }
                    // Frames are chained with order connections from index to index+1, so a
                    // sibling tunnel skipping a frame could not be wired through the chain.
                    if (secondIndex - firstIndex != 1)
                        throw new SanityException("Sibling tunnels can only exist between consecutive frames.");
                    //Create InterSequenceFrame
                    var firstBorderNode =  this.CreateSequenceTunnels(tunnel, frames, firstIndex, 
                        TranslateDataType(sourceModelTunnel.DataType));
                    // CreateSequenceTunnels returns only the first half of the pair; the second
                    // half is recovered by following the wire it created from the first node's
                    // outer terminal to its only sink.
                    var secondBorderNode = WiringHelpers.GetImmediateSinkTerminals(firstBorderNode.GetOuterTerminal(0)).First().ParentNode as Dfir.BorderNode;
                    MapNode(tunnel, firstBorderNode);
                    //map source model output tunnel to Dfir tunnel in bottom frame
                    var allTerminalsInFirstFrame = tunnel.Terminals.Where(term => ((NestedDiagram)term.Diagram).Index == firstIndex).ToList(); 
                    int topTerminalCount = 0;
                    foreach (var terminal in firstBorderNode.InputTerminals)
                    {
                        MapTerminalAndType(allTerminalsInFirstFrame.ElementAt(topTerminalCount), terminal);
                        topTerminalCount ++;
                    }
                    //map source model input tunnel to Dfir tunnel in top frame
                    var allTerminalsInSecondFrame = tunnel.Terminals.Where(term => ((NestedDiagram)term.Diagram).Index == secondIndex).ToList(); 
                    topTerminalCount = 0;
                    foreach (var terminal in secondBorderNode.OutputTerminals)
                    {
                        MapTerminalAndType(allTerminalsInSecondFrame.ElementAt(topTerminalCount), terminal);
                        topTerminalCount++;
                    }
                    if (_mapNodes == true)
                    {
                        DfirSourceModelUtilities.SetSourceModelIds(firstBorderNode.GetOuterTerminal(0), tunnel);
                        DfirSourceModelUtilities.SetSourceModelIds(secondBorderNode.GetOuterTerminal(0), tunnel);
                    }
                }
            }
            //to ensure pointers maintain the ordering of things inside the frames 
            foreach (var borderNode in sequenceStructure.BorderNodes)
            {
                // Border nodes on plugin structures are translated by the plugin builder, so
                // visiting them here would translate them twice.
                if (borderNode.Structure as IDfirBuilderNodeProvider != null)
                {
                    continue; //already translated, no need to go inside
                }
                borderNode.AcceptVisitor(this);
            }
            foreach (var nestedDiagram in sequenceStructure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }

            //now we can make sequence order connections between frames    
            for (int index = 0; index < sequenceStructure.NestedDiagrams.Count() - 1; index++)
            {
                Dfir.Node.CreateOrderConnection(frames[index], frames[index+1]);
            }
        }

        FlatSequenceFrame CreateFlatSequenceFrame(SequenceStructure sourceModelStructure, Dfir.Structure previous)
        {
            return FlatSequenceFrame.Create(_currentDiagram, (FlatSequenceFrame)previous);
        }

        Dfir.Structure CreatePluginSequenceStructureFrame(SequenceStructure sourceModelStructure, Dfir.Structure previous)
        {
            var builder = (IDfirBuilderNodeProvider)sourceModelStructure;
            // Plugin frames ignore the previous frame; the plugin builds a whole Dfir structure
            // from the terminal info.
            var nodeTerminalInfo = CreateExtensionNodeTerminalInfo(sourceModelStructure);
            // Adding to the diagram frame first because in the case of an interface node
            // it must be added or it will get deleted likely causing a sanity exception
            // since we try to map a terminal to the interface node's created Dfir node. 
            // This is not the case for all plugin nodes, just the ones that must be behaviorally localized

            // Using Dfir.Structure instead of FlatSequenceFrame because Sequence in Interfaces use
            // plugin-node versions of the sequence structure
            Dfir.Structure dfirStructure = builder.BuildDfirNode(nodeTerminalInfo, null) as Dfir.Structure;

            // Reparenting straight away keeps the node from being removed before its terminals are
            // mapped.
            dfirStructure.ReparentNodeInto(_currentDiagram);
            return dfirStructure;
        }
        private Dfir.BorderNode CreateSequenceTunnels<T>(NationalInstruments.SourceModel.BorderNode tunnel, List<T> dfirFrames, int index, 
            ValriTor dataType)
            where T : Dfir.Structure
        {
            Dfir.BorderNode dfirNodeX;
            Dfir.BorderNode dfirNodeY;
            var pluginTunnel = tunnel as IDfirBuilderBorderNodeProvider;
            if (pluginTunnel != null)
            {
                var nodeTerminalInfo = CreateExtensionNodeTerminalInfo(tunnel);
                dfirNodeX =  pluginTunnel.BuildDfirBorderNode(nodeTerminalInfo);
                // The plugin must produce the same number of terminals as the source tunnel,
                // because terminals are later mapped by position.
                Log.Assert(545561111, tunnel.Terminals.Count() == dfirNodeX.Terminals.Count, "Dfir border node does not have same number of terminals as source model border node.");
                dfirNodeX.ReparentNodeInto(dfirFrames[index]);

                if (tunnel.Relationship == BorderNodeRelationship.Paired)
                {
                    return dfirNodeX;
                }

                // Only placeholder nodes expose a Sibling, so a sibling plugin tunnel must be one
                // of these two kinds.
                Log.Assert(1220260032, dfirNodeX is Dfir.PlaceholderTunnel || dfirNodeX is Dfir.PlaceholderBorderNode, "The tunnel should be a Placeholder Tunnel or Placeholder Border Node");

                var placeholderTunnel = dfirNodeX as Dfir.PlaceholderTunnel;
                Dfir.BorderNode tempPlaceholderBorderNode = placeholderTunnel != null
                    ? placeholderTunnel.Sibling
                    : ((Dfir.PlaceholderBorderNode)dfirNodeX).Sibling;
                dfirNodeY = tempPlaceholderBorderNode;
                 
                // The second half of a sibling pair goes into the next frame, so index + 1 must
                // exist in dfirFrames.
                dfirNodeY.ReparentNodeInto(dfirFrames[index + 1]); //parent the other tunnel of the chain
            }
            else
            {
                Log.Assert(2165606369, tunnel is FlatSequenceTunnel, "The tunnel should be a flat sequence Tunnel");
                if (tunnel.Relationship == BorderNodeRelationship.Paired)
                {
                    // Paired flat sequence tunnels need no wire between frames, so they return
                    // before the wire is created.
                    return ((Dfir.Structure)dfirFrames[index]).CreateTunnel(tunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(),
                        TunnelMode.LastValue, TranslateDataType(tunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(tunnel.PrimaryInnerTerminals.First().DataType));
                }
                // Sibling tunnels are always created as outputs with the same outer and inner type.
                dfirNodeX = (dfirFrames[index] as FlatSequenceFrame).CreateSiblingTunnels(
                    NationalInstruments.Dfir.Direction.Output,
                    TunnelMode.LastValue, dataType, dataType);
                dfirNodeY = (dfirNodeX as SiblingTunnel).Sibling;
            }

            // The wire goes from the first node's outer terminal to the second's; this
            // source-then-sink order is what later lets the caller find the second node as the
            // wire's sink.
            var wire = Dfir.Wire.Create(_currentDiagram,
                new[]{//output and input need to be in same order to works for SRs
                    dfirNodeX.GetOuterTerminal(0),
                    dfirNodeY.GetOuterTerminal(0)
                });
            if (_mapNodes == true)
            {
                DfirSourceModelUtilities.SetSourceModelIds(wire, tunnel);
                // Only the second node is tagged here; the caller tags the first node itself
                // through MapNode.
                DfirSourceModelUtilities.SetSourceModelIds(dfirNodeY, tunnel);
            }
            return dfirNodeX;
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.SequenceStructure"/> instance.
        /// </summary>
        /// <param name="sequenceStructure">The <see cref="SourceModel.SequenceStructure"/> instance to visit.</param>
        /// <exception cref="NotSupportedException"><paramref name="sequenceStructure"/> does not provide its own Dfir builder</exception>
        public override void VisitSequenceStructure(SequenceStructure sequenceStructure)
        {
            if (sequenceStructure is IDfirBuilderNodeProvider)
            {
                VisitSequenceStructureCore(sequenceStructure, CreatePluginSequenceStructureFrame);
            }
            else
            {
                // Only sequence structures that supply their own Dfir builder are supported
                // through this path; flat sequences come in through VisitFlatSequence instead.
                throw new NotSupportedException($"unhandled type:{sequenceStructure?.GetType()}");
            }
        }
        public override void VisitFlatSequence(FlatSequence flatSequence)
        {
           VisitSequenceStructureCore(flatSequence, CreateFlatSequenceFrame);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.FlatSequenceTunnel"/> instance.
        /// </summary>
        /// <param name="flatSequenceTunnel">The <see cref="SourceModel.FlatSequenceTunnel"/> instance to visit.</param>
        public override void VisitFlatSequenceTunnel(FlatSequenceTunnel flatSequenceTunnel)
        {
            //Already accounted for in visitSequenceStructure
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.ForLoop"/> instance.
        /// </summary>
        /// <param name="forLoop">The <see cref="SourceModel.ForLoop"/> instance to visit.</param>
        public override void VisitForLoop(SourceModel.ForLoop forLoop)
        {
            Dfir.ForLoop dfirForLoop;
            // A for loop with a conditional terminal needs the condition type fixed when the Dfir
            // loop is created, so the stop/continue mode is translated before creation.
            if(forLoop.LoopCondition != null)
            {
                //loop condition must be attached to node as it terminates in our case
                var type = forLoop.LoopCondition.LoopConditionMode == VI.SourceModel.LoopConditionMode.StopIfTrue
                    ? Dfir.LoopConditionType.StopIfTrue : Dfir.LoopConditionType.ContinueIfTrue;
                dfirForLoop = Dfir.ForLoop.Create(_currentDiagram, type);
            }
            else
            {
                dfirForLoop = Dfir.ForLoop.Create(_currentDiagram);
            }

            MapNode(forLoop, dfirForLoop);
            VisitLoopCore(forLoop);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.FormatIntoString"/> instance.
        /// </summary>
        /// <param name="formatIntoString">The <see cref="SourceModel.FormatIntoString"/> instance to visit.</param>
        public override void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            var dfirFormatIntoStringNode = 
                FormatIntoStringNode.Create(_currentDiagram, formatIntoString.VerticalChunkCount);

            MapNode(formatIntoString, dfirFormatIntoStringNode);

            MapTerminalAndType(formatIntoString.InitialStringTerminal, dfirFormatIntoStringNode.InitialStringTerminal);
            MapTerminalAndType(formatIntoString.FormatStringTerminal, dfirFormatIntoStringNode.FormatStringTerminal);
            MapTerminalAndType(formatIntoString.ErrorInTerminal, dfirFormatIntoStringNode.ErrorInTerminal);
            MapTerminalAndType(formatIntoString.StringOutTerminal, dfirFormatIntoStringNode.StringOutTerminal);
            MapTerminalAndType(formatIntoString.ErrorOutTerminal, dfirFormatIntoStringNode.ErrorOutTerminal);

            // Zip stops at the shorter sequence, so extra value terminals on either side are left
            // unmapped without error.
            foreach (var pair in formatIntoString.ValueInTerminals.Zip(dfirFormatIntoStringNode.ValueInTerminals, Tuple.Create))
            {
                MapTerminalAndType(pair.Item1, pair.Item2);
            }
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.FormatIntoFile"/> instance.
        /// </summary>
        /// <param name="formatIntoFile">The <see cref="SourceModel.FormatIntoFile"/> instance to visit.</param>
        public override void VisitFormatIntoFile (FormatIntoFile formatIntoFile)
        {
            var dfirFormatIntoFileNode = 
                NationalInstruments.VI.Dfir.FormatIntoFileNode.Create(_currentDiagram, formatIntoFile.VerticalChunkCount);

            MapNode(formatIntoFile, dfirFormatIntoFileNode);

            MapTerminalAndType(formatIntoFile.ReferenceInTerminal, dfirFormatIntoFileNode.ReferenceInTerminal);
            MapTerminalAndType(formatIntoFile.FormatStringTerminal, dfirFormatIntoFileNode.FormatStringTerminal);
            MapTerminalAndType(formatIntoFile.ErrorInTerminal, dfirFormatIntoFileNode.ErrorInTerminal);
            MapTerminalAndType(formatIntoFile.ReferenceOutTerminal, dfirFormatIntoFileNode.ReferenceOutTerminal);
            MapTerminalAndType(formatIntoFile.ErrorOutTerminal, dfirFormatIntoFileNode.ErrorOutTerminal);

            foreach (var pair in formatIntoFile.ValueInTerminals.Zip(dfirFormatIntoFileNode.ValueInTerminals, Tuple.Create))
            {
                MapTerminalAndType(pair.Item1, pair.Item2);
            }
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.Add"/> instance.
        /// </summary>
        /// <param name="add">The <see cref="SourceModel.Add"/> instance to visit.</param>
        public override void VisitAdd(Add add)
        {
            VisitGrowableArithmeticNode(add, CompoundArithmeticNodeMode.Add);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.Multiply"/> instance.
        /// </summary>
        /// <param name="multiply">The <see cref="SourceModel.Multiply"/> instance to visit.</param>
        public override void VisitMultiply(Multiply multiply)
        {
            VisitGrowableArithmeticNode(multiply, CompoundArithmeticNodeMode.Multiply);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.LogicalAnd"/> instance.
        /// </summary>
        /// <param name="logicalAnd">The <see cref="SourceModel.LogicalAnd"/> instance to visit.</param>
        public override void VisitLogicalAnd(LogicalAnd logicalAnd)
        {
            VisitGrowableArithmeticNode(logicalAnd, CompoundArithmeticNodeMode.And);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.LogicalOr"/> instance.
        /// </summary>
        /// <param name="logicalOr">The <see cref="SourceModel.LogicalOr"/> instance to visit.</param>
        public override void VisitLogicalOr(LogicalOr logicalOr)
        {
            VisitGrowableArithmeticNode(logicalOr, CompoundArithmeticNodeMode.Or);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.LogicalExclusiveOr"/> instance.
        /// </summary>
        /// <param name="logicalExclusiveOr">The <see cref="SourceModel.LogicalExclusiveOr"/> instance to visit.</param>
        public override void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr)
        {
            VisitGrowableArithmeticNode(logicalExclusiveOr, CompoundArithmeticNodeMode.Xor);
        }
        /// <summary>
        /// Shared method to visit a <see cref="SourceModel.GrowableArithmeticNode"/> instance.
        /// </summary>
        /// <param name="growableArithmeticNode">The <see cref="SourceModel.GrowableArithmeticNode"/> instance to visit.</param>
        /// <param name="mode">The <see cref="Dfir.CompoundArithmeticNodeMode"/> to use when creating the DfirCompound.</param>
        protected virtual void VisitGrowableArithmeticNode(GrowableArithmeticNode growableArithmeticNode,
            CompoundArithmeticNodeMode mode)
        {
            // The compound node is sized to the source input count, so InvertedInputs can be
            // indexed by the invertible terminal counter below.
            var compoundArithmeticNode = CompoundArithmeticNode.Create(
                _currentDiagram,
                growableArithmeticNode.InputTerminals.Count(),
                mode);
            
            compoundArithmeticNode.InvertedOutput = growableArithmeticNode.OutputTerminal.Inverted;

            var invertibleInputTerminalCounter = 0;
            // Inversion flags are copied by position; this assumes the invertible inputs come in
            // the same order as the compound node's inputs and are no more numerous.
            foreach (var configTerminal in growableArithmeticNode.InvertibleInputTerminals)
            {
                compoundArithmeticNode.InvertedInputs[invertibleInputTerminalCounter] = configTerminal.Inverted;
                invertibleInputTerminalCounter++;
            }

            MapNodeAndTerminals(growableArithmeticNode, compoundArithmeticNode);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.InitializeArray"/> instance.
        /// </summary>
        /// <param name="initializeArray">The <see cref="SourceModel.InitializeArray"/> instance to visit.</param>
        public override void VisitInitializeArray(InitializeArray initializeArray)
        {
            var dfirInitializeArrayNode = 
                InitializeArrayNode.Create(_currentDiagram, initializeArray.VerticalChunkCount);

            MapNode(initializeArray, dfirInitializeArrayNode);

            MapTerminalAndType(initializeArray.ValueInTerminal, dfirInitializeArrayNode.ValueInTerminal);
            MapTerminalAndType(initializeArray.ArrayOutTerminal, dfirInitializeArrayNode.ArrayOutTerminal);
            // One dimension size terminal per vertical chunk, so the chunk count given to Create
            // must match the count iterated here.
            for (int i = 0; i < initializeArray.VerticalChunkCount; ++i)
            {
                MapTerminalAndType(initializeArray.GetDimensionSizeTerminal(i), dfirInitializeArrayNode.GetDimensionSizeTerminal(i));
            }
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.InPlaceElementStructure"/> instance.
        /// </summary>
        /// <param name="inPlaceElementStructure">The <see cref="SourceModel.InPlaceElementStructure"/> instance to visit.</param>
        public override void VisitInPlaceElementStructure(SourceModel.InPlaceElementStructure inPlaceElementStructure)
        {
            var dfirInPlaceElementStructure = Dfir.InPlaceElementStructure.Create(_currentDiagram);
            
            MapNode(inPlaceElementStructure, dfirInPlaceElementStructure);

            var dfirDiagram = dfirInPlaceElementStructure.Diagram;

            MapNode(inPlaceElementStructure.NestedDiagram, dfirDiagram);

            // Tunnels are created before any border node is visited, so poser visits can find the
            // Dfir structure and tunnels through the map.
            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                var inPlaceTunnel = borderNode as SourceModel.InPlaceTunnel;
                if (inPlaceTunnel != null)
                {
                    var dfirInPlaceElementStructureTunnel = dfirInPlaceElementStructure.CreateTunnel(
                        inPlaceTunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(),
                        TunnelMode.LastValue,
                        TranslateDataType(inPlaceTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(inPlaceTunnel.PrimaryInnerTerminals.First().DataType));

                    MapNode(inPlaceTunnel, dfirInPlaceElementStructureTunnel);
                }
            }

            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            // Structure-level translation runs after the border nodes are visited, and the nested
            // diagram is visited last.
            VisitStructureCore(inPlaceElementStructure, dfirInPlaceElementStructure);
            inPlaceElementStructure.NestedDiagram.AcceptVisitor(this);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.DataValueReferenceReadPoser"/> instance.
        /// </summary>
        /// <param name="dataValueReferenceReadPoser">The <see cref="SourceModel.DataValueReferenceReadPoser"/> instance to visit.</param>
        public override void VisitDataValueReferenceReadPoser(SourceModel.DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.DataValueReferenceWritePoser"/> instance.
        /// </summary>
        /// <param name="dataValueReferenceWritePoser">The <see cref="SourceModel.DataValueReferenceWritePoser"/> instance to visit.</param>
        public override void VisitDataValueReferenceWritePoser(SourceModel.DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // Read posers do nothing when visited; the write poser creates both Dfir posers and
            // maps its paired read poser, so the structure must be mapped before its border nodes
            // are visited.
            var dfirInPlaceElementStructure = (Dfir.InPlaceElementStructure)_map.GetDfirNode(dataValueReferenceWritePoser.Structure);

            var dfirDataValueReferenceReadPoser = dfirInPlaceElementStructure.CreateDataValueReferenceReadPoser();

            MapNodeAndTerminals(dataValueReferenceWritePoser.ReadPoser, dfirDataValueReferenceReadPoser);
            MapNodeAndTerminals(dataValueReferenceWritePoser, dfirDataValueReferenceReadPoser.WritePoser);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.ArrayIndexReplaceReadPoser"/> instance.
        /// </summary>
        /// <param name="arrayIndexReplaceReadPoser">The <see cref="SourceModel.ArrayIndexReplaceReadPoser"/> instance to visit.</param>
        public override void VisitArrayIndexReplaceReadPoser(SourceModel.ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.ArrayIndexReplaceWritePoser"/> instance.
        /// </summary>
        /// <param name="arrayIndexReplaceWritePoser">The <see cref="SourceModel.ArrayIndexReplaceWritePoser"/> instance to visit.</param>
        public override void VisitArrayIndexReplaceWritePoser(SourceModel.ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            var dfirInPlaceElementStructure = (Dfir.InPlaceElementStructure)_map.GetDfirNode(arrayIndexReplaceWritePoser.Structure);

            var dfirArrayIndexReplaceReadPoser = dfirInPlaceElementStructure.CreateArrayIndexReplaceReadPoser(
                arrayIndexReplaceWritePoser.Rank,
                arrayIndexReplaceWritePoser.VerticalChunkCount);

            MapNodeAndTerminals(arrayIndexReplaceWritePoser.ReadPoser, dfirArrayIndexReplaceReadPoser);
            MapNodeAndTerminals(arrayIndexReplaceWritePoser, dfirArrayIndexReplaceReadPoser.WritePoser);
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.UnbundleBundleReadPoser"/> instance.
        /// </summary>
        /// <param name="unbundleBundleReadPoser">The <see cref="SourceModel.UnbundleBundleReadPoser"/> instance to visit.</param>
        public override void VisitUnbundleBundleReadPoser(SourceModel.UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.UnbundleBundleWritePoser"/> instance.
        /// </summary>
        /// <param name="unbundleBundleWritePoser">The <see cref="SourceModel.UnbundleBundleWritePoser"/> instance to visit.</param>
        public override void VisitUnbundleBundleWritePoser(SourceModel.UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            // The structure is taken from the current diagram's parent, unlike the other write
            // posers, so this visit must happen while the current diagram is the in-place
            // structure's diagram.
            var dfirInPlaceElementStructure = (Dfir.InPlaceElementStructure)_currentDiagram.ParentStructure;

            var dfirUnbundleBundleReadPoser = 
                dfirInPlaceElementStructure.CreateUnbundleBundleReadPoser(
                    unbundleBundleWritePoser.ReadPoser.Instance);
            
            var dfirUnbundleBundleWritePoser = dfirUnbundleBundleReadPoser.WritePoser;

            foreach(var propertyItemTerminal in unbundleBundleWritePoser.PropertyItemTerminalsInSemanticOrder)
            {
                // A missing property becomes an invalid property instead of null, so the item slot
                // is still added and terminal positions stay aligned.
                var dfirPropertyItem = propertyItemTerminal.Property.OrInvalidProperty();
                
                dfirUnbundleBundleWritePoser.AddPropertyItem(NIFieldAccessPolicies.Write, TranslateDataType(propertyItemTerminal.DataType), dfirPropertyItem);
                dfirUnbundleBundleReadPoser.AddPropertyItem(NIFieldAccessPolicies.Read, TranslateDataType(propertyItemTerminal.DataType), dfirPropertyItem);
            }

            MapNode(unbundleBundleWritePoser, dfirUnbundleBundleWritePoser);
            MapNode(unbundleBundleWritePoser.ReadPoser, dfirUnbundleBundleReadPoser);

            MapTerminalAndType(unbundleBundleWritePoser.PairedWritePoserOuterTunnel.PrimaryOuterTerminal, dfirUnbundleBundleWritePoser.InstanceOutTerminal);
            MapTerminalAndType(unbundleBundleWritePoser.ReadPoser.PairedReadPoserOuterTunnel.PrimaryOuterTerminal, dfirUnbundleBundleReadPoser.InstanceInTerminal);

            // Skip(1) skips the Dfir instance terminal, which is mapped separately above; the
            // remaining terminals pair by position with the source terminals in vertical visual
            // order.
            foreach (var pair in EnumerableHelper.Zip(unbundleBundleWritePoser.TerminalsInVerticalVisualOrder(), dfirUnbundleBundleWritePoser.Terminals.Skip(1)))
            {
                var sourceModelTerminal = pair.Key;
                var dfirTerminal = pair.Value;
                
                MapTerminalAndType(sourceModelTerminal, dfirTerminal);
            }

            foreach (var pair in EnumerableHelper.Zip(unbundleBundleWritePoser.ReadPoser.TerminalsInVerticalVisualOrder(), dfirUnbundleBundleReadPoser.Terminals.Skip(1)))
            {
                var sourceModelTerminal = pair.Key;
                var dfirTerminal = pair.Value;

                MapTerminalAndType(sourceModelTerminal, dfirTerminal);
            }
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.UnbundleBundleReadPoserOuterTunnel"/> instance.
        /// </summary>
        /// <param name="unbundleBundleReadPoserOuterTunnel">The <see cref="SourceModel.UnbundleBundleReadPoserOuterTunnel"/> instance to visit.</param>
        public override void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
        {
        }
        /// <summary>
        /// Visit the specified <see cref="SourceModel.UnbundleBundleWritePoserOuterTunnel"/> instance.
        /// </summary>
        /// <param name="unbundleBundleWritePoserOuterTunnel">The <see cref="SourceModel.UnbundleBundleWritePoserOuterTunnel"/> instance to visit.</param>
        public override void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
        {
        }
    }
}
