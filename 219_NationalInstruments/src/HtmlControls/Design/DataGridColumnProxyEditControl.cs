/*
 * Wraps a data grid column edit control so that, when the selection changes, the wrapped control
 * is attached to the view model of the grid's selected column rather than to the grid itself.
 * Attach resolves that column view model and forwards it, with host and site, to the content.
 * Detach forwards the detach to the same content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A proxy edit control for DataGrid's DataGridColumns to allow grouping command creation to correctly find
    /// the commands attached to the selected DataGridColumn.
    /// </summary>
    public class DataGridColumnProxyEditControl : ContentControl, ISelectionChangedObserver
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="editControl">The DataGridColumnEditControl to use as content.</param>
        public DataGridColumnProxyEditControl(Control editControl)
        {
            Content = editControl;
        }

        /// <see cref="ISelectionChangedObserver.Attach"/>
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Stays empty unless every lookup below succeeds, so the content is then attached with
            // no selection rather than with the grid.
            var selectedViewModels = Enumerable.Empty<IViewModel>();
            // Only the first data grid in the selection is used; any other selected items are
            // ignored.
            var dataGridViewModel = selectedItems.OfType<HtmlDataGridViewModel>().FirstOrDefault();

            if (dataGridViewModel != null && dataGridViewModel.SelectedColumn != null)
            {
                var column = dataGridViewModel.SelectedColumn.ColumnElement;

                if (column != null)
                {
                    // A null result here leaves the forwarded selection empty.
                    var viewModel = dataGridViewModel.EditControl.TryGetViewModelForModel(column);

                    if (viewModel != null)
                    {
                        selectedViewModels = Enumerable.Repeat(viewModel, 1);
                    }
                }
            }

            // The content is passed as a one-item sequence because the forwarding helper takes a
            // set of observers.
            SelectionChangedHelpers.ForwardAttach(Enumerable.Repeat(Content, 1), selectedViewModels, host, site);
        }

        /// <see cref="ISelectionChangedObserver.Detach"/>
        public void Detach()
        {
            // Mirrors Attach by forwarding to the same content, so what was attached there can be
            // released.
            SelectionChangedHelpers.ForwardDetach(Enumerable.Repeat(Content, 1));
        }
    }
}
