namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Specifies how resizing for a control or window takes place.
    /// </summary>
    public enum ResizingMode
    {
        /// <summary>
        /// Any resizing is legal
        /// </summary>
        Any,
        /// <summary>
        /// Horizontal resizing only
        /// </summary>
        HorizontalOnly,
        /// <summary>
        /// Vertical resizing only
        /// </summary>
        VerticalOnly,
        /// <summary>
        /// Proportional resizing
        /// </summary>
        Proportional,
        /// <summary>
        /// No resizing
        /// </summary>
        None
    }
}
