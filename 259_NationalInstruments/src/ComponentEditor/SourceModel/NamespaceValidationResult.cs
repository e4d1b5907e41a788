namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Result of verifying a namespace and its elements.
    /// </summary>
    public enum NamespaceValidationResult
    {
        /// <summary>
        /// There was no error
        /// </summary>
        NoError = 0,
        /// <summary>
        /// Characters used in the name are not allowed.
        /// </summary>
        InvalidCharacters,
        /// <summary>
        /// The total length of the namespace is too long.
        /// </summary>
        NamespaceTooLong,
        /// <summary>
        /// One of the namespace elements is an empty string.
        /// </summary>
        NameEmpty,
        /// <summary>
        /// A namespace element is completely empty. Usually deleted by the "trim" functionality.
        /// </summary>
        NamespaceElementEmpty,
        /// <summary>
        /// Name matches the default name for this type of component.
        /// </summary>
        DefaultComponentNameConflict,
        /// <summary>
        /// Unspecified error.
        /// </summary>
        Unspecified
    }
}
