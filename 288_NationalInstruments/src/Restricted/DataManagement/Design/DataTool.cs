/*
 * Turns drag-and-drop events on the designer tool into calls on its view model. The constructor
 * registers handlers for drag leave, preview drag over and preview drop, and enables dropping on
 * the tool. Each handler passes the drag position and data to the DataToolViewModel, which decides
 * whether the event is handled.
 */
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Design;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// The Data individual system tool.
    /// </summary>
    internal sealed class DataTool : DesignerTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataTool"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public DataTool(DataToolViewModel viewModel)
            : base(viewModel)
        {
            DragDrop.AddDragLeaveHandler(this, HandleDragLeave);
            DragDrop.AddPreviewDragOverHandler(this, HandleDragOver);
            DragDrop.AddPreviewDropHandler(this, HandleDrop);
            DragDrop.SetAllowDrop(this, true);
        }

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            // ProcessDragOver returns whether it handled the drag and reports through canUseFiles
            // whether the dragged data is usable; the effect is only set when the drag was
            // handled, Copy for usable data and None otherwise.
            e.Handled = ViewModel.ProcessDragOver(e.DragPosition, e.Data, out var canUseFiles);
            if (e.Handled)
            {
                e.Effects = canUseFiles ? DragDropEffects.Copy : DragDropEffects.None;
            }
        }

        private void HandleDragLeave(object sender, DragEventArgs e)
        {
            ViewModel.ProcessDragLeave();
        }

        private void HandleDrop(object sender, DragEventArgs e)
        {
            // The drop is marked handled only when the view model reports that it processed the
            // data.
            e.Handled = ViewModel.ProcessDrop(e.DragPosition, e.Data, null);
        }

        /// <summary>
        /// The constructor hands a DataToolViewModel to the base class, and this cast reads it back
        /// with that type.
        /// </summary>
        private DataToolViewModel ViewModel => (DataToolViewModel)base.ViewModel;
    }
}
