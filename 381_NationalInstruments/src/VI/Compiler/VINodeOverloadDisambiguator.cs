/*
 * Finds, for a DFIR node in an overload group, the overload that best fits its wired inputs, and
 * puts that overload in the node's place. DisambiguateAsync gathers candidate overloads, either
 * from the mapped source model node's overload group (cached per target scope and group) or, when
 * no model element is mapped, from the built-in overloads. ReplaceWithBestFitNodeAsync builds a
 * DFIR node for each candidate, puts each candidate in its own diagram of a temporary case
 * structure wired like the original, and type-propagates that structure. FindBestFitNode then
 * scores each diagram by errors, ephemeral outputs, type distance, disconnected optional inputs
 * and a preference name. The winner's model mapping, source model ids and phantom terminals are
 * then fixed up, and the case structure is replaced by the winning node.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using ModelMethodCall = NationalInstruments.SourceModel.MethodCall;
using ModelNode = NationalInstruments.SourceModel.Node;
using ModelTerminalUsage = NationalInstruments.SourceModel.TerminalUsage;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Disambiguates overloaded DFIR nodes.
    /// </summary>
    /// <remarks>
    /// <para>
    /// #1 Build disambiguation candidates:
    ///     a) Ask SourceModel for available overloads using the nodes overloadGroup
    /// #2 Build the overloads
    ///     b) For each overload:
    ///         -- Create a new built node for that overload, add it to the node's owner, and set the SourceModelInfo
    /// #3 Replace the input node with the best overload.
    /// </para>
    /// </remarks>
    public class VINodeOverloadDisambiguator : INodeOverloadDisambiguator
    {
        /// <summary>
        /// Ties a source model node to the DFIR node built for it and to the overload info it came
        /// from. DisambiguateAsync creates entries with no DFIR node;
        /// GetOverloadsFromPotentialOverloadsAsync creates new entries that carry the built node.
        /// </summary>
        internal struct NodeAndOverloadInstanceInfo
        {
            public ModelNode SourceModelNode { get; }
            public Dfir.Node Node { get; }
            public IOverloadInstanceInfo OverloadInstanceInfo { get; }

            public NodeAndOverloadInstanceInfo(
                ModelNode sourceModelNode,
                Dfir.Node node,
                IOverloadInstanceInfo overloadInstanceInfo)
            {
                SourceModelNode = sourceModelNode;
                Node = node;
                OverloadInstanceInfo = overloadInstanceInfo;
            }

            /// <summary>
            /// Used while gathering candidates, before any DFIR node has been built, so Node is
            /// null in these entries.
            /// </summary>
            public NodeAndOverloadInstanceInfo(
                ModelNode sourceModelNode,
                IOverloadInstanceInfo overloadInstanceInfo)
                : this(sourceModelNode, null, overloadInstanceInfo)
            {
            }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="VINodeOverloadDisambiguator"/> class.
        /// </summary>
        /// <param name="builder">The <see cref="VIDfirBuilder"/> instance</param>
        /// <param name="compositionHost">Composition host</param>
        public VINodeOverloadDisambiguator(VIDfirBuilder builder, ICompositionHost compositionHost)
        {
            // Only the builder is checked; the composition host is used only when the node has no
            // mapped model element and built-in overloads are queried directly.
            Verifier.VerifyArgumentIsNotNull(builder, nameof(builder));
            _builder = builder;
            _compositionHost = compositionHost;
        }

        /// <summary>
        /// Disambiguate the specified node.
        /// </summary>
        /// <param name="typePropagationVisitor">The TypePropVisitor</param>
        /// <param name="originalNode">The <see cref="Dfir.Node"/> to disambiguate.</param>
        /// <param name="cancellationToken">Compiler's cancellation token</param>
        public async Task<DisambiguationResult> DisambiguateAsync(
            InternalTypePropagationVisitor typePropagationVisitor,
            Node originalNode,
            CompileCancellationToken cancellationToken)
        {
            // A cached No ends the call here. A cached Yes or an Unknown goes on to gather
            // candidates, and an Unknown is resolved and stored further down.
            var result = _nodeHasOverloadsCache.CheckForOverloads(originalNode);
            if (result == NodeHasOverloadsResult.No)
            {
                return DisambiguationResult.NoDisambiguationPerformed;
            }

            // A candidate is in this set only while RunTypePropOnWrappingCaseStructureAsync
            // type-propagates the case structure holding it. Returning here keeps a candidate from
            // being disambiguated during that pass.
            if (_overloadedDfirNodesCurrentlyBeingDisambiguated.Contains(originalNode))
            {
                return DisambiguationResult.NoDisambiguationPerformed;
            }

            var dfirOverloadGroup = originalNode as IOverloadGroup;
            IOverloadInstanceInfo originalNodeInstanceInfo = null;
            var overloadsList = new List<NodeAndOverloadInstanceInfo>();

            // Null when no model element is mapped to this DFIR node. In that case the else branch
            // below gathers built-in overloads only, and no candidate is marked as the original.
            var modelElement = _builder.Map.TryGetModelElement(originalNode);
            cancellationToken.ThrowIfCanceledAndNotNull();

            if (modelElement != null)
            {
                var modelNode = modelElement as ModelNode;
                var modelMethodCall = modelNode as ModelMethodCall;

                //Check for inconsistency between Dfir and SourceModel in overload group,
                //Builtin functions _should_ match exactly.
                //Also, we don't care about the overload group for method calls *unless* they are built-in.
                //The "overloadGroup" for method calls are actually Full Class Names that e.g. function nodes
                //use to query plugins. The association between the dfir method calls and function nodes is
                //handled in a different transform under VIToolsMethodCallNodeSemanticCheckCompileRule.
                //
                //This doesn't invalidate this check, but this explains why there may not be a mapping between a 
                //source model's method call's overload group and the dfir method call's overload group.
                if (modelNode != null)
                {
                    // Consistency rule: a model node with a non-blank group needs a DFIR node with
                    // a non-blank group. When both have one, the groups must be equal, unless the
                    // model node is a method call that is not a built-in function.
                    if (dfirOverloadGroup == null || string.IsNullOrWhiteSpace(dfirOverloadGroup.OverloadGroup))
                    {
                        if (!string.IsNullOrWhiteSpace(modelNode.NodeOverloadGroup))
                        {
                            throw new InvalidOperationException($"VINodeOverloadDisambiguator encountered a modelNode with an overloadGroup but a dfir node without IOverloadGroup. {modelNode} {originalNode}");
                        }
                    }
                    else if (modelMethodCall == null || modelMethodCall.IsBuiltInFunction)
                    {
                        if (!dfirOverloadGroup.OverloadGroup.Equals(modelNode.NodeOverloadGroup))
                        {
                            throw new InvalidOperationException($"VINodeOverloadDisambiguator enountered a modelNode whose overload group does not equal the dfir ndoe. {modelNode.NodeOverloadGroup} {dfirOverloadGroup.OverloadGroup}");
                        }
                    }
                }

                // Overloads are looked up only for model nodes with a non-blank group. A model
                // node reaching this point also has a DFIR node with a non-blank group, because
                // the check above would have thrown otherwise, so dfirOverloadGroup is not null
                // below.
                if (modelNode != null && !string.IsNullOrWhiteSpace(modelNode.NodeOverloadGroup))
                {
                    var modelNodeToUseForFindingOverloads = modelNode;
                    // A model node that is not in the Normal state is not used for the lookup. The
                    // model element mapped to the DFIR node recorded as OriginalNode is used
                    // instead, and the call throws when either of them is missing.
                    if (modelNodeToUseForFindingOverloads.State != ElementState.Normal)
                    {
                        var originalDfirNode = dfirOverloadGroup.OriginalNode;
                        if (originalDfirNode== null)
                        {
                            throw new InvalidOperationException("VINodeOverloadDisambiguator encountered a node without an owner and without an original node");
                        }
                        modelNodeToUseForFindingOverloads = _builder.Map.TryGetModelElement(originalDfirNode) as ModelNode;
                        if (modelNodeToUseForFindingOverloads == null)
                        {
                            throw new InvalidOperationException("VINodeOverloadDisambiguator encountered a node without an owner and without an original node");
                        }
                    }

                    // Create and cache OverloadInstanceInfoContainer if is not cached.
                    if (_overloadGroupToInfoCache == null)
                    {
                        _overloadGroupToInfoCache = new Dictionary<Tuple<ITargetScope, string>, HashSet<IOverloadInstanceInfo>>();
                    }
                    cancellationToken.ThrowIfCanceledAndNotNull();
                    // With no target scope, nothing is looked up and the candidate list stays
                    // empty, which the Unknown handling below turns into a cached No.
                    var targetScope = modelNodeToUseForFindingOverloads.GetTargetScopeForOverload();

                    if (targetScope != null)
                    {
                        var targetScopeFromService = targetScope.TargetScope;
                        // The cache key pairs the target scope with the model node's group name.
                        // On a miss, the valid method and built-in overload instances are fetched
                        // and stored.
                        if (!_overloadGroupToInfoCache.TryGetValue(Tuple.Create( targetScopeFromService, modelNodeToUseForFindingOverloads.NodeOverloadGroup), out var overloadInfos))
                        {
                            cancellationToken.ThrowIfCanceledAndNotNull();
                            var allOverloadInfos = await modelNodeToUseForFindingOverloads.GetValidOverloadInstancesAsync(
                                 OverloadInstanceTypes.MethodOverloadInstance | OverloadInstanceTypes.BuiltInOverloadInstance);

                            cancellationToken.ThrowIfCanceledAndNotNull();
                            overloadInfos = new HashSet<IOverloadInstanceInfo>(allOverloadInfos.OverloadInstanceInfos);
                            // The entry is stored under the group returned with the results. The
                            // next lookup uses the model node's group again, so the instances are
                            // used only when the two names are equal.
                            _overloadGroupToInfoCache.Add(Tuple.Create(targetScopeFromService, allOverloadInfos.OverloadGroup), overloadInfos);
                        }

                        if (_overloadGroupToInfoCache.TryGetValue(Tuple.Create(targetScopeFromService, modelNodeToUseForFindingOverloads.NodeOverloadGroup), out overloadInfos))
                        {
                            // Each instance either stands for the model node itself or becomes a
                            // candidate. A candidate gets a newly created source model call, and
                            // the node that stands for itself becomes originalNodeInstanceInfo. If
                            // several instances match, the last one is kept.
                            foreach (var instance in overloadInfos)
                            {
                                var isOriginalModelNode = false;

                                if (instance is MethodCallTargetOverloadInstanceInfo instanceOfMethodCall && modelMethodCall != null)
                                {
                                    // A method call matches when the target name of the instance
                                    // equals the model method call's target.
                                    isOriginalModelNode = instanceOfMethodCall.TargetName.Equals(modelMethodCall.Target);
                                }
                                else if (modelMethodCall == null)
                                {
                                   // A node that is not a method call matches by exact runtime
                                   // type. An instance of another type is always a candidate. A
                                   // method call paired with a non-method-call instance never
                                   // matches.
                                   isOriginalModelNode = instance.Type == modelNode.GetType();
                                }

                                if (!isOriginalModelNode)
                                {
                                    cancellationToken.ThrowIfCanceledAndNotNull();
                                    overloadsList.Add(new NodeAndOverloadInstanceInfo(
                                        await instance.CreateCallToOverloadInstance(),
                                        instance));
                                }
                                else
                                {
                                    originalNodeInstanceInfo = instance;
                                }
                                cancellationToken.ThrowIfCanceledAndNotNull();
                            }
                        }
                    }
                }
            }
            else
            {
                // With no model element, every valid built-in overload becomes a candidate and
                // none is marked as the original. The original is found later by building each
                // candidate and comparing it with the DFIR node.
                var overloadGroup = originalNode as IOverloadGroup;
                cancellationToken.ThrowIfCanceledAndNotNull();
                var validOverloadInstances = VIOverloadCallerHelper.GetValidBuiltInOverloadInstances(_compositionHost,
                    overloadGroup.OverloadGroup, null);

                foreach (var instance in validOverloadInstances.OverloadInstanceInfos)
                {
                    overloadsList.Add(new NodeAndOverloadInstanceInfo(
                        await instance.CreateCallToOverloadInstance(),
                        instance));
                    cancellationToken.ThrowIfCanceledAndNotNull();
                }
            }

            // The has-overloads answer is decided only the first time a node is seen, from whether
            // any candidate was gathered. A cached Yes skips this step, so an empty list still
            // goes on to DisambiguateCoreAsync.
            if (result == NodeHasOverloadsResult.Unknown)
            {
                result = overloadsList.Any() ? NodeHasOverloadsResult.Yes : NodeHasOverloadsResult.No;
                _nodeHasOverloadsCache.SetNodeHasOverloads(originalNode, result);

                if (result == NodeHasOverloadsResult.No)
                    return DisambiguationResult.NoDisambiguationPerformed;
            }


            return await DisambiguateCoreAsync(
                typePropagationVisitor,
                originalNode,
                originalNodeInstanceInfo,
                overloadsList,
                cancellationToken);
        }

        /// <summary>
        /// Only method call target overloads can gain phantom (dynamic) terminals. A null info is
        /// not one of them, so this returns false for it.
        /// </summary>
        private bool SupportsPhantomTerminals(IOverloadInstanceInfo info)
        {
            return info is MethodCallTargetOverloadInstanceInfo;
        }

        internal async Task<DisambiguationResult> DisambiguateCoreAsync(
            InternalTypePropagationVisitor typePropagationVisitor,
            Node originalNode,
            IOverloadInstanceInfo originalNodeInstanceInfo,
            IList<NodeAndOverloadInstanceInfo> potentialOverloads,
            CompileCancellationToken cancellationToken)
        {
            // Unlike NoDisambiguationPerformed, this result names the original node, which is left
            // in place untouched.
            if (!ShouldDisambiguate(originalNode, originalNodeInstanceInfo))
            {
                return new DisambiguationResult(originalNode);
            }

            var betterNode = await ReplaceWithBestFitNodeAsync(
                                                               originalNode,
                                                               originalNodeInstanceInfo,
                                                               typePropagationVisitor,
                                                               potentialOverloads,
                                                               cancellationToken);

            return new DisambiguationResult(betterNode);
        }

        /// <summary>
        /// Builds the candidate nodes, swaps the original for a case structure with one diagram per
        /// candidate, type-propagates that structure, scores the diagrams, and returns whichever
        /// node ends up in the graph.
        /// </summary>
        private async Task<Dfir.Node> ReplaceWithBestFitNodeAsync(
            Node originalNode,
            IOverloadInstanceInfo originalNodeInstanceInfo,
            InternalTypePropagationVisitor typePropagationVisitor,
            IList<NodeAndOverloadInstanceInfo> potentialOverloads,
            CompileCancellationToken cancellationToken)
        {
            var overloads = await GetOverloadsFromPotentialOverloadsAsync(typePropagationVisitor, originalNode, originalNodeInstanceInfo, potentialOverloads, cancellationToken);

            var caseWrapperHelper = new NodeToCaseStructureSubstitutionHelper();
            // The mapper is made from the original node before the original is replaced. It pairs
            // candidate terminals with the original's terminals by name or side index, and it is
            // used both to wire the case structure and later to copy source model ids.
            var nameMatchTerminalMapper = caseWrapperHelper.ProduceNameOrSideIndexMatchTerminalMapper(originalNode);

            cancellationToken.ThrowIfCanceledAndNotNull();

            // The diagrams follow the order of overloads, so a diagram's index is also the index
            // of its entry in overloads. The original node is always at index 0.
            var wrappingCaseStructure = caseWrapperHelper.ReplaceNodeWithPopulatedCaseStructure(originalNode, GetCaseStructureNodes(overloads), nameMatchTerminalMapper);

            cancellationToken.ThrowIfCanceledAndNotNull();

            await RunTypePropOnWrappingCaseStructureAsync(overloads, typePropagationVisitor, cancellationToken, wrappingCaseStructure);
            cancellationToken.ThrowIfCanceledAndNotNull();

            // Decide which overload has best fit
            var nodeToUse = await UpdateToUseBestFitNodeAsync(originalNode, overloads, wrappingCaseStructure, caseWrapperHelper, typePropagationVisitor.CallingSemanticAnalyzer.Target, nameMatchTerminalMapper, cancellationToken);

            return nodeToUse;
        }

        private async Task<Dfir.Node> UpdateToUseBestFitNodeAsync(
            Dfir.Node originalNode,
            List<NodeAndOverloadInstanceInfo> overloads,
            CaseStructure wrappingCaseStructure,
            NodeToCaseStructureSubstitutionHelper caseWrapperHelper,
            ISemanticAnalysisTargetInfo targetInfo,
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper,
            CompileCancellationToken cancellationToken)
        {
            // Returns the index of the winning diagram. It also gathers phantom terminal
            // information taken from the candidates that lost.
            var bestFitIndex = FindBestFitNode(
                                    wrappingCaseStructure,
                                    caseWrapperHelper,
                                    targetInfo,
                                    overloads,
                                    ((IOverloadGroup) originalNode).OverloadGroup,
                                    out var terminalNamesToPhantomInfo,
                                    out var hasExistingPhantomTerminals);

            // Index 0 always holds the original node, so a win at index 0 means the graph keeps
            // the node it already had.
            var originalNodeIsTheBestFit = bestFitIndex == 0;

            UpdateSignatureDependencyIfNeeded(originalNode, originalNodeIsTheBestFit);

            var bestFit = overloads[bestFitIndex];

            // The message carries the conflict and preference attribute that FindBestFitNode may
            // have set on the winner. A winner with no such attribute gets the attribute's default
            // value.
            SetConflictDfirMessage(bestFit.Node);

            await UpdateToNewNodeAndFixSourceModelIdsIfNeededAsync(bestFit, originalNode, originalNodeIsTheBestFit, terminalNamesToPhantomInfo, hasExistingPhantomTerminals, cancellationToken, nameMatchTerminalMapper);

            // Runs only when a different overload won. It builds a node from a newly created
            // source model call and removes it from the graph at once, so only what
            // BuildSingleNode records outside the graph remains.
            await FixupDependenciesIfNeededAsync(bestFit, originalNodeIsTheBestFit, originalNode);

            cancellationToken.ThrowIfCanceledAndNotNull();

            // This must come last: the winner's terminals are found through the case tunnels, and
            // those tunnels exist only until the case structure is replaced.
            ReplaceWrappingCaseStructureWithNode(wrappingCaseStructure, caseWrapperHelper, bestFit.Node);
            return bestFit.Node;
        }

        private void ReplaceWrappingCaseStructureWithNode(CaseStructure wrappingCaseStructure,
            NodeToCaseStructureSubstitutionHelper caseWrapperHelper, Node node)
        {
            // Maps each case tunnel's outer terminal to the winner terminal it feeds or reads.
            // Winner terminals without a tunnel are left out.
            var caseStructureOuterTermToWinnerNodeTermMap = new Dictionary<Terminal, Terminal>();
            foreach (var terminal in node.Terminals)
            {
                var tunnal = caseWrapperHelper.GetCaseTunnelForTargetNodeTerminal(terminal);
                if (tunnal != null)
                {
                    caseStructureOuterTermToWinnerNodeTermMap.Add(tunnal.GetOuterTerminal(), terminal);
                }
            }

            // Outer terminals missing from the map get null, because TryGetValue leaves the out
            // value at its default.
            DfirExtensionMethods.TerminalMappingCallback terminalMapper = terminal =>
            {
                Log.Assert(1477867718u, terminal.ParentNode.ParentNode == wrappingCaseStructure, "VINodeOverloadDisambiguator assertion failure");
                caseStructureOuterTermToWinnerNodeTermMap.TryGetValue(terminal, out var terminal2);
                return terminal2;
            };
            DfirExtensionMethods.DiagramIndexAwareReplace(wrappingCaseStructure, node, terminalMapper);
        }

        private void UpdateSignatureDependencyIfNeeded(Node originalNode, bool originalNodeIsTheBestFit)
        {
            if (!originalNodeIsTheBestFit)
            {
                // When another overload replaces the original, the DFIR root updates or removes
                // the signature dependencies recorded for the original.
                originalNode.DfirRoot.UpdateOrRemoveSignatureDependencies(originalNode);
            }
        }

        private async Task FixupDependenciesIfNeededAsync(NodeAndOverloadInstanceInfo bestFit, bool originalNodeIsTheBestFit, Node originalNode)
        {
            if (!originalNodeIsTheBestFit)
            {
                // A new source model call is created here rather than reusing
                // bestFit.SourceModelNode.
                var sourceModelBestNodeFit = await bestFit.OverloadInstanceInfo.CreateCallToOverloadInstance();
                _builder.BuildSingleNode(sourceModelBestNodeFit, originalNode.ParentDiagram).RemoveFromGraph();
            }
        }

        private async Task UpdateToNewNodeAndFixSourceModelIdsIfNeededAsync(NodeAndOverloadInstanceInfo bestFit, Node originalNode, bool originalNodeIsTheBestFit, 
            Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo, bool hasExistingPhantomTerminals, 
            CompileCancellationToken cancellationToken, NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper)
        {
            // The single | evaluates both sides, and for bools the result is the same as ||.
            // Phantom changes are needed when new phantom terminals were found or when the
            // winner's model node already has dynamic terminals.
            var changePhantomTerminals = terminalNamesToPhantomInfo.Count > 0 | hasExistingPhantomTerminals;

            // Make changes to the model if needed to accommodate phantom terminals (we need to recreate the node)
            // and/or update the source model ids
            if (!originalNodeIsTheBestFit || changePhantomTerminals)
            {
                cancellationToken.ThrowIfCanceledAndNotNull();
                // A new source model node is created for the winner, and the phantom terminals and
                // the model mapping are applied to it.
                var sourceModelBestNodeFit = await bestFit.OverloadInstanceInfo.CreateCallToOverloadInstance();

                cancellationToken.ThrowIfCanceledAndNotNull();
                UpdateToNewNodeAndFixSourceModelIds(
                    originalNode,
                    changePhantomTerminals,
                    terminalNamesToPhantomInfo,
                    sourceModelBestNodeFit,
                    bestFit.Node,
                    nameMatchTerminalMapper);
            }
        }

        private void SetConflictDfirMessage(Dfir.Node node)
        {
            // The attribute token is looked up by OverloadingConflictsTransform.TokenName, the
            // same name FindBestFitNode uses when it writes the attribute.
            var keyToken =
                node.DfirRoot.GetOrCreateNamedAttributeToken<OverloadInfosAndConflictPreferenceKey>(OverloadingConflictsTransform.TokenName);

            var overloadInfosAndConflictPreferenceKey =
                node.GetAttribute(keyToken);

            // The message is sent at Information severity, so it passes the conflict data along
            // without reporting an error.
            var preferenceKeyMessage = new DfirMessage(
                MessageSeverity.Information,
                BuiltInMessageCategory.Semantic,
                new MessageDescriptor(
                    OverloadsHelpers.ConflictDfirMessageCategory,
                    OverloadsHelpers.ConflictDfirMessageKey),
                OverloadsHelpers.ConflictInfoDfirMessageAttribute,
                overloadInfosAndConflictPreferenceKey);

            DfirMessageHelper.SetDfirMessage(node, preferenceKeyMessage);
        }

        private IList<Node> GetCaseStructureNodes(IEnumerable<NodeAndOverloadInstanceInfo> overloads)
        {
            return overloads.Select(overload => overload.Node).ToList();
        }

        private async Task RunTypePropOnWrappingCaseStructureAsync(
            IEnumerable<NodeAndOverloadInstanceInfo> overloads,
            InternalTypePropagationVisitor typePropagationVisitor,
            CompileCancellationToken cancellationToken,
            CaseStructure wrappingCaseStructure)
        {
            // Marks every candidate, the original included, so that DisambiguateAsync returns
            // early for any of them during the type propagation below.
            foreach (var overload in overloads)
            {
                _overloadedDfirNodesCurrentlyBeingDisambiguated.Add(overload.Node);
            }
            var dfirRoot = typePropagationVisitor.CallingSemanticAnalyzer.DfirRoot;
            // Dependency tracking on the DFIR root is off until the using block ends, covering
            // both the sort and the type propagation.
            using (dfirRoot.SetNoDependencyMode())
            {
                // Execution order is sorted for the case structure before type propagation, with a
                // cycle-breaking selector in case the new wiring forms cycles.
                var executionOrderSortingVisitor = new ExecutionOrderSortingVisitor(dfirRoot)
                {
                    CycleBreakingNodeSelector = new CycleBreakingNodeSelector(dfirRoot)
                };
                cancellationToken.ThrowIfCanceledAndNotNull();
                wrappingCaseStructure.AcceptVisitor(executionOrderSortingVisitor);

                // Limits type propagation to the case structure and its contents instead of the
                // whole diagram.
                typePropagationVisitor.CallingSemanticAnalyzer.MarkOnlyThisNodeAndContentsNeedTypeProp(
                    wrappingCaseStructure);
                cancellationToken.ThrowIfCanceledAndNotNull();
                await wrappingCaseStructure.AcceptVisitorAsync(typePropagationVisitor);
                cancellationToken.ThrowIfCanceledAndNotNull();
            }

            // The marks are removed only when no exception happened, since there is no finally
            // block. Terminal conversion errors are then marked on each typed candidate before
            // scoring.
            foreach (var overload in overloads)
            {
                _overloadedDfirNodesCurrentlyBeingDisambiguated.Remove(overload.Node);
                typePropagationVisitor.MarkTerminalConversionErrors(overload.Node);
            }
        }

        private async Task<List<NodeAndOverloadInstanceInfo>> GetOverloadsFromPotentialOverloadsAsync(
            InternalTypePropagationVisitor typePropagationVisitor, 
            Node originalNode, 
            IOverloadInstanceInfo originalNodeInstanceInfo,
            IList<NodeAndOverloadInstanceInfo> potentialOverloads,
            CompileCancellationToken cancellationToken)
        {
            // The capacity holds one slot for the original node in addition to every candidate.
            var overloads =
                new List<NodeAndOverloadInstanceInfo>(1 + potentialOverloads.Count);
            var haveFoundOriginalNode = false;

            var originalSourceModelNode = _builder.Map.TryGetModelElement(originalNode) as ModelNode;

            // Properties of the original model node are copied onto every candidate model node
            // before any is built. This is skipped when the original has no mapped model node.
            TransferPropertiesToAllPotentialOverloads(originalSourceModelNode, potentialOverloads);

            // When the original's instance info is already known, the original goes in first, at
            // index 0.
            if (originalNodeInstanceInfo != null)
            {
                haveFoundOriginalNode = true;

                overloads.Add(new NodeAndOverloadInstanceInfo(
                    originalSourceModelNode,
                    originalNode,
                    originalNodeInstanceInfo));
            }
            
            // Captured before the loop so that every candidate is built in the original's diagram.
            var originalNodeOriginalParentDiagram = originalNode.ParentDiagram;

            using (originalNode.DfirRoot.SetNoDependencyMode())
            {
                foreach (var sourceModelNode in potentialOverloads)
                {
                    await EnsureMethodCallTargetIsInitializedIfNodeIsMethodCallAsync(sourceModelNode);

                    cancellationToken.ThrowIfCanceledAndNotNull();
                    // Each candidate is built as a single DFIR node in the original's diagram and
                    // then checked against the target.
                    var builtNode = _builder.BuildSingleNode(sourceModelNode.SourceModelNode, originalNodeOriginalParentDiagram);
                    
                    await typePropagationVisitor.Target.TargetCheckNodeAsync(builtNode);
                    cancellationToken.ThrowIfCanceledAndNotNull();

                    var subIdsMatch = false;
                    // There are three outcomes. A node matching in both type and sub id duplicates
                    // the original: it is removed, and its info fills index 0 if the original was
                    // not placed yet. A node matching only in sub id is removed and dropped. Any
                    // other node is kept as a candidate.
                    if (IsBuiltNodeDuplicateOfOriginalNode(builtNode, originalNode, ref subIdsMatch))
                    {
                        builtNode.RemoveFromGraph();

                        if (!haveFoundOriginalNode)
                        {
                            overloads.Insert(0,
                                             new NodeAndOverloadInstanceInfo(
                                                                             sourceModelNode.SourceModelNode,
                                                                             originalNode,
                                                                             sourceModelNode.OverloadInstanceInfo));
                            haveFoundOriginalNode = true;
                        }
                    }
                    else if (subIdsMatch)
                    {
                        builtNode.RemoveFromGraph();
                    }
                    else
                    {
                        // The terminals of a built method call are refreshed before it is added as
                        // a candidate.
                        if (builtNode is MethodCall mc)
                            mc.UpdateTerminals();
                        overloads.Add(new NodeAndOverloadInstanceInfo(
                                                                      sourceModelNode.SourceModelNode,
                                                                      builtNode,
                                                                      sourceModelNode.OverloadInstanceInfo));
                    }
                }
            }

            // This ensures that the original node is always in the overloads.
            if (!haveFoundOriginalNode)
            {
                // This is reached only when originalNodeInstanceInfo is null, because a non-null
                // info sets the flag above. The entry at index 0 therefore has null overload info.
                overloads.Insert(0, new NodeAndOverloadInstanceInfo(
                    originalSourceModelNode,
                    originalNode,
                    originalNodeInstanceInfo));
            }

            return overloads;
        }

        /// <summary>
        /// Returns false when any output is overridden. It also returns false when no input is
        /// wired and the overload cannot take phantom terminals, because then there is nothing to
        /// score.
        /// </summary>
        private bool ShouldDisambiguate(Node node, IOverloadInstanceInfo instanceInfo)
        {
            if (node.OutputTerminals.Any(outputTerminal => outputTerminal.IsOverridden()))
            {
                return false;
            }

            if (!node.InputTerminals.Any(inputTerminal => inputTerminal.IsConnected) &&
                !SupportsPhantomTerminals(instanceInfo))
            {
                return false;
            }

            // The assertion only logs. Execution continues even for a node without a parent
            // diagram.
            Log.Assert(2928175284u, node.ParentDiagram != null, "Don't call disambiguate with un-parented Dfir nodes.");

            return true;
        }

        private void TransferPropertiesToAllPotentialOverloads(
            ModelNode originalSourceModelNode,
            IList<NodeAndOverloadInstanceInfo> potentialOverloads)
        {
            if (originalSourceModelNode != null)
            {
                foreach (var nodeSourceModelInfo in potentialOverloads)
                {
                    // Uses default transfer options for every candidate.
                    originalSourceModelNode.TransferProperties(nodeSourceModelInfo.SourceModelNode,
                                                               new PropertyTransferOptions());
                }
            }
        }

        private async Task EnsureMethodCallTargetIsInitializedIfNodeIsMethodCallAsync(NodeAndOverloadInstanceInfo info)
        {
            // Only method calls with a selected target are initialized, and this happens before
            // the node is built.
            if (info.SourceModelNode is ModelMethodCall methodCall && methodCall.SelectedMethodCallTarget != null)
            {
                await methodCall.SelectedMethodCallTarget.InitializeAsync();
            }
        }  

        /// <summary>
        /// Checks whether a built candidate is the original node again. subIdsMatch is set in every
        /// call, so the caller can tell a same-sub-id overload of another type apart from a true
        /// duplicate.
        /// </summary>
        private bool IsBuiltNodeDuplicateOfOriginalNode(Dfir.Node builtNode, Node originalNode, ref bool subIdsMatch)
        {
            if (!(builtNode is IOverloadGroup builder))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture,
                        "During disambiguation, why did '{0}' produce '{1}', which fails to implement IOverloadGroup?",
                        originalNode.GetType(), builtNode.GetType()));
            }

            // Every built candidate records the node it was built for. DisambiguateAsync reads
            // OriginalNode when the model node mapped to a node is not in the Normal state.
            builder.OriginalNode = originalNode;
            
            var typesMatch = false;
            // Both nodes are method calls: they match by target name. Neither is a method call:
            // they match by exact runtime type. A built node that is not a method call, paired
            // with a method call original, never matches.
            if (builtNode is MethodCall builtMethodCall && originalNode is MethodCall origMethodCall)
            {
                typesMatch = builtMethodCall.TargetName.Equals(origMethodCall.TargetName);
            }
            else if(!(originalNode is MethodCall))
            {
                typesMatch = builtNode.GetType() == originalNode.GetType();
            }

            // A null sub id on the built node never matches.
            subIdsMatch = builder.OverloadGroupSubId != null && builder.OverloadGroupSubId.Equals(((IOverloadGroup)originalNode).OverloadGroupSubId);

            return typesMatch && subIdsMatch;
        }
        
        /// <summary>
        /// Puts the winner in place of the original in the model: adds phantom terminals to the
        /// winner's model node, points the mapping at the winner, and copies source model ids from
        /// the original's node and terminals.
        /// </summary>
        private void UpdateToNewNodeAndFixSourceModelIds(Dfir.Node originalNode,
            bool changePhantomTerminals,
            Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo,
            ModelNode winnerSourceModelNodeToUse,
            Dfir.Node winnerNode,
            NodeToCaseStructureSubstitutionHelper.ContentNodeTerminalToTargetNodeTerminalMapper nameMatchTerminalMapper)
        {
            if (changePhantomTerminals)
            {
                // Each recorded phantom terminal is cloned onto the winner's model node from the
                // terminal and model node of the losing candidate that had it.
                foreach (var name in terminalNamesToPhantomInfo.Keys)
                {
                    var info = terminalNamesToPhantomInfo[name];
                    winnerSourceModelNodeToUse.CreateFakeNodeTerminal(info.TerminalToCopy, info.NodeToCopyFrom, true);
                }
            }

            // Only when the original has a mapped model node. A different winner model node
            // replaces it in the map, and the winner model node is then mapped to the winner DFIR
            // node.
            if (_builder.Map.TryGetModelElement(originalNode) is ModelNode sourceNode)
            {
                if (sourceNode != winnerSourceModelNodeToUse)
                {

                    _builder.Map.MapReplaceElement(sourceNode, winnerSourceModelNodeToUse);
                }

                // This will remap the node from the OLD node (as originall built) to the new node.
                _builder.Map.RemapNode(winnerSourceModelNodeToUse, winnerNode);
            }

            // The winner gets the original's source model ids, so anything reported on it points
            // at the same source element.
            winnerNode.SetSourceModelId(originalNode.SourceModelIds);

            foreach (var newTerminal in winnerNode.Terminals)
            {
                // The mapper returns null for winner terminals that have no counterpart on the
                // original by name or side index, and those terminals keep their own ids.
                var correspondingOldTerminal = nameMatchTerminalMapper(newTerminal);
                if (correspondingOldTerminal != null)
                {
                    newTerminal.SetSourceModelId(correspondingOldTerminal.SourceModelIds);
                }

                // This ensures the model mapping is in-tact, though it may be an IL level
                // flag since this is one of the first steps in the build process.
                if (winnerSourceModelNodeToUse != null)
                {
                    // The index of the mapped model terminal is read under the model read lock.
                    // The winner model node's terminal at that index is then mapped to this DFIR
                    // terminal, and ElementAt throws if the winner model node has fewer terminals.
                    var terminal = _builder.Map.TryGetModelTerminal(newTerminal);
                    if (terminal != null)
                    {
                        int terminalIndex;
                        using (terminal.AcquireModelReadLock())
                        {
                            terminalIndex = terminal.Index;
                        }

                        // This will have to do to get around TerminalCollection's break within its Add when
                        // the TerminalCollection already has an ownership.
                        _builder.Map.RemapTerminal(winnerSourceModelNodeToUse.Terminals.ElementAt(terminalIndex),
                            newTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Scores every diagram against the current winner, which starts as index 0 with maximum
        /// distance and int.MaxValue errors. The first scored diagram with fewer than int.MaxValue
        /// errors therefore wins on the first rule.
        /// </summary>
        private int FindBestFitNode(CaseStructure wrappingCaseStructure,
            NodeToCaseStructureSubstitutionHelper caseWrapperHelper,
            ISemanticAnalysisTargetInfo targetInfo,
            List<NodeAndOverloadInstanceInfo> overloads,
            string overloadGroup,
            out Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo,
            out bool hasExistingPhantomTerminals)
        {
            var winnerValue = 0;
            var winnerTypeDistance = TypeDistance.MaxDistance;
            var winnerErrorValue = int.MaxValue;
            var winnerIsEphemeral = false;
            var winnerHasDisconnectedOptionalTerminal = false;
            var overloadPreferenceKey = string.Empty;

            // The wired inputs of the original at index 0. When there are none, no diagram is
            // scored and index 0 wins.
            var originalConnectedInputs = GetOriginalConnectedInputs(overloads);

            if (!originalConnectedInputs.IsEmpty())
            {
                foreach (var diagram in wrappingCaseStructure.Diagrams)
                {
                    // Calculates the overall TypeDistance for the current candidate Node in "diagram"
                    var overallTypeDistance = TypeDistance.MinDistance;

                    var errorValue = 0;
                    var hasDisconnectedOptionalTerminal = false;

                    Node currentNodeBeingProcessed = null;
                    HashSet<Node> nodesWithErrors = null;

                    bool terminalsMatch = true;

                    foreach (var originalTerminal in originalConnectedInputs)
                    {
                        // An original input without a tunnel gives the diagram int.MaxValue errors
                        // and ends its scoring.
                        var tunnel = caseWrapperHelper.GetCaseTunnelForTargetNodeTerminal(originalTerminal);
                        if (tunnel == null)
                        {
                            errorValue = int.MaxValue;
                            break;
                        }

                        var innerTerminal = tunnel.GetInnerTerminal(diagram.Index);
                        if (innerTerminal.IsConnected)
                        {
                            // Steps from the tunnel's inner terminal to the node wired to it, then
                            // to the terminal fed by that node's first output. The parent of that
                            // terminal is taken as the candidate being scored.
                            var connectedTerminal = innerTerminal.ConnectedTerminal.ParentNode.OutputTerminals.First().ConnectedTerminal;
                            currentNodeBeingProcessed = connectedTerminal.ParentNode;

                            // Errors on the candidate are counted once per diagram. Scoring of the
                            // diagram stops only when a compile target message has pushed the
                            // count to int.MaxValue.
                            if (HandleNodeErrors(currentNodeBeingProcessed, ref nodesWithErrors, ref errorValue))
                                break;

                            // connectedType is the type at the far end of the wire into the
                            // candidate's input, and terminalType is the type of that input
                            // itself.
                            var connectedType = connectedTerminal.ConnectedTerminal.DataType;
                            var terminalType = connectedTerminal.DataType;

                            // The checks for the connection being void or coerced are redundant due
                            // to the compiler notifying the user with an error, but they help the 
                            // disambiguation decision more obvious and conservative.
                            if (connectedType.IsVoid() ||
                                connectedTerminal.GetDfirMessages().Any(message => message.Severity == MessageSeverity.Error &&
                                                                                   message.TransformCategory ==
                                                                                   BuiltInMessageCategory
                                                                                       .WireBreaking))
                            {
                                // A void source, or a wire-breaking error on the input, adds one
                                // error for this input.
                                errorValue++;
                            }

                            if (!connectedType.IsVoid())
                            {
                                // Type distances are added up over all non-void inputs. Example:
                                // distances 0 and 2 give a total of 2, which beats a rival's total
                                // of 3 when the earlier rules tie.
                                overallTypeDistance += new TypeDistance(targetInfo, connectedType, terminalType);
                            }
                        }
                        else
                        {
                            // A diagram with any original input left unwired inside it is not
                            // scored at all and cannot win.
                            terminalsMatch = false;
                            break;
                        }
                    }

                    if (terminalsMatch)
                    {
                        var hasEpheremalOutputs = false;
                        if (currentNodeBeingProcessed != null)
                        {
                            // Records whether the candidate has any ephemeral output, and whether
                            // any dynamic or optional input of it is left unwired.
                            hasEpheremalOutputs = currentNodeBeingProcessed.OutputTerminals.Any(t => t.DataType.IsEphemeral());
                            foreach (var winnerTerminal in currentNodeBeingProcessed.InputTerminals)
                            {
                                if ((winnerTerminal.Usage == TerminalUsage.Dynamic ||
                                     winnerTerminal.Usage == TerminalUsage.Optional) &&
                                    !winnerTerminal.IsConnected)
                                {
                                    hasDisconnectedOptionalTerminal = true;
                                    break; // ok to break since there's nothing more we want to check
                                }
                            }
                        }

                        // The overload info's Name is the tie-break key. It is empty when the info
                        // is null, as it is for an original placed at index 0 without info.
                        var winnerCandidateOverloadKey = overloads[diagram.Index].OverloadInstanceInfo?.Name ?? string.Empty;

                        // The rules are checked in order until one decides: fewer errors wins;
                        // then ephemeral outputs beat none; then the smaller total type distance
                        // wins; then, only with zero errors, no disconnected optional inputs beats
                        // some; then an empty key loses; then the ordinally smaller key wins.
                        bool? result = null;

                        if (errorValue < winnerErrorValue)
                        {
                            result = true;
                        }
                        else if (errorValue > winnerErrorValue)
                        {
                            result = false;
                        }

                        if (result == null)
                        {
                            if (hasEpheremalOutputs && !winnerIsEphemeral)
                            {
                                result = true;
                            }
                            else if (!hasEpheremalOutputs && winnerIsEphemeral)
                            {
                                result = false;
                            }
                        }

                        if (result == null)
                        {
                            if (overallTypeDistance < winnerTypeDistance)
                            {
                                result = true;
                            }
                            else if (overallTypeDistance > winnerTypeDistance)
                            {
                                result = false;
                            }
                        }

                        if (result == null && errorValue == 0)
                        {
                            if (!hasDisconnectedOptionalTerminal && winnerHasDisconnectedOptionalTerminal)
                            {
                                result = true;
                            }
                            else if (hasDisconnectedOptionalTerminal && !winnerHasDisconnectedOptionalTerminal)
                            {
                                result = false;
                            }
                        }

                        // A candidate without a key never wins a tie, so it can only win by an
                        // earlier rule.
                        if (result == null && string.IsNullOrEmpty(winnerCandidateOverloadKey))
                        {
                            result = false;
                        }

                        if (result == null) // Break ties using preference key
                        {
                            // The key is compared only when the current winner is not index 0.
                            // With the original winning, a full tie leaves result null and the
                            // original stays. Example: winner key "B", candidate key "A" gives a
                            // negative comparison, so the candidate wins.
                            if (winnerValue != 0)
                            {
                                var comparison = string.Compare(winnerCandidateOverloadKey, overloadPreferenceKey, StringComparison.Ordinal);
                                if (comparison < 0)
                                {
                                    result = true;
                                }
                                else if (comparison > 0)
                                {
                                    result = false;
                                }
                            }

                            // If the terminal infos don't match up with the current candidate, don't allow the candidate to claim preference
                            if (overloads[winnerValue].Node.InputTerminals.Zip(overloads[diagram.Index].Node.InputTerminals).All(terminals => terminals.Key.DataType.Equals(terminals.Value.DataType)))
                            {
                                var attriToken = overloads[diagram.Index].Node.DfirRoot.
                                    GetOrCreateNamedAttributeToken<OverloadInfosAndConflictPreferenceKey>(
                                        OverloadingConflictsTransform.TokenName);

                                var overloadInfosAndConflictPreferenceKey =
                                    overloads[winnerValue].Node.
                                        GetAttribute(attriToken);

                                if (overloads[diagram.Index].OverloadInstanceInfo != null)
                                {
                                    if (overloads[winnerValue].OverloadInstanceInfo != null)
                                    {
                                        // The first conflict creates the attribute on the winner,
                                        // with a preference key string and the list [candidate,
                                        // winner]. Later conflicts append the candidate to the
                                        // existing list.
                                        if (overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos == null || overloadInfosAndConflictPreferenceKey.OverloadInstanceInfos.IsEmpty())
                                        {
                                            var infoList = new List<IOverloadInstanceInfo>()
                                            {
                                                overloads[diagram.Index].OverloadInstanceInfo,
                                                overloads[winnerValue].OverloadInstanceInfo
                                            };


                                            overloadInfosAndConflictPreferenceKey =
                                                new OverloadInfosAndConflictPreferenceKey(
                                                    CreatePreferenceKeyForOverloadInstance(
                                                        overloads[winnerValue].Node,
                                                        overloadGroup,
                                                        overloads[winnerValue].SourceModelNode.GetTargetScopeForOverload()),
                                                                                          infoList);

                                            overloads[winnerValue].Node.SetAttribute(
                                                                                     attriToken,
                                                                                     overloadInfosAndConflictPreferenceKey);
                                        }
                                        else
                                        {
                                            overloadInfosAndConflictPreferenceKey.
                                                        OverloadInstanceInfos.
                                                        Add(overloads[diagram.Index].OverloadInstanceInfo);
                                            overloads[winnerValue].Node.SetAttribute(
                                                                                     attriToken,
                                                                                     overloadInfosAndConflictPreferenceKey);
                                        }

                                        // Every other listed overload gets the same attribute
                                        // object, so all conflicting nodes carry one shared list
                                        // and key.
                                        foreach (var overloadInstanceInfo in overloadInfosAndConflictPreferenceKey
                                            .OverloadInstanceInfos)
                                        {
                                            if (!overloadInstanceInfo.Equals(overloads[winnerValue].OverloadInstanceInfo))
                                            {
                                                var index = overloads.FindIndex(info => overloadInstanceInfo.Equals(info.OverloadInstanceInfo));
                                                overloads[index].Node.SetAttribute(attriToken, overloadInfosAndConflictPreferenceKey);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The winner's index and scores are replaced only when a rule decided for
                        // the candidate.
                        if (result != null && (bool)result)
                        {
                            winnerValue = diagram.Index;
                            winnerTypeDistance = overallTypeDistance;
                            winnerErrorValue = errorValue;
                            winnerIsEphemeral = hasEpheremalOutputs;
                            winnerHasDisconnectedOptionalTerminal = hasDisconnectedOptionalTerminal;
                            overloadPreferenceKey = winnerCandidateOverloadKey;
                        }
                    }
                }
            }

            // The phantom analysis below runs on the winner, even when the scoring above was
            // skipped.
            var bestFit = overloads[winnerValue].Node;

            // Map old phantom names to the new phantom names, use value type of struct to make an easier key that can account for type info.
            var inputTerminalsOfBestFit = new HashSet<Terminal>(bestFit.InputTerminals);
            var inputTerminalNamesOfBestFit = new HashSet<string>(inputTerminalsOfBestFit.Select(term => term.Name));
            terminalNamesToPhantomInfo = new Dictionary<string, PhantomTerminalInfo>();
            hasExistingPhantomTerminals = false;

            // This mapper pairs terminals with the winner's terminals by name or side index.
            var terminalMapper = caseWrapperHelper.ProduceNameOrSideIndexMatchTerminalMapper(bestFit);
            if (SupportsPhantomTerminals(overloads[winnerValue].OverloadInstanceInfo))
            {
                // If there are phantom terminals then we will need to recreate the node to fit the new changes
                hasExistingPhantomTerminals = overloads[winnerValue].SourceModelNode.InputTerminals.Any(t => t.Usage == ModelTerminalUsage.Dynamic);

                // This analysis preserves existing types of phantom terminals.
                var phantomTerminalNamesDisallowed = new HashSet<string>();

                // Every other candidate with a model node is checked. If its inputs include all of
                // the winner's inputs with equal types, its extra inputs are offered as phantom
                // terminals.
                for (var i = 0; i < overloads.Count; ++i)
                {
                    var sourceNode = overloads[i].SourceModelNode;
                    var candidateNode = overloads[i].Node;

                    if (candidateNode != bestFit && sourceNode != null)
                    {
                        var isCandidateForWinningNode = true;
                        var winnerMatches = 0;
                        foreach (var nodeInputTerminal in candidateNode.InputTerminals)
                        {
                            if (inputTerminalNamesOfBestFit.Contains(nodeInputTerminal.Name))
                            {
                                if (nodeInputTerminal.DataType.Equals(terminalMapper(nodeInputTerminal).DataType))
                                {
                                    ++winnerMatches;
                                }
                                else
                                {
                                    isCandidateForWinningNode = false;
                                    break;
                                }
                            }
                        }

                        // Every winner input needs a same-typed counterpart. Example: winner
                        // inputs {a, b} and candidate inputs {a, b, c} with equal types for a and
                        // b make c a phantom candidate.
                        isCandidateForWinningNode = isCandidateForWinningNode && winnerMatches == inputTerminalsOfBestFit.Count;

                        if (isCandidateForWinningNode)
                        {
                            AnalyzeExtraTerminals(candidateNode, sourceNode, inputTerminalNamesOfBestFit, terminalNamesToPhantomInfo, phantomTerminalNamesDisallowed);
                        }
                    }
                }
            }
            
            return winnerValue;
        }

        private IEnumerable<Terminal> GetOriginalConnectedInputs(IEnumerable<NodeAndOverloadInstanceInfo> overloads)
        {
            // The first entry is always the original node, so these are the original's wired
            // inputs.
            return overloads.First().Node.ConnectedInputs;
        }

        /// <summary>
        /// Adds to numberOfErrors the error messages of a node that has at least one error,
        /// skipping cycle errors and a node already counted. Any compile target message sets the
        /// count to int.MaxValue, and only then does this return true.
        /// </summary>
        private static bool HandleNodeErrors(Node parentNode, ref HashSet<Node> nodesWithErrors, ref int numberOfErrors)
        {
            if (!parentNode.GetDfirMessages().Any(message => message.Severity == MessageSeverity.Error))
                return false;

            if (nodesWithErrors == null)
                nodesWithErrors = new HashSet<Node>();

            if (nodesWithErrors.Contains(parentNode))
                return false;

            nodesWithErrors.Add(parentNode);

            foreach (var message in parentNode.GetDfirMessages())
            {
                if (message.TransformCategory == BuiltInMessageCategory.CompileTarget)
                {
                    numberOfErrors = int.MaxValue;
                    break;
                }

                if (message.Severity == MessageSeverity.Error && message.TransformCategory != SemanticAnalysisMessageCategories.Cycle)
                {
                    numberOfErrors++;
                }
            }

            return numberOfErrors == int.MaxValue;
        }

        /// <summary>
        /// Builds the string "scope_group_type1_type2_..._PreferredOverload" from the string forms
        /// of the target scope, the group and the data type of each input, in terminal order.
        /// </summary>
        private static string CreatePreferenceKeyForOverloadInstance(Dfir.Node node, string overloadGroup,
            ITargetScopeService targetScope)
        {
            var preferenceKey = new StringBuilder();
            preferenceKey.Append(targetScope);
            preferenceKey.Append("_");
            preferenceKey.Append(overloadGroup);
            preferenceKey.Append("_");

            foreach (var inputTerminal in node.InputTerminals)
            {
                preferenceKey.Append(inputTerminal.DataType);
                preferenceKey.Append("_");
            }
            
            preferenceKey.Append("PreferredOverload");

            return preferenceKey.ToString();
        }

        /// <summary>
        /// Holds the model terminal to clone as a phantom terminal, the model node it belongs to,
        /// and the data type used to compare the same name across candidates.
        /// </summary>
        private struct PhantomTerminalInfo
        {
            public NodeTerminal TerminalToCopy { get; set; }
            public ModelNode NodeToCopyFrom { get; set; }
            public ValriTor DataType { get; set; }
        }
        
        /// <summary>
        /// Collects inputs missing from the winner as phantom candidates. A name seen again with
        /// the same type keeps its first entry. A name seen with a different type is removed and is
        /// never added again, whatever later candidates hold.
        /// </summary>
        private void AnalyzeExtraTerminals(Dfir.Node node,
                                           ModelNode sourceModelNode,
                                           HashSet<string> winnerInputTerminalNames,
                                           Dictionary<string, PhantomTerminalInfo> terminalNamesToPhantomInfo,
                                           HashSet<string> phantomTerminalNamesDisallowed)
        {
            foreach(var nodeInputTerminal in node.InputTerminals)
            {
                // Map old phantom names to the new phantom names, don't map names we wish to disallow type promotion for
                if (!winnerInputTerminalNames.Contains(nodeInputTerminal.Name) && !phantomTerminalNamesDisallowed.Contains(nodeInputTerminal.Name))
                {
                    // Let's create a tuple of phantom terminal datatype and matching source model node name
                    // in order to create an exact phantom terminal clone
                    if (terminalNamesToPhantomInfo.TryGetValue(nodeInputTerminal.Name, out var info))
                    {
                        var phantomDataType = info.DataType;

                        if (!phantomDataType.Equals(nodeInputTerminal.DataType))
                        {
                            // Two different types, disallow type distances, remove mapping and add to black list
                            terminalNamesToPhantomInfo.Remove(nodeInputTerminal.Name);
                            phantomTerminalNamesDisallowed.Add(nodeInputTerminal.Name);
                        }
                    }
                    else
                    {
                        terminalNamesToPhantomInfo[nodeInputTerminal.Name] = new PhantomTerminalInfo()
                                                                             {
                                                                                 DataType = nodeInputTerminal.DataType,
                                                                                 TerminalToCopy = sourceModelNode.NodeTerminals.First(term => term.TerminalIdentifier == nodeInputTerminal.Name && term.Direction == Direction.Input),
                                                                                 NodeToCopyFrom = sourceModelNode
                                                                             };
                    }
                }
            }
        }
        
        private readonly VIDfirBuilder _builder;
        /// <summary>
        /// Remembers, per DFIR node, whether overloads exist, so a node known to have none returns
        /// at once.
        /// </summary>
        private readonly NodeHasOverloadsCache _nodeHasOverloadsCache = new NodeHasOverloadsCache();
        /// <summary>
        /// Holds candidate nodes only during type propagation of their case structure, and blocks
        /// disambiguation of those nodes meanwhile.
        /// </summary>
        private readonly HashSet<Dfir.Node> _overloadedDfirNodesCurrentlyBeingDisambiguated = new HashSet<Dfir.Node>();
        /// <summary>
        /// Overload infos keyed by target scope and group name. This class never removes an entry.
        /// </summary>
        private Dictionary<Tuple<ITargetScope, string>, HashSet<IOverloadInstanceInfo>> _overloadGroupToInfoCache;
        private readonly ICompositionHost _compositionHost;
    }
}
