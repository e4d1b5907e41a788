using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Content that depends on one target by its qualified name, and is told when the target's exports change.
    /// </summary>
    public abstract class DependencyContent : Content, IQualifiedSource, IDependencyTargetExportChanged
    {
        private SimpleDependency _dependency;

        /// <inheritdoc />
        public IQualifiedScope ParentScope => GetElementScope();

        /// <summary>
        /// Gets the dependency of this content.
        /// </summary>
        public SimpleDependency Dependency => _dependency ?? (_dependency = CreateSimpleDependency());

        /// <summary>Gets the dependencies of this content: its one dependency.</summary>
        public DependencyCollection Dependencies => DependencyCollection.CreateReadOnly(new IQualifiedDependency[] { Dependency });

        /// <summary>Gets the target the dependency is resolved to, or null.</summary>
        public Envoy SelectedQualifiedTarget => Dependency.SelectedQualifiedTarget;

        /// <summary>
        /// Gets or sets the name of the target.
        /// </summary>
        public QualifiedName Target
        {
            get
            {
                return Dependency.TargetName;
            }

            set
            {
                var oldValue = Dependency.TargetName;
                if (oldValue != value)
                {
                    Dependency.TargetName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Target), oldValue, value, (name, _) =>
                    {
                        Dependency.TargetName = name;
                        Relink();
                    }, TransactionHints.Semantic);
                    Relink();
                }
            }
        }

        /// <summary>
        /// Gets whether a target that lacks the export this content uses may still be resolved to.
        /// </summary>
        protected virtual bool AllowResolveToEnvoyWithoutDependencyTargetExport => false;

        /// <summary>
        /// Creates the dependency of this content.
        /// </summary>
        /// <returns>The dependency.</returns>
        protected virtual SimpleDependency CreateSimpleDependency()
        {
            return new SimpleDependency(this, GetSpecificDependencyTargetExport, AllowResolveToEnvoyWithoutDependencyTargetExport);
        }

        /// <summary>
        /// Gets the export of a target that this content uses.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>The export, or null.</returns>
        protected virtual IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            return target.QueryService<IDependencyTargetExport>().FirstOrDefault();
        }

        /// <summary>
        /// Called when the exports of the target change.
        /// </summary>
        /// <param name="envoy">The target.</param>
        /// <param name="data">What changed.</param>
        /// <returns>The task of the update.</returns>
        public virtual Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        protected override void Attach(IElementServices contentServices)
        {
            base.Attach(contentServices);
            contentServices?.Scope?.Linker?.Register(Dependency);
        }

        /// <inheritdoc />
        protected internal override void OnDetached(IElementServices contentServices)
        {
            contentServices?.Scope?.Linker?.Unregister(Dependency);
            Dependency.ClearQualifiedTargets();
            base.OnDetached(contentServices);
        }

        private void Relink()
        {
            if (Rooted)
            {
                ParentScope?.Linker?.Relink(Dependency);
            }
        }
    }
}
