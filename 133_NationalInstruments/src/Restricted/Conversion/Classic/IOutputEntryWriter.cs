namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Writes output entries.
    /// </summary>
    internal interface IOutputEntryWriter
    {
        /// <summary>
        /// Writes the given output entry.
        /// </summary>
        /// <param name="outputEntry">The output entry to write.</param>
        void WriteOutputEntry(OutputEntry outputEntry);
    }
}
