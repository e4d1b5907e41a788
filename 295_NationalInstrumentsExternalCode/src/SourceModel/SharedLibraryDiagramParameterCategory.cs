namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Enum that represents category and color of a parameter on the block diagram of a SharedLibraryVI
    /// </summary>
    public enum SharedLibraryDiagramParameterCategory
    {
        /// <summary>
        /// Enum value indicating that the parameter is a regular user-defined parameter. Color of this parameter is collared.
        /// </summary>
        Regular,

        /// <summary>
        /// Enum value indicating that the parameter is used for error I/O. Color of this parameter is orange.
        /// </summary>
        Error,

        /// <summary>
        /// Enum value indicating that the parameter is a library refnum. Color of this parameter is brown.
        /// </summary>
        LibraryReference
    }
}
