using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Discovery;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using OverloadGroupToOverloadInstancesMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NationalInstruments.SourceModel.IOverloadInstanceInfo>>;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Extension methods to support VIs calling overloaded APIs
    /// </summary>
    public static class VIOverloadCallerHelper
    {
        /// <summary>
        /// Retrieves all valid overload instances for a given node.
        /// </summary>
        /// <param name="node">The node to get the overload instances for.</param>
        /// <param name="types">The types of overload instances to retrieve.</param>
        /// <returns></returns>
        public static async Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(this Node node, OverloadInstanceTypes types)
        {
            // The container starts empty with only the node's group, so when neither flag below
            // matches, the caller gets an empty container rather than null.
            var instances = new OverloadInstanceInfoContainer(node.NodeOverloadGroup, null, null);

            // Built-in instances are gathered only when both the node and the caller allow them; a
            // flag set on only one side is ignored.
            if ((node.ValidOverloadInstanceTypes & types & OverloadInstanceTypes.BuiltIn) == OverloadInstanceTypes.BuiltIn)
            {
                instances.Merge(GetValidBuiltInOverloadInstances(node));
            }

            if ((node.ValidOverloadInstanceTypes & types & OverloadInstanceTypes.CallerTargetSpecific) == OverloadInstanceTypes.CallerTargetSpecific)
            {
                // Built-in results are copied into a fresh container before the method-call pass,
                // which builds a new container from the targets and merges this copy into it, so
                // the returned container is never the one filled above.
                var calleeLocalPreferredInstances = new OverloadInstanceInfoContainer(node.NodeOverloadGroup, null, null);
                calleeLocalPreferredInstances.Merge(instances);
                instances = await MergeValidMethodCallTargetOverloadInstancesAsync(node, calleeLocalPreferredInstances);
            }

            return instances;
        }

        /// <summary>
        /// Gets the target scope to use when searching for overload instances.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The target scope</returns>
        /// <remarks>This method does not return the calling method Target Scope (mitarget) when the node is a methodcall because that contains
        /// both the methodcalls caller and callee. In the overload resolver, we want the callee only to use to associate an overload node
        /// with the correct TSBevents (using the events namespace relationship).</remarks>
        public static ITargetScopeService GetTargetScopeForOverload(this Node node)
        {
            ITargetScopeService overloadTargetScope = null;
            // A node with no real element services, or one not yet reflected through an envoy, has
            // no scope to search, and callers must handle the null.
            if (node.ElementServices is NullRecruiterManager || node.ElementServices.ReferencingEnvoy == null)
            {
                return null;
            }

            var nodeMethodCall = node as MethodCall;
            // A user method call keeps its own overload scope, which holds only the callee; a
            // built-in function falls through to the envoy-owned scope like any other node.
            if (nodeMethodCall != null && nodeMethodCall.IsBuiltInFunction == false)
            {
                overloadTargetScope = nodeMethodCall.TargetScopeForOverload;
            }
            else
            {
                // We will use the target scope that owns the envoy that is first reflected up to.
                // Histoorically we were using "TargetScopeContext.ReferencedByScope.ParentTargetScope" as the scope to search for overloads.
                // There could be potential cycles where the TargetScope A is referenced by TargetScope B and TargetScope A is referenced by TargetScope C,
                // and A might be the same than C.
                // So the TargetScopeContext.ReferencedByScope can return a valid value, but it is incorrect because the referenced scope is the scope that references.
                overloadTargetScope = node.ElementServices.ReferencingEnvoy.GetSelfOwningTargetScope();
            }

            return overloadTargetScope;
        }

        /// <summary>
        /// Get all the bindings of all overloads with the passed in overload group.
        /// And wrap them in OverloadInstanceInfoContainer.
        /// </summary>
        /// <param name="host">An optional scoping host</param>
        /// <param name="overloadGroup">The overload group to find all overloads for.</param>
        /// <param name="currentNodeType">Type of currently selected Node. Made explicit so tests can call this without a Node.</param>
        /// <returns>An OverloadInstanceInfoContainer.</returns>
        public static OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(ICompositionHost host, string overloadGroup, Type currentNodeType)
        {
            var instanceInfo = new List<IOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstanceInfo = null;
            // Every node in the group becomes an instance, even when host is null, which the tests
            // rely on when they call this without a node.
            var nodesInOverloadGroup = Node.CreateNodesInOverloadGroup(host, overloadGroup);

            foreach (var node in nodesInOverloadGroup)
            {
                var instance = new BuiltInOverloadInstanceInfo(node.GetType(), host, node);
                // The type comparison is exact, so a node deriving from the current type is listed
                // but not marked current; if none matches, the current instance stays null.
                if (currentNodeType == node.GetType())
                {
                    currentInstanceInfo = instance;
                }

                instanceInfo.Add(instance);
            }

            return new OverloadInstanceInfoContainer(overloadGroup, instanceInfo, currentInstanceInfo);
        }

        private static OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(this Node node)
        {
            // The read lock spans only the reads of host, group and type, plus the lookup that
            // uses them.
            using (node.AcquireModelReadLock())
            {
                var host = node.Host;
                var overloadGroup = node.NodeOverloadGroup;
                var currentNodeType = node.GetType();
                return GetValidBuiltInOverloadInstances(host, overloadGroup, currentNodeType);
            }
        }

        /// <summary>
        /// Asynchronously retrieves all overload instances and groups them by their overload groups.
        /// </summary>
        /// <param name="currentNode">The current node.</param>
        /// <param name="host">An optional scoping host</param>
        /// <returns>The tasked overloadInstances grouped by their overload groups.</returns>
        public static async Task<OverloadGroupToOverloadInstancesMap> GetAllOverloadInstancesAsync(this Node currentNode, ICompositionHost host)
        {
            OverloadGroupToOverloadInstancesMap overloadGroupToInstancesMap = new OverloadGroupToOverloadInstancesMap();

            #region Process built-in overload instances

            // Add built-in overload instances as BuiltInOverloadInstanceInfo.  The
            // current assumptions are that there is no built-in instance that uses a customized overload
            // attribute, and the built-in instances do not have overload groups that were not filtered
            // by the native class of the current source model element.
            foreach (var lazyNode in host.GetExports<Node, IOverloadGroupMetadataView>())
            {
                var commonInstance = new BuiltInOverloadInstanceInfo(lazyNode.Value.GetType(), host, lazyNode.Value);
                AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, lazyNode.Value.NodeOverloadGroup, commonInstance);
            }
            #endregion Process built-in overload instances

            #region Process not built-in overload instances (MethodCallTargetOverloadInstanceInfo)

            // Non-method-call nodes and built-in functions produce common method call instances;
            // only a user method call keeps its own type.
            Type methodCallType = typeof(MocCommonMethodCall);
            var nodeMethodCall = currentNode as MethodCall;
            if (nodeMethodCall != null && nodeMethodCall.IsBuiltInFunction == false)
            {
                methodCallType = nodeMethodCall.GetType();
            }
            else
            {
                // Cleared so a built-in function takes the same scope-based project lookup as any
                // other node below.
                nodeMethodCall = null;
            }

            // allOverloads is a mapping from the overload groups to the set of all targets with an overload having
            // the overload attribute for that overload group.
            var targetScopeForCreate = GetTargetScopeForOverload(currentNode);
            var allOverloads = nodeMethodCall != null ?
                               await (nodeMethodCall.ParentScope.GetProject()).GetAllEnvoysWithKindAsync(EnvoyIndexesUserSettingExtension.OverloadKind) :
                               targetScopeForCreate == null ? null :
                               await (targetScopeForCreate.Envoy.Project).GetAllEnvoysWithKindAsync(EnvoyIndexesUserSettingExtension.OverloadKind);

            // Add overload instances that are from MethodCallTargetOverloadInstanceInfo
            // Without a scope to create in, project overloads are skipped and only built-in
            // instances are returned.
            if (targetScopeForCreate != null)
            {
                foreach (var overloadGroupToEnvoys in allOverloads)
                {
                    // Pre process envoys to check which are under the current context
                    // For each envoy key/value, there is one overload group, and all overload instances for that overload group
                    foreach (var overloadEnvoy in overloadGroupToEnvoys.Value)
                    {
                        var overloadInstance = new MethodCallTargetOverloadInstanceInfo(
                            methodCallType,
                            host,
                            targetScopeForCreate.TargetScope,
                            targetScopeForCreate.TargetScope,
                            overloadEnvoy.MakeRelativeDependencyName());

                        AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, overloadGroupToEnvoys.Key, overloadInstance);
                    }
                }
            }

            #endregion Process not built-in overload instances (MethodCallTargetOverloadInstanceInfo)

            return overloadGroupToInstancesMap;
        }

        private static void AddInstanceToOverloadGroupToInstancesMap(OverloadGroupToOverloadInstancesMap map, string overloadGroup, IOverloadInstanceInfo instance)
        {
            // Entries with no group are dropped rather than keyed by null, which a dictionary
            // would reject.
            if (overloadGroup == null)
            {
                return;
            }

            List<IOverloadInstanceInfo> instanceList;
            if (!map.TryGetValue(overloadGroup, out instanceList))
            {
                instanceList = new List<IOverloadInstanceInfo>();
                map[overloadGroup] = instanceList;
            }

            instanceList.Add(instance);
        }

        /// <summary>
        /// Overloads have a nomenclature.  A method call calling target overload instances determines its overload group.
        /// Given the VI DIR and the overload group, retrieve all VIs with that overload attribute
        /// where that VI is in the scope of the method call target which Overloads is determined by the overload group.
        /// </summary>
        /// <param name="node">Source model element that is available from discovery that can be used to retrieve
        /// the VI Element.</param>
        /// <param name="overloadsToMerge">all instances to merge the result with</param>
        /// <returns>OverloadInstanceInfoContainer for the node</returns>
        private static async Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(this Node node, OverloadInstanceInfoContainer overloadsToMerge)
        {
            HashSet<Tuple<Envoy, QualifiedName>> possibleOverloadTargets = new HashSet<Tuple<Envoy, QualifiedName>>();
            QualifiedName currentTarget = QualifiedName.Empty;

            var methodCall = node as MethodCall;
            string nodeOverloadGroup;
            ICompositionHost host;
            // Group and host are read under the lock once, so the awaits below never run while the
            // model lock is held.
            using (node.AcquireModelReadLock())
            {
                nodeOverloadGroup = node.NodeOverloadGroup;
                host = node.Host;
            }

            Type type;
            ITargetScopeService defaultTargetScopeForCreation;
            // This code path determines the overloads that are valid based on the scoped environment.
            // If the calling node is a method call, then the available overloads will be those that are under the event targets associated
            // with the node.  The last node will be chosen  if the target is also not an event target.
            // If the calling node is not a method call, then the available overloads will be those that are in the call chain because in a
            // method this could be either an event target or a call chain target.
            if (methodCall != null && methodCall.IsBuiltInFunction == false)
            {
                type = methodCall.GetType();
                defaultTargetScopeForCreation = GetTargetScopeForOverload(methodCall);

                var enumerableEnvoys = await (methodCall.ParentScope.GetProject()).GetEnvoysWithKindAndKeyAsync(
                    EnvoyIndexesUserSettingExtension.OverloadKind,
                    nodeOverloadGroup,
                    new EnvoyIndexesUserSettingOptions { OwningScope = defaultTargetScopeForCreation });

                foreach (var enumerableEnvoy in enumerableEnvoys)
                {
                    if (methodCall.IsValidOverloadTarget(enumerableEnvoy))
                    {
                        using (enumerableEnvoy.AcquireModelReadLock())
                        {
                            possibleOverloadTargets.Add(
                                new Tuple<Envoy, QualifiedName>(
                                    enumerableEnvoy,
                                    enumerableEnvoy.MakeRelativeDependencyName()));
                        }
                    }
                }

                // Recorded so the matching instance can be flagged as the current selection later.
                currentTarget = methodCall.Target;
            }
            else
            {
                // Make Common Moc node also work
                defaultTargetScopeForCreation = GetTargetScopeForOverload(node);
                if (defaultTargetScopeForCreation != null)
                {
                    type = typeof(MocCommonMethodCall);

                    var enumerableEnvoys = await ((defaultTargetScopeForCreation.TargetScope).GetProject()).GetEnvoysWithKindAndKeyAsync(
                        EnvoyIndexesUserSettingExtension.OverloadKind,
                        nodeOverloadGroup);

                    foreach (var enumerableEnvoy in enumerableEnvoys)
                    {
                        if (MocCommonMethodCall.OverloadHasValidTarget(enumerableEnvoy, defaultTargetScopeForCreation))
                        {
                            using (enumerableEnvoy.AcquireModelReadLock())
                            {
                                possibleOverloadTargets.Add(
                                    new Tuple<Envoy, QualifiedName>(
                                        enumerableEnvoy,
                                        enumerableEnvoy.MakeRelativeDependencyName()));
                            }
                        }
                    }
                }
                else
                {
                    // A node that is neither a user method call nor has an owning scope cannot
                    // host overloads, so this fails loudly instead of returning an empty set.
                    throw new InvalidOperationException("no target scope service for caller of node?" + node);
                }
            }

            return await MergeValidMethodCallTargetOverloadInstancesAsync(possibleOverloadTargets, overloadsToMerge, nodeOverloadGroup, type, host, currentTarget, defaultTargetScopeForCreation);
        }

        private static Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(
            IEnumerable<Tuple<Envoy, QualifiedName>> validTargets,
            OverloadInstanceInfoContainer overloadsToMerge,
            string overloadGroup,
            Type type,
            ICompositionHost host,
            QualifiedName currentTarget,
            ITargetScopeService defaultTargetScopeForCreation)
        {
            var instances = CreateMethodCallTargetOverloadInstances(validTargets, overloadGroup, type, host, currentTarget, defaultTargetScopeForCreation);
            // Target instances come first and the earlier built-in results are merged in after
            // them.
            instances.Merge(overloadsToMerge);

            return Task.FromResult(instances);
        }

        private static OverloadInstanceInfoContainer CreateMethodCallTargetOverloadInstances(
            IEnumerable<Tuple<Envoy, QualifiedName>> validTargets,
            string overloadGroup,
            Type type,
            ICompositionHost host,
            QualifiedName currentTarget,
            ITargetScopeService defaultTargetScopeForCreation)
        {
            var overloadInfo = new List<MethodCallTargetOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstanceInfo = null;
            // An empty or blank group means no group filtering, so only the target the node
            // already calls is accepted.
            var nameSpaceOnly = string.IsNullOrWhiteSpace(overloadGroup);

            foreach (var methodTuple in validTargets)
            {
                var envoy = methodTuple.Item1;
                var relativeDependencyName = methodTuple.Item2;
                bool isMatch = false;

                if (nameSpaceOnly)
                {
                    // This is a hack. We are flushing out a lot of issues quickly so this functionality
                    // is being butchered by a naive algorithm. Create a Node overload will not work. We really should have a
                    // dedicated instance for this so we do not need to do this weirdness.
                    isMatch = currentTarget == relativeDependencyName;
                }
                else
                {
                    isMatch = true;
                }

                if (isMatch)
                {
                    bool isUnderNullTarget;
                    using (envoy.AcquireModelReadLock())
                    {
                        // Only the null-target check needs the lock; the owning-scope lookup runs
                        // outside it.
                        isUnderNullTarget = envoy.IsUnderNullTarget();
                    }
                    var targetScope = envoy.GetSelfOwningTargetScope().TargetScope;
                    // Overloads under a null target have no scope of their own to create in, so
                    // the caller's scope is used, while the envoy's own scope is still recorded as
                    // the second argument.
                    var instanceTargetScope = isUnderNullTarget ? defaultTargetScopeForCreation.TargetScope : targetScope;

                    var instance = new MethodCallTargetOverloadInstanceInfo(type, host, instanceTargetScope, targetScope, relativeDependencyName);
                    overloadInfo.Add(instance);
                    // If several targets share the same relative name, the last one seen becomes
                    // current.
                    if (currentTarget == relativeDependencyName)
                    {
                        currentInstanceInfo = instance;
                    }
                }
            }

            return new OverloadInstanceInfoContainer(overloadGroup, overloadInfo, currentInstanceInfo);
        }
    }
}
