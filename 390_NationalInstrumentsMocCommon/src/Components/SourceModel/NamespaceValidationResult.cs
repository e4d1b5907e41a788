namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The results of validating a namespace.
    /// </summary>
    public enum NamespaceValidationResult
    {
        /// <summary>
        /// The namespace is valid.
        /// </summary>
        NoError = 0,

        /// <summary>
        /// The namespace contains invalid characters.
        /// </summary>
        InvalidCharacters = 1,

        /// <summary>
        /// The namespace is too long.
        /// </summary>
        NamespaceTooLong = 2,

        /// <summary>
        /// The name is empty.
        /// </summary>
        NameEmpty = 3,

        /// <summary>
        /// An element of the namespace is empty.
        /// </summary>
        NamespaceElementEmpty = 4,

        /// <summary>
        /// The namespace conflicts with the default component name.
        /// </summary>
        DefaultComponentNameConflict = 5,

        /// <summary>
        /// An unspecified error occurred.
        /// </summary>
        Unspecified = 6
    }
}
