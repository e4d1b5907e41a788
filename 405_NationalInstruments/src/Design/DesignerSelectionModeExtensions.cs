namespace NationalInstruments.Design
{
    // Written new: the test the menu item view models of part 318 make of a selection mode.

    /// <summary>
    /// The kinds of <see cref="DesignerSelectionMode"/>.
    /// </summary>
    public static class DesignerSelectionModeExtensions
    {
        extension(DesignerSelectionMode mode)
        {
            /// <summary>Gets whether the mode selects the element (every mode but <see cref="DesignerSelectionMode.SoftSelect"/>).</summary>
            public bool IsHardSelect => mode != DesignerSelectionMode.SoftSelect;

            /// <summary>Gets whether the mode only shows the element as interacted with (<see cref="DesignerSelectionMode.SoftSelect"/>).</summary>
            public bool IsSoftSelect => mode == DesignerSelectionMode.SoftSelect;

            /// <summary>Gets whether the selection is made with the alternate button (351's stacked sequence takes its shown frame then).</summary>
            public bool IsAlternateButtonSelect => mode == DesignerSelectionMode.AlternateButtonHardSelect;
        }
    }
}
