using NationalInstruments.Core;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Design
{
    // Written new: the visual of the placement tool (PlacementViewModel), which takes the drop of a palette item on the
    // designer (the palettes' drag, DockedPaletteDragDropHelper).

    /// <summary>The visual of a designer's placement tool: it hands a merge script dragged over and dropped on the
    /// designer to its view model.</summary>
    internal sealed class PlacementTool : DesignerTool
    {
        /// <summary>Initializes a new instance of the <see cref="PlacementTool"/> class.</summary>
        /// <param name="viewModel">The view model of the tool.</param>
        public PlacementTool(PlacementViewModel viewModel)
            : base(viewModel)
        {
            DragDrop.AddDragEnterHandler(this, HandleDragOver);
            DragDrop.AddDragOverHandler(this, HandleDragOver);
            DragDrop.AddKeyboardStateChangeHandler(this, HandleDragOver);
            DragDrop.AddDropHandler(this, HandleDrop);
            DragDrop.SetAllowDrop(this, true);
        }

        private new PlacementViewModel ViewModel => (PlacementViewModel)base.ViewModel;

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            // Left to other handlers when the data is no merge script and no element moved to a new parent.
            if (ViewModel.ProcessDragOver(e.Data))
            {
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            else if (e.Data?.GetDataPresent(PlacementViewModel.ReparentingElementDataFormat) == true)
            {
                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
        }

        private void HandleDrop(object sender, DragEventArgs e)
        {
            e.Handled = ViewModel.ProcessDrop(e.DragPosition, e.Data);
        }
    }
}
