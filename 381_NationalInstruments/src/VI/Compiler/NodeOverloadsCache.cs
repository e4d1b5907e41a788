using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using DfirNode = NationalInstruments.Dfir.Node;
using IOverloadGroup = NationalInstruments.Dfir.IOverloadGroup;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Contains precomputed collection of overload groups to their creation delegates, for use in finding valid overloads of a given node at runtime.
    /// </summary>
    [Export]
    internal sealed class NodeOverloadsCache
    {
        /// <summary>
        /// Shared completed task returned whenever no overloads apply, so those paths allocate
        /// nothing and callers must expect a null set rather than an empty one.
        /// </summary>
        private static readonly Task<HashSet<IOverloadInstanceInfo>> _nullOverloadInfoResult = Task.FromResult((HashSet<IOverloadInstanceInfo>)null);

        private readonly ICompositionHost _host;
        private readonly ElementCreateInfo _elementCreateInfo;
        private readonly ParsedElementFactory _elementFactory;

        private readonly object _lock = new object();

        // modified within the _lock only
        private readonly Dictionary<string, List<Func<Node>>> _overloadGroupNodeFactoriesDictionary;
        private readonly Dictionary<Tuple<ITargetScope, string>, HashSet<IOverloadInstanceInfo>> _overloadGroupToInfoCache = new Dictionary<Tuple<ITargetScope, string>, HashSet<IOverloadInstanceInfo>>();

        [ImportingConstructor]
        internal NodeOverloadsCache(ICompositionHost host)
        {
            _host = host;
            _elementFactory = host.GetSharedExportedValue<ParsedElementFactory>();
            _elementCreateInfo = new ElementCreateInfo(host);
            _overloadGroupNodeFactoriesDictionary = new Dictionary<string, List<Func<Node>>>();
            // note: _overloadGroupToInfoCache is initialized empty by default, and can be lazily populated
            lock (_lock)
            {
                InitializeOverloadGroupNodeFactories(_host.GetExports<Node, IOverloadGroupMetadataView>());
            }
        }

        /// <summary>
        /// Assumes that the caller has already locked _lock, so that the created factories may safely operate on and set the inner _overloadGroupNodeFactoriesDictionary values.
        /// </summary>
        /// <param name="allOverloadingNodes"> All of the nodes that implement IOverloadingNode, which are the ones that we'll consider necessary for initializing our dictionary of unique overload groups.</param>
        private void InitializeOverloadGroupNodeFactories(IEnumerable<Lazy<Node, IOverloadGroupMetadataView>> allOverloadingNodes)
        {
            foreach (Lazy<Node, IOverloadGroupMetadataView> n in allOverloadingNodes)
            {
                string overloadGroup = n.Metadata.OverloadGroup;
                // LazyNodes because of delay-loading reasons (deadlock and excessive memory)
                var injectedNodeFactory = CreateLazyNodeFactoryFunc(n);
                AddNodeFactoryToOverloadGroup(overloadGroup, injectedNodeFactory);
            }
        }

        private Func<Node> CreateLazyNodeFactoryFunc(Lazy<Node> lazyNode)
        {
            // The lazy defers both loading the exported node and looking up its factory method
            // until the first call, so building the cache resolves no node types.
            var lazyElementFactoryMethod = new Lazy<Func<IElementCreateInfo, Element>>(() =>
                {
                    return CreateCheckedNodeFactoryFunc(_elementFactory, lazyNode);
                });
            // Each call creates a new node through the parsed element factory; the exported node
            // itself is only read for its element name and never handed out.
            return () => lazyElementFactoryMethod.Value(_elementCreateInfo) as Node;
        }

        /// <summary>
        /// Throws when the node has no element name or the factory has no method for it, so a
        /// misregistered built-in fails on first use of its group, not at startup.
        /// </summary>
        private static Func<IElementCreateInfo, Element> CreateCheckedNodeFactoryFunc(ParsedElementFactory factory, Lazy<Node> lazyNode)
        {
            var xmlElementName = lazyNode.Value.XmlElementName;
            if (xmlElementName != null)
            {
                var node = factory.GetFactoryMethod(lazyNode.Value.XmlElementName);
                if (node != null)
                {
                    return node;
                }
            }
            throw new InvalidOperationException($@"NodeOverloadsCache attempted to use a builtin Node of type {lazyNode.Value.GetType()}, in OverloadGroup {lazyNode.Value.NodeOverloadGroup}, but was unable to retrieve the factory method for the node's XmlElementName {xmlElementName?.ToString() ?? "(null)"}");
        }

        private void AddNodeFactoryToOverloadGroup(string overloadGroupName, Func<Node> nodeFactory)
        {
            List<Func<Node>> overloadsInGroup;
            // Groups are created on first use, so a group holds one factory per exported node in
            // export order, and duplicates are kept as separate entries.
            if (!_overloadGroupNodeFactoriesDictionary.TryGetValue(overloadGroupName, out overloadsInGroup))
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                overloadsInGroup = new List<Func<Node>>();
                _overloadGroupNodeFactoriesDictionary[overloadGroupName] = overloadsInGroup;
            }
            overloadsInGroup.Add(nodeFactory);
        }

        /// <summary>
        /// Should be called within the _lock, and so this isn't threadsafe by itself
        /// </summary>
        /// <param name="overloadGroupName"></param>
        /// <returns></returns>
        private IEnumerable<Node> CreateNodesInOverloadGroup(string overloadGroupName)
        {
            List<Func<Node>> nodeFactories;
            // Null or empty names and unknown groups give an empty sequence, never null.
            if (string.IsNullOrEmpty(overloadGroupName) || !_overloadGroupNodeFactoriesDictionary.TryGetValue(overloadGroupName, out nodeFactories))
            {
                return Enumerable.Empty<Node>();
            }
            // The select is lazy, so nodes are created only while the caller enumerates; it must
            // be enumerated inside the lock, as the built-in path does.
            return nodeFactories.Select(nodeFunc => nodeFunc());
        }

        /// <summary>
        /// Rebuilds both maps from current exports; the exports are fetched first so the lock is
        /// held only for the quick swap.
        /// </summary>
        internal void Clear()
        {
            // put this outside the lock block, since potentially loading modules can be slow
            IEnumerable<Lazy<Node, IOverloadGroupMetadataView>> allOverloadingNodes = _host.GetExports<Node, IOverloadGroupMetadataView>();
            lock (_lock)
            {
                // The factory map is rebuilt before the info cache is emptied, both under one
                // lock, so no reader sees new infos mixed with old factories.
                _overloadGroupNodeFactoriesDictionary.Clear();
                InitializeOverloadGroupNodeFactories(allOverloadingNodes);
                _overloadGroupToInfoCache.Clear();
            }
        }

        /// <summary>
        /// Using the concrete overload cache, get possible validary ivalid instances for this modelnode and originalnode pair
        /// </summary>
        /// <param name="modelNode">The model node that the originalNode is derived from, which can be a different element, such as an envoy method call which represents an HSP or global.</param>
        /// <param name="modelNodeToUseForFindingOverloads">Frequently it's the same as modelNode, by we also use this method to pass an overriden variable which we'd like to use to findOverloads in place of the modelnode.  This is usually the same as the first parameter, except in special cases.</param>
        /// <param name="originalNode">The source node of the original node, which has the concrete overload group and overload strategy on it</param>
        /// <param name="cancellationToken">a cancellation token</param>
        /// <returns>A task that will complete, with a result consisting of a tuple containing both the overload information for the index instance (which the Dfir node is currently an instance of), and the valid overloads for that.  The items of the tuple may be null when no overloads could be found.</returns>
        internal Task<Tuple<IOverloadInstanceInfo, List<NodeAndOverloadInstanceInfo>>> GetOverloadInfoAsync(Node modelNode, Node modelNodeToUseForFindingOverloads, DfirNode originalNode, CompileCancellationToken cancellationToken)
        {
            // A null model node switches to the Dfir node's own group, which gives only built-ins
            // and never a current instance.
            return modelNode == null
                ? GetOverloadInfoFromOriginalNodeAsync(originalNode, cancellationToken)
                : GetOverloadInfoFromModelNodeAsync(modelNode, modelNodeToUseForFindingOverloads, originalNode, cancellationToken);
        }

        private async Task<Tuple<IOverloadInstanceInfo, List<NodeAndOverloadInstanceInfo>>> GetOverloadInfoFromModelNodeAsync(Node modelNode, Node modelNodeToUseForFindingOverloads, DfirNode originalNode, CompileCancellationToken cancellationToken)
        {
            IOverloadInstanceInfo currentInstance = null;
            List<NodeAndOverloadInstanceInfo> otherOverloads = null;
            var overloadInstances = await GetOverloadInstancesFromModelNodeAsync(modelNodeToUseForFindingOverloads, originalNode, cancellationToken);
            if (overloadInstances != null)
            {
                otherOverloads = new List<NodeAndOverloadInstanceInfo>();
                foreach (var instance in overloadInstances)
                {
                    // Matching instances become the current one and get no call node; if several
                    // match, the last wins.
                    if (IsMatchingOverloadInstance(modelNode, instance))
                    {
                        currentInstance = instance;
                    }
                    else
                    {
                        // Cancellation is checked before each call node is built, since that await
                        // can be slow.
                        cancellationToken.ThrowIfCanceledAndNotNull();
                        var callNode = await instance.CreateCallToOverloadInstance();
                        otherOverloads.Add(new NodeAndOverloadInstanceInfo(callNode, instance));
                    }
                    cancellationToken.ThrowIfCanceledAndNotNull();
                }
            }
            // Both items stay null when no overloads were found, which differs from an empty list
            // with no match.
            return Tuple.Create(currentInstance, otherOverloads);
        }

        /// <summary>
        /// Compare the overload instance from the environment with the input node.
        /// For a method call target overloadInstance, the overloadInstance and node are consider as match if the target of the overloadInstance matches the node's target.
        /// </summary>
        /// <param name="modelNode">SourceModel node</param>
        /// <param name="instance">overload instance found from the environment</param>
        /// <returns>True if the instance is the same with the node</returns>
        private bool IsMatchingOverloadInstance(Node modelNode, IOverloadInstanceInfo instance)
        {
            var methodCall = modelNode as MethodCall;
            // Call targets match by target name only, and only against a method call; other nodes
            // match by exact runtime type, so a derived type does not match its base.
            if (instance is MethodCallTargetOverloadInstanceInfo overloadInstance && methodCall != null)
            {
                return overloadInstance.TargetName.Equals(methodCall.Target);
            }
            else
            {
                return (methodCall == null || methodCall.IsBuiltInFunction) && instance.Type == modelNode.GetType();
            }
        }

        private Task<HashSet<IOverloadInstanceInfo>> GetOverloadInstancesFromModelNodeAsync(Node modelNodeToUseForFindingOverloads, DfirNode originalNode, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceledAndNotNull();

            if (modelNodeToUseForFindingOverloads == null)
            {
                return _nullOverloadInfoResult;
            }

            // Throws when the model and Dfir groups disagree, before any cache lookup.
            var overloadGroupName = GetValidatedOverloadGroupName(modelNodeToUseForFindingOverloads, originalNode);
            if (string.IsNullOrEmpty(overloadGroupName))
            {
                return _nullOverloadInfoResult;
            }

            // A node with no target scope for overloading yields null, since the cache key needs a
            // scope.
            var targetScopeForOverload = modelNodeToUseForFindingOverloads.GetTargetScopeForOverload();
            if (targetScopeForOverload == null)
            {
                return _nullOverloadInfoResult;
            }

            var targetScope = targetScopeForOverload.TargetScope;
            return GetOverloadInstancesFromCacheAsync(targetScope, modelNodeToUseForFindingOverloads, overloadGroupName, cancellationToken);
        }

        private async Task<HashSet<IOverloadInstanceInfo>> GetOverloadInstancesFromCacheAsync(ITargetScope targetScope, Node modelNodeToUseForFindingOverloads, string overloadGroupName, CompileCancellationToken cancellationToken)
        {
            // The key pairs scope and group, so the same group in different scopes is cached
            // separately; a null scope forms its own key.
            var key = Tuple.Create(targetScope, overloadGroupName);
            HashSet<IOverloadInstanceInfo> overloadInstances;
            lock (_lock)
            {
                _overloadGroupToInfoCache.TryGetValue(key, out overloadInstances);
            }

            // A cached empty set is treated as a miss whenever a group name is present, so an
            // empty result is recomputed on every call rather than sticking; only a null or empty
            // group name can leave an empty entry cached.
            if (overloadInstances == null || (!overloadInstances.Any() && !string.IsNullOrEmpty(overloadGroupName)))
            {
                // don't put cancellationToken.Throw in the lock
                cancellationToken.ThrowIfCanceledAndNotNull();

                // A null model node happens only on the original-node path, which passes a null
                // scope and so yields built-in overloads only, with no current instance since the
                // type is null.
                var overloads = modelNodeToUseForFindingOverloads == null 
                    ? GetValidBuiltInOverloadInstances(overloadGroupName, null) 
                        : await GetValidOverloadInstancesAsync(modelNodeToUseForFindingOverloads, overloadGroupName, OverloadInstanceTypes.BuiltIn | OverloadInstanceTypes.MethodCallTargetOverloadInstance);
                
                // don't put cancellationToken.Throw in the lock
                cancellationToken.ThrowIfCanceledAndNotNull();

                // The lock is taken only to publish the result; the lookup above runs outside it,
                // so two callers can both compute the same key and the later write replaces the
                // earlier set.
                lock (_lock)
                {
                    overloadInstances = new HashSet<IOverloadInstanceInfo>(overloads.OverloadInstanceInfos);
                    _overloadGroupToInfoCache[key] = overloadInstances;
                }
            }
            return overloadInstances;
        }

        private static string GetValidatedOverloadGroupName(Node modelNode, DfirNode originalNode)
        {
            var modelOverloadGroup = modelNode.NodeOverloadGroup;
            ThrowIfMismatchedOverloadGroup(modelNode, originalNode, modelOverloadGroup);
            return modelOverloadGroup;
        }

        private static void ThrowIfMismatchedOverloadGroup(Node modelNode, DfirNode originalNode, string modelOverloadGroup)
        {
            // if either one is null, also make sure the other one is null:
            var dfirNodeWithOverloadGroup = originalNode as IOverloadGroup;
            var modelMethodCall = modelNode as MethodCall;
            // A Dfir node without a group, or with a blank one, requires the model group to be
            // blank too.
            if (string.IsNullOrWhiteSpace(dfirNodeWithOverloadGroup?.OverloadGroup))
            {
                if (!string.IsNullOrWhiteSpace(modelOverloadGroup))
                    throw new InvalidOperationException($@"NodeOverloadsCache encountered a modelNode with an overloadGroup but a dfir node without IOverloadGroup. {modelNode} {originalNode}");
            }
            else
            {
                // Non-built-in method calls may carry a group that differs from the Dfir node, so
                // the equality check applies only to built-ins and non-method-call nodes.
                if (modelMethodCall == null || modelMethodCall.IsBuiltInFunction)
                {
                    if (!string.Equals(dfirNodeWithOverloadGroup.OverloadGroup, modelOverloadGroup))
                        throw new InvalidOperationException($@"NodeOverloadsCache enountered a builtin modelNode whose overload group does not equal the dfir node. " + modelNode.NodeOverloadGroup + " " + dfirNodeWithOverloadGroup.OverloadGroup);
                }
            }
        }

        private async Task<Tuple<IOverloadInstanceInfo, List<NodeAndOverloadInstanceInfo>>> GetOverloadInfoFromOriginalNodeAsync(DfirNode originalNode, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceledAndNotNull();

            // A blank but non-null group still goes on to a lookup and finds no built-ins.
            var overloadGroupName = (originalNode as IOverloadGroup)?.OverloadGroup;
            if (overloadGroupName == null)
            {
                return new Tuple<IOverloadInstanceInfo, List<NodeAndOverloadInstanceInfo>>(null, null);
            }
            var overloadInstances = await GetOverloadInstancesFromCacheAsync(null, null, overloadGroupName, cancellationToken);
            var overloads = new List<NodeAndOverloadInstanceInfo>();
            // Every instance gets a call node here, since no current instance is known on this
            // path.
            foreach (var instance in overloadInstances)
            {
                cancellationToken.ThrowIfCanceledAndNotNull();
                var callNode = await instance.CreateCallToOverloadInstance();
                overloads.Add(new NodeAndOverloadInstanceInfo(callNode, instance));
            }
            return Tuple.Create((IOverloadInstanceInfo)null, overloads);
        }

        private OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(string overloadGroup, Type currentNodeType)
        {
            var list = new List<IOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstance = null;
            lock (_lock)
            {
                foreach (Node n in CreateNodesInOverloadGroup(overloadGroup))
                {
                    var instance = new BuiltInOverloadInstanceInfo(n.GetType(), _host, n);
                    // The current instance is the last created node whose exact type equals the
                    // given type; a null type never matches.
                    if (currentNodeType == n.GetType())
                        currentInstance = instance;
                    list.Add(instance);
                }
            }
            return new OverloadInstanceInfoContainer(overloadGroup, list, currentInstance);
        }

        internal async Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(Node node, string overloadGroupName, OverloadInstanceTypes types)
        {
            var overloads = new OverloadInstanceInfoContainer(overloadGroupName, null, null);
            // A kind is included only when both the node allows it and the caller asked for it.
            if (((node.ValidOverloadInstanceTypes & types) & OverloadInstanceTypes.BuiltIn) == OverloadInstanceTypes.BuiltIn)
            {
                overloads.Merge(GetValidBuiltInOverloadInstances(node, overloadGroupName));
            }
            if (((node.ValidOverloadInstanceTypes & types) & OverloadInstanceTypes.MethodCallTargetOverloadInstance) == OverloadInstanceTypes.MethodCallTargetOverloadInstance)
            {
                // The built-ins are copied into a fresh container so the target results can be
                // merged on top of them.
                var containerWithBuiltIn = new OverloadInstanceInfoContainer(overloadGroupName, null, null);
                containerWithBuiltIn.Merge(overloads);
                overloads = await MergeValidMethodCallTargetOverloadInstancesAsync(node, overloadGroupName, containerWithBuiltIn);
            }
            return overloads;
        }

        internal async Task<Dictionary<string, List<IOverloadInstanceInfo>>> GetAllOverloadInstancesAsync(Node currentNode)
        {
            var overloadGroupToInstancesMap = new Dictionary<string, List<IOverloadInstanceInfo>>();
            // built-ins
            foreach (Lazy<Node, IOverloadGroupMetadataView> n in _host.GetExports<Node, IOverloadGroupMetadataView>())
            {
                var instance = new BuiltInOverloadInstanceInfo(n.Value.GetType(), _host, n.Value);
                AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, n.Value.NodeOverloadGroup, instance);
            }
            // targetscopes and envoys (both are encompassed in targetscopeservice)
            var methodCallType = typeof(MocCommonMethodCall);
            var methodCall = currentNode as MethodCall;
            // Built-in method calls are treated as non-calls, so instances use the default call
            // type and the project comes from the node's target scope.
            if (methodCall != null && !methodCall.IsBuiltInFunction)
            {
                methodCallType = methodCall.GetType();
            }
            else
            {
                methodCall = null;
            }
            // When no method call is kept, the envoys come from the node's target scope, and a
            // node without a scope gets none, leaving the later null check to skip them.
            var allEnvoys = methodCall != null
                ? await methodCall.ParentScope.GetProject().GetAllEnvoysWithKindAsync(
                    EnvoyIndexesUserSettingExtension.OverloadKind)
                : currentNode.GetTargetScopeForOverload() == null
                    ? null
                    : await currentNode.GetTargetScopeForOverload().Envoy.Project.GetAllEnvoysWithKindAsync(
                        EnvoyIndexesUserSettingExtension.OverloadKind);
            // GetTargetScopeOrChangeScopeService(GetAllOverloadInstancesAsync) could be null if the vi is not in Scc Project.
            var targetScopeService = currentNode.GetTargetScopeForOverload();
            if (targetScopeService != null)
            {
                foreach (var overload in allEnvoys)
                {
                    foreach (var envoy in overload.Value)
                    {
                        // Both scopes are the caller's scope here, unlike the per-envoy scopes
                        // used when building instances for a single group.
                        var instance = new MethodCallTargetOverloadInstanceInfo(methodCallType, _host, targetScopeService.TargetScope, targetScopeService.TargetScope, (envoy).MakeRelativeDependencyName());
                        AddInstanceToOverloadGroupToInstancesMap(overloadGroupToInstancesMap, overload.Key, instance);
                    }
                }
            }

            return overloadGroupToInstancesMap;
        }

        private static void AddInstanceToOverloadGroupToInstancesMap(Dictionary<string, List<IOverloadInstanceInfo>> map, string overloadGroup, IOverloadInstanceInfo instance)
        {
            // Instances with no group are dropped, so the map never has a null key.
            if (overloadGroup == null)
            {
                return;
            }

            List<IOverloadInstanceInfo> infos;
            if (!map.TryGetValue(overloadGroup, out infos))
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                infos = new List<IOverloadInstanceInfo>();
                map[overloadGroup] = infos;
            }
            infos.Add(instance);
        }

        private OverloadInstanceInfoContainer GetValidBuiltInOverloadInstances(Node node, string nodeOverloadGroupName)
        {
            var type = node.GetType();
            return GetValidBuiltInOverloadInstances(nodeOverloadGroupName, type);
        }

        private async Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(Node node, string nodeOverloadGroup, OverloadInstanceInfoContainer overloadsToMerge)
        {
            var possibleOverloadTargets = new HashSet<Tuple<Envoy, QualifiedName>>();
            var currentTarget = QualifiedName.Empty;
            var methodCall = node as MethodCall;
            ITargetScopeService defaultTargetScopeForCreation;
            Type type;
            // User method calls search with their own scope as owning scope and filter with the
            // call's own validity rule; the current target is only known on this branch.
            if (methodCall != null && !methodCall.IsBuiltInFunction)
            {
                type = methodCall.GetType();
                defaultTargetScopeForCreation = methodCall.GetTargetScopeForOverload();
                var userSettings = new EnvoyIndexesUserSettingOptions
                {
                    OwningScope = defaultTargetScopeForCreation
                };
                var allEnvoys = await methodCall.ParentScope.GetProject().GetEnvoysWithKindAndKeyAsync(EnvoyIndexesUserSettingExtension.OverloadKind, nodeOverloadGroup, userSettings);
                foreach (var e in allEnvoys)
                {
                    // The relative name is read under the envoy's read lock so the model does not
                    // change while the name is built.
                    if (methodCall.IsValidOverloadTarget(e))
                        using (e.AcquireModelReadLock())
                        {
                            possibleOverloadTargets.Add(new Tuple<Envoy, QualifiedName>(e, e.MakeRelativeDependencyName()));
                        }
                }
                currentTarget = methodCall.Target;
            }
            else
            {
                defaultTargetScopeForCreation = node.GetTargetScopeForOverload();
                if (defaultTargetScopeForCreation != null)
                {
                    type = typeof(MocCommonMethodCall);
                    var allEnvoys = await defaultTargetScopeForCreation.TargetScope.GetProject().GetEnvoysWithKindAndKeyAsync(EnvoyIndexesUserSettingExtension.OverloadKind, nodeOverloadGroup);
                    foreach (var e in allEnvoys)
                    {
                        if (MocCommonMethodCall.OverloadHasValidTarget(e, defaultTargetScopeForCreation))
                            using (e.AcquireModelReadLock())
                            {
                                possibleOverloadTargets.Add(new Tuple<Envoy, QualifiedName>(e, e.MakeRelativeDependencyName()));
                            }
                    }
                }
                else
                {
                    // A non-method-call node must have a target scope to create calls from.
                    throw new InvalidOperationException("no target scope service for caller of node?" + node);
                }
            }
            return await MergeValidMethodCallTargetOverloadInstancesAsync(possibleOverloadTargets, overloadsToMerge, nodeOverloadGroup, type, currentTarget, defaultTargetScopeForCreation);
        }

        private Task<OverloadInstanceInfoContainer> MergeValidMethodCallTargetOverloadInstancesAsync(IEnumerable<Tuple<Envoy, QualifiedName>> validTargets, OverloadInstanceInfoContainer overloadsToMerge, string overloadGroup, Type type, QualifiedName currentTarget, ITargetScopeService defaultTargetScopeForCreation)
        {
            // Should already have called ThrowIfCanceledAndNotNull previously before this point, so don't need to do it again here.
            var overload = CreateMethodCallTargetOverloadInstances(validTargets, overloadGroup, type, currentTarget, defaultTargetScopeForCreation);
            overload.Merge(overloadsToMerge);
            return Task.FromResult(overload);
        }

        // Environment instances consists of potential EnvoyMethodCall instances for the valid target envoys in the environment when the node is an EnvoyMethodCall,
        // or instances for EnvoyPclMethodCall, EnvoyDotNetMethodCall, or EnvoyGlobalOperationCall instances when the node is a SCC method call.
        private OverloadInstanceInfoContainer CreateMethodCallTargetOverloadInstances(IEnumerable<Tuple<Envoy, QualifiedName>> validTargets, string overloadGroup, Type type, QualifiedName currentTarget, ITargetScopeService defaultTargetScopeForCreation)
        {
            var environmentCallInstances = new List<MethodCallTargetOverloadInstanceInfo>();
            IOverloadInstanceInfo currentInstance = null;
            bool isNoTargetOverloadGroup = string.IsNullOrWhiteSpace(overloadGroup);

            foreach (var item in validTargets)
            {
                Envoy envoy = item.Item1;
                QualifiedName relativeName = item.Item2;

                // to produce better error messages, for overloads with no targets, we create pseudo-items for every target, so that a target can display itself as component if it critically errors
                // conversely, to not surprise the user with multiple overload instances showing up, in our more common overload groups with targets, we do not create duplicates
                bool shouldAddMethodCall = false;
                // Groups without targets add only the current target, so one instance appears;
                // named groups add every valid target.
                if (isNoTargetOverloadGroup)
                {
                    shouldAddMethodCall = (currentTarget == relativeName);
                }
                else
                {
                    shouldAddMethodCall = true;// add ALL of the targets
                }
                if (shouldAddMethodCall)
                {
                    ITargetScope targetScope;
                    bool underNullTarget;
                    using (envoy.AcquireModelReadLock())
                    {
                        underNullTarget = envoy.IsUnderNullTarget();
                    }
                    // Envoys under a null target take the caller's default scope for creation but
                    // keep their own scope as the owning scope.
                    var selfOwningTargetScope = envoy.GetSelfOwningTargetScope().TargetScope;

                    if (underNullTarget)
                    {
                        targetScope = defaultTargetScopeForCreation.TargetScope;
                    }
                    else
                    {
                        targetScope = selfOwningTargetScope;
                    }

                    var instance = new MethodCallTargetOverloadInstanceInfo(type, _host, targetScope, selfOwningTargetScope, relativeName);
                    environmentCallInstances.Add(instance);

                    // With an empty current target, only a target whose relative name equals the
                    // empty name would match.
                    if (currentTarget == relativeName)
                        currentInstance = instance;
                }
            }
            return new OverloadInstanceInfoContainer(overloadGroup, environmentCallInstances, currentInstance);
        }
    }
}
