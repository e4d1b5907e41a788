namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Defines the file path and LineNo of an include
    /// </summary>
    internal struct IncludeFileDescription
    {
        /// <summary>
        /// Path of the included file. A default instance holds null here and 0 in LineNo.
        /// </summary>
        internal string FilePath;
        internal int LineNo;
    }
}
