namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Custom enum indicating the path type
    /// </summary>
    public enum SharedLibraryPathType
    {
        /// <summary>
        /// Represents absolute system path
        /// </summary>
        Absolute,

        /// <summary>
        /// Represents relative system path
        /// </summary>
        Relative,

        /// <summary>
        /// Represents dynamic linker name, or global, path
        /// </summary>
        Name
    }

    /// <summary>
    /// Enum indicating the data encoding of a string
    /// </summary>
    public enum StringEncoding
    {
        /// <summary>
        /// Indiciates Utf8 encoding
        /// </summary>
        Utf8,
        
        /// <summary>
        /// Indicates code page data encoding
        /// </summary>
        CodePage
    }
}
