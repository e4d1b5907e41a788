namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a layout resizes an element (<see cref="VisualModel.ControlResizeModeSymbol"/>).
    /// </summary>
    public enum ControlResizeMode
    {
        /// <summary>The layout does not resize the element.</summary>
        None = 0,
    }
}
