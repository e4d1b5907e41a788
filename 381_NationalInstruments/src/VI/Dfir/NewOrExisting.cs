namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// NewOrExisting choices
    /// </summary>
    public enum NewOrExisting
    {
        /// <summary>
        /// Existing
        /// </summary>
        Existing,
        /// <summary>
        /// New
        /// </summary>
        New,
        /// <summary>
        /// New or existing
        /// </summary>
        NewOrExisting,
    }
}
