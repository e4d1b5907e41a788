namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a string encoding.
    /// </summary>
    internal enum StringEncoding
    {
        /// <summary>
        /// These are plain ordinals, and zero selects Mbcs. A default-initialized field therefore
        /// uses the multibyte encoding, not UTF-8.
        /// </summary>
        Mbcs = 0,
        Utf8 = 1,
        Utf16 = 2,
        Utf32 = 3
    }
}
