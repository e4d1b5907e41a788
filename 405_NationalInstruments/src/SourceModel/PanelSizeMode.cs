namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How the size of a panel is set: by the user, or worked out from its content or its window.
    /// </summary>
    public enum PanelSizeMode
    {
        /// <summary>The panel keeps the size it is given.</summary>
        Fixed,

        /// <summary>The panel sizes itself to its content.</summary>
        AutoSize,

        /// <summary>
        /// The panel sizes itself to its content while its children keep absolute positions (a combination that is
        /// rewritten on load to <see cref="FitToFrontPanel"/> with the flexible layout).
        /// </summary>
        AutoSizeAbsolute,

        /// <summary>The panel is resized to fit the front panel that shows it.</summary>
        FitToFrontPanel,

        /// <summary>The panel is sized by hand (a control definition's panel).</summary>
        Manual,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        FitToScreen = 5,
        Resizable = 6,
        Static = 7,
        // Named by 235's HTML panel (its new panels' size mode; no number in the tree).
        BestFit,
    }
}
