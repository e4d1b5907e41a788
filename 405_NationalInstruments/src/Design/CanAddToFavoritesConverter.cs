/*
 * Builds a palette item's context menu with a single favorites entry, returning null whenever a
 * step fails, so the element gets no menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Convert the palette button to a ContextMenu via a converter.  
    /// </summary>
    public class CanAddToFavoritesConverter : OmniConverter<FrameworkElement, ContextMenu>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CanAddToFavoritesConverter"/> class.
        /// </summary>
        public CanAddToFavoritesConverter()
        {
            Converter = frameworkElement =>
            {
                // The menu exists only where Immature code readiness is allowed.
                if (!CodeReadinessSupport.AllowReadiness(CodeReadiness.Immature)) return null;

                var itemViewModel = frameworkElement?.DataContext as IPaletteItemViewModel;
                // Items without a unique id cannot be looked up as favorites.
                if (itemViewModel?.UniqueId == null) return null;

                var grid = VisualTreeWalker.FindAncestorOfType<PaletteGridView>(frameworkElement);
                // The palette view model is found through the nearest PaletteGridView ancestor,
                // and it must be a DockedPaletteViewModel.
                var paletteViewModel = grid?.DockedPaletteViewModel as DockedPaletteViewModel;

                if (paletteViewModel == null) return null;

                var favorites = paletteViewModel.LookupFavorites(itemViewModel);

                var contextMenu = new ContextMenu();

                // Whether the selected palette can hold favorites and the item's current favorites
                // decide the menu item that FavoritesHelper builds.
                var menuItem = FavoritesHelper.GetFavoritesMenuItem(paletteViewModel.SelectedPalette.CanBeAFavorite, itemViewModel, favorites);
                contextMenu.Items.Add(menuItem);

                return contextMenu;
            };
        }
    }
}
