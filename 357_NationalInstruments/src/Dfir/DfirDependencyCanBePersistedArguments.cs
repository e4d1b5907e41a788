namespace NationalInstruments.Dfir
{
    /// <summary> Packages the arguments used in calls to
    /// <see cref="CompileInvalidationDfirDependency.CanBePersisted"/>. </summary>
    public sealed class DfirDependencyCanBePersistedArguments
    {
        /// <summary> Constructor. </summary>
        /// <param name="getLastSavedSemanticRevisionId"> The
        ///   <see cref="GetSemanticRevisionIdFunction"/> getter to use.</param>
        /// <param name="getIsDocumentRevisionTokenValid"> The
        ///   <see cref="IsDocumentRevisionTokenValid"/> getter to use.</param>
        public DfirDependencyCanBePersistedArguments(
            GetSemanticRevisionIdFunction getLastSavedSemanticRevisionId,
            IsDocumentRevisionTokenValid getIsDocumentRevisionTokenValid)
        {
            // Both getters are stored as given with no null check, so callers of CanBePersisted
            // must handle absent delegates themselves.
            GetLastSavedSemanticRevisionId = getLastSavedSemanticRevisionId;
            GetIsDocumentRevisionTokenValid = getIsDocumentRevisionTokenValid;
        }

        /// <summary> Gets the <see cref="GetSemanticRevisionIdFunction"/>
        /// passed in to the constructor. </summary>
        public GetSemanticRevisionIdFunction GetLastSavedSemanticRevisionId { get; }

        /// <summary> Gets the <see cref="IsDocumentRevisionTokenValid"/>
        /// passed in to the constructor. </summary>
        public IsDocumentRevisionTokenValid GetIsDocumentRevisionTokenValid { get; }
    }
}
