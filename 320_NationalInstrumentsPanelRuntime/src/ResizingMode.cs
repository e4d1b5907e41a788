namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Defines how a control can be resized by a resize handle
    /// </summary>
    public enum ResizingMode
    {
        /// <summary>
        /// Use non-proportional resizing.
        /// </summary>
        Any,
        /// <summary>
        /// Only scale horizontally.
        /// </summary>
        HorizontalOnly,
        /// <summary>
        /// Only scale vertically.
        /// </summary>
        VerticalOnly,
        /// <summary>
        /// Use proportional resizing.
        /// </summary>
        Proportional,
        /// <summary>
        /// No resizing available.
        /// </summary>
        None
    };
}
