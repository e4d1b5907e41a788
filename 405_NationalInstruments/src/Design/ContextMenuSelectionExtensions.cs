using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new from its callers (351's and 381's control reference commands, which add nothing when the selection can't
    /// be selected): whether the selection a context menu is made for can be selected.
    /// </summary>
    public static class ContextMenuSelectionExtensions
    {
        /// <summary>Gets whether every view model of the menu's selection that can refuse a selection
        /// (<see cref="ISelectableItem"/>, <see cref="IElementViewModel"/>) is selectable from the view the menu was raised on;
        /// other view models count as selectable.</summary>
        /// <param name="args">The context menu's arguments.</param>
        /// <returns>Whether the selection can be selected.</returns>
        public static bool IsSelectable(this CreateContextMenuRoutedEventArgs args)
        {
            var source = args.ViewModelSource != null ? args.ViewModelSource.View : PlatformVisual.NullVisual;
            return args.Selection.All(viewModel => viewModel is ISelectableItem selectable ? selectable.IsSelectable(source)
                : !(viewModel is IElementViewModel element) || element.IsSelectable(source));
        }
    }
}
