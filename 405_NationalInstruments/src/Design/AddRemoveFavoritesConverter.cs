/*
 * Builds the command parameter for a palette item's favorites action from one visual element. The
 * element's data context supplies the item view model, and the enclosing ContextPaletteWindow
 * supplies the favorites collection.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design.ContextPalette;

namespace NationalInstruments.Design
{
    class AddRemoveFavoritesConverter : OmniConverter<FrameworkElement, FavoritesCommandParameter>
    {
        internal AddRemoveFavoritesConverter()
        {
            Converter = frameworkElement =>
            {
                // A data context of any other type gives a null view model, which is passed on
                // unchanged.
                var viewModel = frameworkElement.DataContext as IPaletteItemViewModel;
                var context = VisualTreeWalker.FindAncestorOfType<ContextPaletteWindow>(frameworkElement);
                var commandParameter = new FavoritesCommandParameter(viewModel, context.ViewModel.Favorites);

                return commandParameter;
            };
        }
    }
}
