namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): why a content's properties are transferred to another (309's data accessors).

    /// <summary>
    /// Why properties are transferred from one content to another.
    /// </summary>
    public enum PropertyTransferReason
    {
        /// <summary>The content is replaced by the destination.</summary>
        Replace,

        /// <summary>The destination is a duplicate of the content.</summary>
        Duplication,

        /// <summary>The content is replaced by the destination, which is no duplicate of it.</summary>
        ReplaceNotDuplicating,
    }
}
