namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Container associating semantic cache entry id to uri and revision token
    /// </summary>
    internal sealed class SemanticCacheEntryIdAndRevisionToken
    {
        /// <summary>
        /// Constructor for a semanic cache entry id.
        /// </summary>
        /// <param name="semanticCacheEntryId">The semantic cache entry id.</param>
        /// <param name="revisionTokenString">The revision token.</param>
        /// <param name="uriString">The URI; can be null.</param>
        public SemanticCacheEntryIdAndRevisionToken(long semanticCacheEntryId, string revisionTokenString, string uriString)
        {
            // A null URI is accepted as given. SaveSemanticCacheEntryIdAndRevisionToken stores
            // string.Empty instead of null.
            SemanticCacheEntryId = semanticCacheEntryId;
            RevisionTokenString = revisionTokenString;
            UriString = uriString;
        }
        /// <summary>
        /// Gets the semantic cache entry id.
        /// </summary>
        /// <value>
        /// The semantic cache entry id.
        /// </value>
        public long SemanticCacheEntryId { get; }
        /// <summary>
        /// Gets the revision token.
        /// </summary>
        /// <value>
        /// The revision token.
        /// </value>
        public string RevisionTokenString { get; }
        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public string UriString { get; }
    }
}
