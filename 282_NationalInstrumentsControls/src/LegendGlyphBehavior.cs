// Written new: declared nowhere in the tree; the legend uses ToggleVisibility.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies what clicking a legend glyph does.
    /// </summary>
    public enum LegendGlyphBehavior
    {
        None,
        ToggleVisibility
    }
}
