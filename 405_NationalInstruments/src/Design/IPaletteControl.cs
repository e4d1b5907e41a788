using System.Windows;

// Written new (declared in no part): the sizes a palette control gives its items, from the controls that implement it
// (the context palette window, 351's and 381's unplaced items palettes).
namespace NationalInstruments.Design
{
    /// <summary>
    /// A control that shows palette items as icons.
    /// </summary>
    public interface IPaletteControl
    {
        /// <summary>Gets the size of the items' icons.</summary>
        int IconSize { get; }

        /// <summary>Gets the thickness of the highlight around an item.</summary>
        double HighlightStrokeThickness { get; }

        /// <summary>Gets the margin around an item's icon.</summary>
        Thickness IconMargin { get; }
    }
}
