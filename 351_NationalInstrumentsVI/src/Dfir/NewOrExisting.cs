namespace NationalInstruments.VI.Dfir
{
    /// <summary>What the VI should do when the file or directory does not exist.</summary>
    public enum NewOrExisting
    {
        /// <summary>Uses only existing data sources. (strict)</summary>
        Existing,
        /// <summary>Creates any new data sources that do not yet exist and always returns a reference. (lenient)</summary>
        New,
        /// <summary>Creates new data source if it does not yet exist and returns a reference (lenient)</summary>
        NewOrExisting
    }
}
