namespace NationalInstruments.SourceModel
{
    // Written new from its callers (212's project tags converter joins tags with the delimiter palette synonyms are
    // written with; PaletteContent.Synonyms splits them on it). Its Parse and save members are declared when their
    // callers (259, 341, 381) are brought in.

    /// <summary>
    /// Reads and writes palette descriptions.
    /// </summary>
    public static class PaletteParser
    {
        /// <summary>The delimiter between the synonyms of a palette item (<see cref="PaletteContent.Synonyms"/>).</summary>
        public const string SynonymDelimiter = ";";
    }
}
