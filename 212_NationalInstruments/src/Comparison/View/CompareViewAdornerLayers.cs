namespace NationalInstruments.Comparison.View
{
    /// <summary>
    /// Collection of all the Adorner layers
    /// </summary>
    public static class CompareViewAdornerLayers
    {
        /// <summary>
        /// Layer for displaying the GroupBored for non-selected nested structures
        /// </summary>
        public static readonly int GroupBorderLayer = 10;

        /// <summary>
        /// Layer for displaying the ObjectBorder for all compared objects.
        /// </summary>
        public static readonly int ObjectBorderLayer = 20;

        /// <summary>
        /// Layer for displaying the GroupBorder for the selected object
        /// </summary>
        public static readonly int SelectedGroupBorderLayer = 30;

        /// <summary>
        /// Layer for displaying on-mouseover comparison popup information
        /// </summary>
        public static readonly int PopupAdornerLayer = 40;
    }
}
