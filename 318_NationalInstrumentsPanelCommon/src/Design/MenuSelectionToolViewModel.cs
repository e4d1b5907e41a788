/*
 * Selection tool for the menu designer that keeps the selection in step with user transactions.
 * After a committed user transaction it updates the selection tag. After a deletion it also asks
 * an optional callback for a neighbour to select, trying forward first and then backward. After a
 * reverted non-delete transaction it records the view models of elements whose children were added
 * or removed. SelectMenuItems then reapplies the stored initial or final selection, depending on
 * whether the transaction was undone, discarded or reverted. Hard selection first expands every
 * user-defined ancestor of the item.
 */
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    /// <inheritdoc />
    public class MenuSelectionToolViewModel : SelectionToolViewModel
    {
        /// <summary>
        /// Given a direction and the current item, the callback returns the item to select next, or
        /// null when there is none in that direction.
        /// </summary>
        internal delegate IElementViewModel GetNextSelectedItemCallBack(bool isForward,
            IElementViewModel currentSelectedItem);

        /// <summary>
        /// This stays null until SetGetNextSelectedItemCallBack is called; without it, a delete
        /// skips the neighbour lookup.
        /// </summary>
        private GetNextSelectedItemCallBack _getNextSelectedItemCallBack;

        /// <summary>
        /// Create a new instance of the MenuSelectionToolViewModel.
        /// </summary>
        public MenuSelectionToolViewModel() : base()
        {
        }
        
        internal void SetGetNextSelectedItemCallBack(GetNextSelectedItemCallBack getNextSelectedItemCallBack)
        {
            _getNextSelectedItemCallBack = getNextSelectedItemCallBack;
        }

        protected override void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Handle the transaction only for the local transaction
            if (e.TransactionInfo.Purpose == TransactionPurpose.User)
            {
                // Deletes are recognised only by the transaction description containing "Delete
                // items"; a delete with any other description is handled as an ordinary edit.
                var isDeletingTransaction = e.TransactionInfo.Description.Contains("Delete items");
                // As a result of the transaction being committed we need to update the selection to 
                // encompass the new changes that we did to the model.
                if (e.Reason == TransactionChangeReason.CompletedTransactionCommitted)
                {
                    UserSelectionTag.UpdateSelection(e.TransactionInfo, SelectedItems, Designer.UniqueId, Designer.RootModel);
                    if (isDeletingTransaction && _getNextSelectedItemCallBack != null)
                    {
                        // First() needs at least one IElementViewModel in SelectedItems and throws
                        // otherwise.
                        var selectedModel = SelectedItems.OfType<IElementViewModel>().First();
                        // Backward is asked only when forward yields null; if both give null, the
                        // tag keeps the selection from the first update.
                        var newSelectedModel = _getNextSelectedItemCallBack(true, selectedModel) ??
                                               _getNextSelectedItemCallBack(false, selectedModel);
                        if (newSelectedModel != null)
                        {
                            var models = new List<IElementViewModel>();
                            models.Add(newSelectedModel);
                            UserSelectionTag.UpdateSelection(e.TransactionInfo, models, Designer.UniqueId, Designer.RootModel);
                        }
                    }
                }
                else if (e.Reason == TransactionChangeReason.CompletedTransactionReverted && !isDeletingTransaction)
                {
                    var models = new List<IElementViewModel>();
                    // Only child-added and child-deleted entries contribute; their target
                    // elements' view models form the selection stored for the reverted
                    // transaction.
                    foreach (var ots in e.Transactions.OfType<OwnerComponentTransactionItem>())
                    {
                        if (ots.ChangeType == OwnerComponentChangeType.ChildAdded ||
                            ots.ChangeType == OwnerComponentChangeType.ChildDeleted)
                        {
                            models.Add(Designer.TryGetViewModelForModel(ots.TargetElement));
                        }
                    }
#pragma warning disable 4014
                    UserSelectionTag.UpdateSelection(e.TransactionInfo, models, Designer.UniqueId, Designer.RootModel);
#pragma warning restore
                }

                // This runs for every user transaction state change, after the tag updates above,
                // so it reads what was just stored.
                SelectMenuItems(e);
            }
        }
        
        protected override bool HardSelectItem(IElementViewModel selectableItem, HardSelectionOptions options)
        {
            // Walks up through consecutive UserDefinedMenuItemViewModel parents and stops at the
            // first parent of another type, expanding each one before the base selects the item.
            for (var parentViewModel = selectableItem?.ParentViewModel as UserDefinedMenuItemViewModel;
                parentViewModel != null;
                parentViewModel = parentViewModel.ParentViewModel as UserDefinedMenuItemViewModel)
            {
                parentViewModel.IsExpanded = true;
            }
            return base.HardSelectItem(selectableItem, options);
        }

        private void SelectMenuItems(TransactionEventArgs e)
        {
            // The lookup is keyed by this designer's id and root model; a null tag leaves the
            // selection untouched.
            var wiringSelection = UserSelectionTag.GetTag(e.TransactionInfo, Designer.UniqueId, Designer.RootModel);
            // Do we have a selection to update on the current Designer?
            if (wiringSelection != null)
            {
                ElementSelection selection = null;
                // Discarded and reverted transactions restore the final selection, and undo
                // restores the initial one. Any other reason, including a plain commit, leaves
                // selection null, so nothing is selected.
                switch (e.Reason)
                {
                    case TransactionChangeReason.CommittedTransactionDiscarded:
                    case TransactionChangeReason.CompletedTransactionReverted:
                        selection = wiringSelection.FinalElementSelection;
                        break;

                    case TransactionChangeReason.CommittedTransactionUndone:
                        selection = wiringSelection.InitialElementSelection;
                        break;
                }
                // Takes the first selected element that has a view model; elements without one are
                // skipped.
                var first = selection?.SelectedElements.Select(model => Designer.TryGetViewModelForModel(model)).FirstOrDefault(vm => vm != null);
                if (first != null)
                {
                    // This is either first itself or null. With no active transaction and a
                    // ReplaceTag on the transaction, first is deselected and then hard-selected
                    // again; otherwise it is only selected.
                    var previouslySelectedViewModel = !TransactionManager.IsTransacting &&
                                                      e.TransactionInfo.GetTag<ReplaceTag>().FirstOrDefault() != null
                        ? first
                        : null;
                    if (previouslySelectedViewModel != null)
                    {
                        DeselectItem(previouslySelectedViewModel);
                    }
                    SelectItem(first, true, DesignerSelectionMode.HardSelect);
                }
            }
        }
    }
}
