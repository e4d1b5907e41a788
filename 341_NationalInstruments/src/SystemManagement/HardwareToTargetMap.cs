using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the mapping from a diagram element to target.
    /// </summary>
    public class HardwareToTargetMap
    {
        /// <summary>
        /// Gets the top level <see cref="HardwareToTargetMapping"/> hosts.
        /// </summary>
        public IReadOnlyCollection<HardwareToTargetMapping> TopLevelHardware => _topLevelHardware;

        /// <summary>
        /// Gets all hardware in the hierarchy.
        /// </summary>
        public IEnumerable<HardwareToTargetMapping> AllHardware => AllHardwareEnumerator();

        /// <summary>
        /// Depth-first, pre-order walk over the mapping tree. Children are pushed in reverse so the
        /// first child is popped first, giving the same order as a recursive walk. The stack is
        /// built lazily, so each enumeration reflects the current contents of the top-level list.
        /// </summary>
        private IEnumerable<HardwareToTargetMapping> AllHardwareEnumerator()
        {
            var stack = new Stack<HardwareToTargetMapping>();
            stack.PushRange(TopLevelHardware);

            while (stack.Count != 0)
            {
                var next = stack.Pop();
                yield return next;
                // Reversing here keeps siblings in declaration order, so for children A, B, C the
                // yield order is A, B, C.
                stack.PushRange(next.Children.Reverse());
            }
        }

        /// <summary>
        /// Maps diagram hardware to the content of the specified target envoy.
        /// </summary>
        /// <param name="targetEnvoy">Target envoy.</param>
        /// <exception cref="System.InvalidOperationException">Thrown if this map already has been populated.</exception>
        public virtual void MapHardware(Envoy targetEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(targetEnvoy, "targetEnvoy");

            var target = GetTargetContent(targetEnvoy);
            MapHardware(target);
        }

        /// <summary>
        /// A non-dev target's associated content is returned as is. A dev target is resolved
        /// through the local discovery tree instead and may come back null.
        /// </summary>
        private ISystemModelContent GetTargetContent(Envoy targetEnvoy)
        {
            var target = targetEnvoy.GetAssociatedContent();
            if (!IsDevSystem(target))
            {
                // Not a dev target, definitely return it.
                return target;
            }

            // Dev target can't return its content without initialized resources, so search the local system for it.
            var localTarget = GetLocalLiveSystem(targetEnvoy);
            // Null when no localhost system controller has a target subprocess. The public
            // overload then returns without mapping anything.
            return localTarget;
        }

        private static bool IsDevSystem(ISystemModelContent target)
        {
            // A target counts as a dev system when none of its ancestors is a system controller.
            // An empty ancestor list therefore also counts as dev.
            return !target.AncestorContent.Where(DiscoveryUtilities.IsSystemController).Any();
        }

        private ISystemModelContent GetLocalLiveSystem(Envoy targetEnvoy)
        {
            // Only system controllers that belong to "localhost" are considered. The first target
            // of the first matching controller wins.
            return GetLocalLiveRootTree(targetEnvoy)
                .DescendantProcesses.Where(DiscoveryUtilities.IsSystemController)
                .Where(x => DiscoveryUtilities.IsContentInSystem(x, "localhost"))
                .SelectMany(GetSystemControllerTargets)
                .FirstOrDefault();
        }

        private static IEnumerable<ISystemModelContent> GetSystemControllerTargets(IProcess systemController)
        {
            return systemController.Subprocesses.OfKind<TargetKind>();
        }

        /// <summary>
        /// Gets root tree for local system.
        /// </summary>
        /// <param name="targetEnvoy">Target envoy to get system handle of local system for.</param>
        /// <returns>Root tree for local system.</returns>
        protected virtual ITree GetLocalLiveRootTree(Envoy targetEnvoy)
        {
            return targetEnvoy.Host.GetSharedExportedValue<IDiscoveryCatalog>().RootTree;
        }

        /// <summary>
        /// Maps diagram hardware to the content of the specified target.
        /// </summary>
        /// <param name="target">Target content to match hardware to.</param>
        /// <exception cref="System.InvalidOperationException">Thrown if this map already has been populated.</exception>
        public virtual void MapHardware(ISystemModelContent target)
        {
            MapHardware<object>(target, initialRecursionContext: null, addMappingHandler: null);
        }

        /// <summary>
        /// Maps diagram hardware to the content of the specified target and calls a
        /// <see cref="AddMappingHandler{T}"/> for each mapped item.
        /// </summary>
        /// <typeparam name="T">Type of state to pass into mapping handler delegate.</typeparam>
        /// <param name="target">Target content to match hardware to.</param>
        /// <param name="initialRecursionContext">Context to pass into <paramref name="addMappingHandler"/>.</param>
        /// <param name="addMappingHandler"> Casting mappings to desired sub-type. </param>
        protected void MapHardware<T>(ISystemModelContent target, T initialRecursionContext, AddMappingHandler<T> addMappingHandler)
        {
            // A map can be populated only once. A second call would append duplicate top-level
            // entries, so it throws instead.
            if (_topLevelHardware.Any())
            {
                throw new InvalidOperationException("You should call MapHardware only once.");
            }

            // A null target is checked after the already-populated guard, so a null call leaves
            // the map empty and can be followed by a real call.
            if (target == null)
            {
                return;
            }

            var hardwareGraph = BuildGraph(target);

            // Create groupings of hardware based on unique diagram identifier.
            var hardwareGroupingAlgorithm =
                new HardwareGroupingAlgorithm<ISystemModelContent>(x => SelectDescendantTargetAsKey(x, target));
            // Nodes whose key selector returns null land in the keyless groups. Nodes keyed by a
            // target land in the keyed groups under that target.
            var groupingResult = hardwareGroupingAlgorithm.Group(hardwareGraph);

            // Filter out hardware with no identifier and match to currently targeted system.
            var hardwareWithoutSpecificTarget = groupingResult.KeylessGroups.SelectMany(g => g).ToList();

            // The connected group is handled first, because AdjustNodesInSameSystem moves nodes
            // out of the keyless list. Those moved nodes must not be added again as unconnected
            // below.
            if (groupingResult.KeyedGroups.TryGetValue(target, out var connectedHardware))
            {
                var connectedFromIdentifier = connectedHardware.ToList();
                AdjustNodesInSameSystem(connectedFromIdentifier, hardwareWithoutSpecificTarget);
                var processes = connectedFromIdentifier.SelectMany(GetRelevantDescendantProcesses);
                // Ambiguities are computed only among hardware connected to this target.
                // Duplicates across other targets or unconnected hardware do not mark anything
                // ambiguous.
                var connectedAmbiguities = DetermineAmbiguities(processes);
                AddResultsForNodes(
                    connectedFromIdentifier,
                    p => AdjustStateForAmbiguity(p, connectedAmbiguities, HardwareToTargetConnectionType.ConnectedToSpecifiedTarget),
                    addMappingHandler,
                    initialRecursionContext);
            }

            // Whatever is left in the keyless list after the same-system adjustment is reported as
            // unconnected.
            AddResultsForNodes(hardwareWithoutSpecificTarget, p => HardwareToTargetConnectionType.Unconnected, addMappingHandler, initialRecursionContext);

            // Every keyed group other than the chosen target is reported as connected to another
            // target, in dictionary enumeration order.
            var otherDiscoveredHardware = groupingResult
                .KeyedGroups
                .Where(x => x.Key != target)
                .SelectMany(x => x.Value);

            AddResultsForNodes(otherDiscoveredHardware, p => HardwareToTargetConnectionType.ConnectedToOtherTarget, addMappingHandler, initialRecursionContext);
        }

        /// <summary>
        /// Adjust the nodes so items in the same system id are kept together.
        /// This is useful if an item chooses to ignore an identifier if it matches hardware in the same system.
        /// </summary>
        private void AdjustNodesInSameSystem(
            IList<IGraphMatchingNode<ISystemModelContent>> connectedNodes,
            IList<IGraphMatchingNode<ISystemModelContent>> unconnectedNodes)
        {
            // First() is valid here because a keyed group exists only when at least one node
            // mapped to the key. An empty system id skips the move entirely.
            var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(connectedNodes.First().Content);
            if (!string.IsNullOrEmpty(systemId))
            {
                // The loop iterates backwards so RemoveAt(i) does not shift indexes that are still
                // to be visited.
                for (var i = unconnectedNodes.Count - 1; i >= 0; i--)
                {
                    var node = unconnectedNodes[i];
                    var content = node.Content.FindMatchingDiscoveryContent();
                    if (DiscoveryUtilities.IsContentInSystem(content, systemId))
                    {
                        // Move the unconnected node to the connected node group
                        connectedNodes.Add(node);
                        unconnectedNodes.RemoveAt(i);
                    }
                }
            }
        }

        private IReadOnlyList<IGraphMatchingNode<ISystemModelContent>> BuildGraph(ISystemModelContent target)
        {
            // Hardware is collected from the root processes of the nearest ancestor tree, not only
            // those under the target. This lets hardware for other targets and unconnected
            // hardware be classified too.
            var exceptions = target.AncestorContent.OfType<ITree>().FirstOrDefault();
            Log.AssertIsNotNull(2657947875, exceptions, "The target must have a tree as an ancestor.");

            var hardwareItems = exceptions.RootProcesses().Where(IsRelevantHardware);

            var graphBuilder = new HardwareGraphBuilder();

            var hardwareGraph = graphBuilder.Build(hardwareItems);
            return hardwareGraph;
        }

        /// <summary>
        /// Determines if this process is relevant for the graph building.
        /// </summary>
        /// <param name="content">
        /// The content to check.
        /// </param>
        /// <returns>
        /// True if the <paramref name="content"/> is relevant; otherwise, false.
        /// </returns>
        protected virtual bool IsRelevantHardware(ISystemModelContent content)
        {
            // Hidden hardware is excluded both from the graph and from the mapping results. Its
            // relevant subprocesses are still visited during recursion.
            return content.IsKind<HardwareKind>() && !content.CheckValueIsTrue(Symbols.Hidden);
        }

        /// <summary>
        /// Selects a descendant target for a node's content.
        /// Prefers a target that matches the reference target if one exists.
        /// Otherwise falls back to the first discovered descendant target or the original content if no target exists.
        /// </summary>
        /// <remarks>
        /// Using a system controller will choose between a system controller target, generic target, or real time target hosts.
        /// </remarks>
        /// <param name="nodeContent">The node content to search.</param>
        /// <param name="referenceTarget">The target being matched.</param>
        /// <returns>The system controller host, generic target host, or real time target host.</returns>
        private static ISystemModelContent SelectDescendantTargetAsKey(ISystemModelContent nodeContent, ISystemModelContent referenceTarget)
        {
            var systemController = nodeContent.SelfAndDescendantContent
                .OfType<IProcess>()
                .OfKind<HardwareKind>()
                .FirstOrDefault(DiscoveryUtilities.IsSystemController);

            return SelectReferenceTargetOrFirstTargetOrDefault(systemController, referenceTarget);
        }

        /// <summary>
        /// The order of preference is the reference target, then the controller's first target,
        /// then the controller itself. A null controller gives a null key, which makes the node
        /// keyless.
        /// </summary>
        private static ISystemModelContent SelectReferenceTargetOrFirstTargetOrDefault(IProcess systemController, ISystemModelContent referenceTarget)
        {
            if (systemController == null)
            {
                return null;
            }

            ISystemModelContent firstTarget = null;
            foreach (var target in GetSystemControllerTargets(systemController))
            {
                if (target == referenceTarget)
                {
                    return target;
                }

                firstTarget ??= target;
            }

            return firstTarget ?? (ISystemModelContent)systemController;
        }

        private IEnumerable<IProcess> GetRelevantDescendantProcesses(
            IGraphMatchingNode<ISystemModelContent> node)
        {
            var childPropertyDescriptors = node.Content.SelfAndDescendantContent
                .OfType<IProcess>()
                .Where(IsRelevantHardware);
            return childPropertyDescriptors;
        }

        /// <summary>
        /// Maps each "catalogName::alias" identifier to whether it occurs more than once. The first
        /// occurrence stores false and any later one stores true, so for A, A, B the result is
        /// A→true and B→false. Processes whose alias is read-only are left out.
        /// </summary>
        private IReadOnlyDictionary<string, bool> DetermineAmbiguities(IEnumerable<IProcess> processes)
        {
            var tempMap = new Dictionary<string, bool>();
            foreach (var process in processes.Where(p => !DiscoveryUtilities.IsHardwareAliasReadOnly(p)))
            {
                var uniqueId = GetHardwareConfigurationItemUniqueIdentifier(process);

                // The left side is indexed only after ContainsKey is evaluated, so a repeat flips
                // the flag to true rather than throwing.
                tempMap[uniqueId] = tempMap.ContainsKey(uniqueId);
            }

            return tempMap;
        }

        private string GetHardwareConfigurationItemUniqueIdentifier(ISystemModelContent content)
        {
            var kindUniqueName = content.GetCatalogItemName();
            var alias = content.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
            // A null alias still yields the identifier "name::". All alias-less items of one kind
            // therefore share an identifier and can be flagged ambiguous together.
            return $"{kindUniqueName}::{alias}";
        }

        private void AddResultsForNodes<T>(
            IEnumerable<IGraphMatchingNode<ISystemModelContent>> nodes,
            Func<ISystemModelContent, HardwareToTargetConnectionType> stateSelector,
            AddMappingHandler<T> addMappingHandler,
            T initialRecursionContext)
        {
            foreach (var node in nodes)
            {
                // Only top-level nodes get a path to the target. Nested mappings are created with
                // an empty path.
                var path = string.Join("/", GetAllUpstreamPathSegments(node));
                AddResultForProcessIfRelevantRecursive(node.Content, path, stateSelector, null, _topLevelHardware, addMappingHandler, initialRecursionContext);
            }
        }

        /// <summary>
        /// Non-relevant processes add no mapping. Their subprocesses attach to the nearest relevant
        /// ancestor's children, or to the top-level list when there is none. Non-process content
        /// stops the descent.
        /// </summary>
        private void AddResultForProcessIfRelevantRecursive<T>(
            ISystemModelContent content,
            string pathToTarget,
            Func<ISystemModelContent, HardwareToTargetConnectionType> connectionTypeSelector,
            HardwareToTargetMapping parent,
            IList<HardwareToTargetMapping> dependencyItems,
            AddMappingHandler<T> addMappingHandler,
            T recursionContext)
        {
            if (!(content is IProcess process))
            {
                return;
            }

            var updatedDependencyItems = dependencyItems;
            if (IsRelevantHardware(content))
            {
                var connectionState = connectionTypeSelector(content);

                var children = new List<HardwareToTargetMapping>();
                var dependency = new HardwareToTargetMapping(process, connectionState, parent, children, pathToTarget);
                dependencyItems.Add(dependency);

                if (addMappingHandler != null)
                {
                    // The handler's returned context flows only down this branch. Siblings receive
                    // the context that was passed in to their parent.
                    recursionContext = addMappingHandler(dependency, recursionContext);
                }

                parent = dependency;
                updatedDependencyItems = children;
            }

            foreach (var subProcess in process.Subprocesses)
            {
                AddResultForProcessIfRelevantRecursive(
                    subProcess,
                    string.Empty,
                    connectionTypeSelector,
                    parent,
                    updatedDependencyItems,
                    addMappingHandler,
                    recursionContext);
            }
        }

        /// <summary>
        /// Follows the first edge whose upstream node is not yet visited, from this node toward the
        /// target, yielding one segment per edge. The visited set stops cycles from looping
        /// forever.
        /// </summary>
        private IEnumerable<string> GetAllUpstreamPathSegments(IGraphMatchingNode<ISystemModelContent> node)
        {
            var visited = new HashSet<ISystemModelContent>();

            IGraphMatchingNode<ISystemModelContent> next;
            for (var current = node; current != null; current = next)
            {
                visited.Add(current.Content);

                var edge = current.Edges.FirstOrDefault(e => !visited.Contains(e.UpstreamNode.Content));
                if (edge != null)
                {
                    yield return HardwareGraphBuilder.GetProcessPathForEdge(edge);
                }

                next = edge?.UpstreamNode;
            }
        }
        
        private HardwareToTargetConnectionType AdjustStateForAmbiguity(
            ISystemModelContent content,
            IReadOnlyDictionary<string, bool> identifierAmbiguities,
            HardwareToTargetConnectionType preferredState)
        {
            var uniqueIdentifier = GetHardwareConfigurationItemUniqueIdentifier(content);

            // Identifiers missing from the map leave ambiguous false, so read-only-alias items
            // keep the preferred state.
            identifierAmbiguities.TryGetValue(uniqueIdentifier, out var ambiguous);

            if (!ambiguous)
            {
                return preferredState;
            }

            return HardwareToTargetConnectionType.Ambiguous;
        }

        /// <summary>
        /// Map hardware results with additional metadata.
        /// </summary>
        /// <typeparam name="T">Type of metadata.</typeparam>
        /// <param name="mapping">Mapping being written.</param>
        /// <param name="recursionContext">Recursion context.</param>
        protected delegate T AddMappingHandler<T>(HardwareToTargetMapping mapping, T recursionContext);

        /// <summary>
        /// This list is the state that MapHardware checks to enforce its single-call rule.
        /// </summary>
        private readonly List<HardwareToTargetMapping> _topLevelHardware = new List<HardwareToTargetMapping>();
    }
}
