namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Specifies the mode used for editing properties that support extended editing.
    /// </summary>
    public enum PropertyContainerEditMode
    {
        /// <summary>
        /// Specifies that extended editing is not used and editing occurs inline.
        /// </summary>
        Inline = 0,

        /// <summary>
        /// Specifies that extended editing is used and a popup occurs.
        /// </summary>
        ExtendedPopup = 1,

        /// <summary>
        /// Specifies that extended editing is used and pinned property editing occurs.
        /// </summary>
        ExtendedPinned = 2,

        /// <summary>
        /// Specifies that a dialog opens for editing.
        /// </summary>
        Dialog = 3,
    }
}
