using System.Linq;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    // Written new: a call depends on its target (a MethodCallDependency on Target, made again whenever the target
    // changes), so that the linker resolves the target and tells the call of its export changes (OnExportsChangedAsync).
    // Nothing made the dependency before; 238/351/381's integration nodes make their own kinds, 351's call by reference none.
    public abstract partial class MethodCall : IQualifiedSource
    {
        private DependencyCollection _dependencies;
        private Dependency _targetDependency;

        /// <summary>Gets the dependencies of the call: the one on its target.</summary>
        public DependencyCollection Dependencies => _dependencies ?? (_dependencies = CreateDependencyCollection());

        /// <summary>Creates the collection of the call's dependencies: one the call changes as its target changes. A call
        /// whose collection is fixed (238's algorithm node: its one dependency made with it) has it made again when the
        /// target changes.</summary>
        /// <returns>The collection.</returns>
        protected virtual DependencyCollection CreateDependencyCollection() => new DependencyCollection();

        /// <summary>Gets the envoy the call's <see cref="Target"/> names, as the call's dependency on it is resolved; null
        /// when the call names no target or it is not resolved (123's, 238's, 260's, 295's and 381's commands on a call).</summary>
        /// <returns>The target's envoy, or null.</returns>
        public Envoys.Envoy GetTargetEnvoy()
        {
            return _targetDependency?.SelectedTargetEnvoy;
        }

        /// <summary>Makes the dependency of the call on its target; a call that depends on no target answers null.</summary>
        /// <returns>The dependency, or null.</returns>
        protected virtual Dependency CreateDependency()
        {
            return new MethodCallDependency(this);
        }

        /// <summary>
        /// Gets whether a dependency is of the kind this class makes (a subclass that makes its own kind checks that it
        /// derives from its base's kind).
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <returns>Whether it is.</returns>
        protected virtual bool IsDerivedFromDependencyOfBase(Dependency dependency)
        {
            return dependency is MethodCallDependency;
        }

        private void UpdateTargetDependency()
        {
            if (Dependencies.IsReadOnly)
            {
                var linker = _dependencies.Linker;
                _dependencies.Detach();
                _dependencies = CreateDependencyCollection();
                _dependencies.Attach(linker);
                _targetDependency = _dependencies.OfType<Dependency>(this).FirstOrDefault();
                return;
            }
            if (_targetDependency != null)
            {
                Dependencies.Remove(this, _targetDependency);
                _targetDependency = null;
            }
            if (_target != null && !_target.IsEmpty)
            {
                _targetDependency = CreateDependency();
                if (_targetDependency != null)
                {
                    Dependencies.Add(this, _targetDependency);
                }
            }
        }
    }
}
