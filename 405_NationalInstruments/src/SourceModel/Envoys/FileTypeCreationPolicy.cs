namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How a document type lets files of other types be created under its files: the ChildFileTypeCreationPolicy
    /// metadata of its export (113's cache of the MocCommon document types names it, and 309's document types).
    /// </summary>
    public enum FileTypeCreationPolicy
    {
        /// <summary>
        /// Child files of any type may be created.
        /// </summary>
        AllowChildFileTypeCreation,

        /// <summary>
        /// Child files are created for any of the file's dependents.
        /// </summary>
        ForAnyDependents,

        /// <summary>
        /// A default child document is offered.
        /// </summary>
        OfferDefaultDocument,
    }
}
