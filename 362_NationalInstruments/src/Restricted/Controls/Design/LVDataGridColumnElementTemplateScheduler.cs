using System;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// This class regenerates a data template when the user changes something about the element template
    /// </summary>
    internal class LVDataGridColumnElementTemplateScheduler : IModelObserver, IWeakEventListener
    {
        #region Private Variables
        /// <summary>
        /// Watches the column element hierarchy and raises attribute changes that may require a new
        /// data template.
        /// </summary>
        private readonly ViewModelHierarchyObserver _dataTemplateObserver;
        /// <summary>
        /// True from the first qualifying change until the template is regenerated; it keeps the
        /// transaction handlers from being attached twice.
        /// </summary>
        private bool _regeneratePending;
        private IColumnElementTemplateSchedulerTarget _target;
        private Element _elementModel;
        #endregion

        /// <summary>
        /// True if the provided target has a regenerate pending
        /// </summary>
        public bool RegeneratePending
        {
            get { return _regeneratePending; }
        }

        #region Constructor
        /// <summary>
        /// Constructs a new helper LVDataGridColumnElementTemplateScheduler
        /// </summary>
        /// <param name="target">Target that has a model which observes the model of the ViewModel</param>
        public LVDataGridColumnElementTemplateScheduler(IColumnElementTemplateSchedulerTarget target)
        {
            _target = target;
            _dataTemplateObserver = new ViewModelHierarchyObserver(target.NotificationManager);
            target.NotificationManager.AddObserver(target.Model, this);
            _elementModel = target.ColumnElementModel;
            if (_elementModel != null)
            {
                _dataTemplateObserver.ObserveHierarchy(_elementModel);
            }
            _dataTemplateObserver.HierarchyAttributeChanged += OnHierarchyAttributeChanged;
            TransactionStateChangedEventManager.AddListener(_target.TransactionManager, this);
        }
        #endregion

        #region Event Handlers
        private void OnHierarchyAttributeChanged(object sender, HierarchyAttributeChangedEventArgs e)
        {
            // Changes that are still pending or being rolled back never schedule a regeneration.
            if (e.TransactionItem.State != TransactionState.Committed)
                return;

            // Filter out property changed events where old and new values are the same
            // Typically, this occurs when header and Element are owned by the same column
            var propertyExpressionTransactionItem = e.TransactionItem as PropertyExpressionTransactionItem;
            if (propertyExpressionTransactionItem != null)
            {
                if (Equals(propertyExpressionTransactionItem.OldValue, propertyExpressionTransactionItem.NewValue))
                    return;
            }

            var targetElement = e.TransactionItem.TargetElement;

            //Filter out property changed events that have no effect on the current element
            var visual = targetElement as VisualModel;
            var header = targetElement;
            // A change to the element value property on the column element, its header or a
            // non-visual-child visual leaves the template unchanged and is ignored.
            if ((visual != null && !visual.IsVisualChild) || (header != null && header.Owner is LVDataGridColumnModel) || targetElement == _target.ColumnElementModel)
                if (e.PropertyName == _target.ColumnElementValuePropertyName)
                    return;

            if (!_regeneratePending)
            {
                // Regeneration has to be scheduled inside an atomic action so that it runs when
                // that action completes.
                NationalInstruments.Core.Log.Assert(1608614944, _target.TransactionManager.InAtomicAction, "Must be in an atomicAction");
                _target.TransactionManager.AtomicActionComplete += TransactionManager_AtomicActionComplete;
                _target.TransactionManager.TransactionStateChanged += TransactionManager_TransactionStateChanged;
                var regenerator = new ColumnDataTemplateRegenerator(_target.EditControl, _target.Model);
                // The named side effect uses this instance as its key, so at most one is attached
                // per scheduler for a transaction.
                _target.TransactionManager.AttachNamedPostTransactionSideEffect(this, "RegenerateCurrentColumnTemplate", () =>
                {
                    regenerator.RegenerateCurrentColumnTemplate(_target.TransactionManager);
                });
                // Set last, so later changes in the same action only ride on the regeneration
                // already scheduled.
                _regeneratePending = true;
            }
        }

        private void TransactionManager_TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // An undo outside an atomic action raises no atomic-action completion, so pending work
            // is flushed here.
            if (!_target.TransactionManager.InAtomicAction && e.Reason == TransactionChangeReason.Undone)
            {
                RegenerateDataTemplate();
            }
        }

        private void TransactionManager_AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            // When we get here, there are two possibilities:
            // 1. A model transaction performed outside the context of an atomic action has just completed.
            //    This is the case for direct source editing or command editing.
            // 2. An atomic action has just completed.
            //    This covers direct manipulation of an element in the editor itself.
            // In both cases, the transaction level I'm observing is not within a transaction.
            // So it should be safe to regenerate the dataTemplate.
            if (!_target.TransactionManager.IsTransactionStarted)
            {
                // Any regeneration still pending is run only once no transaction is open.
                RegenerateDataTemplate();
         }
      }
        #endregion

        #region Public and Private Helper methods
        /// <summary>
        /// Calls RegenerateDataTemplate if RegeneratePending is true
        /// </summary>
        private void RegenerateDataTemplate()
        {
            // The flag is cleared before the target regenerates, so a change raised during
            // regeneration can schedule a new pass.
            if (_regeneratePending)
            {
                _regeneratePending = false;
                _target.RegenerateDataTemplate();
                // The handlers are detached once the pending regeneration has run; the next
                // qualifying change attaches them again.
                _target.TransactionManager.AtomicActionComplete -= TransactionManager_AtomicActionComplete;
                _target.TransactionManager.TransactionStateChanged -= TransactionManager_TransactionStateChanged;
            }
         }
        #endregion

        #region IModelObserver Members

        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // If the marked Element Model gets added as a new component then change what we listen to.
            if (newComponent == _target.ColumnElementModel)
            {
                // The target's column element can be replaced, so observation moves to the newly
                // added component.
                _dataTemplateObserver.ObserveHierarchy(newComponent);
                _elementModel = newComponent;
            }
         }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // If the marked Element Model gets removed then we need to stop observing it for changes.
            if (oldComponent == _elementModel)
            {
                // Observation stops when the tracked element is removed, so edits to a detached
                // element cause no regeneration.
                _dataTemplateObserver.StopObservingHierarchy(oldComponent);
                _elementModel = null;
            }
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
        #endregion

        #region IWeakEventListener Members

        /// <inheritdoc/>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            return true;
        }
        #endregion

        #region Private classes
        /// <summary>
        /// This class is responsible for regenerating the Data Template associated with a datagrid column after a
        /// transaction has been completed.
        /// </summary>
        private class ColumnDataTemplateRegenerator
        {
            readonly DesignerEditControlViewModel _editControl;
            readonly Element _columnModel;
            
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="editControl">edit control</param>
            /// <param name="columnModel">column Element which can regenerate its data template</param>
            public ColumnDataTemplateRegenerator(DesignerEditControlViewModel editControl, Element columnModel)
            {
                _editControl = editControl;
                _columnModel = columnModel;
            }

            /// <summary>
            /// After the current transaction finishes, regenerate the DataTemplate of the column Element model.
            /// </summary>
            /// <param name="transactionManager">transaction manager whose atomic action completion is awaited</param>
            public void RegenerateCurrentColumnTemplate(ITransactionManager transactionManager)
            {
                // The handler removes itself the first time it runs, so each call causes one
                // regeneration.
                transactionManager.AtomicActionComplete += OnAtomicActionComplete;
            }

            void OnAtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
            {
                ((ITransactionManager)sender).AtomicActionComplete -= OnAtomicActionComplete;
                // The column may have been removed from the model by then, so only a rooted column
                // with a live view model is regenerated.
                if (_columnModel != null && _columnModel.Rooted && _editControl != null)
                {
                    IColumnElementTemplateSchedulerTarget viewModel = _editControl.TryGetViewModelForModel(_columnModel) as IColumnElementTemplateSchedulerTarget;
                    if (viewModel != null)
                        viewModel.RegenerateDataTemplate();
                }
            }
        }
        #endregion

    }
}
