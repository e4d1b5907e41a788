namespace NationalInstruments.Design
{
    // Written new: what part 318's LabelViewModel calls to refresh its selection.
    public partial class VisualViewModel
    {
        /// <summary>Refreshes how the selection tool of the designer shows the view model.</summary>
        /// <param name="deselected">Whether the view model left the selection.</param>
        /// <param name="softSelected">Whether it is only shown as interacted with.</param>
        protected void UpdateSelection(bool deselected, bool softSelected)
        {
            EditControl?.SelectionTool?.UpdateItemSelection(this, !deselected && softSelected);
        }
    }
}
