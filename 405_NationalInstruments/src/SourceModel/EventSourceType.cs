namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What raises a diagram event.
    /// </summary>
    public enum EventSourceType
    {
        /// <summary>A control (or the panel or window) of the panel.</summary>
        Control,
    }
}
