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

        /// <summary>Selected by the program (a tree's row, a find): the element is selected.</summary>
        HardSelect,

        /// <summary>Shown as interacted with, not yet selected.</summary>
        SoftSelect,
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
