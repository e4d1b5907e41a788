using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Node = NationalInstruments.SourceModel.Node;
using Wire = NationalInstruments.SourceModel.Wire;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// A MocReflector that can reflect information about the VI onto the VI.
    /// </summary>
    internal class DspDiagramMocReflector : MocReflector, IReflectTypes, IReflectConsistency, IReflectBufferDepth, IReflectScheduleResult, IReflectMinimumClock, IReflectActorMocs, IReflectCalculatedTokenCounts, IReflectDataDependencies, IReflectAnalysisComplete
    {
        /// <summary>
        /// Built once per type from the UserMessages resource manager and shared by every reflector
        /// instance, copies included.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _messageDescriptions = CreateMessageDescriptionDictionary();

        /// <summary>
        /// Valid only until ReflectTypes or OnSemanticAnalysisComplete runs. Both set it to null,
        /// so type reflection must happen before either.
        /// </summary>
        private DfirVIModelMap _builderMap;

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Information to be reflected.</param>
        /// <param name="reflectionCancellationToken">The cancellation token indicating if the build error reflection has been canceled.</param>
        /// <param name="scheduledActivityManager">The manager for scheduling swapping in the new error objects</param>
        /// <param name="additionalErrorTexts">The additional error text for build errors from the moc</param>
        /// <param name="builderMap">Needed for TypePropagation: relates .NET type attributes to each data node.</param>
        internal DspDiagramMocReflector(DspDiagramModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, DfirVIModelMap builderMap, NationalInstruments.SourceModel.Envoys.Envoy buildSpecSource, CompileSpecification specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
            _builderMap = builderMap;
        }

        /// <summary>
        /// Copy constructor implementation. Needed for .NET fundamental copy constructor is not protected
        /// </summary>
        /// <param name="reflector">Instance to copy</param>
        protected DspDiagramMocReflector(DspDiagramMocReflector reflector) : base(reflector)
        {
            // The copy keeps a reference to the same map. Clearing the field in one instance
            // leaves the other instance's reference in place.
            _builderMap = reflector._builderMap;
        }

        #endregion

        /// <summary>
        /// Creates a shallow copy of this MocReflector object. This allows us to still support the cloning for enums when
        /// copy constructors are no longer allowed.
        /// </summary>
        /// <returns>A shallow copy of this MocReflector object</returns>
        protected override MocReflector CopyMocReflector()
        {
            return new DspDiagramMocReflector(this);
        }

        /// <summary>
        /// Callers use the model only when this returns true.
        /// </summary>
        private bool TryGetSourceModel(out DspDiagramModel sourceModel)
        {
            IReflectableModel model;
            bool success = TryGetSource(out model);
            sourceModel = (DspDiagramModel)model;
            return success;
        }

        /// <summary>
        /// Maps the UserMessages namespace to its resource manager. ErrorToDescription looks up
        /// descriptor text in this nested dictionary.
        /// </summary>
        private static IDictionary<string, IDictionary<string, string>> CreateMessageDescriptionDictionary()
        {
            return ResourceManagerHelpers.ToDictionaryDictionary(new Tuple<string, ResourceManager>[]
            {
                new Tuple<string, ResourceManager>("NationalInstruments.Restricted.MultirateDiagram.UserMessages", DspDiagramMessageDescriptions.ResourceManager)
            });
        }

        /// <summary>
        /// compiler reflection - converts the error codes into readable strings
        /// </summary>
        /// <param name="descriptor">Descriptor for an error that occurred at build time.</param>
        /// <returns>string user readable description of the error</returns>
        public override string ErrorToDescription(MessageDescriptor descriptor)
        {
            return MocReflector.GetMessageDescriptionFromResourceDictionaries(_messageDescriptions, descriptor);
        }

        #region DFIR messages

        /// <summary>
        /// Returning null means the message is not reflected. Only the two unwired-terminal
        /// descriptors are dropped here; all other messages go through the base translation.
        /// </summary>
        protected override CompilerMessageCreator TranslateDfirMessage(
            DfirMessage dfirMessage,
            Element element,
            DfirElement dfirElement,
            CompilePhase compilePhase)
        {
            if (dfirMessage.Descriptor == AllModelsOfComputationErrorMessages.ControlIsUnwired ||
                dfirMessage.Descriptor == AllModelsOfComputationErrorMessages.IndicatorIsUnwired)
            {
                // No need to reflect an unwired control or indicator error, it will be highlighted because of
                // demands about the parameters
                return null;
            }
            return base.TranslateDfirMessage(dfirMessage, element, dfirElement, compilePhase);
        }
        #endregion

        public void ReflectTypes(DfirRoot dfirGraph)
        {
            // Throws InvalidOperation on a second call, or after OnSemanticAnalysisComplete,
            // because both of those clear the map.
            Verifier.Verify(_builderMap != null, ExceptionGenerator.InvalidOperation, "The internal builderMap is null; maybe tried to reflect types after initial type reflection has finished and cleared the map?");
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                DspDiagramTypeReflectionVisitor typeReflector = new DspDiagramTypeReflectionVisitor(_builderMap);
                typeReflector.VisitDspDiagramModel(sourceModel);
            }
            // The map is cleared even when the source model could not be obtained, so this can run
            // only once per reflector.
            _builderMap = null; // dispose of not needed data
        }

        public override void OnSemanticAnalysisComplete()
        {
            // Also releases the map when ReflectTypes never ran.
            _builderMap = null; // dispose of not needed data
            base.OnSemanticAnalysisComplete();
        }

        /// <summary>
        /// Convert the port token counts to the reflection properties and present the resulting critical path onto the
        /// source model.
        /// </summary>
        /// <param name="dfirRoot">The DFIR on which VI reflection occurs.</param>
        /// <param name="sourceModel">The source model being reflected onto.</param>
        private void ReflectPortTokenCounts(DfirRoot dfirRoot, DspDiagramModel sourceModel, DfirToSourceModelMap map)
        {
            // Data Accessors
            List<PortBase> reflectedPorts = new List<PortBase>();
            // A parameterized count gets one value per configuration index. For example, a domain
            // size of 3 stores values for indices 0, 1 and 2.
            int domainSize = sourceModel.ParameterDomainSize;
            foreach (NationalInstruments.Dfir.DataAccessor dataAccessor in dfirRoot.BlockDiagram.GetAllNodes().OfType<NationalInstruments.Dfir.DataAccessor>())
            {
                // An accessor with no model port is logged and skipped, so no count is set for it
                // here.
                PortBase dataPortSourceModel = dataAccessor.MapDfirNodeToSourceModelNode(map) as PortBase;
                if (dataPortSourceModel == null)
                {
                    Log.ReportErrorInternal(3076535911u, "Source model data port not found while attempting to reflect sample count: " + dataAccessor.DataItem.Name);
                    continue;
                }
                // Recorded so the fill-in pass below skips this port. That pass matches ports by
                // reference, not by Equals.
                reflectedPorts.Add(dataPortSourceModel);
                var tokenCountParam = DspDiagramDfirUtilities.GetActorAttributes(dataAccessor).FiringsPerIteration;
                if (!tokenCountParam.IsParameterized)
                {
                    // A non-parameterized count is a single value that applies to every
                    // configuration.
                    dataPortSourceModel.PortTokenCount = StaticTokenCount.Create(tokenCountParam.SingleValue);
                }
                else
                {
                    FullyParameterizedTokenCount tokenCount = new FullyParameterizedTokenCount(domainSize);
                    for (int i = 0; i < domainSize; i++)
                    {
                        tokenCount.SetAttributeValueForConfigurationIndex(i, tokenCountParam.ForConfigurationIndex(i));
                    }
                    dataPortSourceModel.PortTokenCount = tokenCount;
                }
            }

            // All unconnected FIFOs
            foreach (PortBase modelPort in sourceModel.RootDiagram.GetDescendantsBreadthFirst().OfType<PortBase>().Except(reflectedPorts, ObjectReferenceEqualityComparer<PortBase>.Default))
            {
                // Unconnected ports still need a non-null value stored so the API to retrieve reflected results works.
                // An un-connected port has yet to be visited, so we need to set its value.
                modelPort.PortTokenCount = StaticTokenCount.Create(0);
            }
        }

        /// <summary>
        /// Convert the DFIR <see cref="IConsistencyResult"/> into the appropriate <see cref="IModelValidityResult{NodeType,WireType}"/> and
        /// store the results on the model for use by the scheduler/hazards.
        /// </summary>
        /// <param name="dfirRoot">Dfir containing source model elements.</param>
        /// <param name="consistencyResult">Result of running <see cref="IModelOfComputation.AnalyzeConsistency"/> on the DFIR.</param>
        public void ReflectConsistency(DfirRoot dfirRoot, IModelValidityResult<NationalInstruments.Dfir.Node, NationalInstruments.Dfir.Wire> consistencyResult)
        {
            DspDiagramModel sourceModel;
            // When the source model is unavailable nothing is stored, and the model keeps its
            // previous validity result.
            if (TryGetSourceModel(out sourceModel))
            {
                DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);

                // Reflect throughput information.
                // Port ids have been computed at this point, we can use them to link err in/ out of our fifos
                // with the data use/ create ids already known from scheduling.
                ReflectPortTokenCounts(dfirRoot, sourceModel, map);

                // First reflect the repetitions vectors.
                var reflectedRepVecs = new List<IDictionary<Node, int>>();
                // BranchNodes are skipped before mapping, and DFIR nodes with no model counterpart
                // are dropped. A reflected vector can therefore have fewer entries than the DFIR
                // one.
                foreach (var repVec in consistencyResult.RepetitionsVectors)
                {
                    var reflectedRepVec = new Dictionary<Node, int>();
                    foreach (var p in repVec)
                    {
                        // Loops with no inputs do not show up in the repetitions
                        // vector, so we will get rid of them.
                        if (p.Key is BranchNode)
                        {
                            continue;
                        }

                        // If two DFIR nodes map to the same model node, the later count overwrites
                        // the earlier one.
                        Node node = p.Key.MapDfirNodeToSourceModelNode(map);
                        if (node != null)
                        {
                            reflectedRepVec[node] = p.Value;
                        }
                    }
                    reflectedRepVecs.Add(reflectedRepVec);
                }

                // Next insert the DeadlockCycle, converting to Wire's as needed.
                var reflectedDeadlockCycle = new HashSet<Wire>();
                // Unmapped wires are dropped. The HashSet merges DFIR wires that map to the same
                // model wire.
                foreach (var w in consistencyResult.DeadlockCycle)
                {
                    Wire wire = w.MapDfirWireToSourceModelWire(map);
                    if (wire != null)
                    {
                        reflectedDeadlockCycle.Add(wire);
                    }
                }

                // Now reflect the InconsistentExample, again converting as needed.
                var reflectedInconsistentExample = new List<Wire>();
                // Keeps the example's order. Unmapped wires are dropped; duplicates are kept.
                foreach (var w in consistencyResult.InconsistentExample)
                {
                    Wire wire = w.MapDfirWireToSourceModelWire(map);
                    if (wire != null)
                    {
                        reflectedInconsistentExample.Add(wire);
                    }
                }

                // Last, reflect FixedCreditAmounts, converting as needed.
                var reflectedCreditAmounts = new Dictionary<Wire, int>();
                // If several DFIR wires map to one model wire, the last credit amount wins.
                foreach (var kvp in consistencyResult.FixedCreditAmounts)
                {
                    Wire wire = kvp.Key.MapDfirWireToSourceModelWire(map);
                    if (wire != null)
                    {
                        reflectedCreditAmounts[wire] = kvp.Value;
                    }
                }

                // Now build and store the reflected model validity result.
                var modelValidityResult = new ModelValidityResult<Node, Wire>(consistencyResult.IsConsistent, consistencyResult.IsDeadlockFree, reflectedRepVecs, reflectedDeadlockCycle, reflectedInconsistentExample, reflectedCreditAmounts);
                // Replaces the model's previous validity result as a whole.
                sourceModel.SetRecentModelValidityResults(modelValidityResult);
            }
        }

        /// <summary>
        /// Convert the DFIR <see cref="IBufferDepthResult"/> into the appropriate <see cref="IBufferDepthResult{WireType}"/> and
        /// store the results on the model for use by the scheduler/hazards.
        /// </summary>
        /// <param name="dfirRoot">Dfir containing source model elements.</param>
        /// <param name="bufferDepthResult">Result of running <see cref="IModelOfComputation.CalculateBufferDepth"/> on the DFIR.</param>
        public void ReflectBufferDepth(DfirRoot dfirRoot, IBufferDepthResult<NationalInstruments.Dfir.Wire> bufferDepthResult)
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);

                // Reflect the buffer depth
                var reflectedBufferDepths = new Dictionary<Wire, int>();
                // Unmapped wires are dropped, and the last value wins when several DFIR wires map
                // to one model wire.
                foreach (var p in bufferDepthResult.Result)
                {
                    Wire wire = p.Key.MapDfirWireToSourceModelWire(map);
                    if (wire != null)
                    {
                        reflectedBufferDepths[wire] = p.Value;
                    }
                }

                var reflectedThroughputResults = new Dictionary<Wire, int>();
                foreach (var p in bufferDepthResult.ThroughputResult.Result)
                {
                    Wire wire = p.Key.MapDfirWireToSourceModelWire(map);
                    if (wire != null)
                    {
                        reflectedThroughputResults[wire] = p.Value;
                    }
                }

                // The iteration period and the conservative flag are copied unchanged; only the
                // per-wire values are remapped.
                var reflectThroughputResult = new ThroughputResult<Wire>(bufferDepthResult.ThroughputResult.IterationPeriod, reflectedThroughputResults,
                    bufferDepthResult.ThroughputResult.IsConservative);
                // Depths and throughput are stored together as a single result.
                var reflectBufferDepthResult = new BufferDepthResult<Wire>(reflectedBufferDepths, reflectThroughputResult);
                // Now store the buffer depths
                sourceModel.SetCalculatedBufferDepth(reflectBufferDepthResult);
            }
        }

        /// <summary>
        /// Reflect minimum clock frequency
        /// </summary>
        /// <param name="dfirRoot">Dfir containing source model elements.</param>
        /// <param name="minimumClockFrequencyHertz">Minimum clock frequency instance reflected from DFIR.</param>
        public void ReflectMinimumClock(DfirRoot dfirRoot, int minimumClockFrequencyHertz)
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                // Stored as given, in hertz.
                sourceModel.MinimumClockFrequencyHertz = minimumClockFrequencyHertz;
            }
        }

        /// <summary>
        /// Convert the DFIR <see cref="IScheduleResult"/> into the appropriate <see cref="IScheduleResult{NodeType}"/> and
        /// store the results on the model for use by the scheduler/hazards.
        /// </summary>
        /// <param name="dfirRoot">Dfir containing source model elements.</param>
        /// <param name="scheduleResult">Result of running <see cref="IModelOfComputation.CalculateSchedule"/> on the DFIR.</param>
        public void ReflectScheduleResult(DfirRoot dfirRoot, IDictionary<IDictionary<ContentId, int>, IScheduleResult<NationalInstruments.Dfir.Node>> scheduleResult)
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                // A null result clears earlier schedules from the model instead of leaving them in
                // place.
                if (scheduleResult == null)
                {
                    sourceModel.RecentScheduleResults = null;
                    return;
                }

                // We don't need to reflect the entire schedule result, we actually just need the start times.
                var reflectedScheduleResults = new Dictionary<IDictionary<ContentId, int>, IScheduleResult<Node>>();
                // Each configuration dictionary is reused as the key, not copied.
                foreach (var kvp in scheduleResult)
                {
                    var dfirScheduleResult = kvp.Value;
                    var reflectedStartTimes = new Dictionary<Node, IList<int>>();
                    DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);
                    foreach (var dfirNode in dfirScheduleResult.ActorStartTimes.Keys)
                    {
                        var modelNode = dfirNode.MapDfirNodeToSourceModelNode(map);
                        if (modelNode != null)
                        {
                            // Start times are copied into a new list owned by the reflected
                            // result.
                            List<int> list = new List<int>();
                            list.AddRange(dfirScheduleResult.ActorStartTimes[dfirNode]);
                            reflectedStartTimes[modelNode] = list;
                        }
                    }

                    // Only start times are remapped. Latency, periodicity, period, iteration count
                    // and the steady-state flag pass through unchanged.
                    var reflectedScheduleResult = new ScheduleResult<Node>(dfirScheduleResult.ScheduleLatency, dfirScheduleResult.RPeriodicity, dfirScheduleResult.TPeriod, reflectedStartTimes, dfirScheduleResult.NumberOfIterationsAnalyzed, dfirScheduleResult.ReachedSteadyState);
                    reflectedScheduleResults[kvp.Key] = reflectedScheduleResult;
                }

                sourceModel.RecentScheduleResults = reflectedScheduleResults;
            }
        }

        /// <summary>
        /// Convert the node-level initiation interval and execution time to reflection properties
        /// and present their results onto the source model.
        /// </summary>
        /// <param name="dfirRoot">The root of the DFIR graph on which execution time calculation occurs.</param>
        public void ReflectActorMocs(DfirRoot dfirRoot)
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);
                var nodeInitiationIntervals = new Dictionary<Node, IInitiationInterval>();
                var nodeExecutionTimes = new Dictionary<Node, IExecutionTime>();
                // Constants, wires, and nodes not shown on the source-model diagram are excluded.
                foreach (
                    var node in
                        dfirRoot.BlockDiagram.GetAllNodes()
                            .OfType<NationalInstruments.Dfir.Node>()
                            .Where(
                                node =>
                                    !(node is NationalInstruments.Dfir.Constant) && !(node is NationalInstruments.Dfir.Wire) &&
                                    node.GetActorAttributes().IsOnSourceModelDiagram))
                {
                    Node sourceNode = node.MapDfirNodeToSourceModelNode(map);
                    if (sourceNode != null)
                    {
                        ActorAttributes attribute = node.GetActorAttributes();
                        // Nodes whose execution time and initiation interval are both default are
                        // left out. Both dictionaries always receive the same keys.
                        if (attribute.ExecutionTime != StaticExecutionTime.Default || attribute.InitiationInterval != StaticInitiationInterval.Default)
                        {
                            nodeInitiationIntervals.Add(sourceNode, attribute.InitiationInterval);
                            nodeExecutionTimes.Add(sourceNode, attribute.ExecutionTime);
                        }
                    }
                }

                // Called even when no node qualified, in which case empty dictionaries are passed.
                sourceModel.SetNodesInitiationIntervals(nodeInitiationIntervals);
                sourceModel.SetNodesExecutionTimes(nodeExecutionTimes);
            }
        }

        /// <summary>
        /// Convert the DFIR <see cref="ITokenCount"/>s into reflection properties and present the results
        /// onto the source model.
        /// </summary>
        /// <param name="dfirRoot">The root of the DFIR graph on which sample rate calculation occurs.</param>
        /// <param name="calculatedTokenCounts">Collection of sample rates retrieved from the DFIR.</param>
        public void ReflectTokenCounts(DfirRoot dfirRoot, Dictionary<NationalInstruments.Dfir.Terminal, ITokenCount> calculatedTokenCounts)
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);
                var sourceModelTokenCounts = new Dictionary<NationalInstruments.SourceModel.Terminal, ITokenCount>();
                // Terminals with no model counterpart are dropped. If two terminals map to one
                // model terminal, the later count wins.
                foreach (NationalInstruments.Dfir.Terminal terminal in calculatedTokenCounts.Keys)
                {
                    NationalInstruments.SourceModel.Terminal modelTerminal = terminal.MapDfirTerminalToModelTerminal(map);
                    if (modelTerminal != null)
                    {
                        sourceModelTokenCounts[modelTerminal] = calculatedTokenCounts[terminal];
                    }
                }
                sourceModel.SetTokenCounts(sourceModelTokenCounts);
            }
        }

        /// <summary>
        /// Receives notification from DFIR that data dependency has changed and sets dirty flag on stream constant so we know
        /// we need to re-run data dependency for that node
        /// </summary>
        /// <param name="dfirRoot">The root of the DFIR graph on which stream constant exists.</param>
        public void ReflectDataDependencies(DfirRoot dfirRoot)
        {
            // Every stream constant on the diagram is flagged, not only those whose dependencies
            // changed.
            foreach (var streamConstant in dfirRoot.BlockDiagram.GetAllNodes().OfType<StreamConstantNode>())
            {
                var map = FetchStandardDfirToSourceModelMap(dfirRoot);
                // The cast assumes each StreamConstantNode maps to a source-model StreamConstant.
                var sourceModelStreamConstantNode = (NationalInstruments.Restricted.MultirateDiagram.SourceModel.StreamConstant)streamConstant.MapDfirNodeToSourceModelNode(map);
                sourceModelStreamConstantNode.OnDataDependencyChanged();
            }
        }

        /// <summary>
        /// Method that gets called from DFIR when DSPD has finished analysis and reflection.
        /// </summary>
        public void ReflectAnalysisComplete()
        {
            DspDiagramModel sourceModel;
            if (TryGetSourceModel(out sourceModel))
            {
                // Invoked through AnalysisCompleteReflectionTransform. Nothing happens if the
                // source model is unavailable.
                sourceModel.AnalysisIsComplete();
            }
        }
    }
}
