namespace NationalInstruments.Design
{
    // Written new: the refresh a view model asks for when it is selected or deselected (VisualViewModel.UpdateSelection).
    public partial class SelectionToolViewModel
    {
        /// <summary>Shows the selection again, with the item shown as interacted with or not.</summary>
        /// <param name="item">The view model.</param>
        /// <param name="soft">Whether it is shown as interacted with.</param>
        internal void UpdateItemSelection(IElementViewModel item, bool soft)
        {
            UpdateSelectionAdorner();
            if (_selectionAdorner != null)
            {
                UpdateSoftSelection(item, soft);
            }
        }
    }
}
