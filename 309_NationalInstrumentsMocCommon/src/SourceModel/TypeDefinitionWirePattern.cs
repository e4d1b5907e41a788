namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Specifies the wire pattern to use for the typedef icon.
    /// </summary>
    public enum TypeDefinitionWirePattern
    {
        /// <summary>
        /// The default behavior: use the wire pattern based on the number of locals.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Use wire pattern 2, regardless of the actual number of locals.
        /// </summary>
        WirePattern2,
        /// <summary>
        /// Use wire pattern 3, regardless of the actual number of locals.
        /// </summary>
        WirePattern3,
        /// <summary>
        /// Use wire pattern 4, regardless of the actual number of locals.
        /// </summary>
        WirePattern4,
        /// <summary>
        /// Use wire pattern 5, regardless of the actual number of locals.
        /// </summary>
        WirePattern5,
        /// <summary>
        /// Use wire pattern 6, regardless of the actual number of locals.
        /// </summary>
        WirePattern6,
        /// <summary>
        /// Use wire pattern 7, regardless of the actual number of locals.
        /// </summary>
        WirePattern7,
    }
}
