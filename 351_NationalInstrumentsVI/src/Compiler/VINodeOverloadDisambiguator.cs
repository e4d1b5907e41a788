using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Overload disambiguator class for VI Pass1 analysis
    /// </summary>
    public class VINodeOverloadDisambiguator : INodeOverloadDisambiguator
    {
        private readonly VIDfirBuilder _builder;
        private readonly NodeOverloadsCache _nodeOverloadsCache;
        /// <summary>
        /// This holds the candidate nodes while their wrapping case structure is being type
        /// propagated. When type propagation reaches one of them, DisambiguateAsync returns
        /// NoDisambiguationPerformed instead of recursing into the same overload group.
        /// </summary>
        private readonly HashSet<NationalInstruments.Dfir.Node> _overloadedDfirNodesCurrentlyBeingDisambiguated = new HashSet<NationalInstruments.Dfir.Node>();

        /// <summary>
        /// Constructor for the disambiguator class
        /// </summary>
        /// <param name="builder">the builder</param>
        /// <param name="compositionHost">The composition host. Passed to NodeOverloadsCache.Instance</param>
        public VINodeOverloadDisambiguator(VIDfirBuilder builder, ICompositionHost compositionHost)
        {
            Verifier.VerifyArgumentIsNotNull(builder, nameof(builder));
            _builder = builder;
            _nodeOverloadsCache = compositionHost.GetNodeOverloadsCache();
        }

        /// <inheritdoc />
        public async Task<DisambiguationResult> DisambiguateAsync(
            InternalTypePropagationVisitor typePropagationVisitor,
            NationalInstruments.Dfir.Node originalNode,
            CompileCancellationToken cancellationToken,
            bool overloadGroupsAreAllowedToLoadInBackground)
        {
            // This is the re-entry guard for nodes that were built as candidates by an outer
            // disambiguation.
            if (_overloadedDfirNodesCurrentlyBeingDisambiguated.Contains(originalNode))
            {
                return DisambiguationResult.NoDisambiguationPerformed;
            }
            // Background loading needs both the caller's permission and a root that allows it.
            // Either one alone is not enough.
            overloadGroupsAreAllowedToLoadInBackground &= OverloadGroupsAreAllowedToLoadInBackground(originalNode.DfirRoot);
            cancellationToken.ThrowIfCanceledAndNotNull();

            var modelNode = GetModelNodeAndModelNodeToUseForFindingOverloads(originalNode, out var modelNodeToUseForFindingOverloads);
            var resultInfo = await GetOverloadInfoAsync(modelNode, modelNodeToUseForFindingOverloads, originalNode, overloadGroupsAreAllowedToLoadInBackground, cancellationToken);
            if (!resultInfo.NodeAndOverloadInstanceInfoFound)
            {
                return DisambiguationResult.NoDisambiguationPerformed;
            }

            return await DisambiguateCoreAsync(typePropagationVisitor, originalNode, resultInfo, cancellationToken);
        }
        
        private static bool OverloadGroupsAreAllowedToLoadInBackground(DfirRoot dfirRoot)
        {
            // Background loads are only allowed for reflected roots with pending overload disambiguation information and no subscope
            var pendingOverloadDisambiguationInformation = dfirRoot.GetPendingOverloadDisambiguationInformation();
            // Background loads need a reflector and pending disambiguation information, and a
            // subscoped root never qualifies.
            if (dfirRoot.GetFirstOrDefaultReflector() != null && pendingOverloadDisambiguationInformation != null)
            {
                return !dfirRoot.Name.HasSubscope;
            }
            return false;
        }

        private NationalInstruments.SourceModel.Node GetModelNodeAndModelNodeToUseForFindingOverloads(NationalInstruments.Dfir.Node originalNode, out NationalInstruments.SourceModel.Node modelNodeToUseForFindingOverloads)
        {
            var overloadGroupNode = originalNode as IOverloadGroup;
            var sourceModelElement = _builder.Map.TryGetModelElement(originalNode);
            if (sourceModelElement != null)
            {
                var resultAnalysisNode = sourceModelElement as NationalInstruments.SourceModel.Node;
                modelNodeToUseForFindingOverloads = resultAnalysisNode;
                if (!string.IsNullOrWhiteSpace(resultAnalysisNode?.NodeOverloadGroup))
                {
                    // Update Model node to use for finding overloads if the originally built node is not inserted into the source model
                    modelNodeToUseForFindingOverloads = resultAnalysisNode;
                    TryGetOriginalModelNodeIfUnattached(resultAnalysisNode, overloadGroupNode, ref modelNodeToUseForFindingOverloads);
                }
                return resultAnalysisNode;
            }
            modelNodeToUseForFindingOverloads = null;
            return null;
        }

        private bool TryGetOriginalModelNodeIfUnattached(NationalInstruments.SourceModel.Node modelNodeToUseForFindingOverloads, IOverloadGroup overloadGroup, ref NationalInstruments.SourceModel.Node originalModelNode)
        {
            // If the ModelNode was Unattached (ie. built from a VI graph in which it was unattached, but not joined to an SMC),
            // then it won't be inserted into SMC on pull back. This is because we don't want to pull-back graphs that aren't SMCs.
            // Hence here we check if modelNodeToUseForFindingOverloads is Unattached, and try to find a ModelNode that can be used
            if (modelNodeToUseForFindingOverloads.State != ElementState.Attached)
            {
                // OriginalNode is set on built candidates in IsBuiltNodeDuplicateOfOriginalNode.
                // An unattached node without one cannot be traced back to a usable model node.
                var originalDfirNode = overloadGroup.OriginalNode;
                if (originalDfirNode == null)
                {
                    throw new InvalidOperationException("VINodeOverloadDisambiguator encountered a node without an owner and without an original node");
                }
                originalModelNode = _builder.Map.TryGetModelElement(originalDfirNode) as NationalInstruments.SourceModel.Node;
                if (originalModelNode == null)
                {
                    throw new InvalidOperationException("VINodeOverloadDisambiguator encountered a node without an owner and without an original node");
                }
                return true;
            }
            return false;
        }

        private async Task<GetOverloadInfoResult> GetOverloadInfoAsync(NationalInstruments.SourceModel.Node modelNode, NationalInstruments.SourceModel.Node modelNodeToUseForFindingOverloads, NationalInstruments.Dfir.Node originalNode, bool overloadGroupsAreAllowedToLoadInBackground, CompileCancellationToken cancellationToken)
        {
            var overloadGroupName = await GetOverloadGroupNameAsync(modelNode, modelNodeToUseForFindingOverloads, originalNode, overloadGroupsAreAllowedToLoadInBackground);
            var overloadInstanceInformation = _nodeOverloadsCache.GetOverloadSet(overloadGroupName, modelNodeToUseForFindingOverloads, cancellationToken);
            IOverloadInstanceInfo originalNodeInstanceInfo = null;
            List<NodeAndOverloadInstanceInfo> overloadsList = null;

            if (overloadInstanceInformation == null)
            {
                return GetOverloadInfoResult.Empty;
            }

            // Instead of waiting, the pending load is recorded on the root and this node is left
            // as it is. The later background pass is expected to finish the disambiguation.
            if (ShouldSkipDisambiguationAndRecordingPendingOverloadGroup(overloadGroupsAreAllowedToLoadInBackground, overloadInstanceInformation, originalNode))
            {
                originalNode.DfirRoot.RecordCurrentlyLoadingOverloadGroup(GetTaskThatWaitsForOverloadGroupLoad(overloadInstanceInformation));
                return GetOverloadInfoResult.Empty;
            }

            // A null set leaves the overload list null, so NodeAndOverloadInstanceInfoFound is
            // false and no disambiguation happens.
            var overloadInstancesSet = await overloadInstanceInformation.Task;
            if (overloadInstancesSet != null)
            {
                overloadsList = new List<NodeAndOverloadInstanceInfo>();
                foreach (var instance in overloadInstancesSet)
                {
                    cancellationToken.ThrowIfCanceledAndNotNull();

                    // A method call matches on target name and any other node matches on exact
                    // type. The matching instance is not rebuilt, because the original node stands
                    // for it.
                    var matchingOverloadInfo = modelNode != null && IsMatchingOverloadInstance(modelNode, instance);

                    // Disambiguated node to update 'in place' is the 'Converted' overload,
                    // rather than the 'Primitive' example. That is, client code typically
                    // refers to nodes in the SourceModel for the Converted type (available on the
                    // palette) rather than the built in type (which is used to construct
                    // the Converted type)
                    if (matchingOverloadInfo)
                    {
                        originalNodeInstanceInfo = instance;
                        continue;
                    }

                    cancellationToken.ThrowIfCanceledAndNotNull();
                    overloadsList.Add(new NodeAndOverloadInstanceInfo(await instance.CreateCallToOverloadInstanceAsync(), instance));
                }
            }
            return new GetOverloadInfoResult(overloadInstanceInformation.OverloadGroupName, originalNodeInstanceInfo, overloadsList);
        }

        private static bool ShouldSkipDisambiguationAndRecordingPendingOverloadGroup(bool overloadGroupsAreAllowedToLoadInBackground, NodeOverloadsCache.OverloadInstanceInfoTaskWithPriority overloadInstanceInformation, NationalInstruments.Dfir.Node originalNode)
        {
            // If background overload loads are allowed, it means that the user indicates that they are OK, with possibly "whiteout"-ing error red X's
            // Hence we should skip the disambiguation for a later date, and mark this analysis as "incomplete" as there are overloads that are currently being disambiguated
            // The pending background disambiguation analysis can correct our analysis. Marking this analysis as incomplete prevents us from saving the analysis

            // The exception to this rule is, if the primitive node referenced something that hasn't been built into an ideal overload
            // Then keep on the old path and fall over to disambiguation pass
            // This happens during async graph build
            // Also, if the Task is completed, we don't actually need to do anything

            if (!overloadGroupsAreAllowedToLoadInBackground)
            {
                return false;
            }

            // Skipping only happens while the load is still running, or when the node is an
            // uninitialized method call, whose creation is deferred to the background task.
            return !overloadInstanceInformation.Task.IsCompleted ||
                    MethodCallUninitializedAtDfirBuildUtilities.IsNodeAnUninitializedMethodCall(originalNode);
        }

        private static async Task InitializeCacheAsync(NationalInstruments.SourceModel.Node modelNode)
        {
            // Make sure partially initialized method call targets are initialized before their overload group is read.
            if (modelNode is NationalInstruments.SourceModel.MethodCall methodCall && methodCall.SelectedMethodCallTarget is IMethodCallTarget methodCallTarget)
            {
                await methodCallTarget.TryInitializeAsync();
            }
        }

        private async Task<string> GetOverloadGroupNameAsync(NationalInstruments.SourceModel.Node modelNode, NationalInstruments.SourceModel.Node modelNodeToUseForFindingOverloads, NationalInstruments.Dfir.Node originalNode, bool overloadGroupsAreAllowedToLoadInBackground)
        {
            if (modelNodeToUseForFindingOverloads == null)
            {
                // With no model node, the group name comes from the DFIR node alone, and no
                // mismatch check or initialization is done.
                return (originalNode as IOverloadGroup)?.OverloadGroup;
            }
            await InitializeCacheAsync(modelNode);
            var overloadGroupName = modelNodeToUseForFindingOverloads.NodeOverloadGroup;
            MethodCallUninitializedAtDfirBuildUtilities.IsNodeAnUninitializedMethodCall(originalNode);
            ThrowIfMismatchedOverloadGroup(modelNodeToUseForFindingOverloads, originalNode, overloadGroupsAreAllowedToLoadInBackground);
            return overloadGroupName;
        }

        private static void ThrowIfMismatchedOverloadGroup(NationalInstruments.SourceModel.Node modelNode, NationalInstruments.Dfir.Node originalNode, bool overloadGroupsAreAllowedToLoadInBackground)
        {
            var nodeIsUninitializedMethodCall = MethodCallUninitializedAtDfirBuildUtilities.IsNodeAnUninitializedMethodCall(originalNode);
            // When handling the case where we have uninitialized method calls, we will just record the case where the method call needs to be created since creating them here will be slow
            // Delay the creation until the Compiler.OverloadGroupsLoadedBackgroundTask starts
            if (overloadGroupsAreAllowedToLoadInBackground && nodeIsUninitializedMethodCall)
            {
                return;
            }
            var modelNodeOverloadGroup = modelNode.NodeOverloadGroup;
            var originalNodeIOverloadGroup = originalNode as IOverloadGroup;
            var sourceModelNodeMethodCall = modelNode as NationalInstruments.SourceModel.MethodCall;
            // A DFIR node without a group must have a model node without one too. Non-method-call
            // nodes with a group must have exactly the model node's group, while method calls may
            // differ.
            if (string.IsNullOrWhiteSpace(originalNodeIOverloadGroup?.OverloadGroup))
            {
                if (!string.IsNullOrWhiteSpace(modelNodeOverloadGroup))
                {
                    throw new InvalidOperationException("NodeOverloadsCache encountered a modelNode with an overloadGroup but a dfir node without IOverloadGroup. " + modelNode + " " + originalNode);
                }
            }
            else if (sourceModelNodeMethodCall == null && !String.Equals(originalNodeIOverloadGroup.OverloadGroup, modelNodeOverloadGroup))
            {
                throw new InvalidOperationException("NodeOverloadsCache enountered a builtin modelNode whose overload group does not equal the dfir node. " + modelNode.NodeOverloadGroup + " " + originalNodeIOverloadGroup.OverloadGroup);
            }
        }

        private Task GetTaskThatWaitsForOverloadGroupLoad(NodeOverloadsCache.OverloadInstanceInfoTaskWithPriority overloadInstanceInformation)
        {
            return WaitForOverloadGroupLoadAsync(overloadInstanceInformation);
        }

        private async Task WaitForOverloadGroupLoadAsync(NodeOverloadsCache.OverloadInstanceInfoTaskWithPriority overloadInstanceInformation)
        {
            // Exceptions here should be ignored as preventing overload group loads should not crash the dependee analysis.
            try
            {
                // Failures of the load are swallowed where ShouldExceptionBeCaught allows, so the
                // waiting task recorded on the root does not fault.
                await overloadInstanceInformation.Task;
            }
            catch (Exception e) when(e.ShouldExceptionBeCaught())
            { }
        }

        private bool IsMatchingOverloadInstance(NationalInstruments.SourceModel.Node modelNode, IOverloadInstanceInfo instance)
        {
            var methodCallNode = modelNode as NationalInstruments.SourceModel.MethodCall;

            if (instance is MethodCallTargetOverloadInstanceInfo instanceInfo && methodCallNode != null)
            {
                // For a method call only MethodCallTarget instances can match, and they match by
                // target name.
                return instanceInfo.TargetName.Equals(methodCallNode.Target);
            }

            return methodCallNode == null && instance.Type == modelNode.GetType();
        }

        private bool SupportsPhantomTerminals(IOverloadInstanceInfo info)
        {
            return info is MethodCallTargetOverloadInstanceInfo;
        }

        private async Task<DisambiguationResult> DisambiguateCoreAsync(
            InternalTypePropagationVisitor typePropagationVisitor,
            NationalInstruments.Dfir.Node originalNode,
            GetOverloadInfoResult instanceInfo,
            CompileCancellationToken cancellationToken)
        {
            // Declining returns the original node unchanged, and no case structure is built.
            if (!ShouldDisambiguate(originalNode, instanceInfo.OverloadInstanceResult))
            {
                return new DisambiguationResult(originalNode, false);
            }

            var newNode = await ReplaceWithBestFitNodeAsync(originalNode, instanceInfo.OverloadInstanceResult, typePropagationVisitor, instanceInfo.NodeAndOverloadInstanceInfos, cancellationToken);
            return new DisambiguationResult(newNode, false);
        }

        // Makes a new node for each overload option, places them inside a case structure, and type propagates the case structure
        // that we return to our caller.
        private async Task<NationalInstruments.Dfir.Node> ReplaceWithBestFitNodeAsync(NationalInstruments.Dfir.Node originalNode, IOverloadInstanceInfo originalNodeInstanceInfo, InternalTypePropagationVisitor typePropagationVisitor, IList<NodeAndOverloadInstanceInfo> potentialOverloads, CompileCancellationToken cancellationToken)
        {
            // this function does a pretty substantial quantity of work on every function call in your diagram.
            // We disambiguate every overload group when compiling (even if only viewing source, which we do immediately).
            // We can have disambiguation kick of after every edit, which is very slow

            // Build + typeprop each overload case structure
            var overloads = await GetOverloadsFromPotentialOverloadsAsync(typePropagationVisitor, originalNode, originalNodeInstanceInfo, potentialOverloads, cancellationToken);

            // Quickly replace input ttls on the transient copies of the nodes,
            // so that the types propagated on each overload case are correct.
            // (i.e. terminals connected to nodes being disambiguated)
            var caseWrapperHelper = new NodeToCaseStructureSubstitutionHelper();
            // This mapper relates the original node's terminals to the tunnels by name or side
            // index. It is used later to copy source model ids onto the winner.
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper = caseWrapperHelper.ProduceNameOrSideIndexMatchTerminalMapper(originalNode);
            cancellationToken.ThrowIfCanceledAndNotNull();
            // Each overload becomes one case diagram, in list order, so the case index equals the
            // overload index.
            var wrappingCaseStructure = caseWrapperHelper.ReplaceNodeWithPopulatedCaseStructure(originalNode, GetCaseStructureNodes(overloads), nameMatchTerminalMapper);

            // Perform type propagation on the wrapped node
            cancellationToken.ThrowIfCanceledAndNotNull();
            await RunTypePropOnWrappingCaseStructureAsync(overloads, typePropagationVisitor, cancellationToken, wrappingCaseStructure);

            cancellationToken.ThrowIfCanceledAndNotNull();
            return await UpdateToUseBestFitNodeAsync(originalNode, overloads, wrappingCaseStructure, caseWrapperHelper, typePropagationVisitor.CallingSemanticAnalyzer.Target, nameMatchTerminalMapper, cancellationToken);
        }

        private async Task<NationalInstruments.Dfir.Node> UpdateToUseBestFitNodeAsync(
            NationalInstruments.Dfir.Node originalNode,
            List<NodeAndOverloadInstanceInfo> overloads,
            NationalInstruments.Dfir.CaseStructure wrappingCaseStructure,
            NodeToCaseStructureSubstitutionHelper caseWrapperHelper,
            ISemanticAnalysisTargetInfo targetInfo,
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper,
            CompileCancellationToken cancellationToken)
        {
            // Final step, evaluate the overloads and determine which one to keep
            var bestFitNode = FindBestFitNode(
                wrappingCaseStructure,
                caseWrapperHelper,
                targetInfo,
                overloads,
                ((IOverloadGroup)originalNode).OverloadGroup,
                out var terminalNamesToPhantomInfo,
                out var hasExistingPhantomTerminals);
            // Index 0 is always the original node; GetOverloadsFromPotentialOverloadsAsync
            // guarantees this.
            var originalNodeIsTheBestFit = bestFitNode == 0;
            UpdateSignatureDependencyIfNeeded(originalNode, originalNodeIsTheBestFit);

            var bestFit = overloads[bestFitNode];

            // The warning is set on the winner every time. It carries whatever conflict key
            // FindBestFitNode attached to it, or none.
            SetConflictDfirMessage(bestFit.Node);

            // Make model changes to the original term + node here, because it needs the type propagated DFIR info.
            await UpdateToNewNodeAndFixSourceModelIdsIfNeededAsync(bestFit,
                originalNode,
                originalNodeIsTheBestFit,
                terminalNamesToPhantomInfo,
                hasExistingPhantomTerminals,
                cancellationToken,
                nameMatchTerminalMapper);
            
            // This runs after the model update, and only when a different overload won.
            await FixupDependenciesIfNeededAsync(bestFit, originalNodeIsTheBestFit, originalNode);

            cancellationToken.ThrowIfCanceledAndNotNull();
            // This must come last, because the id fixups above still read the case tunnels through
            // the helper and the mapper.
            ReplaceWrappingCaseStructureWithNode(wrappingCaseStructure, caseWrapperHelper, bestFit.Node);
            return bestFit.Node;
        }

        private void ReplaceWrappingCaseStructureWithNode(NationalInstruments.Dfir.CaseStructure wrappingCaseStructure, NodeToCaseStructureSubstitutionHelper caseWrapperHelper, NationalInstruments.Dfir.Node node)
        {
            Dictionary<Terminal, Terminal> caseStructureOuterTermToWinnerNodeTermMap = new Dictionary<Terminal, Terminal>();

            // initialize the mapping of outer case structure terminals to their true counterpart in the best node
            foreach (var newTerminal in node.Terminals)
            {
                NationalInstruments.Dfir.Tunnel newTunnel = caseWrapperHelper.GetCaseTunnelForTargetNodeTerminal(newTerminal);
                if (newTunnel != null)
                {
                    // Only the winner's terminals that have a tunnel get mapped. Outer terminals
                    // with no mapping get null from the callback below.
                    caseStructureOuterTermToWinnerNodeTermMap.Add(newTunnel.GetOuterTerminal(), newTerminal);
                } 
            }

            DfirExtensionMethods.TerminalMappingCallback funcReplaceTerminals = terminal =>
            {
                // The callback is only expected to get terminals of the tunnels that belong
                // directly to the wrapping case structure.
                Log.Assert(1477867718, terminal.ParentNode.ParentNode == wrappingCaseStructure, "VINodeOverloadDisambiguator assertion failure");
                caseStructureOuterTermToWinnerNodeTermMap.TryGetValue(terminal, out var res);
                return res;
            };

            // replace the caseStructure with our new node and map its terminals to appropriate new terminals
            wrappingCaseStructure.DiagramIndexAwareReplace(node, funcReplaceTerminals);
        }

        private void UpdateSignatureDependencyIfNeeded(NationalInstruments.Dfir.Node originalNode, bool originalNodeIsTheBestFit)
        {
            // update the dependency on the original node if it's no longer being used
            if (!originalNodeIsTheBestFit)
            {
                // Once the original node is replaced, its dependency must be updated or removed so
                // the root no longer depends on it.
                originalNode.DfirRoot.UpdateOrRemoveDependencies(originalNode);
            }
        }

        private async Task FixupDependenciesIfNeededAsync(NodeAndOverloadInstanceInfo bestFit, bool originalNodeIsTheBestFit, NationalInstruments.Dfir.Node originalNode)
        {
            // build the winning overload once so that its dependencies are picked up, then discard the built node
            if (!originalNodeIsTheBestFit)
            {
                // Building the winner's call on the real diagram records its dependencies. The
                // built node is then removed, because the winner from the case is the one kept.
                _builder.BuildSingleNode(await bestFit.OverloadInstanceInfo.CreateCallToOverloadInstanceAsync(), originalNode.ParentDiagram).RemoveFromGraph();
            }
        }

        private async Task UpdateToNewNodeAndFixSourceModelIdsIfNeededAsync(NodeAndOverloadInstanceInfo bestFit,
            NationalInstruments.Dfir.Node originalNode,
            bool originalNodeIsTheBestFit,
            Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo,
            bool hasExistingPhantomTerminals,
            CompileCancellationToken cancellationToken,
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper)
        {
            // if we must either becasue the original node was not the best fit and can't be reused or because phantom terminals are necessary, make the
            // appropriate substitution
            bool changePhantomTerminals = terminalNamesToPhantomInfo.Count > 0 || hasExistingPhantomTerminals;
            // The model is left alone only when the original node won and no phantom terminals are
            // involved.
            if (originalNodeIsTheBestFit == false || changePhantomTerminals)
            {
                // create a new source model node from a call to the winning overload
                cancellationToken.ThrowIfCanceledAndNotNull();
                var winnerSourceModelNodeToUse = await bestFit.OverloadInstanceInfo.CreateCallToOverloadInstanceAsync();

                cancellationToken.ThrowIfCanceledAndNotNull();

                // do the subtle set of actions necessary to put the SMC in a consistent state with the facade graph after the replace
                UpdateToNewNodeAndFixSourceModelIds(originalNode, changePhantomTerminals, terminalNamesToPhantomInfo, winnerSourceModelNodeToUse, bestFit.Node, nameMatchTerminalMapper);
            }
        }

        private void SetConflictDfirMessage(NationalInstruments.Dfir.Node node)
        {
            var overloaddInfoAndPrefKey = node.GetAttribute<OverloadInfosAndConflictPreferenceKey>(
                node.DfirRoot.GetOrCreateNamedAttributeToken<OverloadInfosAndConflictPreferenceKey>(OverloadingConflictsTransform.TokenName));

            DfirMessage conflictMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Warning, BuiltInMessageCategory.Semantic,
                new NationalInstruments.SourceModel.MessageDescriptor(OverloadsHelpers.ConflictDfirMessageCategory, OverloadsHelpers.ConflictDfirMessageKey),
                OverloadsHelpers.ConflictInfoDfirMessageAttribute, overloaddInfoAndPrefKey);

            DfirMessageHelper.SetDfirMessage(node, conflictMessage);
        }

        private IList<NationalInstruments.Dfir.Node> GetCaseStructureNodes(IEnumerable<NodeAndOverloadInstanceInfo> overloads)
        {
            return overloads.Select(overload => overload.Node).ToList();
        }

        private async Task RunTypePropOnWrappingCaseStructureAsync(
            IEnumerable<NodeAndOverloadInstanceInfo> overloads,
            InternalTypePropagationVisitor typePropagationVisitor,
            CompileCancellationToken cancellationToken,
            NationalInstruments.Dfir.CaseStructure wrappingCaseStructure)
        {
            // mark all nodes in the overload set as currently being disambiguated
            foreach (var info in overloads)
            {
                // The nodes must be in the guard set before type propagation. Otherwise visiting
                // them would start a nested disambiguation.
                _overloadedDfirNodesCurrentlyBeingDisambiguated.Add(info.Node);
            }
            var rootToModify = typePropagationVisitor.CallingSemanticAnalyzer.DfirRoot;

            // No-dependency mode keeps the candidate nodes from adding dependencies to the root
            // while they only exist for scoring.
            using (rootToModify.SetNoDependencyMode())
            // run type prop on them
            {
                var executionOrderVisitor = new ExecutionOrderSortingVisitor(rootToModify) {CycleBreakingNodeSelector = new CycleBreakingNodeSelector(rootToModify)};
                cancellationToken.ThrowIfCanceledAndNotNull();
                // Execution order is sorted before type propagation, with cycles broken, so the
                // visitor sees the case contents in a valid order.
                wrappingCaseStructure.AcceptVisitor(executionOrderVisitor);
                typePropagationVisitor.CallingSemanticAnalyzer.MarkOnlyThisNodeAndContentsNeedTypeProp(wrappingCaseStructure);
                cancellationToken.ThrowIfCanceledAndNotNull();
                await wrappingCaseStructure.AcceptVisitorAsync(typePropagationVisitor);
                cancellationToken.ThrowIfCanceledAndNotNull();
            }

            // The guard is cleared only after type propagation finishes, and it is not cleared if
            // an exception is thrown.
            foreach (var info in overloads)
            {
                _overloadedDfirNodesCurrentlyBeingDisambiguated.Remove(info.Node);
                typePropagationVisitor.MarkTerminalConversionErrors(info.Node);
            }
        }

        /// <summary>
        /// Gets all the overloads from the potential overloads collection, with one being converted from an original node,
        /// The original node is always in the first position of the result.
        /// </summary>
        /// <param name="typePropagationVisitor">the visitor used for target checking the built nodes</param>
        /// <param name="originalNode">the original node for an overload</param>
        /// <param name="originalNodeInstanceInfo">the overload info for the original node</param>
        /// <param name="potentialOverloads">the possible overloads from the overload cache</param>
        /// <param name="cancellationToken">the token used for cancellation</param>
        private async Task<List<NodeAndOverloadInstanceInfo>> GetOverloadsFromPotentialOverloadsAsync(
            InternalTypePropagationVisitor typePropagationVisitor,
            NationalInstruments.Dfir.Node originalNode,
            IOverloadInstanceInfo originalNodeInstanceInfo,
            IList<NodeAndOverloadInstanceInfo> potentialOverloads,
            CompileCancellationToken cancellationToken)
        {
            // The capacity holds every potential overload plus the original node.
            var overloads = new List<NodeAndOverloadInstanceInfo>(1 + potentialOverloads.Count);
            NationalInstruments.SourceModel.Node originalSourceModelNode;
            bool haveFoundOriginalNode = false;
            originalSourceModelNode = _builder.Map.TryGetModelElement(originalNode) as NationalInstruments.SourceModel.Node;

            // if we have an original node, put it in the correct first position
            TransferPropertiesToAllPotentialOverloads(originalSourceModelNode, potentialOverloads);
            if (originalNodeInstanceInfo != null)
            {
                haveFoundOriginalNode = true;
                // An instance that matched up front takes the first slot right away.
                overloads.Add(new NodeAndOverloadInstanceInfo(originalSourceModelNode, originalNode, originalNodeInstanceInfo));
            }

            var originalNodeOriginalParentDiagram = originalNode.ParentDiagram;
            // Candidates are built into the original node's diagram. Dependencies must not be
            // recorded for them, because most of them get thrown away.
            using (originalNode.DfirRoot.SetNoDependencyMode()) // we're going to rebuild the graph here and then type prop it, so we don't want to pick up dependeny sows incorrectly
            {
                foreach (var sourceModelNode in potentialOverloads)
                {
                    await EnsureMethodCallTargetIsInitializedIfNodeIsMethodCallAsync(sourceModelNode);
                    cancellationToken.ThrowIfCanceledAndNotNull();

                    // construct the 'ideal' node
                    var builtNode = _builder.BuildSingleNode(sourceModelNode.SourceModelNode, originalNodeOriginalParentDiagram);

                    // set target and do type propagation on it right away
                    await typePropagationVisitor.Target.TargetCheckNodeAsync(builtNode);
                    cancellationToken.ThrowIfCanceledAndNotNull();

                    // figure out if our newly built node is just a duplicate of our node we were disambiguating
                    var bestFitNodesMatch = false;
                    // A rebuild of the original node itself is thrown away. The original node
                    // takes its place, at index 0, only if nothing has claimed that slot yet.
                    if (IsBuiltNodeDuplicateOfOriginalNode(builtNode, originalNode, ref bestFitNodesMatch))
                    {
                        // throw away the original resulting node since it's identical
                        builtNode.RemoveFromGraph();

                        // if we haven't found the best fit yet, insert the previously created original into the first slot
                        if (!haveFoundOriginalNode)
                        {
                            overloads.Insert(0, new NodeAndOverloadInstanceInfo(sourceModelNode.SourceModelNode, originalNode, sourceModelNode.OverloadInstanceInfo));
                            haveFoundOriginalNode = true;
                        }
                    }
                    else if (bestFitNodesMatch)
                    {
                        // somehow we give back a node that matches in name, but whose subids don't mesh.
                        // Can happen if the library authors move around the sid attributes, for instance for an existing primitive wrapper xnode.
                        builtNode.RemoveFromGraph();
                    }
                    else
                    {
                        // MethodCalls internally don't talk to connection points directly until end of analysis, which is fine, but we want to test targeting semantics during disambiguation and too much depends on the terminals
                        // being where they should be to properly test.
                        if (builtNode is NationalInstruments.Dfir.MethodCall methodCall)
                        {
                            // Terminals are brought up to date now, so the tunnel mapping and
                            // scoring see them where the model has them.
                            methodCall.UpdateTerminals();
                        }
                        overloads.Add(new NodeAndOverloadInstanceInfo(sourceModelNode.SourceModelNode, builtNode, sourceModelNode.OverloadInstanceInfo));
                    }
                }
            }

            // if we didn't find the best fit node, insert the original resulting node into the first position
            if (!haveFoundOriginalNode)
            {
                // The original node always ends up first. Its instance info may be null here,
                // which gives it an empty overload id during scoring.
                overloads.Insert(0, new NodeAndOverloadInstanceInfo(originalSourceModelNode, originalNode, originalNodeInstanceInfo));
            }

            return overloads;
        }

        private bool ShouldDisambiguate(NationalInstruments.Dfir.Node node, IOverloadInstanceInfo instanceInfo)
        {
            // Check to see if we should return early here and not attempt disambiguation
            // We skip if any output is overridden, or if no inputs are connected and the overload doesn't support phantom terminals
            if (node.OutputTerminals.Any(outputTerminal => outputTerminal.IsOverridden()))
            {
                return false;
            }

            // With no connected inputs there is nothing to score unless phantom terminals could
            // still be added.
            if (!node.InputTerminals.Any(inputTerminal => inputTerminal.IsConnected) && !SupportsPhantomTerminals(instanceInfo))
            {
                return false;
            }

            Log.Assert(2928175284u, node.ParentDiagram != null, "Don't call disambiguate with un-parented Dfir nodes.");
            return true;
        }

        private void TransferPropertiesToAllPotentialOverloads(NationalInstruments.SourceModel.Node originalSourceModelNode, IList<NodeAndOverloadInstanceInfo> potentialOverloads)
        {
            // if the user renamed the underlying SMC, we need to retain the name property on all overloads
            if (originalSourceModelNode != null)
            {
                foreach (var overloadInfo in potentialOverloads)
                {
                    originalSourceModelNode.TransferProperties(overloadInfo.SourceModelNode, new PropertyTransferOptions(PropertyTransferReason.ReplaceNotDuplicating));
                }
            }
        }

        private async Task EnsureMethodCallTargetIsInitializedIfNodeIsMethodCallAsync(NodeAndOverloadInstanceInfo info)
        {
            var targetModelNode = info.SourceModelNode as NationalInstruments.SourceModel.MethodCall;
            if (targetModelNode != null)
            {
                if (targetModelNode.SelectedMethodCallTarget != null)
                {
                    await targetModelNode.SelectedMethodCallTarget.InitializeAsync();
                }
            }
        }

        // Checks if we built a node that matches exactly the original node (as you'd expect for a custom node, etc)
        private bool IsBuiltNodeDuplicateOfOriginalNode(NationalInstruments.Dfir.Node builtNode, NationalInstruments.Dfir.Node originalNode, ref bool subIdsMatch)
        {
            var insertedOverloadGroupNode = builtNode as IOverloadGroup;
            if (insertedOverloadGroupNode == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "During disambiguation, why did '{0}' produce '{1}', which fails to implement IOverloadGroup?", originalNode.GetType(), builtNode.GetType()));
            }
            // This link is what lets TryGetOriginalModelNodeIfUnattached find a model node for
            // this candidate later.
            insertedOverloadGroupNode.OriginalNode = originalNode;

            var namesMatch = false;
            var insertedMethodCall = builtNode as NationalInstruments.Dfir.MethodCall;
            var originalMethodCall = originalNode as NationalInstruments.Dfir.MethodCall;
            // A built method call compared with a node that is not a method call leaves namesMatch
            // false.
            if (insertedMethodCall != null && originalMethodCall != null)
            {
                namesMatch = insertedMethodCall.TargetName.Equals(originalMethodCall.TargetName);
            }
            else if (originalMethodCall == null)
            {
                namesMatch = builtNode.GetType() == originalNode.GetType();
            }

            // A null sub-id on the built node never counts as a match.
            subIdsMatch = insertedOverloadGroupNode.OverloadGroupSubId != null && insertedOverloadGroupNode.OverloadGroupSubId.Equals(((IOverloadGroup)originalNode).OverloadGroupSubId);
            var isBuiltNodeDuplicateOfOriginalNode = namesMatch && subIdsMatch;
            return isBuiltNodeDuplicateOfOriginalNode;
        }

        /// <summary>
        /// Swaps the original node for the winning node in the source model map and
        /// migrates the source model IDs of the original node and its terminals to the winning node,
        /// adding phantom terminals to the winning source model node when needed.
        /// </summary>
        /// <param name="originalNode">the old node that should be swapped with new node</param>
        /// <param name="changePhantomTerminals">flag for whether or not the node contains phantom terminals</param>
        /// <param name="terminalNamesToPhantomInfo">terminals that are in the new node but not in the original</param>
        /// <param name="winnerSourceModelNodeToUse">the new source model node to use (usually a primitive node)</param>
        /// <param name="winnerNode">the new node to use</param>
        /// <param name="nameMatchTerminalMapper">a delegate used in case structure contents to terminal on case structure matching to determine if we have a named map</param>
        private void UpdateToNewNodeAndFixSourceModelIds(NationalInstruments.Dfir.Node originalNode, bool changePhantomTerminals, Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo, NationalInstruments.SourceModel.Node winnerSourceModelNodeToUse, NationalInstruments.Dfir.Node winnerNode, NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper)
        {
            // Insert fake node terminals into the winner SourceModelNode for all of the phantom terminals
            if (changePhantomTerminals)
            {
                // The phantom terminals are added to the winner's source node before it is mapped.
                // The remapping below then sees them.
                foreach (string terminalName in terminalNamesToPhantomInfo.Keys)
                {
                    PhantomTerminalInfo terminalToCopy = terminalNamesToPhantomInfo[terminalName];
                    winnerSourceModelNodeToUse.CreateFakeNodeTerminal(terminalToCopy.TerminalToCopy, terminalToCopy.NodeToCopyFrom, true);
                }
            }

            NationalInstruments.SourceModel.Node oldSourceModelNode;
            oldSourceModelNode = _builder.Map.TryGetModelElement(originalNode) as NationalInstruments.SourceModel.Node;
            if (oldSourceModelNode != null)
            {
                // We're relying upon the map replacing the model element that the map has been associated with.
                if (oldSourceModelNode != winnerSourceModelNodeToUse)
                {
                    // The map swaps the association in place, so everything mapped to the old
                    // model node now points to the winner's.
                    _builder.Map.MapReplaceElement(oldSourceModelNode, winnerSourceModelNodeToUse);
                }

                _builder.Map.RemapNode(winnerSourceModelNodeToUse, winnerNode);
            }

            // copy source model ids
            winnerNode.SetSourceModelIds(originalNode);
            foreach (var newTerminal in winnerNode.Terminals)
            {
                // A null result means this terminal has no counterpart on the original, so it
                // keeps its own ids.
                NationalInstruments.Dfir.Terminal oldTerminal = nameMatchTerminalMapper(newTerminal);

                if (oldTerminal != null)
                {
                    // copy IDs
                    newTerminal.SetSourceModelIds(oldTerminal);
                }

                if (winnerSourceModelNodeToUse != null)
                {
                    // if there's a winner SourceModelNode, do any necessary ID fixup
                    var sourceModelTerm = _builder.Map.TryGetModelTerminal(newTerminal);
                    if (sourceModelTerm != null)
                    {
                        int index;
                        // Only the index is read under the model lock. The terminal at that
                        // position on the winner's source node is then mapped to the DFIR
                        // terminal.
                        using (sourceModelTerm.AcquireModelReadLock())
                        {
                            index = sourceModelTerm.Index;
                        }
                        var term = winnerSourceModelNodeToUse.Terminals.FirstOrDefault(t => t.TerminalIdentifier == newTerminal.Identifier);
                        _builder.Map.RemapTerminal(winnerSourceModelNodeToUse.Terminals.ElementAt(index), newTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Determines what node is the best fit based on the generated overloads and substitutes the best fit node for the original node
        /// </summary>
        /// <param name="wrappingCaseStructure">the wrappingCaseStructure containing all nodes in its diagram zero</param>
        /// <param name="caseWrapperHelper">the helper used to determine correct mappings between traditional terminals and tuennel terminals</param>
        /// <param name="targetInfo">the targetinfo needed to determine type distance</param>
        /// <param name="overloads">the list of overloads being considered by the disambiguator</param>
        /// <param name="overloadGroup">the overload group path</param>
        /// <param name="terminalNamesToPhantomInfo">the names of missing terminals to the copyMetaData from the originals with the same name if found in the winning node, null otherwise</param>
        /// <param name="hasExistingPhantomTerminals">Whether the closest node already contains phantom terminals</param>
        /// <returns>the index of the winning overload</returns>
        private int FindBestFitNode(
            NationalInstruments.Dfir.CaseStructure wrappingCaseStructure,
            NodeToCaseStructureSubstitutionHelper caseWrapperHelper,
            ISemanticAnalysisTargetInfo targetInfo,
            List<NodeAndOverloadInstanceInfo> overloads,
            string overloadGroup,
            out Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo,
            out bool hasExistingPhantomTerminals)
        {
            // determine which node is the best fit
            var closestNode = 0;
            // These start values lose to any real candidate: closestNode 0 means the original node
            // wins unless some case is selected, and int.MaxValue errors means the first case with
            // fewer errors is always taken. A case whose own count is int.MaxValue ties with this
            // start value and falls through to the later checks.
            var typeDistanceOfClosest = TypeDistance.MaxDistance;
            var numberOfErrorsOfClosest = int.MaxValue;
            var closestNodeIsEphemeral = false;
            var isStubVi = false;
            var winnerNodeOverloadId = string.Empty;

            // get the inputs for sizing
            var originalConnectedInputs = GetOriginalConnectedInputs(overloads);

            // only evaluate the overloads if there are any
            if (!originalConnectedInputs.IsEmpty())
            {
                // Case diagram indexes line up with the overloads list, because the case structure
                // was filled from that list in order. So outerContents.Index picks the overload
                // that this case holds.
                foreach (var outerContents in wrappingCaseStructure.Diagrams)
                {
                    // determine how closely the types match
                    var typeDistance = TypeDistance.MinDistance;

                    var numberOfErrors = 0;
                    var unconnectedOptionalOrRequired = false;

                    NationalInstruments.Dfir.Node resultingNode = null;
                    HashSet<NationalInstruments.Dfir.Node> nodesWithErrors = null;
                    var allConnectionsOk = true;
                    // figure out what our distance from errors and Variants vs types is so we can compare them.
                    foreach (var originalTerm in originalConnectedInputs)
                    {
                        var caseQuadras = caseWrapperHelper.GetCaseTunnelForTargetNodeTerminal(originalTerm);

                        // if we can't find a specific tunnel for the original term, its not a proper overload
                        if (caseQuadras == null)
                        {
                            // A connected input that has no tunnel means this candidate cannot
                            // take that wire. int.MaxValue keeps it from ever winning on error
                            // count.
                            numberOfErrors = int.MaxValue;
                            break;
                        }

                        var innerTerminal = caseQuadras.GetInnerTerminal(outerContents.Index);
                        if (innerTerminal.IsConnected)
                        {
                            // This follows the wire from the inner tunnel terminal to the node it
                            // feeds. That node's first output leads to the candidate's input
                            // terminal, so resultingNode is the candidate node placed in this
                            // case.
                            var connectedOutput = innerTerminal.ConnectedTerminal.ParentNode.OutputTerminals.First();
                            var connectedInputTerminal = connectedOutput.ConnectedTerminal;
                            resultingNode = connectedInputTerminal.ParentNode;
                            // Errors on the candidate are counted once per node, even when several
                            // inputs lead to it. A true result means a compile-target error was
                            // found, and scoring this case stops there.
                            if (HandleNodeErrors(resultingNode, ref nodesWithErrors, ref numberOfErrors))
                            {
                                break;
                            }

                            ValriTor sinkType = connectedInputTerminal.ConnectedTerminal.DataType;
                            ValriTor fromType = connectedInputTerminal.DataType;
                            // A void sink or a wire-breaking error on the candidate input counts
                            // as one error per input. For example, two wires into void sinks add
                            // 2.
                            if (sinkType.IsVoid() || connectedInputTerminal.GetDfirMessages().Any(message => message.Severity == NationalInstruments.SourceModel.MessageSeverity.Error && message.TransformCategory == BuiltInMessageCategory.WireBreaking))
                            {
                                numberOfErrors += 1;
                            }

                            // Type distance only adds up over inputs with a real sink type, so a
                            // void sink adds an error but no distance.
                            if (!(sinkType.IsVoid()))
                            {
                                typeDistance += new TypeDistance(targetInfo, sinkType, fromType);
                            }
                        }
                        else
                        {
                            // One unconnected inner tunnel rules this case out entirely. It is not
                            // scored and cannot be selected.
                            allConnectionsOk = false;
                            break;
                        }
                    }

                    if (allConnectionsOk)
                    {
                        bool terminalContainsEphemerals = false;
                        if (resultingNode != null)
                        {
                            // determine if this node has ephemeral types on the output terminals
                            if (resultingNode.OutputTerminals.Any(
                                t => PFTypes.IsEphemeral(t.DataType)))
                            {
                                terminalContainsEphemerals = true;
                            }

                            // determine if this node has unconnected optional or required terminals on the input terminals
                            foreach (var term in resultingNode.InputTerminals)
                            {
                                // Only Optional and Required inputs count here. One unconnected
                                // input of either kind is enough to set the flag.
                                if (term.Usage == NationalInstruments.Dfir.TerminalUsage.Optional || term.Usage == NationalInstruments.Dfir.TerminalUsage.Required)
                                {
                                    if (!term.IsConnected)
                                    {
                                        {
                                            unconnectedOptionalOrRequired = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // get the overload id of this case
                        var ovinfo = overloads[outerContents.Index].OverloadInstanceInfo;
                        // An overload with no instance info gets an empty id. The tie rule below
                        // never selects a case with an empty id.
                        var overloadId = ovinfo == null ? string.Empty : overloads[outerContents.Index].OverloadInstanceInfo.Name;

                        // The rules apply in strict priority order, and each one only runs while
                        // select is still undecided. The order is: fewer errors, ephemeral
                        // outputs, smaller type distance, no unconnected inputs, non-empty id,
                        // then the lower ordinal id.
                        bool? select = null;
                        // Looking primarily for the overload instance with less errors
                        // errors are defined by wire breaks and other signatures
                        if (numberOfErrors < numberOfErrorsOfClosest)
                        {
                            select = true;
                        }
                        else if (numberOfErrors > numberOfErrorsOfClosest)
                        {
                            select = false;
                        }

                        // if the errors are equivalent, prefer the overload whose outputs have ephemeral types
                        if (!select.HasValue)
                        {
                            if (terminalContainsEphemerals && !closestNodeIsEphemeral)
                            {
                                select = true;
                            }
                            else if (!terminalContainsEphemerals && closestNodeIsEphemeral)
                            {
                                select = false;
                            }
                        }

                        // otherwise, prefer the overload with the smaller type distance
                        if (!select.HasValue)
                        {
                            if (typeDistance < typeDistanceOfClosest)
                            {
                                select = true;
                            }
                            else if (typeDistance > typeDistanceOfClosest)
                            {
                                select = false;
                            }
                        }

                        // however, if the cases are equivalent, we vastly prefer overloads that do NOT have necessary unconnected inputs
                        if (!select.HasValue && numberOfErrors == 0)
                        {
                            if (!unconnectedOptionalOrRequired && isStubVi)
                            {
                                select = true;
                            }
                            else if (unconnectedOptionalOrRequired && !isStubVi)
                            {
                                select = false;
                            }
                        }

                        // however, if the cases are equivalent, skip any overload id which is null or empty
                        if (!select.HasValue && String.IsNullOrEmpty(overloadId))
                        {
                            select = false;
                        }

                        // otherwise, the cases are exactly the same, we don't care as long as its not an ID we don't want to consider
                        if (!select.HasValue)
                        {
                            // With the original node (index 0) as the current winner, the id
                            // comparison is skipped. A full tie therefore never displaces the
                            // original node.
                            if (closestNode != 0)
                            {
                                // Ordinal comparison makes the tie-break independent of culture.
                                // For example, "A" wins over "a" because 0x41 is less than 0x61.
                                var result = string.Compare(overloadId, winnerNodeOverloadId, StringComparison.Ordinal);
                                if (result < 0)
                                {
                                    select = true;
                                }
                                else if (result > 0)
                                {
                                    select = false;
                                }
                            }

                            // if the input terminals of the two overload nodes are compatible, compare the overloadinfosandconflictpreferencekeys
                            if (EnumerableHelper.Zip(overloads[closestNode].Node.InputTerminals, overloads[outerContents.Index].Node.InputTerminals).All(
                                terminals => terminals.Key.DataType.Equals(terminals.Value.DataType)))
                            {
                                AttributeToken<OverloadInfosAndConflictPreferenceKey> conflictPreferenceKeyToken =
                                    overloads[outerContents.Index].Node.DfirRoot.GetOrCreateNamedAttributeToken<OverloadInfosAndConflictPreferenceKey>(OverloadingConflictsTransform.TokenName);
                                OverloadInfosAndConflictPreferenceKey overloadInfosAndConflictPreferenceKey =
                                    overloads[closestNode].Node.GetAttribute<OverloadInfosAndConflictPreferenceKey>(conflictPreferenceKeyToken);
                                if (overloads[outerContents.Index].OverloadInstanceInfo != null)
                                {
                                    if (overloads[closestNode].OverloadInstanceInfo != null)
                                    {
                                        // The first conflict creates the key from the current
                                        // winner's target scope, group and input types, listing
                                        // both overloads. Later conflicts append to the same list.
                                        if (overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos == null ||
                                            overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos.IsEmpty())
                                        {
                                            var overloadInfos = new List<IOverloadInstanceInfo> {overloads[outerContents.Index].OverloadInstanceInfo, overloads[closestNode].OverloadInstanceInfo};
                                            overloadInfosAndConflictPreferenceKey =
                                                new OverloadInfosAndConflictPreferenceKey(
                                                    CreatePreferenceKeyForOverloadInstance(overloads[closestNode].Node, overloadGroup,
                                                        VIOverloadCallerHelper.GetTargetScopeForOverload(overloads[closestNode].SourceModelNode)), overloadInfos);
                                            overloads[closestNode].Node.SetAttribute(
                                                conflictPreferenceKeyToken, overloadInfosAndConflictPreferenceKey);
                                        }
                                        else
                                        {
                                            overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos.Add(overloads[outerContents.Index].OverloadInstanceInfo);
                                            overloads[closestNode].Node.SetAttribute(
                                                conflictPreferenceKeyToken, overloadInfosAndConflictPreferenceKey);
                                        }

                                        // Every other overload named in the list gets the same key
                                        // attribute. Whichever one ends up winning then carries
                                        // the full conflict set for SetConflictDfirMessage.
                                        foreach (var overloadInstanceInfo in overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos)
                                        {
                                            if (!overloadInstanceInfo.Equals(overloads[closestNode].OverloadInstanceInfo))
                                            {
                                                var nodeIndex = overloads.FindIndex(info => overloadInstanceInfo.Equals(info.OverloadInstanceInfo));
                                                overloads[nodeIndex].Node.SetAttribute(conflictPreferenceKeyToken, overloadInfosAndConflictPreferenceKey);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // finally, if not we've chosen this node as better... since we're working with a dictionary,
                        // we're not guaranteed to determine node 0 to be the best fit so we keep track of the best
                        // one and swap it in at the end.
                        if (select.HasValue && select.Value)
                        {
                            closestNode = outerContents.Index;
                            typeDistanceOfClosest = typeDistance;
                            numberOfErrorsOfClosest = numberOfErrors;
                            closestNodeIsEphemeral = terminalContainsEphemerals;
                            isStubVi = unconnectedOptionalOrRequired;
                            winnerNodeOverloadId = overloadId;
                        }
                    }
                }
            }

            // Determine if we can use an existing node we have, or if we need to make a new node with optional inputs that we don't have
            var bestNode = overloads[closestNode].Node;
            // These are the input terminals of the winner and their identifiers. Another overload
            // can only lend phantom terminals if it has every one of these names.
            var terminalSet = EnumerableHelper.ToHashSet(bestNode.InputTerminals);
            var terminalNames = EnumerableHelper.ToHashSet(terminalSet.Select(term => term.Identifier));

            terminalNamesToPhantomInfo = new Dictionary<string, PhantomTerminalInfo>();
            hasExistingPhantomTerminals = false;

            // Build a terminal mapper to match facade terminals with target terminals on case tunnels
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper =
                caseWrapperHelper.ProduceNameOrSideIndexMatchTerminalMapper(bestNode);

            // if we're doing phantom terminals, we need to handle it
            if (SupportsPhantomTerminals(overloads[closestNode].OverloadInstanceInfo))
            {
                // An existing PhantomController input on the winner's source node forces the
                // update below, even when no new phantom terminals are found.
                hasExistingPhantomTerminals = overloads[closestNode].SourceModelNode.InputTerminals.Any(t => t.Usage == NationalInstruments.CommonModel.TerminalUsage.PhantomController);

                // A name goes in here once two candidates disagree on its type. After that, no
                // later candidate can add it back.
                var phantomTerminalNamesDisallowed = new HashSet<string>();

                // find all nodes that match the terminals in the winner node, but may have extra ones
                for (int i = 0; i < overloads.Count; ++i)
                {
                    NationalInstruments.SourceModel.Node sourceModelNode = overloads[i].SourceModelNode;
                    NationalInstruments.Dfir.Node node = overloads[i].Node;

                    // skip the winner!
                    if (node != bestNode && sourceModelNode != null)
                    {
                        // if the node we're looking at has all the necessary connections with the winner, its a potential for being the winner *iff*
                        // we can properly ID the terminals we're adding and make them all appropriate
                        var matchingConnectionsCount = 0;
                        var connectionsAreOk = true;
                        foreach (var term in node.InputTerminals)
                        {
                            if (terminalNames.Contains(term.Identifier))
                            {
                                // it has the terminal name, but we also need to verify the terminal types match, so there's not a facade type error later
                                if (term.DataType.Equals(nameMatchTerminalMapper(term).DataType))
                                {
                                    matchingConnectionsCount++;
                                }
                                else
                                {
                                    connectionsAreOk = false;
                                    break;
                                }
                            }
                        }

                        // now if the winner has ALL the wires connected, then *AND* the ones connected subset of the node being analyzed,
                        // they can be profitably changed.
                        // NOTE: by virtue of the connected instances loop above, we know the node has a subset of the terms. We only
                        // care if it has *less* as well. Also, we know that it has connections that need hooking up, even if no inputs
                        // are connected (StubVI, basically)
                        connectionsAreOk = connectionsAreOk && matchingConnectionsCount == terminalSet.Count;

                        // if the connections don't satisfy, leave this node alone, it just has errors, not special terminals
                        if (connectionsAreOk)
                        {
                            AnalyzeExtraTerminals(node, sourceModelNode, terminalNames, terminalNamesToPhantomInfo, phantomTerminalNamesDisallowed);
                        }
                    }
                }
            }

            return closestNode;
        }

        private IEnumerable<NationalInstruments.Dfir.Terminal> GetOriginalConnectedInputs(IEnumerable<NodeAndOverloadInstanceInfo> overloads)
        {
            // The first entry is always the original node, so only its connected inputs decide
            // which wires are scored.
            return overloads.First().Node.ConnectedInputs;
        }

        /// <summary>
        /// Each node's error messages are counted at most once across all inputs, which is why the
        /// set is tracked. A CompileTarget message makes the count int.MaxValue and stops at once.
        /// Cycle messages are not counted. For example, a node with two ordinary errors and one
        /// cycle message adds 2.
        /// </summary>
        private static bool HandleNodeErrors(NationalInstruments.Dfir.Node parentNode, ref HashSet<NationalInstruments.Dfir.Node> nodesWithErrors, ref int numberOfErrors)
        {
            if (parentNode.GetDfirMessages().Any(message => message.Severity == NationalInstruments.SourceModel.MessageSeverity.Error))
            {
                if (nodesWithErrors == null)
                {
                    nodesWithErrors = new HashSet<NationalInstruments.Dfir.Node>();
                }

                if (!nodesWithErrors.Contains(parentNode))
                {
                    nodesWithErrors.Add(parentNode);
                    foreach (var message in parentNode.GetDfirMessages())
                    {
                        // Stop disambiguating if this node is creates a Transform Compile error in
                        // TypePropagation that is only resolved by a manual transform. (I.e.: OnXControl function call)
                        if (message.TransformCategory == BuiltInMessageCategory.CompileTarget)
                        {
                            numberOfErrors = int.MaxValue;
                            break;
                        }

                        // Don't add extra errors on cycle based issues, they're likely to be false positives in graph cycles, and we want to visit other nodes to see if they're viable.
                        if(message.Severity != NationalInstruments.SourceModel.MessageSeverity.Error || message.TransformCategory == SemanticAnalysisMessageCategories.Cycle)
                        {
                            continue;
                        }

                        numberOfErrors++;
                    }

                    // If the overload has resulted in a compile error, set numberOfErrors to Int.MaxValue to ensure the overload is not selected as a viable option
                    if (numberOfErrors == int.MaxValue)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The key has the form "{targetScope}_{overloadGroup}_{inputType1}_..._PreferredOverload".
        /// For example, with two inputs it reads "S_G_T1_T2_PreferredOverload". Each part is the
        /// ToString of the appended value.
        /// </summary>
        private static string CreatePreferenceKeyForOverloadInstance(NationalInstruments.Dfir.Node node, string overloadGroup, ITargetScopeService targetScope)
        {
            var builder = new StringBuilder();
            builder.Append(targetScope);
            builder.Append("_");
            builder.Append(overloadGroup);
            builder.Append("_");
            foreach (var term in node.InputTerminals)
            {
                builder.Append(term.DataType);
                builder.Append("_");
            }
            builder.Append("PreferredOverload");
            return builder.ToString();
        }

        private void AnalyzeExtraTerminals(NationalInstruments.Dfir.Node node, NationalInstruments.SourceModel.Node sourceModelNode, HashSet<string> winnerInputTerminalNames, Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo, HashSet<string> phantomTerminalNamesDisallowed)
        {
            foreach (var nodeInputTerminal in node.InputTerminals)
            {
                if (!winnerInputTerminalNames.Contains(nodeInputTerminal.Identifier) && !phantomTerminalNamesDisallowed.Contains(nodeInputTerminal.Identifier))
                {
                    // determine if the new node has any inputs it wants to copy
                    PhantomTerminalInfo typeOfExistingPhantomTerminal;
                    // Seeing the same extra terminal name again with a different type drops it and
                    // disallows that name for good. With the same type, the first recorded source
                    // is kept.
                    if (terminalNamesToPhantomInfo.TryGetValue(nodeInputTerminal.Identifier, out typeOfExistingPhantomTerminal))
                    {
                        // we complicate things by mismatching the type of elided inputs amongst different interchanged instances (or between refnum type and last known type)
                        // for now, disallow them from being added
                        if (!typeOfExistingPhantomTerminal.DataType.Equals(nodeInputTerminal.DataType))
                        {
                            terminalNamesToPhantomInfo.Remove(nodeInputTerminal.Identifier);
                            phantomTerminalNamesDisallowed.Add(nodeInputTerminal.Identifier);
                        }
                    }
                    else
                    {
                        // The source terminal is looked up by identifier and Input direction.
                        // First throws if the source model node has no such terminal.
                        PhantomTerminalInfo phantom = new PhantomTerminalInfo
                        {
                            DataType = nodeInputTerminal.DataType,
                            TerminalToCopy =
                                sourceModelNode.NodeTerminals.First(
                                    term =>
                                        term.TerminalIdentifier == nodeInputTerminal.Identifier &&
                                        term.Direction == NationalInstruments.SourceModel.Direction.Input),
                            NodeToCopyFrom = sourceModelNode
                        };
                        terminalNamesToPhantomInfo[nodeInputTerminal.Identifier] = phantom;
                    }
                }
            }
        }

        private struct PhantomTerminalInfo
        {
            public NationalInstruments.SourceModel.NodeTerminal TerminalToCopy { get; set; }
            public NationalInstruments.SourceModel.Node NodeToCopyFrom { get; set; }
            public ValriTor DataType { get; set; }
        }

        private struct GetOverloadInfoResult
        {
            public IOverloadInstanceInfo OverloadInstanceResult { get; }

            public List<NodeAndOverloadInstanceInfo> NodeAndOverloadInstanceInfos { get; }

            /// <summary>
            /// Both Empty and an empty list read as not found.
            /// </summary>
            public bool NodeAndOverloadInstanceInfoFound => NodeAndOverloadInstanceInfos?.Any() ?? false;

            public string OverloadGroupName { get; }

            /// <summary>
            /// Empty has a null list, so callers treat it as nothing to disambiguate.
            /// </summary>
            public static GetOverloadInfoResult Empty { get; } = new GetOverloadInfoResult(string.Empty, null, null);

            public GetOverloadInfoResult(string overloadGroupName, IOverloadInstanceInfo overloadInstanceResult, List<NodeAndOverloadInstanceInfo> nodeAndOverloadInstanceInfos)
            {
                OverloadGroupName = overloadGroupName;
                OverloadInstanceResult = overloadInstanceResult;
                NodeAndOverloadInstanceInfos = nodeAndOverloadInstanceInfos;
            }
        }
    }
}
