using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Finds which nodes and envoy targets may stand in for a member of a named overload group.
    /// </summary>
    public static class Overloading
    {
        /// <summary>
        /// Retrieve the overload targets of the overload group that are allowed for the given node.
        /// </summary>
        /// <param name="node">The node being overloaded.</param>
        /// <param name="overloadGroupName">Name of the overload group.</param>
        /// <param name="targetScope">The target scope, used to restrict the targets when the node is a Method Call.</param>
        /// <returns>List of <see cref="Envoy"/> containing overloaded node.</returns>
        public static async Task<IEnumerable<Envoy>> GetMethodCallTargetOverloadInstancesAsync(Node node, string overloadGroupName, ITargetScopeService targetScope)
        {
            // Options are built before the project check so a method call is limited to its
            // reference target scope.
            EnvoyIndexesUserSettingOptions getEnvoysOptions = CreateEnvoyIndexesUserSettingOptions(node, targetScope);

            Project project = node.ParentScope?.GetProject();
            // A node not under a project has no envoy index to search, so it yields no targets
            // rather than failing.
            if (project == null)
            {
                return Enumerable.Empty<Envoy>();
            }

            IEnumerable<Envoy> overloadTargets =
                (await project.GetEnvoysWithKindAndKeyAsync(EnvoyIndexesUserSettingExtension.OverloadKind, overloadGroupName, getEnvoysOptions));

            // The filter is lazy and runs again each time the result is enumerated.
            return overloadTargets.Where(overloadTarget => IsOverloadAllowed(node, targetScope, overloadTarget, overloadGroupName));
        }

        /// <summary>Retrieve a list of all the instances of nodes that are allowed for the current overload group.</summary>
        /// <param name="host">Composition host.</param>
        /// <param name="overloadGroupName">Current overload group name.</param>
        /// <returns>All the instances of nodes that are allowed for the current overload group.</returns>
        public static IEnumerable<Node> GetNodeOverloadInstances(ICompositionHost host, string overloadGroupName)
        {
            // Each call creates fresh node instances from cached factories, then drops those
            // rejected by the group restrictors.
            return host.GetSharedExportedValue<OverloadNodeFactoriesCache>().CreateNodesInOverloadGroup(overloadGroupName)
                .Where(node => OverloadGroupRestrictorAggregator.IsOverloadAllowed(host, overloadGroupName, node));
        }

        /// <summary>
        /// Clear the cache to adjust to more recent definitions.
        /// </summary>
        /// <param name="host">Composition host.</param>
        public static void Clear(ICompositionHost host)
        {
            host.GetSharedExportedValue<OverloadNodeFactoriesCache>().Clear();
        }

        /// <summary>
        /// Only a MethodCall sets OwningScope; other nodes search every scope and are filtered
        /// later by target validity.
        /// </summary>
        private static EnvoyIndexesUserSettingOptions CreateEnvoyIndexesUserSettingOptions(Node originalNode, ITargetScopeService targetScope)
        {
            EnvoyIndexesUserSettingOptions getEnvoysOptions = new EnvoyIndexesUserSettingOptions();
            if (originalNode is MethodCall)
            {
                // For method call, we should only return targets defined from the reference target scope.
                getEnvoysOptions.OwningScope = targetScope;
            }

            return getEnvoysOptions;
        }

        private static bool IsOverloadAllowed(Node node, ITargetScopeService targetScope, Envoy overloadTarget, string overloadGroupName)
        {
            // The target check runs first, so restrictors are consulted only for targets that pass
            // it.
            return OverloadHasValidTarget(node, targetScope, overloadTarget)
                && OverloadGroupRestrictorAggregator.IsOverloadAllowed(node.Host, overloadGroupName, overloadTarget);
        }

        private static bool OverloadHasValidTarget(Node node, ITargetScopeService targetScope, Envoy overloadTarget)
        {
            // A method call checks the target itself; other nodes use the shared static check
            // against the given target scope.
            return node is MethodCall methodCall
                ? methodCall.IsValidOverloadTarget(overloadTarget)
                : MocCommonMethodCall.OverloadHasValidTarget(overloadTarget, targetScope);
        }

        /// <summary>
        /// A class to store node factory methods created from the shared exports.
        /// This cache helps retrieving overload node in each palette API.
        /// As the node factories are defined from ICompositionHost, they can be created
        /// and stored once in a cache.
        /// </summary>
        [Export]
        private sealed class OverloadNodeFactoriesCache
        {
            /// <summary>
            /// Factories are built once per composition host and shared, since the exports they
            /// read do not change until Clear is called.
            /// </summary>
            private ICompositionHost Host { get; }
            private readonly ParsedElementFactory _elementFactory;
            private readonly ElementCreateInfo _elementCreateInfo;
            private readonly Dictionary<string, List<Func<Node>>> _overloadGroupNodeFactoriesDictionary;

            [ImportingConstructor]
            internal OverloadNodeFactoriesCache(ICompositionHost host)
            {
                Host = host;
                _elementFactory = host.GetSharedExportedValue<ParsedElementFactory>();
                _elementCreateInfo = new ElementCreateInfo(host);
                _overloadGroupNodeFactoriesDictionary = new Dictionary<string, List<Func<Node>>>();
                InitializeOverloadGroupNodeFactories(Host.GetExports<Node, IOverloadGroupMetadataView>());
            }

            /// <summary>
            /// Create a list of new nodes built from the shared exports with a key of the <paramref name="overloadGroupName"/>.
            /// </summary>
            /// <param name="overloadGroupName">Name of the overload group.</param>
            /// <returns><see cref="IEnumerable{Node}"/> A list of <see cref="Node"/>s.</returns>
            public IEnumerable<Node> CreateNodesInOverloadGroup(string overloadGroupName)
            {
                // The lock covers only the lookup; the returned sequence is lazy and invokes
                // factories after the lock is released.
                lock (_overloadGroupNodeFactoriesDictionary)
                {
                    // A null or empty group name, or a group with no exports, yields an empty
                    // sequence instead of throwing.
                    if ((string.IsNullOrEmpty(overloadGroupName))
                        || (!_overloadGroupNodeFactoriesDictionary.TryGetValue(overloadGroupName, out List<Func<Node>> nodeFuncs)))
                    {
                        return Enumerable.Empty<Node>();
                    }

                    return nodeFuncs.Select(nodeFunc => nodeFunc.Invoke());
                }
            }

            /// <summary>
            /// Invalidate the cache in order to properly process newly arrived nodes.
            /// </summary>
            public void Clear()
            {
                // Exports are fetched before taking the lock so the composition query does not run
                // while readers are blocked.
                var allOverloadingNodes = Host.GetExports<Node, IOverloadGroupMetadataView>();

                lock (_overloadGroupNodeFactoriesDictionary)
                {
                    // The dictionary is emptied and refilled under one lock, so readers never see
                    // a partly rebuilt cache.
                    _overloadGroupNodeFactoriesDictionary.Clear();
                    InitializeOverloadGroupNodeFactories(allOverloadingNodes);
                }
            }

            /// <summary>
            /// Read all the instances of overloading nodes and store the node factories with the name of the key
            /// being the name of the overload group.
            /// </summary>
            /// <param name="allOverloadingNodes">List of composition exports.</param>
            private void InitializeOverloadGroupNodeFactories(IEnumerable<Lazy<Node, IOverloadGroupMetadataView>> allOverloadingNodes)
            {
                // The lock is re-entrant, so taking it again when called from Clear does not
                // deadlock.
                lock (_overloadGroupNodeFactoriesDictionary)
                {
                    foreach (var overloadingNode in allOverloadingNodes)
                    {
                        var overloadGroupName = overloadingNode.Metadata.OverloadGroup;
                        var nodeFactory = CreateLazyNodeFactoryFunction(overloadingNode);

                        AddNodeFactoryToOverloadGroup(overloadGroupName, nodeFactory);
                    }
                }
            }

            /// <summary>
            /// Given a composition export, generate a node factory function to create a new instance of the node in an efficient
            /// way, so that each time the factory function is invoked, the parsed element factory can simply call the new node
            /// create function directly instead of query all of the available nodes.
            /// </summary>
            /// <param name="lazyNode">Node <see cref="Lazy{T}"/> cast to the node type.</param>
            /// <returns><see cref="Func{T, TResult}"/> factory method that creates a node.</returns>
            private Func<Node> CreateLazyNodeFactoryFunction(Lazy<Node> lazyNode)
            {
                // The factory method is resolved on first use only, so building the cache does not
                // create every exported node up front.
                var lazyElementFactoryMethod = new Lazy<Func<IElementCreateInfo, Element>>(() =>
                {
                    return CreateCheckedNodeFactoryFunction(_elementFactory, lazyNode);
                });

                // The same create info is reused for every node; the result is null if the factory
                // yields a non-Node element.
                return () => lazyElementFactoryMethod.Value(_elementCreateInfo) as Node;
            }

            private static Func<IElementCreateInfo, Element> CreateCheckedNodeFactoryFunction(
                ParsedElementFactory factory, Lazy<Node> lazyNode)
            {
                // Creating the exported instance here is what lets its XML element name be looked
                // up.
                var xmlName = lazyNode.Value.XmlElementName;
                if (xmlName != null)
                {
                    var method = factory.GetFactoryMethod(lazyNode.Value.XmlElementName);
                    if (method != null)
                    {
                        return method;
                    }
                }

                // A node with no XML name or no registered factory method cannot be created by
                // overloading, so this fails loudly when the factory is first used.
                throw new InvalidOperationException($"NodeOverloadsCache attempted to use a builtin Node of type {lazyNode.Value?.GetType()}, " +
                    $"in OverloadGroup {lazyNode.Value.NodeOverloadGroup}, but was unable to retrieve the factory method for the node's XmlElementName {xmlName?.ToString() ?? "(null)"}");
            }

            /// <summary>Add node factory to the overload group.</summary>
            /// <param name="overloadGroupName">The overload group.</param>
            /// <param name="nodeFactory">Node factory that creates a node.</param>
            private void AddNodeFactoryToOverloadGroup(string overloadGroupName, Func<Node> nodeFactory)
            {
                 // Several exports may share one group name; each adds its factory to that group's
                 // list, and duplicates are kept.
                 if (!_overloadGroupNodeFactoriesDictionary.TryGetValue(overloadGroupName, out var nodeFactories))
                {
                    nodeFactories = new List<Func<Node>>();
                    _overloadGroupNodeFactoriesDictionary[overloadGroupName] = nodeFactories;
                }
                nodeFactories.Add(nodeFactory);
            }
        }
    }
}
