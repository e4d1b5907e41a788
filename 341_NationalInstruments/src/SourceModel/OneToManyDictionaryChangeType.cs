namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Types of changes to a one to many dictionary.
    /// </summary>
    public enum OneToManyDictionaryChangeType
    {
        /// <summary>An entry was added.</summary>
        Add,
        /// <summary>An entry was removed.</summary>
        Remove,
    }
}
