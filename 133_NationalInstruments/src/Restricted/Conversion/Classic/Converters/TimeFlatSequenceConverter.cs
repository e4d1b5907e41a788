/*
 * Converts a classic timed flat sequence into a placeholder multi-frame structure and equips it
 * with placeholder border nodes for the timing data the classic structure exposed.
 * TransformOfTAsync creates the placeholder and records it as the converted structure. It then
 * adds a left node, one inner node per boundary between adjacent frames, and a right node. It uses
 * the "subset" left and right variants when the sequence sits inside a timed loop. Each node is
 * built the same way: create it, place terminals built from the static terminal-info sets, snap
 * its bounds, then map terminals and either drop the node or log a not-supported message. The
 * child-handler methods push the matching nested diagram before each frame is traversed and pop it
 * afterwards.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using HeapStructure = NationalInstruments.Conversion.Classic.Heap.Structure;
using Structure = NationalInstruments.SourceModel.Structure;
using PlaceholderBorderNode = NationalInstruments.SourceModel.PlaceholderBorderNode;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Exported as one shared part, so the class keeps no per-conversion state; all helpers are
    /// static and receive the context, the source object and the new structure as arguments.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TimeFlatSequenceConverter : SingleTypeConversionTransformer<TimeFlatSequence>, IBasicObjectConversionTransformerChildHandler
    {
        /// <summary>
        /// Only the Source and Structure timing-source terminals;
        /// CreateAndPlaceLeftPlaceholderNodeAsync places them solely on the routing-frame left
        /// edge.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> LeftEarInfosForCurrentGenOnlyLeft
        {
            get
            {
                return TimingSourceTerminals.TimingSourceBaseTerminals
                    .Where(term => term.Name == TimingSourceTerminals.Source || term.Name == TimingSourceTerminals.Structure);
            }
        }

        /// <summary>
        /// This ear configuration is for input/output nodes on the left of the loop
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> LeftEarInfosForCurrentGen
        {
            get
            {
                // Source and Structure are excluded because they come from
                // LeftEarInfosForCurrentGenOnlyLeft; Mode and Period appear in none of the three
                // left sets, so the non-frames left node never carries them.
                var timingSourceTerms = TimingSourceTerminals.TimingSourceBaseTerminals
                    .Where(term => term.Name != TimingSourceTerminals.Source
                        && term.Name != TimingSourceTerminals.Structure
                        && term.Name != TimingSourceTerminals.Mode
                        && term.Name != TimingSourceTerminals.Period);

                var execSysTerms = ExecutionSystemTerminals.ExecutionSystemBaseTerminals;
                var timingErrors = TimingErrorTerminals.TimingErrorBaseTerminals;
                // Order is timing-source terms, then execution-system terms, then timing errors;
                // the left node builds its terminals and its mapping list from this same order.
                return timingSourceTerms.Concat(execSysTerms).Concat(timingErrors);
            }
        }

        /// <summary>
        /// Wakeup reason and global start time, followed by the two frame-start infos; these are
        /// placed on the frame left edge only.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> LeftEarInfosForCurrentGenOnlyRight
        {
            get
            {
                return TimingStatisticsTerminals.TimingStatisticsBaseTerminals
                    .Where(term => term.Name == TimingStatisticsTerminals.WakeupReason
                    || term.Name == TimingStatisticsTerminals.GlobalStartTime).Concat(FrameStartInfos);
            }
        }

        private static IEnumerable<TimedLoopBuiltInTerminalInfo> InnerEarInfosForCurrentGen
        {
            get
            {
                // Built fresh on every read: an Int64 "start" terminal with default -1, positioned
                // on both the routing-frame and frame left edges.
                var termInfoStart = TimedLoopBuiltInTerminalInfo.Create(
                    "start",
                    SolvaNia.Factory.Int64,
                    null,
                    -1L,
                    TerminalPositions.RoutingFrameLeftLoopEdge | TerminalPositions.FrameLeftLoopEdge,
                    "Start");
                // The resulting order is timing errors, then start, then timeout and deadline,
                // then execution-system terms.
                var timingErrors = TimingErrorTerminals.TimingErrorBaseTerminals.Append(termInfoStart);
                var timingSourceTerms = TimingSourceTerminals.TimingSourceBaseTerminals
                    .Where(term => term.Name == TimingSourceTerminals.Timeout
                        || term.Name == TimingSourceTerminals.Deadline);

                var execSysTerms = ExecutionSystemTerminals.ExecutionSystemBaseTerminals;
                return timingErrors.Concat(timingSourceTerms).Concat(execSysTerms);
            }
        }

        /// <summary>
        /// Compared with the left-node set, this adds global end time and the four frame-end infos
        /// after the frame-start infos.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> InnerEarInfosForCurrentGenOnlyRight
        {
            get
            {
                return TimingStatisticsTerminals.TimingStatisticsBaseTerminals
                    .Where(term => term.Name == TimingStatisticsTerminals.WakeupReason
                    || term.Name == TimingStatisticsTerminals.GlobalEndTime
                    || term.Name == TimingStatisticsTerminals.GlobalStartTime).Concat(FrameStartInfos).Concat(FrameEndInfos);
            }
        }
        /// <summary>
        /// The right node in the non-frames case reuses the timing-error terminals, placed on the
        /// routing-frame right edge and the bottom.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> RightEarInfosForCurrentGen
        {
            get { return TimingErrorTerminals.TimingErrorBaseTerminals; }
        }

        /// <summary>
        /// Frame-end infos come first, then global end time, then only the Processor
        /// execution-system terminal; all are placed on the frame left edge.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> RightEarInfosForCurrentGenOnlyRight
        {
            get
            {
                var timingStats = TimingStatisticsTerminals.TimingStatisticsBaseTerminals
                      .Where(term => term.Name == TimingStatisticsTerminals.GlobalEndTime);
                var execSys = ExecutionSystemTerminals.ExecutionSystemBaseTerminals
                    .Where(term => term.Name == ExecutionSystemTerminals.Processor);
                return FrameEndInfos.Concat(timingStats).Concat(execSys);
            }
        }

        /// <summary>
        /// Used only by the left node of a sequence nested in a timed loop, which carries both
        /// frame-start and frame-end values.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> TimedLoopWithFramesLeftEarSubsetInfosForCurrentGenOnlyRight
        {
            get
            {
                return FrameStartInfos.Concat(FrameEndInfos);
            }
        }

        private static IEnumerable<TimedLoopBuiltInTerminalInfo> FrameStartInfos
        {
            get
            {
                // Each read creates new info objects and a new list rather than returning cached
                // instances.
                var frameStartInfos = new List<TimedLoopBuiltInTerminalInfo>();
                var expectedStartFrameInfo = TimedLoopBuiltInTerminalInfo.Create(
                    "expectedstartframe",
                    SolvaNia.Factory.Int64,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Expected Start [f]");

                var actualStartFrameInfo = TimedLoopBuiltInTerminalInfo.Create(
                    "actualstartframe",
                    SolvaNia.Factory.Int64,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Actual Start [f]");
                frameStartInfos.Add(expectedStartFrameInfo);
                frameStartInfos.Add(actualStartFrameInfo);
                return frameStartInfos;
            }
        }

        /// <summary>
        /// Three Int64 values and one Boolean, all positioned on the frame left edge and bottom;
        /// the "[f-1]" labels describe the previous frame.
        /// </summary>
        private static IEnumerable<TimedLoopBuiltInTerminalInfo> FrameEndInfos
        {
            get
            {
                var frameEndInfos = new List<TimedLoopBuiltInTerminalInfo>();
                var expEnd = TimedLoopBuiltInTerminalInfo.Create(
                    "expectedendframe",
                    SolvaNia.Factory.Int64,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Expected End [f-1]");

                var actEnd = TimedLoopBuiltInTerminalInfo.Create(
                    "actualendframe",
                    SolvaNia.Factory.Int64,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Actual End [f-1]");

                var finLate = TimedLoopBuiltInTerminalInfo.Create(
                    "finishedlateframe",
                    SolvaNia.Factory.Boolean,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Finished Late? [f-1]");
                var frameLength = TimedLoopBuiltInTerminalInfo.Create(
                    "frameduration",
                    SolvaNia.Factory.Int64,
                    null,
                    null,
                    TerminalPositions.FrameLeftLoopEdge | TerminalPositions.Bottom,
                    "Frame Duration");

                frameEndInfos.Add(expEnd);
                frameEndInfos.Add(actEnd);
                frameEndInfos.Add(finLate);
                frameEndInfos.Add(frameLength);

                return frameEndInfos;
            }
        }

        /// <summary>
        /// Accepts every TimeFlatSequence; nothing is filtered out at this level.
        /// </summary>
        protected override bool ShouldTransformOfT(TimeFlatSequence obj)
        {
            return true;
        }

        protected override async Task TransformOfTAsync(TimeFlatSequence obj, BasicObjectConversionContext context)
        {
            // Walks four owner levels up; a timed loop at that level selects the subset left and
            // right nodes below.
            bool isTimedLoopWithFrames = obj.Owner.Owner.Owner.Owner is TimeLoop;
            // The explicit cast throws if the grand-owner is another type, but a null owner passes
            // through, which the next line handles by falling back to the sequence's own bounds.
            TimeSequence parentTimeSequence = (TimeSequence)obj.Owner.Owner;
            System.Drawing.Rectangle timeSequenceBounds = parentTimeSequence != null ? parentTimeSequence.Bounds : obj.Bounds;
            HeapStructure oldStructure = (TimeSequence)obj.OwnerDiagram.Owner;
            // The placeholder is sized to the enclosing time sequence and carries a
            // node-not-supported message named after the source type.
            var newSequence = (PlaceholderMultiFrameStructure)context.AddDummyPlaceholderMultiFrameStructure(obj, timeSequenceBounds, obj.Terminals,
                obj.GetType().Name, ConversionMessageFactory.NodeNotSupported(obj.GetType().Name), oldStructure);
            // Recording the converted structure here is what lets PreChildTraversed find it
            // through GetConvertedStructure when the child frames are traversed.
            obj.SetConvertedStructure(context, newSequence);

            // Nodes are added left, inner, right in sequence, each awaited, so the terminal
            // placement and bounds of one node are settled before the next.
            if (!isTimedLoopWithFrames)
            {
                await CreateAndPlaceLeftPlaceholderNodeAsync(context, obj, newSequence);
                await CreateAndPlaceInnerPlaceholderNodesAsync(context, obj, newSequence);
                await CreateAndPlaceRightPlaceholderNodeAsync(context, obj, newSequence);
            }
            else
            {
                await CreateAndPlaceLeftSubsetPlaceholderNodeAsync(context, obj, newSequence);
                await CreateAndPlaceInnerPlaceholderNodesAsync(context, obj, newSequence);
                await CreateAndPlaceRightSubsetPlaceholderNodeAsync(context, obj, newSequence);
            }
        }

        /// <summary>
        /// The child's index among the heap structure's Children selects the nested diagram at the
        /// same index. For example, the third child frame (index 2) pushes the third nested
        /// diagram, so frame order and diagram order must match.
        /// </summary>
        public void PreChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child)
        {
            var iObj = (HeapStructure)obj;
            var structure = iObj.GetConvertedStructure(context);
            context.VirtualInstrument.PushDiagram(structure.NestedDiagrams.ElementAt(iObj.Children.IndexOf(child)));
        }

        /// <summary>
        /// Must pair with PreChildTraversed; each push for a child is undone here so the diagram
        /// stack returns to the parent.
        /// </summary>
        public void PostChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child)
        {
            context.VirtualInstrument.PopDiagram();
        }

        private static async Task CreateAndPlaceLeftPlaceholderNodeAsync(BasicObjectConversionContext context, TimeFlatSequence obj, PlaceholderMultiFrameStructure newSequence)
        {
            // An input node docked on the left edge of the new structure.
            var leftNode = TimeStructureHelpers.CreatePlaceholderBorderNode(context, newSequence, BorderNodeDocking.Left, Direction.Input);

            // Terminals from this set appear on both the routing-frame and frame left edges,
            // unlike the two single-edge sets that follow.
            var cluster1 = TimeStructureHelpers.CreateTerminals(LeftEarInfosForCurrentGen, new[] { TerminalPositions.RoutingFrameLeftLoopEdge, TerminalPositions.FrameLeftLoopEdge });
            var protoFrame = TimeStructureHelpers.CreateTerminals(LeftEarInfosForCurrentGenOnlyLeft, TerminalPositions.RoutingFrameLeftLoopEdge.ToEnumerable<TerminalPositions>());
            var cluster2 = TimeStructureHelpers.CreateTerminals(LeftEarInfosForCurrentGenOnlyRight, TerminalPositions.FrameLeftLoopEdge.ToEnumerable<TerminalPositions>());
            var allTerminalsOnLeftNode = cluster1.Concat(protoFrame).Concat(cluster2);

            // The info list is concatenated in the same order as the terminals (both-edge set,
            // left-only set, right-only set), so the terminals and infos stay aligned.
            var all = LeftEarInfosForCurrentGen.Concat(LeftEarInfosForCurrentGenOnlyLeft).Concat(LeftEarInfosForCurrentGenOnlyRight);
            // Terminals are placed and bounds snapped before mapping, so the node is fully laid
            // out even if it is later removed.
            TimeStructureHelpers.PutTerminalsOnBorderNode(newSequence, allTerminalsOnLeftNode, leftNode);
            UpdateBounds(newSequence, leftNode);
            // Maps from the source configuration node into the first frame's SeqframeDMux; the
            // code indexes InnerMateList[0], so at least one frame entry is required.
            if (!await TimeStructureHelpers.MapTerminalsAsync(context, newSequence, all, leftNode, true,
                obj.Timeseq.ConfigurationNode, obj.Timeseq.InnerMateList[0].SeqframeDMux))
            {
                // When mapping reports false, the node is removed; otherwise the node stays and a
                // timed-structure input/output node warning is logged.
                newSequence.RemoveComponent(leftNode);
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TimedStructureInputOutputNodeNotSupported());
            }
        }

        private static async Task CreateAndPlaceLeftSubsetPlaceholderNodeAsync(BasicObjectConversionContext context, TimeFlatSequence obj, PlaceholderMultiFrameStructure newSequence)
        {
            // Same shape as the non-frames left node, but with a different terminal selection for
            // a sequence nested inside a timed loop.
            var leftNode = TimeStructureHelpers.CreatePlaceholderBorderNode(context, newSequence, BorderNodeDocking.Left, Direction.Input);

            // Only Source and Structure are dropped here, so Mode and Period are kept, unlike
            // LeftEarInfosForCurrentGen; ToList materializes the filter once.
            var timingSourceEarInfos = TimingSourceTerminals.TimingSourceBaseTerminals
                    .Where(term => term.Name != TimingSourceTerminals.Source
                        && term.Name != TimingSourceTerminals.Structure).ToList();
            var execSysTerms = ExecutionSystemTerminals.ExecutionSystemBaseTerminals;
            var timingStats = TimingStatisticsTerminals.TimingStatisticsBaseTerminals;
            // All timing-statistics terminals are included, not just wakeup reason and global
            // start time.
            var allEarInfoInGen = timingSourceEarInfos.Concat(execSysTerms).Concat(timingStats).ToList();

            var cluster1 = TimeStructureHelpers.CreateTerminals(allEarInfoInGen, TerminalPositions.FrameLeftLoopEdge.ToEnumerable<TerminalPositions>());
            var cluster2 = TimeStructureHelpers.CreateTerminals(TimedLoopWithFramesLeftEarSubsetInfosForCurrentGenOnlyRight,
                TerminalPositions.FrameLeftLoopEdge.ToEnumerable<TerminalPositions>());

            // Only the timing errors go on both left edges; every other terminal of this node sits
            // on the frame left edge alone.
            var timingErrors = TimeStructureHelpers.CreateTerminals(TimingErrorTerminals.TimingErrorBaseTerminals,
                new[] { TerminalPositions.RoutingFrameLeftLoopEdge,
                TerminalPositions.FrameLeftLoopEdge });
            // Terminal order is timing errors, then general infos, then frame start and end; the
            // info lists on the next lines follow the same order.
            var protoFrame = new List<BorderNodeTerminal>(timingErrors.Concat(cluster1).Concat(cluster2));
            var info1 = TimingErrorTerminals.TimingErrorBaseTerminals.Concat(allEarInfoInGen);

            var all = info1.Concat(TimedLoopWithFramesLeftEarSubsetInfosForCurrentGenOnlyRight);
            TimeStructureHelpers.PutTerminalsOnBorderNode(newSequence, protoFrame, leftNode);
            UpdateBounds(newSequence, leftNode);
            // The source configuration node is taken from the timed loop that owns the sequence's
            // diagram; the cast throws if that owner is not a TimeLoop.
            if (!await TimeStructureHelpers.MapTerminalsAsync(context,
                newSequence,
                all, leftNode, true, ((TimeLoop)obj.Timeseq.OwnerDiagram.Owner).ConfigurationNode, obj.Timeseq.InnerMateList[0].SeqframeDMux))
            {
                newSequence.RemoveComponent(leftNode);
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TimedStructureInputOutputNodeNotSupported());
            }
        }
        private static async Task CreateAndPlaceInnerPlaceholderNodesAsync(BasicObjectConversionContext context, TimeFlatSequence obj, PlaceholderMultiFrameStructure newSequence)
        {
            // One inner node per boundary between adjacent frames. With three entries in
            // InnerMateList, i takes 0 and 1 and two inner nodes are created; with one entry, none
            // are created.
            for (int i = 0; i < obj.Timeseq.InnerMateList.Count - 1; i++)
            {
                // Docked as an inner vertical node on a frame boundary rather than on an outer
                // edge.
                var innerNode = TimeStructureHelpers.CreatePlaceholderBorderNode(context, newSequence, BorderNodeDocking.InnerVertical, Direction.Input);
                var cluster1 = TimeStructureHelpers.CreateTerminals(InnerEarInfosForCurrentGen, new[] { TerminalPositions.RoutingFrameLeftLoopEdge, TerminalPositions.FrameLeftLoopEdge });
                var cluster2 = TimeStructureHelpers.CreateTerminals(InnerEarInfosForCurrentGenOnlyRight, TerminalPositions.FrameLeftLoopEdge.ToEnumerable<TerminalPositions>());
                var aggregatePlaceholderProperties = new List<BorderNodeTerminal>(cluster1.Concat(cluster2));
                var aggregatePlaceholderInfos = InnerEarInfosForCurrentGen.Concat(InnerEarInfosForCurrentGenOnlyRight);
                // The boundary index i is passed so the terminals are placed on the node for that
                // particular boundary.
                TimeStructureHelpers.PutTerminalsOnBorderNode(newSequence, i, aggregatePlaceholderProperties, innerNode);
                UpdateBounds(newSequence, innerNode);
                // Data flows from frame i's SeqframeMux into frame i+1's SeqframeDMux, which is
                // why the loop stops one short of Count; the boundary index replaces the
                // left/right flag used by the outer nodes.
                if (!await TimeStructureHelpers.MapTerminalsAsync(context, newSequence,
                aggregatePlaceholderInfos, innerNode, i,
                obj.Timeseq.InnerMateList[i].SeqframeMux, obj.Timeseq.InnerMateList[i + 1].SeqframeDMux))
                {
                    // A node whose mapping reports false is removed; each boundary is handled
                    // independently, so some inner nodes may stay while others are removed.
                    newSequence.RemoveComponent(innerNode);
                }
                else
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.TimedStructureInputOutputNodeNotSupported());
                }
            }
        }

        private static async Task CreateAndPlaceRightPlaceholderNodeAsync(BasicObjectConversionContext context, TimeFlatSequence obj,
        PlaceholderMultiFrameStructure newSequence)
        {
            // An output node docked on the right edge, the counterpart of the left input node.
            var rightNode = TimeStructureHelpers.CreatePlaceholderBorderNode(context, newSequence, BorderNodeDocking.Right, Direction.Output);
            // Timing errors go on the routing-frame right edge and the bottom; the right-only set
            // that follows sits on the frame left edge.
            var cluster1 = TimeStructureHelpers.CreateTerminals(RightEarInfosForCurrentGen, new[] { TerminalPositions.RoutingFrameRightLoopEdge, TerminalPositions.Bottom });
            var cluster2 = TimeStructureHelpers.CreateTerminals(RightEarInfosForCurrentGenOnlyRight,
                TerminalPositions.FrameLeftLoopEdge.ToEnumerable<TerminalPositions>());
            var cluster3 = new List<BorderNodeTerminal>(cluster1.Concat(cluster2));
            var all = RightEarInfosForCurrentGen.Concat(RightEarInfosForCurrentGenOnlyRight);
            TimeStructureHelpers.PutTerminalsOnBorderNode(newSequence, cluster3, rightNode);
            UpdateBounds(newSequence, rightNode);
            // Maps from the last frame's SeqframeMux (index Count - 1) to the time sequence's
            // output node; false marks the right-hand side.
            if (!await TimeStructureHelpers.MapTerminalsAsync(context, newSequence, all, rightNode, false,
                obj.Timeseq.InnerMateList[obj.Timeseq.InnerMateList.Count - 1].SeqframeMux,
                obj.Timeseq.OutputNode))
            {
                newSequence.RemoveComponent(rightNode);
            }
            else
            {
                // The right side logs its own right-data-node message rather than the input/output
                // node message.
                context.ErrorLog.LogMessage(ConversionMessageFactory.RightDataNodeNotSupported());
            }
        }

        private static async Task CreateAndPlaceRightSubsetPlaceholderNodeAsync(BasicObjectConversionContext context, TimeFlatSequence obj,
        PlaceholderMultiFrameStructure newSequence)
        {
            var rightNode = TimeStructureHelpers.CreatePlaceholderBorderNode(context, newSequence, BorderNodeDocking.Right, Direction.Output);
            var timingSourceTerms = TimingSourceTerminals.TimingSourceBaseTerminals
                .Where(term => term.Name != TimingSourceTerminals.Source && term.Name != TimingSourceTerminals.Structure);
            var execSys = ExecutionSystemTerminals.ExecutionSystemBaseTerminals;
            var leftLoopSubsetInfos = timingSourceTerms.Concat(execSys).ToList();
            var timingErrors = TimeStructureHelpers.CreateTerminals(TimingErrorTerminals.TimingErrorBaseTerminals,
                TerminalPositions.RoutingFrameRightLoopEdge.ToEnumerable<TerminalPositions>());
            // Timing errors and the general infos all sit on the routing-frame right edge, while
            // the frame-end infos go to the bottom.
            var cluster2 = TimeStructureHelpers.CreateTerminals(leftLoopSubsetInfos, TerminalPositions.RoutingFrameRightLoopEdge.ToEnumerable<TerminalPositions>());
            var cluster3 = TimeStructureHelpers.CreateTerminals(FrameEndInfos, TerminalPositions.Bottom.ToEnumerable<TerminalPositions>());
            var aggregatePlaceholderProperties = new List<BorderNodeTerminal>(timingErrors.Concat(cluster2).Concat(cluster3));
            // The info list mirrors the terminal order: timing errors, general infos, then
            // frame-end infos.
            var all = TimingErrorTerminals.TimingErrorBaseTerminals.Concat(leftLoopSubsetInfos).Concat(FrameEndInfos);
            TimeStructureHelpers.PutTerminalsOnBorderNode(newSequence, aggregatePlaceholderProperties, rightNode);
            UpdateBounds(newSequence, rightNode);

            if (!await TimeStructureHelpers.MapTerminalsAsync(context, newSequence, all, rightNode, false,
                obj.Timeseq.InnerMateList[obj.Timeseq.InnerMateList.Count - 1].SeqframeMux, ((TimeLoop)obj.Timeseq.OwnerDiagram.Owner).OutputNode))
            {
                newSequence.RemoveComponent(rightNode);
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.RightDataNodeNotSupported());
            }
        }

        /// <summary>
        /// Used for every placeholder node, left, inner and right, despite the parameter name; it
        /// is called after terminals are placed and before mapping.
        /// </summary>
        private static void UpdateBounds(Structure structure, PlaceholderBorderNode rightNode)
        {
            var newGuideBounds = structure.GetGuide(rightNode);
            // The structure's guide for this node constrains the current bounds and docking,
            // snapping the node onto the border it is docked to.
            var rect = newGuideBounds.EnforceDocking(new BorderNodeGeometry(rightNode.Bounds, rightNode.Docking));

            rightNode.Bounds = rect;
            // Setting the bounds alone is not enough; this asks the view to refresh the guide
            // bounds so the snapped position takes effect.
            rightNode.EnsureView(EnsureViewHints.UpdateGuideBounds);
        }
    }
}
