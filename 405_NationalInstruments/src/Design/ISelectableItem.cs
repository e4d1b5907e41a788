using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A view model that the selection tool can select, and how its selection is shown: the standard selection
    /// rectangles of the selection adorner, or a visual of its own.
    /// </summary>
    public interface ISelectableItem
    {
        /// <summary>Gets whether the selection is shown by the standard selection rectangles.</summary>
        bool ShowStandardSelectionAdorner { get; }

        /// <summary>Gets the visual that shows the selection when the standard rectangles are not used.</summary>
        PlatformVisual GetSelectionVisual();

        /// <summary>Gets whether a press on a visual of the item (<paramref name="source"/>) selects it.</summary>
        /// <param name="source">The visual pressed.</param>
        /// <returns>Whether the item is selected by it.</returns>
        bool IsSelectable(PlatformVisual source);
    }
}
