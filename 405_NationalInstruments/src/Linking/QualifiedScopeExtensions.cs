using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Resolves names in a scope and registers the sources of dependencies with it.
    /// </summary>
    public static class QualifiedScopeExtensions
    {
        /// <summary>
        /// Gets the project a scope stands in: the project itself, the project of an envoy manager or envoy, or that of the
        /// envoy a scope service is attached to (309's and 381's overload searches ask a node's scope).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>The project, or null.</returns>
        public static Project GetProject(this IQualifiedScope scope)
        {
            switch (scope)
            {
                case Project project:
                    return project;
                case Envoy envoy:
                    return envoy.Project;
                case Element element:
                    return element.GetSelfAndAncestors().OfType<Project>().FirstOrDefault()
                        ?? element.GetSelfAndAncestors().OfType<Envoy>().FirstOrDefault()?.Project;
                case EnvoyService service:
                    return service.AssociatedEnvoy?.Project;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resolves a name to the envoys it stands for (searching up the scopes as <see cref="AutoResolveModes.Auto"/> does,
        /// unless other options are given).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name.</param>
        /// <param name="modes">How far to resolve.</param>
        /// <returns>The task of the envoys found.</returns>
        public static Task<IEnumerable<Envoy>> ResolveAsync(this IQualifiedScope scope, QualifiedName name, AutoResolveModes modes)
        {
            return scope.ResolveAsync(name, new ResolveOptions(modes));
        }

        /// <summary>
        /// Resolves a name to the envoys it stands for (searching up the scopes as <see cref="AutoResolveModes.Auto"/> does,
        /// unless other options are given).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name.</param>
        /// <param name="options">How far to resolve, or null.</param>
        /// <returns>The task of the envoys found.</returns>
        public static Task<IEnumerable<Envoy>> ResolveAsync(this IQualifiedScope scope, QualifiedName name, ResolveOptions options = null)
        {
            var completion = new TaskCompletionSource<IEnumerable<Envoy>>();
            scope.Resolve(name, options ?? new ResolveOptions(AutoResolveModes.Auto), envoys => completion.TrySetResult(envoys));
            return completion.Task;
        }

        /// <summary>
        /// Resolves a name to the envoys it stands for, searching up the scopes as <see cref="AutoResolveModes.Auto"/> does.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name.</param>
        /// <returns>The envoys found.</returns>
        public static IEnumerable<Envoy> Resolve(this IQualifiedScope scope, QualifiedName name)
        {
            return scope.Resolve(name, new ResolveOptions(AutoResolveModes.Auto));
        }

        /// <summary>
        /// Registers the dependencies of a source with the scope's linker, which resolves them.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="source">The source.</param>
        public static void AddQualifiedSource(this IQualifiedScope scope, IQualifiedSource source)
        {
            foreach (var dependency in source.Dependencies)
            {
                scope.Linker.Register(dependency);
            }
        }

        /// <summary>
        /// Unregisters the dependencies of a source from the scope's linker.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="source">The source.</param>
        public static void RemoveQualifiedSource(this IQualifiedScope scope, IQualifiedSource source)
        {
            foreach (var dependency in source.Dependencies)
            {
                scope.Linker.Unregister(dependency);
            }
        }
    }

    /// <summary>
    /// Resolves a dependency and initializes what its targets export to it.
    /// </summary>
    public static class QualifiedDependencyExtensions
    {
        /// <summary>
        /// Resolves a dependency (when it has no target yet) and initializes the exports of its target (of every target
        /// when <see cref="DependencyInitializationOptions.WaitForAllDependencies"/> is set).
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="options">How to initialize, or null for the default.</param>
        /// <returns>Whether the dependency resolved to a target.</returns>
        public static async Task<bool> ResolveAndInitializeAsync(this IQualifiedDependency dependency, DependencyInitializationOptions options = null)
        {
            options = options ?? DependencyInitializationOptions.Default;
            if (!dependency.QualifiedTargets.Any())
            {
                dependency.Source?.ParentScope?.Linker.Relink(dependency);
            }
            var targets = dependency.QualifiedTargets.ToList();
            var exports = (options.WaitForAllDependencies ? targets : targets.Take(1))
                .Select(target => target.QueryService<IDependencyTargetExport>().FirstOrDefault())
                .Where(export => export != null && !export.Initialized)
                .ToList();
            await Task.WhenAll(exports.Select(export => export.InitializeAsync(null)));
            return targets.Any();
        }
    }
}
