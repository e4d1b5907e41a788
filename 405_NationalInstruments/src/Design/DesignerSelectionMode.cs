namespace NationalInstruments.Design
{
    /// <summary>
    /// How a press on an element changes a designer's selection.
    /// </summary>
    public enum DesignerSelectionMode
    {
        /// <summary>A left button click: selects the element (Shift extends the selection).</summary>
        ButtonClickSelect,

        /// <summary>A right button click: selects the element unless it is already selected, so a context menu acts
        /// on the whole selection.</summary>
        AlternateButtonHardSelect,
    }

    /// <summary>
    /// The drag under way in a designer's selection tool.
    /// </summary>
    public enum DragMode
    {
        /// <summary>No drag.</summary>
        None,

        /// <summary>The selected elements are being moved.</summary>
        Move,
    }
}
