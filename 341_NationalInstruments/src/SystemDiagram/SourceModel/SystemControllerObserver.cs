using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Observes system controllers and the definition, and notifies when a system controller's name or alias changes.
    /// </summary>
    internal sealed class SystemControllerObserver : IModelObserver
    {
        /// <summary>
        /// Post-transaction side-effect name; ModelPropertyChanged treats a change carrying this
        /// name like a rename so undo and redo also raise Updated.
        /// </summary>
        private const string SystemControllerRefreshTag = "SystemControllerRefreshTag";
        
        private readonly Definition _definition;

        private bool _observingDefinition;

        /// <summary>
        /// Gets invoked when any model this object is observing is updated.
        /// </summary>
        public event EventHandler<System.EventArgs> Updated;

        /// <summary>
        /// Creates a new <see cref="SystemControllerObserver"/>.
        /// </summary>
        /// <param name="definition"> The definition that will be observed. </param>
        public SystemControllerObserver(Definition definition)
        {
            _definition = definition;
        }

        /// <summary>
        /// A set, so starting twice on one element holds it once; one StopObserving then removes it
        /// entirely.
        /// </summary>
        private readonly HashSet<Element> _observedModels = new HashSet<Element>();

        /// <summary>
        /// Starts observing an element.
        /// </summary>
        public void StartObserving(Element model)
        {
            // The definition is observed from the first started element until
            // StopObservingAllModels, and never on StopObserving alone.
            EnsureObservingDefinition();
            _observedModels.Add(model);
            model.AddObserver(this);
            OnUpdated();
            // Queued after raising Updated so the refresh reruns when the transaction is undone or
            // redone.
            AttachRefreshTagForUndo();
        }

        /// <summary>
        /// Determines if an element is observed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the element is being observed, otherwise <c>false</c>.
        /// </returns>
        public bool IsObserving(Element model)
        {
            return _observedModels.Contains(model);
        }

        /// <summary>
        /// Stops observing a model passed to <see cref="StartObserving"/>.
        /// </summary>
        /// <remarks>
        /// Each call to <see cref="StartObserving"/> must be paired with a call to
        /// <see cref="StopObserving"/>.
        /// </remarks>
        public void StopObserving(Element model)
        {
            model.RemoveObserver(this);
            _observedModels.Remove(model);
            OnUpdated();
            AttachRefreshTagForUndo();
        }

        /// <summary>
        /// Stops observing all models that are currently being observed.
        /// </summary>
        public void StopObservingAllModels()
        {
            // Only the definition is released here, and no undo refresh tag is attached, unlike
            // StartObserving and StopObserving.
            foreach (var model in _observedModels)
            {
                model.RemoveObserver(this);
            }
            _observedModels.Clear();
            StopObservingDefinition();
            OnUpdated();
        }

        /// <summary>
        /// Called when a component is added to a detached element that is being observed.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        { }

        /// <summary>
        /// Called when a component is removed from a detached element that is being observed.
        /// </summary>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {}
        
        /// <summary>
        ///  Called when a model is detached and this object is observing any elements in the model.
        /// </summary>
        /// <remarks>
        ///  All processing on a detached hierarchy should be completed when this method returns.
        /// </remarks>
        /// <param name="modelElement">The element which was detached.</param>
        /// <returns>
        /// True if the observer can safely forget about this model.
        /// False if the observer needs to continue observing this model.
        /// </returns>
        public bool ModelDetached(Element modelElement)
        {
            // Forgetting the element here keeps IsObserving false for it afterwards, so the rule
            // won't try to stop it again.
            _observedModels.Remove(modelElement);
            return true;
        }

        /// <inheritdoc cref="IModelObserver.ModelPropertyChanged"/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only name, alias and the refresh tag trigger Updated; other property changes are
            // ignored.
            if (propertyName == "Name"
                || propertyName == SystemModel.Symbols.AliasName.Name
                || propertyName == SystemControllerRefreshTag)
            {
                OnUpdated();
            }
        }

        private void EnsureObservingDefinition()
        {
            if (!_observingDefinition)
            {
                _observingDefinition = true;
                _definition.AddObserver(this);
            }
        }

        private void StopObservingDefinition()
        {
            if (_observingDefinition)
            {
                _definition.RemoveObserver(this);
                _observingDefinition = false;
            }
        }
        
        private void OnUpdated()
        {
            Updated?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Attaches a named post transaction side effect to the definition that raises <see cref="Updated"/>.
        /// </summary>
        private void AttachRefreshTagForUndo()
        {
            // Deferred until a transaction can run, since side effects can only be attached inside
            // one.
            _definition.TransactionManager.TransactWhenPossible(nameof(AttachRefreshTagForUndo), TransactionPurpose.Other, () =>
            {
                _definition.TransactionManager.AttachNamedPostTransactionSideEffect(_definition, SystemControllerRefreshTag, OnUpdated);
            });
        }
    }
}
