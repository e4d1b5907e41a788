using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Hierarchy Diagram for Class Hierarchy Viewer.
    /// </summary>
    internal class ClassHierarchyDiagram : HierarchyDiagram
    {
        /// <summary>
        /// Create a new Class Hierarchy diagram.
        /// </summary>
        /// <param name="info">Object containing information used during the creation of the element.</param>
        /// <returns>The new ClassHierarchyDiagram.</returns>
        internal static ClassHierarchyDiagram CreateDiagram(IElementCreateInfo info)
        {
            var diagram = new ClassHierarchyDiagram();
            diagram.Init(info);
            return diagram;
        }

        /// <inheritdoc/>
        protected override IHierarchyGraphVisitor CreateDependencyGraphToDiagramMapper(HierarchyDiagram diagram)
        {
            return new ClassHierarchyGraphToSourceModelMapper(diagram);
        }

        /// <inheritdoc/>
        protected async override Task<HierarchyGraph> BuildHierarchyGraphAsync(Envoy startEnvoy)
        {
            // Ignores the start class itself and builds for its whole owning true target scope, so
            // the diagram shows every collected class on that target.
            return await BuildHierarchyGrpahAsync(startEnvoy.GetOwningTrueTargetScope());
        }

        /// <inheritdoc/>
        protected async override Task<HierarchyGraph> BuildHierarchyGrpahAsync(ITargetScopeService target)
        {
            // Runs as a scheduled background activity at the target's worker priority, cancelled
            // through HierarchyBuildingCancellationToken. The cast throws InvalidCastException if
            // the project is not an EnvoyManager.
            return await ((EnvoyManager)target.Envoy.Project).ScheduledActivityManager.RunBackgroundActivityAsync(
                target.Envoy.AssociatedWorkerPriority,
                this.HierarchyBuildingCancellationToken,
                "BuildHierarchyGraphAsync",
                (cancellationToken) => ComputeHierarchyInBackgroundAsync(target, cancellationToken));
        }

        /// <inheritdoc/>
        protected override string GetDocumentIdentifier(Envoy startEnvoy)
        {
            // The identifier is the last segment of the target's qualified name, so every class in
            // one target gives the same identifier.
            return startEnvoy.GetOwningTrueTargetScope().Envoy.MakeAbsoluteQualifiedName().Last;
        }

        /// <inheritdoc/>
        protected override HierarchyNode CreateSourceModelNode(HierarchyGraphNode graphNode)
        {
            // The GObject root has no envoy of its own (it is created from a qualified name only),
            // so it gets its own node type.
            if(graphNode.AssociatedDependencyName == TargetCommonTypes.GObjectQualifiedName)
            {
                return GObjectHierarchyNode.Create(graphNode);
            }

            return ClassHierarchyNode.Create(graphNode);
        }

        /// <summary>
        /// Gets the base class envoy of the class if it is associated with the by-reference root.
        /// </summary>
        /// <param name="classEnvoy">TargetTypeBegin envoy of the class.</param>
        /// <returns>Envoy of the base class, or null.</returns>
        private static async Task<Envoy> GetBaseClassEnvoyAssociatedByReferenceRootAsync(Envoy classEnvoy)
        {
            QualifiedName gObjectQName = TargetCommonTypes.GObjectQualifiedName;

            var baseClassQName = await classEnvoy.GetTypeDefinitionBaseQualifiedNameAsync();

            // A GObject base ends the chain with null.
            if (baseClassQName != gObjectQName)
            {
                // Resolves to null when Target or Scope is null or nothing matches, which also
                // ends the chain.
                Envoy baseClassEnvoy = classEnvoy.Target?.Scope?.Resolve(baseClassQName).FirstOrDefault();
                // Only bases associated with the by-reference root are followed; any other base
                // returns null.
                if (baseClassEnvoy != null && baseClassEnvoy.IsAssociatedWithByReferenceRoot())
                {
                    return baseClassEnvoy;
                }
            }

            return null;
        }

        /// <summary>
        /// Computes the class hierarchy on the background and return the HierarchyGraph containing all the nodes.
        /// </summary>
        /// <param name="target">Target containing the class envoy.</param>
        /// <param name="cancellationToken"> A CancellationToken </param>
        /// <returns>HierarchyGraph for display</returns>
        internal async Task<HierarchyGraph> ComputeHierarchyInBackgroundAsync(ITargetScopeService target, CancellationToken cancellationToken)
        {
            var graph = new HierarchyGraph();

            // Checked before the type notification lookup and again after the cache services are
            // collected, the two costly steps.
            cancellationToken.ThrowIfCancellationRequested();
            var typeNotification = TypeNotificationHelper.GetTypeNotificationService(target.Envoy);
            // Without a type notification service, the result is an empty graph.
            if (typeNotification != null)
            {
                // Classes associated with the by-reference root are excluded here. They enter the
                // map only as bases reached from a user-defined class.
                var envoyToCacheServicesMap = await GetTypeDefinitionCacheServicesAsync(typeNotification.TypesOnTarget.Where(envoy => !envoy.IsAssociatedWithByReferenceRoot()));

                cancellationToken.ThrowIfCancellationRequested();
                // Each collected class gets a node and at most one edge, pointing from the derived
                // class to its base.
                foreach (var envoyToCacheServiceKeyValuePair in envoyToCacheServicesMap)
                {
                    var derivedClassEnvoy = envoyToCacheServiceKeyValuePair.Key;

                    var baseClassHierarchyGraphNode = await GetBaseClassHierarchyGraphNodeAsync(graph, envoyToCacheServicesMap, derivedClassEnvoy);

                    var derivedClassHierarchyGraphNode = graph.GetOrCreateNode(derivedClassEnvoy, envoyToCacheServiceKeyValuePair.Value.IconModel);

                    // Create edge from derivedClassHierarchyGraphNode to baseClassHierarchyGraphNode.
                    if (baseClassHierarchyGraphNode != null && derivedClassHierarchyGraphNode != null)
                    {
                        // No edge is created when the base could not be resolved, so such a class
                        // appears unconnected.
                        graph.CreateEdge(derivedClassHierarchyGraphNode, baseClassHierarchyGraphNode);
                    }
                }
            }

            return graph;
        }

        private async Task<HierarchyGraphNode> GetBaseClassHierarchyGraphNodeAsync(HierarchyGraph graph, ConcurrentDictionary<Envoy, TypeDefinitionCacheService> envoyToCacheServicesMap, Envoy derivedClassEnvoy)
        {
            HierarchyGraphNode baseClassHierarchyGraphNode = null;

            var baseClassQName = await derivedClassEnvoy.GetTypeDefinitionBaseQualifiedNameAsync();
            // A GObject base is keyed by qualified name only and carries no icon.
            if (baseClassQName == TargetCommonTypes.GObjectQualifiedName)
            {
                baseClassHierarchyGraphNode = graph.GetOrCreateNode(baseClassQName);
            }
            else
            {
                // The null-conditional chain yields null for a missing Target or Scope, so no base
                // node is returned.
                var baseClassEnvoy = derivedClassEnvoy.Target?.Scope?.Resolve(baseClassQName).FirstOrDefault();
                if (baseClassEnvoy != null)
                {
                    var baseClassCacheService = envoyToCacheServicesMap[baseClassEnvoy];
                    baseClassHierarchyGraphNode = graph.GetOrCreateNode(baseClassEnvoy, baseClassCacheService.IconModel);
                }
            }

            return baseClassHierarchyGraphNode;
        }

        private static async Task<ConcurrentDictionary<Envoy, TypeDefinitionCacheService>> GetTypeDefinitionCacheServicesAsync(IEnumerable<Envoy> envoys)
        {
            // Concurrent because the initialization tasks below add to this map concurrently.
            var envoyToCacheServicesMap = new ConcurrentDictionary<Envoy, TypeDefinitionCacheService>();

            var cacheServicesInitializeTask = new List<Task>();

            // All initializations are started first and awaited together, so they run concurrently
            // rather than one after another.
            foreach (var envoyToGType in envoys)
            {
                // We have initialize all the TypeDefinitionCacheService here because according to TypeNotificationService.TypesOnTarget API,
                // the envoys in TypesOnTarget is ***only*** TypeDefinition but ***NOT*** TypeDefinitionProjectItem. In that, we have to force
                // the cache service to reference TypeDefinitionPrimaryComponent by ourselves to initialize the signature by ourselves.
                Task cacheServiceInitializeTask = PopulateEnvoyToCacheServiceMapAsync(envoyToCacheServicesMap, envoyToGType);
                cacheServicesInitializeTask.Add(cacheServiceInitializeTask);
            }

            await Task.WhenAll(cacheServicesInitializeTask);

            return envoyToCacheServicesMap;
        }

        private static async Task PopulateEnvoyToCacheServiceMapAsync(ConcurrentDictionary<Envoy, TypeDefinitionCacheService> envoyToCacheServicesMap, Envoy envoyToGType)
        {
            // Classes that are not user-defined, or whose cache service fails to initialize, are
            // left out of the map entirely.
            if (await ClassHierarchyHelper.IsUserDefinedClassAsync(envoyToGType))
            {
                // Populate the class and its base classes that are associated with the by-reference root.
                while (envoyToGType != null)
                {
                    var cacheService = TypeDefinitionCacheService.GetCacheService(envoyToGType);

                    // TryAdd keeps the first entry, so a base shared by several derived classes is
                    // stored once.
                    envoyToCacheServicesMap.TryAdd(envoyToGType, cacheService);

                    // Walks up the base chain until
                    // GetBaseClassEnvoyAssociatedByReferenceRootAsync returns null.
                    envoyToGType = await GetBaseClassEnvoyAssociatedByReferenceRootAsync(envoyToGType);
                }
            }
        }

        /// <summary>
        /// Subclass of IHierarchyGraphVisitor class to visit class graph and make transformation between the class dependency graph and class hierarchy source model
        /// </summary>
        private class ClassHierarchyGraphToSourceModelMapper : HierarchyGraphToSourceModelMapper
        {
            /// <summary>
            /// Constructor for ClassHierarchyGraphToSourceModelMapper.
            /// </summary>
            /// <param name="diagram">Diagram to persist in.</param>
            public ClassHierarchyGraphToSourceModelMapper(HierarchyDiagram diagram)
                :base(diagram)
            {
            }

            /// <summary>
            /// This method maps HierarchyGraphEdge to wiring.
            /// </summary>
            /// <param name="edge">Class graph HierarchyGraphEdge over which function is executed for the Source Model Class Hierarchy Diagram</param>
            public override void Visit(HierarchyGraphEdge edge)
            {
                // Graph edges run from derived (Source) to base (Destination).
                var inputNode = RootHierarchyDiagram.GetSourceModelNode(edge.Source);
                var outputNode = RootHierarchyDiagram.GetSourceModelNode(edge.Destination);
                if (inputNode != null && outputNode != null)
                {
                    // The arguments are reversed relative to the edge, so each wire is drawn from
                    // the base class node to the derived class node.
                    RootHierarchyDiagram.WireBetweenNodes(outputNode, inputNode);
                }
            }
        }
    }
}
