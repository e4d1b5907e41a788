using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;

// The palette item contracts: written from PaletteItemViewModel (which implements them), the palette controls,
// favorites and context palette of this folder, and 309's users, as no part held them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// An item of a palette (a category or a placeable element) as the palette views show it.
    /// </summary>
    public interface IPaletteItemViewModel : INotifyPropertyChanged, IPaletteItemCustomDragDrop
    {
        /// <summary>Gets the child items (of a category).</summary>
        ObservableCollection<IPaletteItemViewModel> Children { get; }

        /// <summary>Gets the item's image.</summary>
        ImageSource Image { get; }

        /// <summary>Gets whether the item is a category.</summary>
        bool IsBranch { get; }

        /// <summary>Gets whether the item can be placed.</summary>
        bool IsLeaf { get; }

        /// <summary>Gets or sets whether the item is selected.</summary>
        bool IsSelected { get; set; }

        /// <summary>Gets the display name.</summary>
        string Name { get; }

        /// <summary>Gets the category holding the item.</summary>
        IPaletteItemViewModel Parent { get; }

        /// <summary>Gets the short display name.</summary>
        string ShortName { get; }

        /// <summary>Gets the merge script (the content placed on the diagram).</summary>
        string Target { get; }

        /// <summary>Gets the identifier of the item, unique in its palette.</summary>
        string UniqueId { get; }

        /// <summary>Gets the identifier of the element the item places.</summary>
        string ElementId { get; }

        /// <summary>Gets whether the item can be added to the favorites.</summary>
        bool CanBeAFavorite { get; }

        /// <summary>Gets the view model of the model of computation the item belongs to.</summary>
        IViewModel MocHostViewModel { get; }

        /// <summary>Gets whether the item takes part in multiple selection.</summary>
        bool ParticipatesInMultiSelection { get; }

        /// <summary>Gets whether the item shows an overlay.</summary>
        bool ShowOverlay { get; }

        /// <summary>Gets the number of items a category shows.</summary>
        int NumberOfItemsToDisplay { get; }

        /// <summary>Gets whether the item stands in the palette's top shelf (above the categories).</summary>
        bool ShowInTopShelf { get; }

        /// <summary>Starts dragging the item (or placing it with a click).</summary>
        Task StartDraggingAsync(bool clickPlacement);
    }

    /// <summary>
    /// A palette item that handles its own dragging (351's unplaced items place the element they stand for); every palette
    /// item is one, and the palette windows drag through it.
    /// </summary>
    public interface IPaletteItemCustomDragDrop
    {
        /// <summary>Gets whether the item handles its own dragging (<see cref="StartDraggingAsync(bool, UIPosition)"/>).</summary>
        bool HandleDragging { get; }

        /// <summary>Starts dragging the item (or placing it with a click) at <paramref name="position"/>.</summary>
        Task StartDraggingAsync(bool clickPlacement, UIPosition position);
    }

    /// <summary>
    /// A palette item with an info tip.
    /// </summary>
    public interface IPaletteInfoTip
    {
        /// <summary>Gets the help identifier of the item.</summary>
        string HelpId { get; }

        /// <summary>Gets the provider of the item's info tip.</summary>
        InfoTipProvider InfoTipProvider { get; }

        /// <summary>Gets the style of the info tip; null for the default one.</summary>
        Style InfoTipStyle { get; }
    }

    /// <summary>
    /// Shows palette items' info tips on other elements.
    /// </summary>
    public static class PaletteInfoTipExtensions
    {
        /// <summary>Makes an element's tool tip (a <see cref="System.Windows.Controls.ToolTip"/> it already has) show the item's info tip (351's
        /// unplaced items button).</summary>
        /// <param name="item">The item.</param>
        /// <param name="element">The element.</param>
        public static void AttachInfotip(this IPaletteInfoTip item, FrameworkElement element)
        {
            NationalInstruments.ContextualHelp.InfoTipProvider.ConfigureInfoTip(element, item.InfoTipProvider, null);
        }
    }

    /// <summary>
    /// Helpers of the context palette.
    /// </summary>
    public static partial class ContextPaletteHelper
    {
        /// <summary>
        /// Gets the help identifier of the palette item that places element <paramref name="elementId"/>: the help
        /// topics of palette items are keyed by the element identifier, whatever model of computation hosts them.
        /// </summary>
        /// <param name="elementId">The element identifier of the item.</param>
        /// <param name="mocHostViewModel">The view model of the item's model of computation.</param>
        /// <returns>The help identifier.</returns>
        public static string GetHelpId(string elementId, IViewModel mocHostViewModel)
        {
            return elementId;
        }
    }
}
