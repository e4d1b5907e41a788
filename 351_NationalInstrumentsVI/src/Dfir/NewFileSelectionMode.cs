namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Specifies which timestamps to use on a newly allocated file beyond the base name.
    /// </summary>
    public enum NewFileSelectionMode
    {
        /// <summary>
        /// Use date-time suffix.
        /// </summary>
        DateAndTime,
        /// <summary>
        /// Use sequential numbering suffix.
        /// </summary>
        SerialNumber,
        /// <summary>
        /// Use date-time and sequential numbering suffix.
        /// </summary>
        Both,
        // named by 133's converters; numbers not in the tree
        Time,
        Periodically,
        Daily,
    }
}
