/*
 * Estimates latency and initiation interval (II) for the HLS clump nodes and Alvin nodes on a
 * block diagram, using the user's throughput constraints to cap each node's II. ExecuteAsync first
 * derives a per-configuration iteration interval from the constraints. It then divides that
 * interval by each node's firings per iteration to get the node's largest allowed II. Clumps and
 * then Alvin nodes are compiled through the shared HLS cache manager with that cap, and both
 * passes read the same II dictionary. The resulting latency and II are written into actor
 * attributes, and a warning is raised when the estimated clock rate falls below the requested one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class NodeExecutionPropertiesEstimationTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Returns before touching any attributes when the compile is being abandoned. The II map
        /// must be built before either update pass, because both passes look nodes up with the
        /// dictionary indexer rather than TryGetValue.
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var throughputConstraints = ThroughputConstraint.HarvestFrom(dfirRoot);
            var requiredIIForActors = CalculateRequiredIIForActors(dfirRoot, throughputConstraints);

            await UpdateHLSClumpsAsync(dfirRoot, requiredIIForActors, cancellationToken);
            await UpdateAlvinNodesAsync(dfirRoot, requiredIIForActors, cancellationToken);
        }

        /// <summary>
        /// Calculates the maximum II allowed for each individual clump/actor in order for the overall system to
        /// meet its throughput constraints
        /// </summary>
        private IDictionary<Node, int> CalculateRequiredIIForActors(DfirRoot dfirRoot,
            ThroughputConstraint throughputConstraints)
        {
            var requiredIIForActors = new Dictionary<Node, int>();
            // With no constraints, every clump and Alvin node gets int.MaxValue, which the later
            // uint casts keep as 2147483647.
            if (throughputConstraints.Constraints.IsEmpty())
            {
                // if the user did not specify any throughput constraints then set each actors II to its maximum allowed
                foreach (var node in
                    from node in dfirRoot.BlockDiagram.Nodes
                    where node is HLSClumpNode || node is AlvinNode
                    select node)
                {
                    requiredIIForActors[node] = int.MaxValue;
                }

                return requiredIIForActors;
            }

            var iterationIntervalForConfig = CalculateRequiredIterationInterval(dfirRoot, throughputConstraints);
            var configCount = dfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations.Count;

            var throughputAttributedNodes =
                from node in dfirRoot.BlockDiagram.Nodes
                where node is HLSClumpNode || node is AlvinNode
                select node;
            // Each constraint fills an entry for every configuration index, so when at least one
            // constraint exists, indices 0 to configCount-1 are all present in
            // iterationIntervalForConfig.
            foreach (var node in throughputAttributedNodes)
            {
                var firingsPerIteration = dfirRoot.GetActorAttributes(node).FiringsPerIteration;
                var iiValue = int.MaxValue;
                // Example: if config 0 allows 1000 cycles and the node fires 3 times, integer
                // division gives 333. If config 1 allows 500 cycles with 2 firings, that gives
                // 250, so the node's II is the minimum, 250.
                for (var configIndex = 0; configIndex < configCount; configIndex++)
                {
                    // round down to enforce constraints
                    var currentConfigMaxII = iterationIntervalForConfig[configIndex] / (int)firingsPerIteration.ForConfigurationIndex(configIndex);

                    // if there are multiple configurations this node participates in, set the II equal to the lowest value
                    iiValue = Math.Min(iiValue, currentConfigMaxII);
                }
                requiredIIForActors[node] = iiValue;
            }

            return requiredIIForActors;
        }

        /// <summary>
        /// Produces a map from configuration index to the number of clock cycles one iteration may
        /// take while still meeting every throughput constraint.
        /// </summary>
        private Dictionary<int, int> CalculateRequiredIterationInterval(DfirRoot dfirRoot,
            ThroughputConstraint throughputConstraints)
        {
            // Cycle = s^-1 * (I0 * n0 / (I1 * n1)), for n = number of tokens & I = throughput for each stream
            var clockRate = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot).SelectedClockFrequencyHertz;

            var iterationIntervalForConfig = new Dictionary<int, int>();
            var configCount = dfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations.Count;
            foreach (var keyValuePair in throughputConstraints.Constraints)
            {
                // The constraint key is a wire; the terminal connected to its source is the
                // driving actor's output, which supplies the token count and firings per
                // iteration.
                var sourceOfWire = keyValuePair.Key.SourceTerminal.ConnectedTerminal;
                var tokenInfo = dfirRoot.GetTerminalAttributes(sourceOfWire).TokenCount;

                var firingsPerIteration = dfirRoot.GetActorAttributes(sourceOfWire.ParentNode).FiringsPerIteration;

                // Converts a per-second rate into a per-cycle rate. Example: 1,000,000 per second
                // at a 100 MHz clock gives 0.01 per cycle.
                var currentWireThroughput =
                    keyValuePair.Value / (double)clockRate; // IPS * seconds per cycle = IPC
                for (var configIndex = 0; configIndex < configCount; configIndex++)
                {
                    // Continuing the example with 2 tokens and 4 firings: 2 * 4 / 0.01 = 800
                    // cycles, floored so the interval never exceeds what the constraint allows.
                    var iterationInterval = (int)Math.Floor(tokenInfo.ForConfigurationIndex(configIndex)
                                                            * firingsPerIteration.ForConfigurationIndex(configIndex)
                                                            / currentWireThroughput); // round down to enforce

                    // When several constrained wires apply, the tightest constraint wins for each
                    // configuration.
                    if (iterationIntervalForConfig.ContainsKey(configIndex))
                    {
                        //if this config already has an II calculated, pick the smallest value
                        iterationIntervalForConfig[configIndex] = Math.Min(
                            iterationIntervalForConfig[configIndex],
                            iterationInterval);
                    }
                    else
                    {
                        iterationIntervalForConfig[configIndex] = iterationInterval;
                    }
                }
            }

            return iterationIntervalForConfig;
        }

        /// <summary>
        /// Builds a standalone sub-VI from each clump's inner diagram, runs it through the HLS
        /// cache with the clump's II cap, and stores the result on the clump and on its inner
        /// nodes.
        /// </summary>
        private async Task UpdateHLSClumpsAsync(DfirRoot dfirRoot, IDictionary<Node, int> requiredIIForActors, CompileCancellationToken cancellationToken)
        {
            var dspCompileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            var hlsCacheManager = dspCompileInfo.Host.GetSharedExportedValue<DspdHlsCacheManager>();

            var clumpNodes = dfirRoot.BlockDiagram.Nodes.OfType<HLSClumpNode>().ToArray(); // updates to some nodes can cause changes to other nodes siblings, fix order at beginning so we don't loop over new nodes
            // Clumps are visited in shuffled order; the shuffled value selects the clump and also
            // appears in its sub-VI name, so names stay tied to the clump's array index rather
            // than to visiting order.
            var pathNumArray = Enumerable.Range(0, clumpNodes.Count()).ToArray(); // path number is the index of the clump or the equivalent index of the sub vi name
            RandomizeOrder(pathNumArray);

            for (var i = 0; i < clumpNodes.Length; i++)
            {
                var pathNum = pathNumArray[i];
                var clumpNode = clumpNodes[pathNum];
                // Cancellation is checked once per clump, before any work on that clump starts.
                cancellationToken.ThrowIfCanceled();
                var clumpNodeAttributes = dfirRoot.GetActorAttributes(clumpNode);

                // The post-increment means the file name uses the original index while
                // CreateAccessorsForClump receives index + 1. Example: index 2 gives "…_2.gvi" and
                // accessors named "term_3 0", "term_3 1".
                var clumpViDfir = DSPDHelpers.CreateSubDfirRoot($"{LongPath.GetFileNameWithoutExtension(dfirRoot.LastNameStringIdentifier)}{clumpNode.UniqueId}_{pathNum++}.gvi", clumpNode.ParentDiagram, true);
                clumpViDfir.BlockDiagram.CopyNodesFromDiagram(clumpNode.Diagram);

                // We use a secondary path number to increment the name of the exported data item
                CreateAccessorsForClump(clumpViDfir, pathNum);
                DSPDHelpers.RemoveBranchNodes(clumpViDfir.BlockDiagram);
                DSPDHelpers.RemoveUnwiredActorClumpNodes(clumpViDfir.BlockDiagram);
                DSPDHelpers.RemoveSimpleClumpNodes(clumpViDfir.BlockDiagram);
                // The cast is lossless because every stored value is non-negative up to
                // int.MaxValue.
                var maxII = (uint)requiredIIForActors[clumpNode];
                var directives = ClumpingUtilities.GetHlsDirectives(clumpNode, maxII, dspCompileInfo);
                var iiResult = await hlsCacheManager.FetchOrCreateHlsResultAsync(clumpViDfir, directives,
                    dspCompileInfo.Host, dspCompileInfo.PersistentCache, cancellationToken, dfirRoot);

                // The diagram-level warning is set only if not already present, so many slow
                // clumps produce a single message.
                if (iiResult.EstimatedClockRate < directives.ClockRate)
                {
                    var message = new DfirMessage(
                        NationalInstruments.SourceModel.MessageSeverity.Warning,
                        DspDiagramMessages.ConsistencyTransformCategory,
                        DspDiagramErrorMessage.RequestedClockRateCannotBeMet);
                    if (!dfirRoot.BlockDiagram.IsMessageSet(message))
                    {
                        dfirRoot.BlockDiagram.SetDfirMessage(message);
                    }
                }

                var latency = iiResult.Latency;
                var initiationInterval = iiResult.InitiationInterval;

                clumpNodeAttributes.ExecutionTime = StaticExecutionTime.Create(latency);
                clumpNodeAttributes.InitiationInterval = StaticInitiationInterval.Create(initiationInterval);

                // Collapse internal clump times
                foreach (var innerNode in from n in clumpNode.Diagram.GetAllNodes()
                                          where !(n is Wire) && !(n is Diagram) && !(n is BorderNode)
                                          select n)
                {
                    // Inner nodes take the clump's II but zero execution time, so the clump's
                    // latency is not counted again inside it.
                    var attributes = dfirRoot.GetActorAttributes(innerNode);
                    attributes.InitiationInterval = StaticInitiationInterval.Create(initiationInterval);
                    attributes.ExecutionTime = StaticExecutionTime.Create(0);
                }

                // And delay everything besides budget up to the output
                foreach (var output in
                    from bn in clumpNode.BorderNodes.Where(BorderNode.IsOutput)
                    select bn.GetInnerTerminal(0, 0).GetUltimateSourceTerminalSkippingBranchNodes())
                {
                    // This runs after the zeroing loop: the node driving each output (found by
                    // skipping branch nodes) carries the whole clump latency. Reversing the two
                    // loops would overwrite that latency with zero.
                    output.ParentNode.GetActorAttributes().ExecutionTime = StaticExecutionTime.Create(latency);
                }
            }
        }

        /// <summary>
        /// Shared by all RandomizeOrder calls, so successive compiles get different orders.
        /// </summary>
        private static readonly Random _randomGenerator = new Random();

        /// <summary>
        /// Shuffles the array in place by swapping each position, from last to first, with a random
        /// position anywhere in the array. Because it only swaps, the result is still a permutation
        /// of the input; an empty array is left unchanged.
        /// </summary>
        private static void RandomizeOrder(int[] indices)
        {
            var count = indices.Length;
            for (var i = count - 1; i >= 0; i--)
            {
                var ridx = _randomGenerator.Next(count);
                var temp = indices[ridx];
                indices[ridx] = indices[i];
                indices[i] = temp;
            }
        }

        /// <summary>
        /// For each Alvin node, loads its algorithmic VI, records it as a dependency, and, unless
        /// that VI is broken, compiles it through the HLS cache and stores the latency and II.
        /// </summary>
        private async Task UpdateAlvinNodesAsync(DfirRoot dfirRoot, IDictionary<Node, int> requiredIIForActors, CompileCancellationToken cancellationToken)
        {
            var dspCompileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            var hlsCacheManager = dspCompileInfo.Host.GetSharedExportedValue<DspdHlsCacheManager>();
            // The node list is snapshotted before the awaits below, so the loop runs over a fixed
            // set.
            foreach (var alvinNode in dfirRoot.BlockDiagram.Nodes.OfType<AlvinNode>().ToList())
            {
                var algorithmicViDfir = await alvinNode.GetTargetDfirAsync(dspCompileInfo.Host);
                if (algorithmicViDfir != null)
                {
                    // The dependency is recorded before the broken check, so a broken VI is still
                    // tracked even though no timing is computed for it.
                    dfirRoot.AddDependency(alvinNode, new CodeDependency(algorithmicViDfir));

                    if (!DfirMessageHelper.CalculateIsBroken(algorithmicViDfir) && requiredIIForActors != null)
                    {
                        // ESE-441 calculate II values and guide the HLS compile based on calculated IIs here
                        var userII = (uint)requiredIIForActors[alvinNode];
                        var directives = ClumpingUtilities.GetHlsDirectives(alvinNode, userII, dspCompileInfo);

                        var iiResult = await hlsCacheManager.FetchOrCreateHlsResultAsync(algorithmicViDfir, directives, dspCompileInfo.Host, dspCompileInfo.PersistentCache, cancellationToken,
                            algorithmicViDfir);

                        // Unlike the clump pass, this warning is placed on the Alvin node itself,
                        // with no check for an existing message.
                        if (iiResult.EstimatedClockRate < directives.ClockRate)
                        {
                            alvinNode.SetDfirMessage(new DfirMessage(
                                NationalInstruments.SourceModel.MessageSeverity.Warning,
                                DspDiagramMessages.AlvinLatencyTransformCategory,
                                DspDiagramErrorMessage.RequestedClockRateCannotBeMet));
                        }

                        var actorAttributes = dfirRoot.GetActorAttributes(alvinNode);
                        // Adds the largest output token count minus one. Example: HLS latency 10
                        // with outputs producing 1 and 4 tokens gives 10 + 3 = 13.
                        var latency = iiResult.Latency + (int)actorAttributes.OutputTerminalsDSPDOrdered.Max(t => t.GetTokenCount() - 1);
                        // Example: an HLS II of 4 is stored as 5.
                        var initiationInterval = iiResult.InitiationInterval + 1; // ESE-1470: add budget to reflect HLS II aggregation cost

                        actorAttributes.ExecutionTime = StaticExecutionTime.Create(latency);
                        actorAttributes.InitiationInterval = StaticInitiationInterval.Create(initiationInterval);
                    }
                }
                else
                {
                    // The node receives an error and keeps its existing timing attributes.
                    alvinNode.SetDfirMessage(new DfirMessage(
                        NationalInstruments.SourceModel.MessageSeverity.Error,
                        DspDiagramMessages.AlvinLatencyTransformCategory,
                        DspDiagramErrorMessage.AlgorithmicViNotFound));
                }
            }
        }

        /// <summary>
        /// Gives every unconnected wire terminal in the clump VI its own data item and a data
        /// accessor wired to it. One counter numbers all the names, while separate counters number
        /// the input-side ("L") and output-side ("R") exports.
        /// </summary>
        private static void CreateAccessorsForClump(DfirRoot clumpVi, int dspClumpCount)
        {
            var exportedDataItemCounter = 0;
            var wiresWithExportedBorderNodes =
                from w in clumpVi.BlockDiagram.Nodes.OfType<Wire>()
                let wireTerminals = w.Terminals
                where wireTerminals.Any(t => !t.IsConnected)
                select w;
            var inputExportIndex = 0;
            var outputExportIndex = 0;
            // Connecting accessors changes which terminals count as unconnected, so the lazy query
            // is materialized first to fix the set of wires.
            foreach (var wire in wiresWithExportedBorderNodes.ToList())
            {
                var wireTerminals = wire.Terminals;
                foreach (var exportedTerminal in wireTerminals.Where(t => !t.IsConnected).ToList())
                {
                    DataItem newDataItem;
                    // compute the names of inner items and their orientations based on the direction of the wire
                    if (exportedTerminal.Direction == Direction.Output)
                    {
                        newDataItem = clumpVi.CreateDataItem(
                            $"term_{dspClumpCount} {exportedDataItemCounter++}",
                            exportedTerminal.DataType,
                            exportedTerminal.DataType.CreateDefaultValue(),
                            false,
                            0,
                            false,
                            new DataItemBindingInfo[0],
                            NIParameterPassingRule.ByVal,
                            NIParameterPassingRule.ByRef,
                            inputExportIndex,
                            "L" + inputExportIndex);
                        inputExportIndex++;
                    }
                    else
                    {
                        newDataItem = clumpVi.CreateDataItem(
                            $"term_{dspClumpCount} {exportedDataItemCounter++}",
                            exportedTerminal.DataType,
                            exportedTerminal.DataType.CreateDefaultValue(),
                            false,
                            0,
                            false,
                            new DataItemBindingInfo[0],
                            NIParameterPassingRule.ByRef,
                            NIParameterPassingRule.ByVal,
                            outputExportIndex,
                            "R" + outputExportIndex);
                        outputExportIndex++;
                    }

                    // The accessor's direction is the inverse of the open terminal's, so its
                    // terminal can connect to the open wire end.
                    DataAccessor.Create(exportedTerminal.ParentDiagram, newDataItem,
                            exportedTerminal.Direction.Invert())
                        .Terminal.ConnectTo(exportedTerminal);
                }
            }
        }
    }
}
