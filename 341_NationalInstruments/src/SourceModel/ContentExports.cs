using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
namespace NationalInstruments.SourceModel
{
    /// <summary>Generic base for an observer that is updated in transactions when a process's value is exported.</summary>
    /// <typeparam name="TValue">The type of value that the symbol represents.</typeparam>
    /// <typeparam name="TDependency">The dependency type representing the single dependency that determines if the value is exported.</typeparam>
    public abstract class DependencySymbolObserver<TValue, TDependency> : ISystemModelPropertyObserver
        where TDependency : Dependency
    {
        public abstract void OnAdded(Linking.IQualifiedSource source,
            IProcess process,
            TValue newValue);
        public abstract void OnValueChanged(Linking.IQualifiedSource source,
            IProcess process,
            TValue oldValue,
            TValue newValue);
        public abstract DependencySymbolTargetExportChanged CreateTargetExportChanged(TDependency dependency,
            DynamicPropertySymbol symbol);
        /// <summary>
        /// Non-process content is ignored; every handler returns false.
        /// </summary>
        public bool OnAdded(ISystemModelContent content,
            DynamicPropertySymbol addedProperty,
            object newValue)
        {
            if (content is Process process)
            {
                OnAdded(process, process, (TValue)newValue);
                SynchronizeObservers(process, addedProperty);
            }
            return false;
        }
        public bool OnValueChanged(ISystemModelContent content,
            DynamicPropertySymbol updatedProperty,
            object oldValue,
            object newValue)
        {
            if (content is Process process)
            {
                OnValueChanged(process, process, (TValue)oldValue, (TValue)newValue);
                SynchronizeObservers(process, updatedProperty);
            }
            return false;
        }
        public bool OnCleared(ISystemModelContent content,
            DynamicPropertySymbol clearedProperty,
            object oldValue)
        {
            if (content is Process process)
            {
                OnCleared(process, process, (TValue)oldValue);
                SynchronizeObservers(process, clearedProperty);
            }
            return false;
        }
        public virtual void OnCleared(Linking.IQualifiedSource source,
            IProcess process,
            TValue oldValue)
        {
            // By default clearing the value drops every dependency of type TDependency from the
            // source.
            source.Dependencies.RemoveOfType<TDependency>(source);
        }
        /// <summary>
        /// Synchronizes the observers on the specified process based on the current values of the
        /// specified property.
        /// </summary>
        private void SynchronizeObservers(Process process,
            DynamicPropertySymbol symbol)
        {
            // Starts with every existing observer of this dependency type; those still matched are
            // removed from the set, and whatever remains is stale.
            var observerSet = process.TargetExportChangedObservers
                .Where(o => o.Dependency is TDependency).ToHashSet();
            foreach (var dependency in process.Dependencies.OfType<TDependency>(process))
            {
                // One observer per dependency; a new one is created only when none matched.
                if (observerSet.RemoveWhere(o => o.Dependency == dependency) == 0)
                {
                    var observer = CreateTargetExportChanged(dependency, symbol);
                    process.AddTargetExportChangedObserver(observer);
                }
            }
            foreach (var observer in observerSet)
            {
                // Observers whose dependency no longer exists are deleted.
                observer.Delete();
            }
        }
    }
    /// <summary>
    /// The observer for a dependency symbol. The observer is a child of the constructed process
    /// and provides an exports notification for receiving incoming exports from its one dependency.
    /// </summary>
    public abstract class DependencySymbolTargetExportChanged : Content, IDependencyTargetExportChanged
    {
        private IFacade? _facade;
        // This is the hook-in to the runtime step that is called when updated exports are sent.
        public abstract System.Threading.Tasks.Task OnExportsChangedAsync(Envoys.Envoy envoy, ExportsChangedData data);
        public Dependency Dependency { get; }
        public DynamicPropertySymbol Symbol { get; }
        protected DependencySymbolTargetExportChanged(Dependency dependency,
            DynamicPropertySymbol symbol)
        {
            Dependency = dependency;
            Symbol = symbol;
        }
        protected override void OnEveryOwnerChangedNonTransacting(Element oldOwner)
        {
            base.OnEveryOwnerChangedNonTransacting(oldOwner);
            // The observer listens for exports only while it belongs to the dependency's source
            // process, and drops the facade otherwise.
            if (Owner == Dependency.Source)
            {
                Dependency.RegisterExportChangedObserver(this);
                _facade = Owner.FindSystemModelFacade<IFacade>();
            }
            else
            {
                Dependency.UnregisterExportChangedObserver(this);
                _facade = null;
            }
        }
        /// <summary>
        /// Created again by SynchronizeObservers, so it is never saved.
        /// </summary>
        public override bool DoNotGenerateThisElement(SourceModel.Persistence.ElementGenerationOptions options)
        {
            return true;
        }
        protected T? GetCurrentValue<T>()
        {
            var process = (IProcess)Owner;
            // A process that is not rooted has no value to read, so default is returned.
            if (!process.IsRooted())
                return default(T);
            // Get the current property value. This will get the value before all
            // of the recent changes from the Dependency because that bit happens later
            // in Apply Changes than ExportsChanged.
            if (!process.TryGetValue((DynamicPropertySymbol<T>)Symbol, out var oldValue))
            {
                return default(T);
            }
            return oldValue;
        }
        /// <summary>
        /// Updates the value of the symbol on the owning process.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        protected void OnValueChanged<T>(T newValue)
        {
            // Ignored when there is no facade, for example while the observer is detached from its
            // source.
            _facade?.SetValueUnsafe((IProcess)Owner, Symbol, newValue!);
        }
    }
}
