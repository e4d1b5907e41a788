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
        None,

        // The names the controls runtime's proxies give their resizing modes (NationalInstruments.Controls.Runtime);
        // GObjectProxy sizes them as it does Any.
        Default,
        Scale,
        ProportionalScaling,
        AspectRatio,
        Stretch,
        Fit,
        Manual,
        TopCenter,
        ConstrainedDimensions,
        Content,
        ScaleToContent,
        Graph,
        ResizeVisibleSize,
    };
}
