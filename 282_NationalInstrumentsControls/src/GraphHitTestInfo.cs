namespace NationalInstruments.Controls
{
    /// <summary>
    /// Values that indicate which regions of the Graph were hit by the mouse.
    /// </summary>
    public enum GraphHitTestInfo
    {
        /// <summary>
        /// The mouse is not hovering over anything.
        /// </summary>
        None = 0,
        /// <summary>
        /// The mouse is hovering over the Cursor layer.
        /// </summary>
        Cursor = 1,
        /// <summary>
        /// The mouse is hovering over the Plot layer.
        /// </summary>
        Plot = 2,
        /// <summary>
        /// The mouse is hovering over the PlotArea layer, but none of the child layers.
        /// </summary>
        PlotArea = 3,
        /// <summary>
        /// The mouse is hovering over the X axis.
        /// </summary>
        XAxis = 4,
        /// <summary>
        /// The mouse is hovering over the Y axis.
        /// </summary>
        YAxis = 5
    }
}
