namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describes why a referenced file owner is being created.
    /// </summary>
    public enum ReferencedFileOwnerCreateReason
    {
        /// <summary>
        /// The reason is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Created for a new item.
        /// </summary>
        ForNew,

        /// <summary>
        /// Created from a stream.
        /// </summary>
        ForStream,

        /// <summary>
        /// Created from a file.
        /// </summary>
        ForFile,

        /// <summary>
        /// Created for a duplicate.
        /// </summary>
        ForDuplicate
    }
}
