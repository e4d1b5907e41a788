using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The target scope of an envoy: names are resolved among the envoys below it, then in the scope of its envoy
    /// manager. Envoys linked to it under other targets mirror it.
    /// </summary>
    public class TargetScopeService : EnvoyService, ITargetScopeService, ITargetScope
    {
        /// <summary>The keyword of the null target: the target of the items that run on no target.</summary>
        public const string NullTargetKeyword = "NullTarget";

        /// <inheritdoc />
        public Envoy Envoy => AssociatedEnvoy;

        /// <inheritdoc />
        public IQualifiedScope Scope => this;

        /// <inheritdoc />
        public ITargetScope TargetScope => this;

        /// <inheritdoc />
        public Element Element => AssociatedEnvoy;

        /// <inheritdoc />
        public IEnumerable<ITargetScopeService> MirroringScopes
        {
            get
            {
                var envoy = AssociatedEnvoy;
                if (envoy?.Project == null)
                {
                    return Enumerable.Empty<ITargetScopeService>();
                }
                return envoy.Project.GetLinkedEnvoys(envoy.LinkId)
                    .Where(linked => linked != envoy)
                    .Select(linked => linked.GetTargetScopeService())
                    .Where(scope => scope != null)
                    .ToList();
            }
        }

        /// <summary>
        /// Gets or sets the name (from the project down) of the target scope this one mirrors; empty when it is no
        /// mirror.
        /// </summary>
        public QualifiedName MirrorName { get; set; } = QualifiedName.Empty;

        /// <inheritdoc />
        public ITargetScopeService MirroredScope
        {
            get
            {
                var project = AssociatedEnvoy?.Project;
                if (project == null || MirrorName == null || MirrorName.IsEmpty)
                {
                    return null;
                }
                return project.Resolve(MirrorName, new ResolveOptions(AutoResolveModes.None))
                    .Select(envoy => envoy.GetTargetScopeService())
                    .FirstOrDefault(scope => scope != null && scope != this);
            }
        }

        private bool _automaticallyResolveUp = true;

        /// <inheritdoc />
        /// <remarks>A name scoping envoy keeps (and saves) the setting itself.</remarks>
        public bool AutomaticallyResolveUp
        {
            get { return (AssociatedEnvoy as NameScopingEnvoy)?.AutomaticallyResolveUp ?? _automaticallyResolveUp; }
            set
            {
                if (AssociatedEnvoy is NameScopingEnvoy nameScope)
                {
                    nameScope.AutomaticallyResolveUp = value;
                }
                else
                {
                    _automaticallyResolveUp = value;
                }
            }
        }

        /// <inheritdoc />
        public Linker Linker => ParentScope?.Linker;

        private IQualifiedScope ParentScope => AssociatedEnvoy?.ParentScope;

        /// <inheritdoc />
        public IEnumerable<Envoy> Resolve(QualifiedName name, ResolveOptions options)
        {
            var found = LocalResolve(name).ToList();
            if (!found.Any() && AutomaticallyResolveUp && ParentScope != null && (name.IsAbsolute || ((options?.AutoResolveModes ?? AutoResolveModes.None) & AutoResolveModes.Auto) != 0))
            {
                return ParentScope.Resolve(name, options);
            }
            return found;
        }

        /// <inheritdoc />
        public void Resolve(QualifiedName name, ResolveOptions options, Action<IEnumerable<Envoy>> onComplete)
        {
            onComplete?.Invoke(Resolve(name, options).ToList());
        }

        /// <inheritdoc />
        public IEnumerable<Envoy> AllQualifiedTargets
            => AssociatedEnvoy?.GetDescendantsBreadthFirst().OfType<Envoy>().Where(child => child != AssociatedEnvoy).ToList()
               ?? Enumerable.Empty<Envoy>();

        /// <inheritdoc />
        public IEnumerable<Envoy> LocalResolve(QualifiedName name)
        {
            var envoy = AssociatedEnvoy;
            if (envoy == null || name == null || name.IsEmpty)
            {
                return Enumerable.Empty<Envoy>();
            }
            if (name.IsAbsolute)
            {
                // An absolute name (an executable's compiled name): the envoys below this scope with that absolute name.
                return envoy.GetDescendantsBreadthFirst().OfType<Envoy>().Where(child => child.MakeAbsoluteQualifiedName() == name).ToList();
            }
            var prefix = envoy.MakeRelativeDependencyName();
            var relative = QualifiedName.Join(prefix, name);
            var descendants = envoy.GetDescendantsBreadthFirst().OfType<Envoy>().ToList();
            var found = descendants
                .Where(child => child.MakeRelativeDependencyName() == relative || child.MakeRelativeDependencyName() == name)
                .ToList();
            if (found.Count == 0 && !name.IsSingle)
            {
                // A name that goes on below an envoy whose file keeps an envoy manager of its own (a component's
                // configuration under the component): the envoys of the envoy managers of that file, by their absolute names.
                var absolute = QualifiedName.Join(envoy.MakeAbsoluteQualifiedName(), name);
                found = descendants
                    .Select(child => child.ReferenceDefinition)
                    .Where(definition => definition != null)
                    .SelectMany(definition => (definition.File?.Components ?? new Element[] { definition }).OfType<EnvoyManager>())
                    .Where(manager => !(manager is Project))
                    .Distinct()
                    .SelectMany(manager => manager.GetDescendantsBreadthFirst().OfType<Envoy>())
                    .Where(child => child.MakeAbsoluteQualifiedName() == absolute)
                    .ToList();
            }
            return found;
        }

        /// <inheritdoc />
        public void FindAndLinkToEnvoyWithSparseEnvoyManager(QualifiedName name, ResolveOptions options, Action<IEnumerable<Envoy>> onComplete)
        {
            var found = Resolve(name, options).ToList();
            found.AddRange(PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(name).Where(envoy => !found.Contains(envoy)));
            onComplete?.Invoke(found);
        }

        /// <inheritdoc />
        public IEnumerable<Envoy> PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(QualifiedName name)
        {
            var envoy = AssociatedEnvoy;
            if (envoy == null || name == null)
            {
                return Enumerable.Empty<Envoy>();
            }
            return envoy.GetDescendantsBreadthFirst().OfType<Envoy>()
                .Where(child => child.GetSparseEnvoyManager() != null && child.Name == name)
                .ToList();
        }
    }
}
