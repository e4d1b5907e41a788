namespace NationalInstruments.Design
{
    // Written new: what part 318's LabelViewModel reads of its model's visibility and calls to refresh its selection.
    public partial class VisualViewModel
    {
        /// <summary>Gets whether the model is visible.</summary>
        public bool Visible => Model?.Visible ?? false;

        /// <summary>Refreshes how the selection tool of the designer shows the view model.</summary>
        /// <param name="deselected">Whether the view model left the selection.</param>
        /// <param name="softSelected">Whether it is only shown as interacted with.</param>
        protected void UpdateSelection(bool deselected, bool softSelected)
        {
            EditControl?.SelectionTool?.UpdateItemSelection(this, !deselected && softSelected);
        }
    }
}
