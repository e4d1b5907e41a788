using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.HierarchyViewer.Resources;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
	/// <summary>
	/// Provides additional methods to the <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>.
	/// </summary>
	public static class EnvoyHierarchyExtensions
	{
		/// <summary>
		/// Builds a hierarchy of envoys under the given <see cref="Envoy"/>, in the given <see cref="NationalInstruments.HierarchyViewer.SourceModel.HierarchyGraph"/>.
		/// The resultant graph will contain a node for each dependency of this envoy.
		/// </summary>
		/// <param name="envoy">The <see cref="Envoy"/> that this operation is being run on.</param>
		/// <param name="graph">The <see cref="HierarchyGraph"/> containing the dependency.</param>
		/// <param name="options">The <see cref="BuildDependencyHierarchyOptions"/> containing the options for building the dependency hierarchy.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/> used to notify the task if it should be cancelled.</param>
		/// <returns>A <see cref="Task"/> for building a <see cref="HierarchyGraph"/> representing the hierarchy for this envoy.</returns>
		public static async Task<HierarchyGraph> BuildDependencyHierarchyAsync(this Envoy envoy, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			// The node returned by the build is discarded. The caller's graph is filled in place
			// and returned, and edges are counted only after the whole build has finished.
			await BuildDependencyHierarchyInBackgroundAsync(envoy, graph, options, cancellationToken);
			HierarchyViewerCeipLogger.RecordEdgesCount(envoy, graph.Edges.Count);
			return graph;
		}

		/// <summary>
		/// Builds a hierarchy of envoys under the given <see cref="ITargetScopeService"/> target, in the given <see cref="NationalInstruments.HierarchyViewer.SourceModel.HierarchyGraph"/>.
		/// The resultant graph will contain a node for each component under this target.
		/// </summary>
		/// <param name="target">The <see cref="ITargetScopeService"/> that this operation is being run on.</param>
		/// <param name="graph">The <see cref="HierarchyGraph"/> containing the dependency.</param>
		/// <param name="options">The <see cref="BuildDependencyHierarchyOptions"/> containing the options for building the dependency hierarchy.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken"/> used to notify the task if it should be cancelled.</param>
		/// <returns>A <see cref="Task"/> for building a <see cref="HierarchyGraph"/> representing the hierarchy for this envoy.</returns>
		public static async Task<HierarchyGraph> BuildDependencyHierarchyAsync(this ITargetScopeService target, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			var result = await BuildDependencyHierarchyBackgroundAsync(target, graph, options, cancellationToken);
			// Counts edges only after every included envoy's build has completed.
			HierarchyViewerCeipLogger.RecordEdgesCount(target.Envoy, result.Edges.Count);
			return result;
		}

		private static Task<HierarchyGraph> BuildDependencyHierarchyBackgroundAsync(this ITargetScopeService target, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			// The whole target walk runs as one background activity. Each included envoy is then
			// scheduled as its own activity inside it.
			return ((EnvoyManager)target.Envoy.Project).ScheduledActivityManager.RunBackgroundActivityAsync(options.Priority, cancellationToken, "BuildDependencyHierarchyBackgroundAsync for target", async ct => {
				var allEnvoys = await GetAllFileReferencesUnderTargetAsync(target, graph, options, cancellationToken);
				var tasks = new List<Task>();
				// A null filter includes every envoy. Filtering here keeps excluded envoys from
				// being scheduled at all.
				var includedEnvoys = allEnvoys.Where(e => options.InclusionFilter?.Invoke(e) ?? true).ToList();
				HierarchyViewerCeipLogger.RecordNodeCount(target.Envoy, includedEnvoys.Count);
				// Every included envoy starts as a root and builds concurrently into the same
				// graph. An envoy reached earlier as a dependency is not expanded a second time,
				// because only the call that creates a node expands it.
				foreach (var env in includedEnvoys)
					tasks.Add(BuildDependencyHierarchyInBackgroundAsync(env, graph, options, cancellationToken));
				// Completes only when all roots are done. A failure or cancellation in any root
				// surfaces here.
				await Task.WhenAll(tasks);
				return graph;
			});
		}

		private static async Task<IEnumerable<Envoy>> GetAllFileReferencesUnderTargetAsync(this ITargetScopeService target, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			IList<Envoy> allEnvoys = new List<Envoy>();
			cancellationToken.ThrowIfCancellationRequested();
			Predicate<Element> search = (elem) => elem is Envoy && elem.SearchPredicate(EnvoySearchFlags.None);
			// The read lock covers only the synchronous descendant walk and is released before the
			// envoy-manager lookup is awaited.
			using (target.TargetScope.Element.AcquireModelReadLock())
			{
				allEnvoys.AddRange(target.TargetScope.Element.GetDescendantsBreadthFirst(search.Invoke).OfType<Envoy>());
			}

			var envoyManagers = allEnvoys.Where(e => e.ReferencesEnvoyManager());
			HierarchyViewerCeipLogger.RecordComponentCount(target.Envoy, envoyManagers.Count());
			// Envoys found under envoy managers are appended after the descendants. The managers
			// themselves stay in the list.
			allEnvoys.AddRange(await envoyManagers.FindAllEnvoysUnderEnvoyManagersAsync());
			return allEnvoys;
		}

		private static Task<HierarchyGraphNode> BuildDependencyHierarchyInBackgroundAsync(Envoy envoy, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			// An already-cancelled token throws here, so nothing is scheduled.
			cancellationToken.ThrowIfCancellationRequested();
			
			// A root has no parent, so it gets no incoming edge.
			return ((EnvoyManager)envoy.Project).ScheduledActivityManager.RunBackgroundActivityAsync(options.Priority, cancellationToken, "BuildDependencyHierarchyAsync for envoy", ct =>
					BuildDependencyHierarchyCoreAsync(null, envoy, graph, options, ct));
		}

		private static async Task<HierarchyGraphNode> BuildDependencyHierarchyCoreAsync(HierarchyGraphNode parent, Envoy envoy, HierarchyGraph graph, BuildDependencyHierarchyOptions options, CancellationToken cancellationToken)
		{
			// A null or filtered-out envoy adds neither a node nor an edge.
			if (!ShouldIncludeEnvoy(envoy, options))
				return null;

			// Is there a cycle if this envoy's dependencies cause it to already be part of the
			// graph? If so, we can simply return.
			HierarchyGraphNode hierarchyNode;
			// Only the call that actually creates the node goes on to expand it. Later visits,
			// including cyclic ones, only add an edge to the existing node. This keeps cycles
			// finite and expands shared dependencies once.
			var createdNode = graph.GetOrCreateNode(envoy, out hierarchyNode);

			// If there is a parent to this envoy, we need to create an edge between the parent and the child.
			if (parent != null)
				graph.CreateEdge(parent, hierarchyNode);

			// If we didn't really create a node, we're done
			if (!createdNode)
				return hierarchyNode;

			cancellationToken.ThrowIfCancellationRequested();

			// The set removes duplicate names, so each dependency is resolved once per node.
			var dependencies = new HashSet<QualifiedName>();
			try
			{
				// If this is an envoy manager, see if we can get basic cache services.
				var basicCacheServices = envoy.GetBasicCacheServices().ToList();
				if (basicCacheServices.Any())
				{
					// The envoy manager may not be loaded.  Use InitializeAsync on the services to force it to be loaded.
					// This can be called repeatedly with no effect if the envoy is currently loaded or if the
					// basic cache services are already loaded, so it is always safe to call this.
					var waitTasks = new List<Task>();
					foreach (var svc in basicCacheServices)
					{
						// Explicitly call WhenAll outside the loop.  Otherwise we can cause deadlocks.
						// The task of waiting for one envoy to be loaded may be waiting on another
						// to be loaded.  If we call WhenAll for each service then it is possible to deadlock
						// is there are opposite load requests preformed on two envoys.  This bug has
						// been seen intermittently in the Jenkins builds, and reliably in Environmental.
						waitTasks.Add(svc.InitializeAsync(null));
					}

					await Task.WhenAll(waitTasks);

					cancellationToken.ThrowIfCancellationRequested();

					// Get the dependencies directly from the basic model caches
					foreach (var bcs in basicCacheServices.Where(bcs => bcs.BasicModelCache != null))
					{
						using (bcs.BasicModelCache.AcquireModelReadLock())
						{
							// The icon comes from the first cache visited that supplies one.
							if (options.IncludeIcons && hierarchyNode.IconModel == null)
							{
								// Node state is written under the graph's lock because the graph
								// is shared by concurrent builds.
								lock (graph)
								{
									hierarchyNode.IconModel = bcs.IconModel;
								}
							}

							// A by-reference item keeps its node and icon, but its children are
							// not followed unless the option allows it.
							if (ShouldInitializeDependencies(envoy, options))
								dependencies.AddRange(bcs.BasicModelCache.CachedDependencies.Select(cd => cd.TargetName));
						}
					}
				}
				else
				{
					// Get the dependencies from the reference definition
					using (await envoy.LoadAsync())
					{
						cancellationToken.ThrowIfCancellationRequested();

						var refDef = envoy.ReferenceDefinition;
						if (refDef != null)
						{
							using (refDef.AcquireModelReadLock())
							{
								dependencies.AddRange(refDef.AllDependencies.Select(dep => dep.TargetName));
							}
						}
					}
				}
			}
			catch (EnvoyLoadException)
			{
				// Non-fatal envoy load exception shouldn't prevent the entire graph from building.
				hierarchyNode.ErrorMessage = string.Format(LocalizedStrings.EnvoyLoadError, envoy.Name);
			}

			// If a load error occurred, any names collected before it are still followed.
			var dependencyTasks = new List<Task<HierarchyGraphNode>>();
			foreach (var dependencyName in dependencies)
			{
				// Names are resolved in this envoy's own target scope.
				var dependencyTask = ResolveAndInitializeDependencyAsync(hierarchyNode, envoy.Target.TargetScope, graph, options, dependencyName, cancellationToken);
				dependencyTasks.Add(dependencyTask);
			}

			// Children build concurrently. This node is returned only once its whole subtree is
			// done.
			await Task.WhenAll(dependencyTasks);

			return hierarchyNode;
		}

		private static bool ShouldInitializeDependencies(Envoy envoy, BuildDependencyHierarchyOptions options)
		{
			return options.TraverseThroughByReferenceDependencies || !envoy.IsAssociatedWithByReferenceRoot();
		}

		private static async Task<HierarchyGraphNode> ResolveAndInitializeDependencyAsync(HierarchyGraphNode parent, IQualifiedScope qualifiedScope, HierarchyGraph graph, BuildDependencyHierarchyOptions options, QualifiedName dependencyName, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			// Resolution never crosses into another project.
			var resolutions = await qualifiedScope.ResolveAsync(dependencyName, new ResolveOptions(AutoResolveModes.ProhibitCrossProjectResolution | AutoResolveModes.Force));
			// No resolution at all yields an error node instead of a missing child.
			if (!resolutions.Any())
				return CreateUnresolvedDependencyNode(parent, graph, dependencyName, LocalizedStrings.UnresolvedDependencyError);

			// Ambiguity is judged after filtering. Three resolutions with two filtered out count
			// as one. If all are filtered out, FirstOrDefault gives null and the dependency is
			// silently dropped.
			var validEnvoyResolutions = resolutions.Where(envoy => ShouldIncludeEnvoy(envoy, options));
			if (validEnvoyResolutions.Count() > 1)
				return CreateUnresolvedDependencyNode(parent, graph, dependencyName, LocalizedStrings.AmbiguousDependencyError);

			return await BuildDependencyHierarchyCoreAsync(parent, validEnvoyResolutions.FirstOrDefault(), graph, options, cancellationToken);
		}

		private static bool ShouldIncludeEnvoy(Envoy envoy, BuildDependencyHierarchyOptions options)
		{
			// A null filter includes every non-null envoy.
			return envoy != null && (options.InclusionFilter == null || options.InclusionFilter(envoy));
		}

		private static HierarchyGraphNode CreateUnresolvedDependencyNode(HierarchyGraphNode parent, HierarchyGraph graph, QualifiedName dependencyName, string errorMessage)
		{
			var node = graph.GetOrCreateNode(dependencyName, errorMessage);
			// Each parent gets its own edge to the error node, whether or not the node already
			// existed.
			graph.CreateEdge(parent, node);
			return node;
		}
	}
}
