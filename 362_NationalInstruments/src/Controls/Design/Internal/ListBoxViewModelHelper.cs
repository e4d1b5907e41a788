/*
 * Keeps a list box view's selected indices and its model value in step, in both directions.
 * SetViewSelectedIndices turns the model value into an index array and writes it to the view only
 * when it differs. The model value is an int[] when the model's value type is an array, and a
 * single index otherwise. OnViewSelectedIndicesChanged goes the other way and writes the model
 * inside a transaction. A flag owned by the caller links the two: the view-to-model method sets it
 * around its work, and the model-to-view method returns early while it is set, so the view's own
 * change is not echoed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design.Internal
{
    /// <summary>
    /// Helper methods for doing a common simple watch on the listbox selected indices on the VM level.
    /// </summary>
    internal static class ListBoxViewModelHelper
    {
        public static void SetViewSelectedIndices(this IRowControl view,
            IListBoxModelAdapter model,
            object modelValue,
            bool changingSelectedIndices)
        {
            // While the view is pushing its selection into the model, this returns at once so that
            // model change is not written back to the view.
            if (changingSelectedIndices)
                return;

            int[] modelSelections;
            if (model.ValueType.IsArray())
            {
                modelSelections = (modelValue == null) ? IListBoxModelAdapterHelper.EmptyArraySelection : (int[]) modelValue;
            }
            else
            {
                // A null scalar counts as -1, and -1 maps to the empty selection; for example 3
                // becomes {3}.
                int selectedIndex = modelValue != null ? (int) modelValue : -1;
                modelSelections = selectedIndex == -1
                    ? IListBoxModelAdapterHelper.EmptyArraySelection
                    : new[] {selectedIndex};
            }
            // Element-wise comparison keeps an equal selection from being reassigned, which would
            // raise another change.
            if (!view.SelectedIndices.SequenceEqual(modelSelections))
            {
                view.SelectedIndices = modelSelections;
            }
        }

        public static void OnViewSelectedIndicesChanged(PanelControlViewModel viewModel,
            Action<bool> setChangingSelectedIndices)
        {
            // Changes raised before the view's element is loaded are ignored.
            if (!(viewModel.View != null && viewModel.View.AsFrameworkElement.IsLoaded))
                return;
            setChangingSelectedIndices(true);

            IList<int> viewSelections = ((IRowControl)(object)viewModel.ProxiedElement).SelectedIndices;
            IListBoxModelAdapter model = (IListBoxModelAdapter)(object) viewModel.Model;
            object newValue;
            if (model.ValueType.IsArray())
            {
                // For example a view selection {1, 4} becomes int[] {1, 4}, and a null selection
                // becomes the empty selection.
                newValue = viewSelections?.ToArray() ?? IListBoxModelAdapterHelper.EmptyArraySelection;
            }
            else
            {
                // A scalar model takes the first selected index, or -1 when nothing is selected.
                newValue = viewSelections != null && viewSelections.Count > 0 ? viewSelections[0] : -1;
            }

            ITransactionManager transactionManager = viewModel.Model.TransactionManager;
            // The write happens only when the entry is not externally managed, the current model
            // value is non-null and not Equal to the new one, and no recommit or rollback is
            // replaying.
            if (!viewModel.Entry.IsExternallyManaged &&
                (model?.Value != null && !model.Value.Equals(newValue)) &&
                !(transactionManager.IsInRecommit || transactionManager.IsInRollback))
            {
                // Any other result from ShouldBeginTransaction leaves the model unchanged.
                switch (transactionManager.ShouldBeginTransaction())
                {
                    case BeginTransactionState.MenuInitiator:
                        using (IActiveTransaction scope = transactionManager.BeginTransaction(
                            "Update listbox value", TransactionPurpose.BindingEditor))
                        {
                            model.Value = newValue;
                            scope.Commit();
                        }
                        break;
                    case BeginTransactionState.TransactionInitiator:
                        transactionManager.TransactTopLevel("Update listbox value", TransactionPurpose.BindingEditor,
                            () => model.Value = newValue);
                        break;
                }
            }
            setChangingSelectedIndices(false);
        }
    }
}
