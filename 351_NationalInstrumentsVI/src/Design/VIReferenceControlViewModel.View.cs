using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    // Written new: the half of 381's partial VIReferenceControlViewModel that no part holds. Its constructor hands
    // OnViewModelViewChanged to the primary view model, and its drag handlers are attached to nothing else.
    public partial class VIReferenceControlViewModel
    {
        /// <summary>
        /// Moves the drag and drop handlers from the control's former view to its new one, so a VI dragged onto the
        /// reference control sets its strict VI refnum type.
        /// </summary>
        private void OnViewModelViewChanged(object sender, ViewChangedArgs e)
        {
            if (e.OldView != null)
            {
                DragDrop.RemoveDragEnterHandler(e.OldView, HandleDragEnter);
                DragDrop.RemoveDragLeaveHandler(e.OldView, HandleDragLeave);
                DragDrop.RemoveDragOverHandler(e.OldView, HandleDragOver);
                DragDrop.RemoveDropHandler(e.OldView, HandleDropAsync);
            }
            if (e.View != null)
            {
                DragDrop.AddDragEnterHandler(e.View, HandleDragEnter);
                DragDrop.AddDragLeaveHandler(e.View, HandleDragLeave);
                DragDrop.AddDragOverHandler(e.View, HandleDragOver);
                DragDrop.AddDropHandler(e.View, HandleDropAsync);
                DragDrop.SetAllowDrop(e.View, true);
            }
        }
    }
}
