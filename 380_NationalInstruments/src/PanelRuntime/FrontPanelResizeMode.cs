namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Specieifes the resizing mode of a panel or panel viewport.
    /// </summary>
    public enum FrontPanelResizeMode
    {
        /// <summary>
        /// The viewport size is fixed.
        /// </summary>
        FixedSize,

        /// <summary>
        /// The viewport matches the size of the parent window.
        /// </summary>
        ResizeToParent,

        /// <summary>
        /// The viewport scales to fit the parent window while maintaining aspect ratio of the panel size.
        /// </summary>
        ScaleToFit
    }
}
