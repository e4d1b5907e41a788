namespace NationalInstruments.Design
{
    // Written new: the refresh a view model asks for when it is selected or deselected (VisualViewModel.UpdateSelection).
    public partial class SelectionToolViewModel
    {
        /// <summary>Gets the brush soft-selected elements are outlined with (362's axes draw their soft selection in it):
        /// the system's inactive selection colour.</summary>
        public static System.Windows.Media.Brush DefaultSoftSelectionBrush => System.Windows.SystemColors.InactiveSelectionHighlightBrush;

        /// <summary>Gets the brush hard-selected elements are outlined with (351's stacked sequence frames fill their resize
        /// thumbs with it): the system's selection colour.</summary>
        public static System.Windows.Media.Brush DefaultSelectionBrush => System.Windows.SystemColors.HighlightBrush;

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
