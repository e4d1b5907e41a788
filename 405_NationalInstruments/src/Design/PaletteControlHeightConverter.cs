using System;

// Written new (declared in no part): the height of a context palette's controls, from its user
// (DesignerContextPaletteViewModel: Converter(number of items, list view, favorites) for the favorites and the
// selected tab, whose sum is the palette window's height).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Works out the height of a palette control from the number of items it shows: a list shows a row per item, a
    /// grid rows of icons; a header row (the breadcrumbs) stands above; the height is capped at the palette's maximum
    /// (<see cref="DesignerContextPaletteViewModel.FavoritesMaximizedHeight"/> for the favorites,
    /// <see cref="DesignerContextPaletteViewModel.MaximizedHeight"/> otherwise).
    /// </summary>
    public class PaletteControlHeightConverter
    {
        /// <summary>The height of the header row.</summary>
        public const double HeaderHeight = 28;

        /// <summary>The height of an item of a list.</summary>
        public const double ListItemHeight = 24;

        /// <summary>The height of a row of icons (a 40 pixel icon with its margin and highlight).</summary>
        public const double GridRowHeight = 46;

        /// <summary>The number of icons in a row.</summary>
        public const int GridColumns = 6;

        /// <summary>Gets the height of a palette control.</summary>
        /// <param name="numberOfItems">The number of items shown.</param>
        /// <param name="isListView">Whether the items show as a list.</param>
        /// <param name="isFavorites">Whether it is the favorites' control.</param>
        /// <returns>The height; 0 for favorites with no items.</returns>
        public double Converter(int numberOfItems, bool isListView, bool isFavorites)
        {
            var count = Math.Max(numberOfItems, 0);
            if (isFavorites && count == 0)
            {
                return 0;
            }
            var itemsHeight = isListView ? count * ListItemHeight : Math.Ceiling(count / (double)GridColumns) * GridRowHeight;
            var maximum = isFavorites ? DesignerContextPaletteViewModel.FavoritesMaximizedHeight : DesignerContextPaletteViewModel.MaximizedHeight;
            return Math.Min(HeaderHeight + itemsHeight, maximum);
        }
    }
}
