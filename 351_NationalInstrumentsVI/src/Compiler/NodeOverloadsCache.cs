/*
 * Caches a background task for each pair of target scope and overload group name; the task gathers
 * the overload instances a node can switch among. GetOverloadSet resolves the node's target scope,
 * and GetOverloadSetFromCache then returns the stored task or starts a new one through the
 * scheduled activity manager. That task runs LoadOverloadSetAsync, which combines built-in node
 * types from Overloading with method-call targets found for the node. All cache access goes
 * through one lock. Clear calls Overloading.Clear and empties the cache, so later requests start
 * new loads. GetAllOverloadInstancesAsync separately builds a map from each group name to its
 * built-in and user-defined instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    [Export]
    internal sealed class NodeOverloadsCache
    {
        /// <summary>
        /// Guards the cache dictionary and the building of built-in instance lists;
        /// GetValidBuiltInOverloadInstances takes the same lock.
        /// </summary>
        private readonly object _lock = new object();
        private readonly ICompositionHost _host;
        /// <summary>
        /// The key's scope is null for requests made without a node, so those requests share one
        /// built-in-only entry per group name.
        /// </summary>
        private readonly Dictionary<(ITargetScope targetScope, string group), OverloadInstanceInfoTaskWithPriority> _overloadGroupToInfoCache;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        [ImportingConstructor]
        internal NodeOverloadsCache(ICompositionHost host)
        {
            _host = host;
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            _overloadGroupToInfoCache = new Dictionary<(ITargetScope, string), OverloadInstanceInfoTaskWithPriority>();
        }

        /// <summary>
        /// Clears the overload instance cache.
        /// </summary>
        internal void Clear()
        {
            // Overloading's state is cleared before the cache is emptied, so a load started after
            // this call begins from the cleared state.
            Overloading.Clear(_host);
            lock (_lock)
            {
                _overloadGroupToInfoCache.Clear();
            }
        }

        /// <summary>
        /// Gets the overload set for the requested overload group.
        /// </summary>
        /// <param name="overloadGroupName">The name of the overload group to get instances for.</param>
        /// <param name="modelNodeToUseForFindingOverloads">The model node to use for the lookup.</param>
        /// <param name="cancellationToken">Token to observe for compiler cancellation requests</param>
        /// <returns>Packaged task with priority, or null if it could not be created.  Result is the overload set for the node or overload group.  May be null if the overload set is not present.</returns>
        internal OverloadInstanceInfoTaskWithPriority GetOverloadSet(string overloadGroupName, Node modelNodeToUseForFindingOverloads, CompileCancellationToken cancellationToken)
        {
            // The token may be null; the call throws only for a non-null, cancelled token.
            cancellationToken.ThrowIfCanceledAndNotNull();

            // A null or empty group name yields null, and nothing is cached for it.
            if (string.IsNullOrEmpty(overloadGroupName))
            {
                return null;
            }

            ITargetScope targetScope = null;
            if (modelNodeToUseForFindingOverloads != null)
            {
                var targetScopeService = VIOverloadCallerHelper.GetTargetScopeForOverload(modelNodeToUseForFindingOverloads);
                // A node that has no target scope service gets null, and no task is created or
                // cached for it.
                if (targetScopeService == null)
                {
                    return null;
                }
                targetScope = targetScopeService.TargetScope;
            }

            return GetOverloadSetFromCache(targetScope, modelNodeToUseForFindingOverloads, overloadGroupName);
        }

        private OverloadInstanceInfoTaskWithPriority GetOverloadSetFromCache(ITargetScope targetScope, Node modelNodeToUseForFindingOverloads, string overloadGroupName)
        {
            OverloadInstanceInfoTaskWithPriority priorityTask;
            var cacheKey = (targetScope, group: overloadGroupName);
            lock (_lock)
            {
                // TryGetValue leaves priorityTask null on a miss, which sends control to task
                // creation.
                _overloadGroupToInfoCache.TryGetValue(cacheKey, out priorityTask);
                if (priorityTask == null)
                {
                    // The task is created and stored inside the lock, so two concurrent callers
                    // with the same key receive the same task. A stored task is handed back as it
                    // is until Clear runs, whatever state it has reached.
                    priorityTask = CreateOverloadInstanceInfoTask(modelNodeToUseForFindingOverloads, overloadGroupName);
                    _overloadGroupToInfoCache[cacheKey] = priorityTask;
                }

                return priorityTask;
            }
        }

        private OverloadInstanceInfoTaskWithPriority CreateOverloadInstanceInfoTask(Node modelNodeToUseForFindingOverloads, string overloadGroupName)
        {
            // The activity runs at normal priority under a name that includes the group, and it
            // passes its own cancellation token to the loader.
            var task = _scheduledActivityManager.RunBackgroundActivityAsync(AsyncTaskPriority.Normal, $"Loading overload group: {overloadGroupName}",
               ct => LoadOverloadSetAsync(modelNodeToUseForFindingOverloads, overloadGroupName, ct));
            return new OverloadInstanceInfoTaskWithPriority(overloadGroupName, task);
        }

        private async Task<HashSet<IOverloadInstanceInfo>> LoadOverloadSetAsync(Node modelNodeToUseForFindingOverloads, string overloadGroupName, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            OverloadInstanceInfoContainer getAllOverloadInstancesForNode;
            if (modelNodeToUseForFindingOverloads != null)
            {
                getAllOverloadInstancesForNode = await GetValidOverloadInstancesAsync(modelNodeToUseForFindingOverloads, overloadGroupName, OverloadInstanceTypes.All);
            }
            else
            {
                // Without a node, only built-in types are gathered, and with no current type no
                // instance is marked current.
                getAllOverloadInstancesForNode = GetValidBuiltInOverloadInstances(overloadGroupName, null);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Putting the instances into a HashSet drops any duplicates under
            // IOverloadInstanceInfo equality.
            return new HashSet<IOverloadInstanceInfo>(getAllOverloadInstancesForNode.OverloadInstanceInfos);
        }

        private OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(string overloadGroup, Type currentNodeType)
        {
            var instanceList = new List<IOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstance = null;
            // Overloading supplies node instances for the group; each one's runtime type becomes
            // the key of a built-in instance.
            var nodeTypes = Overloading.GetNodeOverloadInstances(_host, overloadGroup);
            lock (_lock)
            {
                foreach (var nodeType in nodeTypes)
                {
                    var info = new BuiltInOverloadInstanceInfo(nodeType.GetType(), _host, nodeType);
                    // The instance whose type matches the requesting node's type becomes the
                    // container's current instance.
                    if (currentNodeType == nodeType.GetType())
                    {
                        currentInstance = info;
                    }
                    instanceList.Add(info);
                }
            }

            return new OverloadInstanceInfoContainer(overloadGroup, instanceList, currentInstance);
        }

        internal async Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(Node node, string overloadGroupName, OverloadInstanceTypes types)
        {
            var overloadInstances = new OverloadInstanceInfoContainer(overloadGroupName, null, null);
            // Built-in instances are added only when the BuiltIn flag is set both in the node's
            // ValidOverloadInstanceTypes and in the requested types.
            if ((node.ValidOverloadInstanceTypes & types & OverloadInstanceTypes.BuiltIn) == OverloadInstanceTypes.BuiltIn)
            {
                overloadInstances.Merge(GetValidBuiltInOverloadInstances(node, overloadGroupName));
            }

            if ((node.ValidOverloadInstanceTypes & types & OverloadInstanceTypes.MethodCallTarget) == OverloadInstanceTypes.MethodCallTarget)
            {
                // The built-ins are copied into a fresh container, which is merged into the
                // method-call result. That result then replaces overloadInstances.
                var overloadsForCallers = new OverloadInstanceInfoContainer(overloadGroupName, null, null);
                overloadsForCallers.Merge(overloadInstances);
                overloadInstances = await MergeValidMethodCallTargetOverloadInstancesAsync(node, overloadGroupName, overloadsForCallers);
            }

            return overloadInstances;
        }

        internal async Task<Dictionary<string, List<IOverloadInstanceInfo>>> GetAllOverloadInstancesAsync(Node currentNode)
        {
            var overloadGroupToInstancesMap = new Dictionary<string, List<IOverloadInstanceInfo>>();

            // Add built-in overloads
            foreach (var node in _host.GetExports<Node, IOverloadGroupMetadataView>())
            {
                // Each exported Node becomes a built-in instance filed under its own
                // NodeOverloadGroup; exports whose group is null are skipped by the helper.
                var instanceInfo = new BuiltInOverloadInstanceInfo(node.Value.GetType(), _host, node.Value);
                AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, node.Value.NodeOverloadGroup, instanceInfo);
            }

            // Add user-defined overloads
            var methodCallType = typeof(MocCommonMethodCall);
            var methodCallNode = currentNode as MethodCall;
            if (methodCallNode != null)
            {
                // User-defined instances take the concrete type of a MethodCall node; for any
                // other node they take MocCommonMethodCall.
                methodCallType = methodCallNode.GetType();
            }

            Dictionary<string, List<Envoy>> allEnvoys;
            if (methodCallNode != null)
            {
                // For a MethodCall, the envoys come from the project of its parent scope; the
                // dictionary keys serve as group names below.
                allEnvoys = await methodCallNode.ParentScope.GetProject().GetAllEnvoysWithKindAsync(EnvoyIndexesUserSettingExtension.OverloadKind);
            }
            else
            {
                // For a non-MethodCall node without a target scope no envoys are looked up.
                var scopeServiceForEnvoys = VIOverloadCallerHelper.GetTargetScopeForOverload(currentNode);
                allEnvoys = scopeServiceForEnvoys == null ? null : await scopeServiceForEnvoys.Envoy.Project.GetAllEnvoysWithKindAsync(EnvoyIndexesUserSettingExtension.OverloadKind);
            }
            // This is the same lookup as for the envoys above. A non-MethodCall node without a
            // target scope therefore leaves allEnvoys null, and this branch is skipped for it.
            var targetScopeService = VIOverloadCallerHelper.GetTargetScopeForOverload(currentNode);
            if (targetScopeService != null)
            {
                foreach (var allEnvoy in allEnvoys)
                {
                    foreach (var envoy in allEnvoy.Value)
                    {
                        // Each user-defined instance is identified by the envoy's relative
                        // dependency name within the caller's target scope.
                        var instanceInfo = new MethodCallTargetOverloadInstanceInfo(methodCallType, _host, targetScopeService.TargetScope, envoy.MakeRelativeDependencyName());
                        AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, allEnvoy.Key, instanceInfo);
                    }
                }
            }

            return overloadGroupToInstancesMap;
        }

        private static void AddInstanceToOverloadGroupToInstancesMap(Dictionary<string, List<IOverloadInstanceInfo>> map, string overloadGroup, IOverloadInstanceInfo instance)
        {
            // A null group has no map key, so the instance is dropped instead of throwing on the
            // dictionary key.
            if (overloadGroup == null)
            {
                return;
            }

            List<IOverloadInstanceInfo> entryList;
            if (!map.TryGetValue(overloadGroup, out entryList))
            {
                entryList = new List<IOverloadInstanceInfo>();
                map[overloadGroup] = entryList;
            }

            entryList.Add(instance);
        }

        private OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(Node node, string nodeOverloadGroupName)
        {
            var currentNodeType = node.GetType();
            return GetValidBuiltInOverloadInstances(nodeOverloadGroupName, currentNodeType);
        }

        private async Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(Node node, string nodeOverloadGroup, OverloadInstanceInfoContainer overloadsToMerge)
        {
            var defaultTargetScopeForCreation = VIOverloadCallerHelper.GetTargetScopeForOverload(node);
            var methodCall = node as MethodCall;
            if (methodCall == null && defaultTargetScopeForCreation == null)
            {
                // The node must be a MethodCall or have a target scope; the target scope supplies
                // the scope for the instances created below.
                throw new InvalidOperationException($"Target scope service for caller of node must not be null (Node: {node})");
            }

            var validMethodCallTargetOverloadInstances = await Overloading.GetMethodCallTargetOverloadInstancesAsync(node, nodeOverloadGroup, defaultTargetScopeForCreation);
            var validTargets = new HashSet<Tuple<Envoy, QualifiedName>>();
            foreach (var targetEnvoys in validMethodCallTargetOverloadInstances)
            {
                // The relative dependency name is read under the envoy's model read lock. The
                // HashSet of tuples keeps each envoy and name pair once.
                using (targetEnvoys.AcquireModelReadLock())
                {
                    validTargets.Add(Tuple.Create(targetEnvoys, targetEnvoys.MakeRelativeDependencyName()));
                }
            }

            // A non-MethodCall node has no target of its own, so QualifiedName.Empty stands in for
            // the current target when matching.
            var currentTarget = methodCall?.Target ?? QualifiedName.Empty;
            var type = methodCall?.GetType() ?? typeof(MocCommonMethodCall);
            return await MergeValidMethodCallTargetOverloadInstancesAsync(validTargets, overloadsToMerge, nodeOverloadGroup, type, currentTarget, defaultTargetScopeForCreation);
        }

        private Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(IEnumerable<Tuple<Envoy, QualifiedName>> validTargets, OverloadInstanceInfoContainer overloadsToMerge, string overloadGroup, Type type, QualifiedName currentTarget, ITargetScopeService defaultTargetScopeForCreation)
        {
            var instances = CreateMethodCallTargetOverloadInstances(validTargets, overloadGroup, type, currentTarget, defaultTargetScopeForCreation);
            instances.Merge(overloadsToMerge);
            // The work is synchronous; Task.FromResult only wraps the container for the async
            // caller.
            return Task.FromResult(instances);
        }

        private OverloadInstanceInfoContainer CreateMethodCallTargetOverloadInstances(IEnumerable<Tuple<Envoy, QualifiedName>> validTargets, string overloadGroup, Type type, QualifiedName currentTarget, ITargetScopeService defaultTargetScopeForCreation)
        {
            var userOverloadInstances = new List<MethodCallTargetOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstance = null;

            // A null, empty or whitespace group name selects only the current target. For example,
            // with targets A and B and current target B, only B is included, while a named group
            // includes both A and B.
            var isAllOverloadsGroup = string.IsNullOrWhiteSpace(overloadGroup);

            foreach (var validTargetRelativeName in validTargets)
            {
                var relativeName = validTargetRelativeName.Item2;
                var include = false;

                if (isAllOverloadsGroup)
                {
                    include = currentTarget == relativeName;
                }
                else
                {
                    include = true;
                }

                if (include)
                {
                    var instanceInfo = new MethodCallTargetOverloadInstanceInfo(type, _host, defaultTargetScopeForCreation.TargetScope, relativeName);
                    userOverloadInstances.Add(instanceInfo);
                    // The matching target becomes the current instance; if several pairs share the
                    // name, the last one wins.
                    if (currentTarget == relativeName)
                    {
                        currentInstance = instanceInfo;
                    }
                }
            }

            return new OverloadInstanceInfoContainer(overloadGroup, userOverloadInstances, currentInstance);
        }

        /// <summary>
        /// Pairs the group name with the loading task, whose result is the deduplicated set of
        /// instances.
        /// </summary>
        internal class OverloadInstanceInfoTaskWithPriority
        {
            public string OverloadGroupName { get; }

            public Task<HashSet<IOverloadInstanceInfo>> Task { get; }

            internal OverloadInstanceInfoTaskWithPriority(string overloadGroupName, Task<HashSet<IOverloadInstanceInfo>> task)
            {
                OverloadGroupName = overloadGroupName;
                Task = task;
            }
        }
    }
}
