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

        /// <summary>
        /// Gets a name not yet used in a scope: the name itself when no envoy stands under it there, else the name with the
        /// first free number added ("name 2", "name 3", ...).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name wanted.</param>
        /// <returns>The unique name.</returns>
        public static string GetUniqueName(this IQualifiedScope scope, string name)
        {
            return scope.GetUniqueName(name, null, NameUniqueness.LocalToScope);
        }

        /// <summary>
        /// Gets a name not yet used in a scope for an envoy now named <paramref name="currentName"/> (its own name counts as
        /// free).
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name wanted.</param>
        /// <param name="currentName">The envoy's name now, or null.</param>
        /// <param name="nameUniqueness">How unique the name must be (the caller chooses the scope by it).</param>
        /// <returns>The unique name.</returns>
        public static string GetUniqueName(this IQualifiedScope scope, string name, string currentName, NameUniqueness nameUniqueness)
        {
            return MakeUnique(name, candidate => candidate != currentName && scope.LocalResolve(new QualifiedName(candidate)).Any());
        }

        /// <summary>
        /// Gets a storage name not yet used by the envoys of a scope, names compared as asked.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="name">The name wanted.</param>
        /// <param name="comparison">How names are compared.</param>
        /// <returns>The unique name.</returns>
        public static string GetUniqueStorageName(this IQualifiedScope scope, string name, System.StringComparison comparison)
        {
            var used = scope.AllQualifiedTargets.Select(envoy => envoy.Name.Last).Where(last => last != null).ToList();
            return MakeUnique(name, candidate => used.Any(last => string.Equals(last, candidate, comparison)));
        }

        private static string MakeUnique(string name, System.Func<string, bool> isTaken)
        {
            var candidate = name;
            for (var number = 2; isTaken(candidate); ++number)
            {
                candidate = name + " " + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return candidate;
        }

        extension(IQualifiedScope scope)
        {
            /// <summary>
            /// Gets the envoy the scope belongs to: a scope service's envoy, or the envoy that references an envoy manager
            /// (null for a project).
            /// </summary>
            public Envoy ReferencingEnvoy => (scope as IQualifiedScopeService)?.Envoy ?? (scope as EnvoyManager)?.ReferencingEnvoy;

            /// <summary>Gets the scope names are resolved in: the scope itself (each scope resolves its own names).</summary>
            public IQualifiedScope Scope => scope;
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

        extension(IQualifiedDependency dependency)
        {
            /// <summary>Gets the envoy the dependency is resolved to: its first target (as <see cref="Dependency.SelectedTargetEnvoy"/>), or null.</summary>
            public Envoy SelectedTargetEnvoy => dependency.QualifiedTargets.FirstOrDefault();
        }
    }

    /// <summary>
    /// Resolves the dependencies of a source. Written new (declared in no part): 259/390's distribution members and
    /// component palettes resolve what they depend on before they read it.
    /// </summary>
    public static class QualifiedSourceExtensions
    {
        /// <summary>
        /// Resolves each dependency of a source and initializes the exports of its targets
        /// (<see cref="QualifiedDependencyExtensions.ResolveAndInitializeAsync"/>).
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="options">How many targets of each dependency are initialized, or null for the default.</param>
        /// <returns>The task: whether every dependency resolved.</returns>
        public static async Task<bool> ResolveAndInitializeDependenciesAsync(this IQualifiedSource source, DependencyInitializationOptions options = null)
        {
            var allResolved = true;
            foreach (var dependency in source?.Dependencies.ToList() ?? new List<IQualifiedDependency>())
            {
                allResolved &= await dependency.ResolveAndInitializeAsync(options).ConfigureAwait(true);
            }
            return allResolved;
        }
    }
}
