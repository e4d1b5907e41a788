namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Indicates the options for capturing panel size.
    /// </summary>
    public enum CapturePanelSizeOption
    {
        /// <summary>
        /// If the panel is inside a window, then uses the window size to capture panel size; otherwise, uses the full size of the panel
        /// </summary>
        FullSize,
        /// <summary>
        /// If the panel is inside a window, then uses the viewport size of the panel to capture panel size; otherwise, uses the full size of the panel
        /// </summary>
        ViewportInWindow,
        /// <summary>
        /// If the panel is inside a window, then uses the minimum bounding rectangle of the panel use the window size to capture panel size; otherwise, uses the minimum bounding rectangle of the panel
        /// </summary>
        SmartCrop
    }
}
