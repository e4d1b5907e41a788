using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency of a source on a target found by its qualified name (223's C node makes one on a named VI).
    /// </summary>
    public class Dependency : IQualifiedDependency
    {
        private readonly List<Envoy> _qualifiedTargets = new List<Envoy>();
        private readonly List<IDependencyTargetExportChanged> _registeredObservers = new List<IDependencyTargetExportChanged>();

        /// <summary>
        /// Creates a dependency with no target yet.
        /// </summary>
        protected Dependency(IQualifiedSource source)
            : this(source, null, null, null, null)
        {
        }

        /// <summary>
        /// Creates a dependency on a target name.
        /// </summary>
        public Dependency(IQualifiedSource source, QualifiedName targetName)
            : this(source, targetName, null, null, null)
        {
        }

        /// <summary>
        /// Creates a dependency with no target yet whose observer is told of changes of the given export properties.
        /// </summary>
        protected Dependency(IQualifiedSource source, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
            : this(source, null, null, observer, propertyNames)
        {
        }

        /// <summary>
        /// Creates a dependency on a target name whose observer is told of changes of the given export properties.
        /// </summary>
        protected Dependency(IQualifiedSource source, QualifiedName targetName, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
            : this(source, targetName, null, observer, propertyNames)
        {
        }

        /// <summary>
        /// Creates a dependency on a target name that was renamed from an old one.
        /// </summary>
        protected Dependency(IQualifiedSource source, QualifiedName targetName, QualifiedName oldTargetName, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
        {
            Source = source;
            TargetName = targetName;
            OldTargetName = oldTargetName;
            Observer = observer;
            PropertyNames = propertyNames?.ToList() ?? new List<string>();
        }

        /// <summary>Gets the source of the dependency.</summary>
        public IQualifiedSource Source { get; }

        /// <summary>Gets or sets the name of the target.</summary>
        public QualifiedName TargetName { get; set; }

        /// <summary>Gets or sets the name of the target (the name its callers in the panel and VI models use).</summary>
        public QualifiedName Target
        {
            get => TargetName;
            set => TargetName = value;
        }

        /// <summary>Gets the target name the dependency had when a target last resolved it, or null until one has (260's
        /// script dependency takes it back when its target is deleted).</summary>
        public QualifiedName LastResolvedTargetName { get; private set; }

        /// <summary>Gets the name the target had before it was renamed, or null.</summary>
        public QualifiedName OldTargetName { get; protected set; }

        /// <summary>Gets the observer told of export changes of the target.</summary>
        public IDependencyTargetExportChanged Observer { get; }

        /// <summary>Gets the export properties the observer watches.</summary>
        public IEnumerable<string> PropertyNames { get; }

        /// <summary>
        /// Gets whether the dependency may resolve to the given target.
        /// </summary>
        /// <param name="target">The candidate target.</param>
        /// <returns>Whether it may.</returns>
        public virtual bool CanResolveTo(Envoy target)
        {
            return true;
        }

        /// <inheritdoc />
        public virtual string SourcePropertyName => "Target";

        /// <summary>
        /// Gets the kinds of use that need this dependency resolved first (none by default; a dependency that names, for
        /// instance, the operand a component is built for says <see cref="QualifiedDependencyTypes.Operand"/>).
        /// </summary>
        public virtual QualifiedDependencyTypes RequiredForDependencyTypes => QualifiedDependencyTypes.None;

        /// <inheritdoc />
        public Element Element => Source as Element;

        /// <inheritdoc />
        public IEnumerable<Envoy> QualifiedTargets => _qualifiedTargets.ToList();

        /// <summary>Gets the target the dependency is resolved to: its first target, or null.</summary>
        public Envoy SelectedQualifiedTarget => _qualifiedTargets.FirstOrDefault();

        /// <summary>Gets the envoy the dependency is resolved to (its <see cref="SelectedQualifiedTarget"/>), or null.</summary>
        public Envoy SelectedTargetEnvoy => SelectedQualifiedTarget;

        /// <summary>Gets the export of the selected target the dependency uses, or null.</summary>
        public virtual IDependencyTargetExport SelectedDependencyTargetExport =>
            SelectedQualifiedTarget == null ? null : GetSpecificDependencyTargetExport(SelectedQualifiedTarget);

        /// <summary>
        /// Gets the export of a target that this dependency uses (by default the target's first dependency target export), or null.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>The export, or null.</returns>
        protected virtual IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            return target.QueryService<IDependencyTargetExport>().FirstOrDefault();
        }

        /// <inheritdoc />
        public virtual DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
        {
            if (addedTarget == null || !CanResolveTo(addedTarget))
            {
                return DependencyResolutionResult.DependencyNotResolved;
            }
            if (!_qualifiedTargets.Contains(addedTarget))
            {
                _qualifiedTargets.Add(addedTarget);
                LastResolvedTargetName = TargetName;
                OnResolved(GetSpecificDependencyTargetExport(addedTarget));
                NotifyObserver(addedTarget, new ExportsChangedData(ExportsChangeReason.Resolve));
            }
            return DependencyResolutionResult.TargetResolvesDependency;
        }

        /// <inheritdoc />
        public virtual void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason)
        {
            if (_qualifiedTargets.Remove(removedTarget))
            {
                OnUnresolved(reason);
                NotifyObserver(removedTarget, new ExportsChangedData(ExportsChangeReason.Unresolve));
            }
        }

        /// <summary>
        /// Called when a new target resolves the dependency, after it is added (nothing by default).
        /// </summary>
        /// <param name="targetExport">The export of the target the dependency uses, or null.</param>
        protected virtual void OnResolved(IDependencyTargetExport targetExport)
        {
        }

        /// <summary>
        /// Called when a target no longer resolves the dependency, after it is removed (nothing by default).
        /// </summary>
        /// <param name="reason">Why.</param>
        protected virtual void OnUnresolved(DependencyUnresolveReason reason)
        {
        }

        /// <inheritdoc />
        public virtual DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget)
        {
            return _qualifiedTargets.Contains(renamedTarget) && renamedTarget.MakeRelativeDependencyName() == TargetName
                ? DependencyResolutionResult.TargetResolvesDependency
                : DependencyResolutionResult.DependencyNotResolved;
        }

        /// <inheritdoc />
        public virtual void EnsureStateFromQualifiedTargets()
        {
        }

        /// <inheritdoc />
        public virtual CachedDependency CreateCachedDependency()
        {
            return null;
        }

        /// <inheritdoc />
        public virtual void UpdateTargetNameForAbsoluteNameChange(QualifiedName newName)
        {
            TargetName = newName;
        }

        /// <summary>
        /// Called when the dependency is deleted (its source no longer has it): it lets go of its targets.
        /// </summary>
        public virtual void OnDelete()
        {
            ClearQualifiedTargets();
        }

        /// <summary>
        /// Drops the targets without notification (the dependency left its scope).
        /// </summary>
        internal void ClearQualifiedTargets()
        {
            _qualifiedTargets.Clear();
        }

        /// <summary>
        /// Registers one more observer told of the changes of the dependency's target exports, beside the one the
        /// dependency was made with (a dependency whose source hands the updates to an element of its own).
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void RegisterExportChangedObserver(IDependencyTargetExportChanged observer)
        {
            if (observer != null)
            {
                _registeredObservers.Add(observer);
            }
        }

        /// <summary>
        /// Takes back an observer registered with <see cref="RegisterExportChangedObserver"/> (341's content exports leave
        /// when their owner leaves the dependency's source).
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void UnregisterExportChangedObserver(IDependencyTargetExportChanged observer)
        {
            _registeredObservers.Remove(observer);
        }

        private void NotifyObserver(Envoy target, ExportsChangedData data)
        {
            var linker = (Source?.ParentScope)?.Linker;
            if (data.CurrentName == null && target != null)
            {
                data.CurrentName = target.MakeRelativeDependencyName();
            }
            foreach (var observer in new[] { Observer }.Concat(_registeredObservers).Where(o => o != null).ToList())
            {
                var task = linker != null ? linker.NotifyExportsChanged(observer, target, data) : observer.OnExportsChangedAsync(target, data);
                task.IgnoreAwait();
            }
        }
    }
}
