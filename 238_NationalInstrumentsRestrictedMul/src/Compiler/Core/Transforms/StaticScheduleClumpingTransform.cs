/*
 * Groups the block diagram's nodes into statically scheduled clump nodes and can then wrap the
 * single resulting clump with access pattern enforcer nodes and clump it again. Execute runs the
 * static schedule clumping analysis to get regions, and CreateClump turns each region into a
 * StaticScheduleClumpNode, moves its actors inside, sets buffer size and delay on channel wires,
 * and stretches access patterns on the clump's border nodes to cover the schedule. When access
 * pattern testing is enabled, InsertAccessPatternEnforcers builds a region by hand with a
 * three-step schedule, and that region goes through the same CreateClump path.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Transform which performs clumping on the dfir root BlockDiagram.
    /// </summary>
    public class StaticScheduleClumpingTransform : IDfirTransform
    {
        /// <summary>
        /// Start times for the hand-built schedule: enforcers on input terminals run before the
        /// actor and enforcers on output terminals run after it.
        /// </summary>
        private const int PreEnforcerStartTime = 0;
        private const int ActorStartTime = 1;
        private const int PostEnforcerStartTime = 2;

        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // Perform standard static clumping
            foreach (var region in DoStaticScheduleClumping(dfirRoot))
            {
                CreateClump(dfirRoot, region);
            }

            // Add access pattern enforcer nodes and perform a second round of clumping
            if (DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot).AccessPatternTestEnable)
            {
                // This must follow the first round, because InsertAccessPatternEnforcers throws
                // unless exactly one node besides wires and data accessors is left on the diagram.
                CreateClump(dfirRoot, InsertAccessPatternEnforcers(dfirRoot));
            }
        }

        /// <summary>
        /// The order matters: the clump node is created first, the nodes are then moved into it,
        /// and only after that are its border nodes walked to update access patterns.
        /// </summary>
        private static void CreateClump(DfirRoot dfirRoot, Analysis.Core.Region<Node, Wire> region)
        {
            // Bundle together the nodes into a clumped node (StaticScheduleClumpNode)
            var clumpNode = region.CreateAnalysisClump(
                (diagram) => StaticScheduleClumpNode.Create(diagram, region.Actors, region.ScheduleResult),
                "StaticScheduleClumpActor");

            // Move the nodes from the original block diagram into the clumped node's block diagram.
            var actorsList = new List<Node>(region.Actors);
            ClumpingUtilities.MoveNodesToUnparameterizedClump(
                dfirRoot,
                clumpNode,
                region,
                actorsList);

            // Update the buffer size and delay attributes
            foreach (var channel in region.ChannelHints)
            {
                // Set the buffer attributes on the wires going into the clump node
                DSPDHelpers.SetBufferProperties(channel.Key, channel.Value.Size, channel.Value.Delay);
            }

            // The same schedule that built the clump supplies the start times and latency used to
            // extend each border node's pattern.
            var schedule = region.ScheduleResult;

            // Update the gathered access pattern on any border node inside
            foreach (var border in clumpNode.BorderNodes)
            {
                UpdateAccessPattern(border, schedule);
            }
        }

        private static IEnumerable<Analysis.Core.Region<Node, Wire>> DoStaticScheduleClumping(DfirRoot dfirRoot)
        {
            var options = Interfaces.Analysis.ImplementationOptions.FixedCredit(DspDiagramDfirUtilities.GetDiagramAttributes(dfirRoot).OptimizationLevel, true);
            var analysisTuple = Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, options);
            return Analysis.Core.StaticScheduleClumping.Run(analysisTuple);
        }

        /// <summary>
        /// Widens the access pattern on outer terminal 0 so it spans the whole schedule. Extend
        /// gets the inner actor's start time and the latency left after that start and the pattern.
        /// For example, with start time 3, latency 10 and pattern length 4, the arguments are 3 and
        /// 10 - 3 - 4 = 3, and 3 + 4 + 3 makes up the full latency of 10.
        /// </summary>
        private static void UpdateAccessPattern(BorderNode borderNode, Interfaces.Analysis.IScheduleResult<Node> scheduleResult)
        {
            var output0 = borderNode.GetOuterTerminal(0);
            var attributes = output0.GetTerminalAttributes();
            var ap = attributes.AccessPattern;

            if (ap == null)
            {
                return; // No access pattern to update
            }

            var internalTerminal = borderNode.GetInnerTerminal(0, 0);

            // An input border node looks at the first node it feeds inside the clump, and an
            // output border node looks at the node that feeds it.
            var oppositeNode = borderNode.Direction == Direction.Input ?
                internalTerminal.GetImmediateSinkTerminals().First().ParentNode :
                internalTerminal.GetImmediateSourceTerminal().ParentNode;

            // A tunnel has no start time of its own, so its parent node is used as the key into
            // the schedule instead.
            oppositeNode = oppositeNode is Tunnel ? oppositeNode.ParentNode : oppositeNode;

            var actorStartTime = scheduleResult.ActorStartTimes[oppositeNode].First();
            var scheduleEt = scheduleResult.ScheduleLatency;

            var extendedAp = ap.SingleValue.Extend(actorStartTime, scheduleEt - actorStartTime - ap.SingleValue.Length);
            attributes.AccessPattern = StaticAccessPatternAttributeValue.Create(extendedAp);
        }

        private static Analysis.Core.Region<Node, Wire> InsertAccessPatternEnforcers(DfirRoot dfirRoot)
        {
            // Wires and data accessors are not counted, so the only node expected here is the
            // clump left by the first round.
            var actors = dfirRoot.BlockDiagram.Nodes.Where(node => !(node is Wire || node is DataAccessor)).ToList();
            if (actors.Count != 1)
            {
                throw new InvalidOperationException("Access Pattern enforcement is only valid on a single node after clumping");
            }

            var actor = actors.First();
            var actorAttr = actor.GetActorAttributes();
            if (actorAttr.IsParameterized)
            {
                throw new InvalidOperationException("Access Pattern enforcer only works on static nodes");
            }

            var actorsList = new List<Node>();
            var channelHints = new Dictionary<Wire, Analysis.Core.ChannelHints>();
            var actorStartTimes = new Dictionary<Node, IList<int>>();

            actorsList.Add(actor);
            actorStartTimes[actor] = new List<int> { ActorStartTime };

            var initiationInterval = actorAttr.InitiationInterval.SingleValue;
            var ET = actorAttr.ExecutionTime.SingleValue;

            // Add enforcer nodes on each terminal where there is an AP.
            int enforcerCount = 0;
            foreach (var terminal in actor.Terminals)
            {
                var outer = terminal.GetTerminalAttributes();
                var ap = outer.AccessPattern;

                if (ap == null)
                {
                    continue; // No AP for this terminal
                }

                // The checks expect each pattern to be exactly as long as the actor's execution
                // time and to carry exactly as many tokens as the terminal does.
                Log.Assert(1730279599, ap.SingleValue.Length == ET, "Access Pattern length is different than the actor ET");
                Log.Assert(3019449130, ap.SingleValue.TokenCount == outer.TokenCount.SingleValue, "Access Pattern token count is different than the terminal token count");

                AddEnforcerOnTerminal(terminal, actorsList, channelHints, actorStartTimes);
                enforcerCount++;
            }

            // When no terminal carries a pattern there is nothing to enforce, so the test setup is
            // rejected instead of building an empty region.
            if (enforcerCount == 0)
            {
                throw new InvalidOperationException("No Access Pattern were exposed to the test");
            }

            // The latency of ET + 2 covers one step for the pre-enforcers, the actor's execution
            // time, and one step for the post-enforcers. The initiation interval is taken
            // unchanged from the actor.
            return new Analysis.Core.Region<Node, Wire>(
                actorsList,
                channelHints,
                new Analysis.Core.ScheduleResult<Node>(
                    ET + 2,
                    1,
                    initiationInterval,
                    actorStartTimes,
                    1,
                    true));
        }

        /// <summary>
        /// Puts one enforcer on the wire of a given terminal and records it in the shared actor
        /// list, channel hints and start times, which later become the region.
        /// </summary>
        private static void AddEnforcerOnTerminal(Terminal terminal, IList<Node> actorsList, IDictionary<Wire, Analysis.Core.ChannelHints> channelHints, IDictionary<Node, IList<int>> actorsStartTime)
        {
            if (terminal.GetWireIfConnected() == null)
            {
                throw new InvalidOperationException("No wire connected to the inspected terminal");
            }

            var enforcerNode = AccessPatternEnforcerNode.Create(terminal.ParentDiagram, terminal);
            DSPDHelpers.InsertNodeOnWire(terminal.GetWireIfConnected(), enforcerNode);
            actorsList.Add(enforcerNode);
            // The wire is fetched again after the insertion, so the hint (1, 1) is keyed by
            // whatever wire is attached to the actor terminal at this point.
            channelHints[terminal.GetWireIfConnected()] = new Analysis.Core.ChannelHints(1, 1);
            actorsStartTime[enforcerNode] = new List<int> { terminal.IsInput ? PreEnforcerStartTime : PostEnforcerStartTime };
        }
    }
}
