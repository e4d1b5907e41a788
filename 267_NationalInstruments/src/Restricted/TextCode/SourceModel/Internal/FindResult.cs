using QuaneniaSoftware.Text;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// An immutable pair of a match range and a search status. When nothing was matched, the range
    /// is TextSnapshotRange.Deleted.
    /// </summary>
    internal class FindResult : IFindResult
    {
        private readonly TextSnapshotRange _matchRange;
        private readonly SearchResult _searchResult;
     
        /// <summary>
        /// Default Constructor - Says nothing was found.
        /// </summary>
        public FindResult()
            : this(TextSnapshotRange.Deleted, SearchResult.NoMatchFound)
        {
        }

        /// <summary>
        /// Constructor that accepts outside information about the match
        /// </summary>
        public FindResult(TextSnapshotRange matchRange, SearchResult result)
        {
            _matchRange = matchRange;
            _searchResult = result;
        }

        #region IFindResult Members

        /// <summary>
        /// Indicates the found text range
        /// </summary>
        public TextSnapshotRange MatchRange
        {
            get { return _matchRange; }
        }

        /// <summary>
        /// Indicates the search result
        /// </summary>
        public SearchResult Result
        {
            get { return _searchResult; }
        }

        /// <summary>
        /// Indicates whether the search is a success or not.
        /// </summary>
        /// <returns>Whether the result of the search is a success.</returns>
        public bool IsSuccess()
        {
            // Wrapped, InvalidRegex and NoMatchFound all count as failure here.
            return Result == SearchResult.Success;
        }

        #endregion
    }
}
