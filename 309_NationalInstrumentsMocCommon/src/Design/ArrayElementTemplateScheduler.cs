using System;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Regenerates an array's element data template once the atomic action that changed the element's model completes.
    /// Changes of the element's value leave the template as it is; other changes of the element's hierarchy schedule
    /// one regeneration per atomic action (or undo outside one).
    /// </summary>
    internal class ArrayElementTemplateScheduler : IModelObserver
    {
        private readonly ViewModelHierarchyObserver _dataTemplateObserver;
        private readonly IElementTemplateSchedulerTarget _target;
        private readonly Func<Element, bool> _isElementValueOwner;
        private Element _elementModel;

        /// <summary>
        /// Starts observing the target's array element.
        /// </summary>
        /// <param name="target">The array view model.</param>
        /// <param name="isElementValueOwner">Tells the elements whose value property changes are value changes (the element's literal).</param>
        public ArrayElementTemplateScheduler(IElementTemplateSchedulerTarget target, Func<Element, bool> isElementValueOwner)
        {
            _target = target;
            _isElementValueOwner = isElementValueOwner;
            _dataTemplateObserver = new ViewModelHierarchyObserver(target.NotificationManager);
            target.NotificationManager.AddObserver(target.Model, this);
            _elementModel = target.ArrayElementModel;
            if (_elementModel != null)
            {
                _dataTemplateObserver.ObserveHierarchy(_elementModel);
            }
            _dataTemplateObserver.HierarchyAttributeChanged += OnHierarchyAttributeChanged;
        }

        /// <summary>
        /// Gets whether a regeneration waits for the end of the atomic action.
        /// </summary>
        public bool RegeneratePending { get; private set; }

        private void OnHierarchyAttributeChanged(object sender, HierarchyAttributeChangedEventArgs e)
        {
            if (e.TransactionItem.State != TransactionState.Committed)
            {
                return;
            }

            var propertyExpressionTransactionItem = e.TransactionItem as PropertyExpressionTransactionItem;
            if (propertyExpressionTransactionItem != null && Equals(propertyExpressionTransactionItem.OldValue, propertyExpressionTransactionItem.NewValue))
            {
                return;
            }

            var targetElement = e.TransactionItem.TargetElement;
            if ((targetElement == _target.ArrayElementModel || (targetElement != null && _isElementValueOwner(targetElement)))
                && e.PropertyName == _target.ArrayElementValuePropertyName)
            {
                return;
            }

            if (!RegeneratePending)
            {
                Log.Assert(1608614945, _target.TransactionManager.InAtomicAction, "Must be in an atomicAction");
                _target.TransactionManager.AtomicActionComplete += TransactionManager_AtomicActionComplete;
                _target.TransactionManager.TransactionStateChanged += TransactionManager_TransactionStateChanged;
                RegeneratePending = true;
            }
        }

        private void TransactionManager_TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            if (!_target.TransactionManager.InAtomicAction && e.Reason == TransactionChangeReason.Undone)
            {
                RegenerateDataTemplate();
            }
        }

        private void TransactionManager_AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            if (!_target.TransactionManager.IsTransactionStarted)
            {
                RegenerateDataTemplate();
            }
        }

        private void RegenerateDataTemplate()
        {
            if (RegeneratePending)
            {
                RegeneratePending = false;
                _target.TransactionManager.AtomicActionComplete -= TransactionManager_AtomicActionComplete;
                _target.TransactionManager.TransactionStateChanged -= TransactionManager_TransactionStateChanged;
                _target.RegenerateDataTemplate();
            }
        }

        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // A new element model of the array is observed in place of the old one.
            if (newComponent == _target.ArrayElementModel)
            {
                _dataTemplateObserver.ObserveHierarchy(newComponent);
                _elementModel = newComponent;
            }
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent == _elementModel)
            {
                _dataTemplateObserver.StopObservingHierarchy(oldComponent);
                _elementModel = null;
            }
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
    }
}
