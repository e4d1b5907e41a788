using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The definition that owns the envoys of a project or of a nested scope. It is the qualified scope of its envoys:
    /// a relative name is the name of an envoy below the manager (see <see cref="Envoy.MakeRelativeDependencyName"/>),
    /// an absolute name the name of an envoy from the project down.
    /// </summary>
    public partial class EnvoyManager : Definition, IQualifiedScope
    {
        private OwnerComponentCollection _components;
        private Linker _linker;
        private bool _automaticallyResolveUp = true;

        /// <summary>Gets the activity manager the work of the manager's envoys is scheduled on (a project's compiler's,
        /// 300's dependency walk's).</summary>
        public IScheduledActivityManager ScheduledActivityManager => Host?.GetSharedExportedValue<IScheduledActivityManager>();

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the envoys of the manager's scope.</summary>
        public IEnumerable<Envoy> Envoys => Components.OfType<Envoy>();

        /// <summary>Gets every envoy the manager's source file holds (those of its folders too).</summary>
        public IEnumerable<Envoy> EnvoysInSourceFile => GetDescendantsBreadthFirst().OfType<Envoy>();

        /// <summary>Gets the envoys qualified by the envoy manager's scope: those that stand in its tree, breadth first.</summary>
        public virtual IEnumerable<Envoy> AllQualifiedTargets => EnvoysInSourceFile;

        /// <summary>
        /// Gets the root envoy of the manager: the envoy that refers to the manager's definition, whose services are the
        /// services of every envoy the manager holds (the compiler's caches and scheduler of a project).
        /// </summary>
        public Envoy EnvoyManagerRootEnvoy => (this as Project)?.RootEnvoy ?? ReferencingEnvoy;

        /// <summary>
        /// Finds the scope of the envoy manager embedded in a file beside its main definition: the first envoy of that
        /// manager, under which the file's items are kept.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>The scope envoy; null when the file embeds no envoy manager or it holds no envoy.</returns>
        public static Envoy FindEmbeddedEnvoyManagerScope(SourceFileBase file)
        {
            return file?.Definitions.OfType<EnvoyManager>().FirstOrDefault()?.Envoys.FirstOrDefault();
        }

        /// <summary>
        /// Gets the storage path of the file that holds the manager: the project file for the project's own manager, else
        /// the file of the envoy that refers to the manager.
        /// </summary>
        public string StoragePath => this is Project project ? project.StoragePath : ReferencingEnvoy?.GetFilePath();

        /// <inheritdoc />
        public bool AutomaticallyResolveUp
        {
            get
            {
                return _automaticallyResolveUp;
            }

            set
            {
                if (_automaticallyResolveUp != value)
                {
                    var oldValue = _automaticallyResolveUp;
                    _automaticallyResolveUp = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AutomaticallyResolveUp), oldValue, value, (v, _) => _automaticallyResolveUp = v);
                }
            }
        }

        /// <summary>Gets the linker of the manager's project (every scope of a project shares it), or its own.</summary>
        public Linker Linker => GetFirstAncestorOfType<Project>()?.Linker ?? (_linker ?? (_linker = new Linker(this)));

        /// <summary>
        /// Adds an envoy to the manager's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void AddEnvoy(Envoy envoy)
        {
            AddComponent(envoy);
        }

        /// <summary>
        /// Removes an envoy from the manager's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it was in the scope.</returns>
        public bool RemoveEnvoy(Envoy envoy)
        {
            return RemoveComponent(envoy);
        }

        /// <summary>
        /// Gets whether the envoy manager is closing: that of a project while the project closes.
        /// </summary>
        public virtual bool IsClosing => ReferencingEnvoy?.Project?.IsClosing ?? false;

        /// <inheritdoc />
        public IEnumerable<Envoy> Resolve(QualifiedName name, ResolveOptions options)
        {
            if (name == null || name.IsEmpty)
            {
                return Enumerable.Empty<Envoy>();
            }
            var found = LocalResolve(name).ToList();
            var modes = options?.AutoResolveModes ?? AutoResolveModes.None;
            if (!found.Any() && !name.IsAbsolute && AutomaticallyResolveUp && (modes & AutoResolveModes.Auto) != 0)
            {
                var parent = ParentScope;
                if (parent != null && parent != this)
                {
                    return parent.Resolve(name, options);
                }
            }
            return found;
        }

        /// <summary>
        /// Resolves a name to the envoys it stands for in this scope, without searching up the scopes.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The envoys found.</returns>
        public IEnumerable<Envoy> Resolve(QualifiedName name)
        {
            return Resolve(name, null);
        }

        /// <inheritdoc />
        public void Resolve(QualifiedName name, ResolveOptions options, Action<IEnumerable<Envoy>> onComplete)
        {
            var found = Resolve(name, options).ToList();
            onComplete?.Invoke(found);
        }

        /// <summary>
        /// Resolves a name to the envoys it stands for (searching up the scopes as <see cref="AutoResolveModes.Auto"/> does).
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The task of the envoys found.</returns>
        public System.Threading.Tasks.Task<IEnumerable<Envoy>> ResolveAsync(QualifiedName name)
        {
            var completion = new System.Threading.Tasks.TaskCompletionSource<IEnumerable<Envoy>>();
            Resolve(name, new ResolveOptions(AutoResolveModes.Auto), envoys => completion.TrySetResult(envoys));
            return completion.Task;
        }

        /// <inheritdoc />
        public IEnumerable<Envoy> LocalResolve(QualifiedName name)
        {
            if (name == null || name.IsEmpty)
            {
                return Enumerable.Empty<Envoy>();
            }
            if (name.IsAbsolute)
            {
                var root = (Element)GetFirstAncestorOfType<Project>() ?? this;
                return root.GetDescendantsBreadthFirst().OfType<Envoy>().Where(envoy => envoy.MakeAbsoluteQualifiedName() == name).ToList();
            }
            return GetDescendantsBreadthFirst().OfType<Envoy>()
                .Where(envoy => envoy.EnvoyManager == this && envoy.MakeRelativeDependencyName() == name)
                .ToList();
        }
    }
}
