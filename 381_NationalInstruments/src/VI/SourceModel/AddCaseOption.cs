namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Specifies how new Cases should be added when implicitly letting the
    /// VI add a new Case
    /// </summary>
    public enum AddCaseOption
    {
        /// <summary>
        /// Adds a new case even when no unused selector value is available.
        /// </summary>
        AddCaseIfNoAvailableData,

        DoNotAddCaseIfNoAvailableData
    }
}
