namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The size of a zoom step.
    /// </summary>
    public enum ZoomStep
    {
        /// <summary>Large step</summary>
        Large,
        /// <summary>Small step</summary>
        Small
    }
}
