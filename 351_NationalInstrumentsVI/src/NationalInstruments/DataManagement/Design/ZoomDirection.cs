namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The direction of a zoom operation.
    /// </summary>
    public enum ZoomDirection
    {
        /// <summary>Zoom in</summary>
        In,
        /// <summary>Zoom out</summary>
        Out
    }
}
