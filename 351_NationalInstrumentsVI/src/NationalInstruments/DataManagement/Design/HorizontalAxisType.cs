namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The unit used on the horizontal axis of a sampling probe graph.
    /// </summary>
    public enum HorizontalAxisType
    {
        /// <summary>Time</summary>
        Time,
        /// <summary>Iterations</summary>
        Iterations
    }
}
