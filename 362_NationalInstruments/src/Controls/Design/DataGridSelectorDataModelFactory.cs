/*
 * Builds the data model for the selector items editor from a data grid selection: it finds the
 * column view model among the selected items and wraps it if it supports selector item editing.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Design;

namespace NationalInstruments.Controls.Design
{
    internal class DataGridSelectorDataModelFactory : SelectorDataModelFactory
    {
        public override SelectorItemsEditControlDataModel CreateDataContext(IEnumerable<IViewModel> selectedItems)
        {
            ISelectorEditItemsViewModel selectorEditItemsViewModel = DataGridCommandHelpers.GetColumnElementViewModelFromSelection(selectedItems) as ISelectorEditItemsViewModel;
            UIViewModelHelpers.EnsureViewCreated(selectorEditItemsViewModel as IUIViewModel);

            // Returns null when the selection has no column view model, or the one found does not
            // support selector item editing.
            return selectorEditItemsViewModel == null ? null : new SelectorItemsEditControlDataModel(selectorEditItemsViewModel);
        }
    }
}
