namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Enum used to tell <see cref="DfirToSourceModelMap.Filter(DfirPrivacyKind, DfirToSourceModelMapFilterStrategy, System.Collections.Generic.IEnumerable{NationalInstruments.SourceModel.SourceFileId})"/>
    /// how to check for the SourceId and SourceModelId matches
    /// </summary>
    public enum DfirToSourceModelMapFilterStrategy
    {
        /// <summary>
        /// Check to see if any SourceModelId matches
        /// </summary>
        CheckAllSourceModelIds,

        /// <summary>
        /// Check to see if the last SourceModelId matches
        /// </summary>
        CheckLastSourceModelId
    }
}
