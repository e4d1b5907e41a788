using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// Implementation of an IDocumentSearcher for searching within text code nodes.
    /// </summary>
    internal class DocumentSearcher : IDocumentSearcher
    {
        private readonly ITextDocument _document;

        /// <summary>
        /// Constructor for a searcher within a text code node.
        /// </summary>
        /// <param name="document">The document to search within.</param>
        public DocumentSearcher(ITextDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Find match for the specified findInfo after the specified offset.
        /// </summary>
        /// <param name="startOffset">Offset to search after</param>
        /// <param name="findInfo">Encapsulate information about the find - what to find and search parameters
        /// </param>
        /// <param name="token">ICancelToken to allow the search to be cancelled.</param>
        /// <returns>
        /// FindResult containing info about the first match
        /// </returns>
        public IFindResult Find(int startOffset, IFindInfo findInfo, ICancelToken token)
        {
            var snapshot = _document.CurrentSnapshot;
            SearchResult searchResult;
            // Cancellation, empty find text, or a start outside the range ends the search before
            // FindNext runs; the reason travels in searchResult.
            if (!CanTryFindNext(findInfo, startOffset, token, out searchResult))
            {
                return new FindResult(TextSnapshotRange.Deleted, searchResult);
            }

            ISearchResultSet resultSet;
            try
            {
                // A bad regex pattern only shows up when FindNext runs, so it is caught here and
                // reported as InvalidRegex instead of being thrown.
                resultSet = snapshot.FindNext(findInfo, startOffset, true, findInfo.SearchRange);
            }
            catch (InvalidRegexPatternException)
            {
                return new FindResult(TextSnapshotRange.Deleted, SearchResult.InvalidRegex);
            }
            if (ResultSetContainsMatch(resultSet, findInfo.SearchRange))
            {
                // A match that was only reached by wrapping is refused when wrapping is off, even
                // though it lies inside the range.
                if (!findInfo.CanWrap && resultSet.Wrapped)
                {
                    return new FindResult(TextSnapshotRange.Deleted, SearchResult.Wrapped);
                }
                return new FindResult(resultSet.Results[0].FindSnapshotRange, SearchResult.Success);
            }
            return new FindResult(TextSnapshotRange.Deleted, SearchResult.NoMatchFound);
        }

        /// <summary>
        /// Find all results for the specified findInfo
        /// </summary>
        /// <param name="findInfo">Encapsulate information about the find - what to find and search parameters
        /// </param>
        /// <param name="token">ICancel token to enable the user to stop the search</param>
        /// <returns>Enumerable of FindResult, containing information each match encountered
        /// </returns>
        public IEnumerable<IFindResult> FindAll(IFindInfo findInfo, ICancelToken token)
        {
            return FindAll(findInfo, token, true);
        }

        /// <summary>
        /// Replace next match for the specified findInfo
        /// </summary>
        /// <param name="findInfo">Encapsulate information about the find - what to find and search parameters
        /// </param>
        /// <param name="selection">The selection within the document. If the selection matches the findInfo.SearchRange
        /// nothing will be found and replaced.</param>
        /// <param name="foundMatchRange">The range that has already been found by a previous find. If specified and
        /// shouldSearchInSelection if true will attempt to replace this first match if the selection and searchRange
        /// match.</param>
        /// <param name="shouldSearchInSelection">Indicates whether search should include the document selection within the file when
        /// when finding the initial match.</param>
        /// <param name="token">ICancel token to enable the user to stop the search</param>
        /// <returns>FindResult containing information about the replace
        /// </returns>
        public IFindResult ReplaceNext(IFindInfo findInfo, ICancelToken token,
                                            IEditorViewSelection selection, TextSnapshotRange foundMatchRange,
                                            bool shouldSearchInSelection)
        {
            IFindResult result;
            // The replace happens only when the next match is exactly the selection, or the
            // earlier match when searching in the selection. Otherwise the result just points at
            // the next match so it can be selected first.
            if (CanReplaceSelection(findInfo, selection.TextRange, shouldSearchInSelection, foundMatchRange, token, out result))
            {
                // The selection state is captured before the document edit and restored after it.
                var state = selection.CaptureState();
                _document.ReplaceNext(findInfo, selection.TextRange.StartOffset, findInfo.CanWrap, selection.TextRange);
                state.Restore();
            }
            return result;
        }

        /// <summary>
        /// Replaces all match for the specified findInfo
        /// </summary>
        /// <param name="findInfo">Encapsulate information about the find - what to find and
        /// search parameters</param>
        /// <param name="token">Cancel token to enable the user to stop the search.</param>
        /// <param name="selection">The editor selection, which is preserved across the replace.</param>
        /// <returns>Enumerable of find results, containing information about each replace result</returns>
        public IEnumerable<IFindResult> ReplaceAll(IFindInfo findInfo, ICancelToken token,
                                                        IEditorViewSelection selection)
        {
            // Because this is an iterator, the replace runs on the first enumeration, not when the
            // method is called.
            ISearchResultSet results = null;
            bool isInvalidRegex = false;
            try
            {
                var state = selection.CaptureState();
                results = _document.ReplaceAll(findInfo, findInfo.SearchRange);
                state.Restore();
            }
            catch (InvalidRegexPatternException)
            {
                isInvalidRegex = true;
            }
            if (!isInvalidRegex)
            {
                // A result whose range equals Deleted is reported as NoMatchFound rather than
                // Success.
                foreach (var searchResult in results.Results)
                {
                    yield return new FindResult(searchResult.FindSnapshotRange,
                                                searchResult.FindSnapshotRange == TextRange.Deleted
                                                    ? SearchResult.NoMatchFound
                                                    : SearchResult.Success);
                }
            }
            else
            {
                yield return new FindResult(TextSnapshotRange.Deleted, SearchResult.InvalidRegex);
            }
        }

        /// <summary>
        /// Determines if a replace with the current selection can be done and returns the find info
        /// </summary>
        /// <param name="findInfo">Encapsulate information about the find - what to find and
        /// search parameters</param>
        /// <param name="selectionRange">The selection range within the document</param>
        /// <param name="shouldSearchInSelection">Indicates whether search will include the document selection for the match.</param>
        /// <param name="foundMatchRange">The last match found - if any. If null, no match is assumed.</param>
        /// <param name="token">ICancel token to allow cancel</param>
        /// <param name="findResult">FindResult containing match info</param>
        public bool CanReplaceSelection(IFindInfo findInfo, TextRange selectionRange, bool shouldSearchInSelection, TextRange foundMatchRange, ICancelToken token, out IFindResult findResult)
        {
            SearchResult initialSearchResult;
            var snapshot = _document.CurrentSnapshot;
            // The search begins at the previous match when there is one, otherwise at the start of
            // the selection.
            var startOffset = !foundMatchRange.IsDeleted ? foundMatchRange.StartOffset : selectionRange.StartOffset;

            if (CanTryFindNext(findInfo, startOffset, token, out initialSearchResult))
            {
                ISearchResultSet results;
                try
                {
                    results = snapshot.FindNext(findInfo, startOffset, false, findInfo.SearchRange);
                }
                catch (InvalidRegexPatternException)
                {
                    findResult = new FindResult(TextSnapshotRange.Deleted, SearchResult.InvalidRegex);
                    return false;
                }
                if (results.Results.Count > 0)
                {

                    var result = results.Results[0];
                    if (result.TextRange == selectionRange || (shouldSearchInSelection && result.TextRange == foundMatchRange))
                    {
                        findResult = new FindResult(result.FindSnapshotRange, SearchResult.Success);
                        return true;
                    }
                    findResult = new FindResult(result.FindSnapshotRange, SearchResult.Success);
                    return false;
                }
            }
            // When the pre-check failed, its reason (for example Wrapped) is kept; when it passed,
            // no match was found.
            var finalResult = !initialSearchResult.IsSuccess() ? initialSearchResult : SearchResult.NoMatchFound;
            findResult = new FindResult(TextSnapshotRange.Deleted, finalResult);
            return false;
        }

        // Heavily based on the Quanenia TextDocumentSearcher
        private static bool CanTryFindNext(IFindInfo findInfo, int startOffset, ICancelToken token,
            out SearchResult result)
        {
            result = SearchResult.NoMatchFound;

            // The order of checks decides which reason is returned: only the search-up test sets
            // Wrapped, and every other failure leaves NoMatchFound.
            if (token.IsCanceled)
                return false; // Cancellation pending

            if (string.IsNullOrEmpty(findInfo.FindText))
                return false; // No Find Text

            // Check if searching backwards or not
            if (findInfo.SearchUp)
            {
                if ((startOffset < findInfo.SearchRange.StartOffset)
                    && (!findInfo.CanWrap))
                {
                    result = SearchResult.Wrapped;
                    return false;
                }
            }

            // Search Position Not Found in SearchFromTextRange
            if (!findInfo.SearchRange.Contains(startOffset)
                && startOffset != findInfo.SearchRange.EndOffset)
            {
                return false;
            }

            result = SearchResult.Success;
            return true;
        }

        // Heavily based on the Quanenia TextDocumentSearcher
        private static bool ResultSetContainsMatch(ISearchResultSet resultSet, TextRange searchRange)
        {
            // If the first match is out of bounds then it's not valid
            if (resultSet.Results.Count > 0)
            {
                var matchRange = resultSet.Results[0].TextRange;

                // search range is actually -1 javascript compiler
                return (searchRange.StartOffset <= matchRange.StartOffset ||
                        searchRange.EndOffset == matchRange.StartOffset + 1) &&
                       searchRange.EndOffset >= matchRange.EndOffset;
            }

            return false;
        }

        private int GetNextSearchStartOffset(IFindInfo findInfo, TextSnapshotRange foundMatchRange, bool overlappingAllowed)
        {
            // A Deleted or zero-length previous match restarts from the range boundary in the
            // search direction: the end when searching up, the start otherwise.
            if (foundMatchRange.IsDeleted || foundMatchRange.IsZeroLength)
            {
                return (findInfo.SearchUp) ? findInfo.SearchRange.EndOffset : findInfo.SearchRange.StartOffset;
            }
            else if (findInfo.SearchUp)
            {
                // Searching up from a match at the very start of the range wraps around to the
                // last offset in the range.
                if (findInfo.CanWrap && foundMatchRange.StartOffset == findInfo.SearchRange.StartOffset)
                {
                    return findInfo.SearchRange.EndOffset - 1;
                }

                return foundMatchRange.StartOffset - 1;
            }
            else
            {
                var startOffset = foundMatchRange.EndOffset;
                // With overlapping allowed, the next search starts one character after the match
                // start. For example, "aa" in "aaa" matches at 0 and at 1.
                if (overlappingAllowed)
                {
                    startOffset = !foundMatchRange.IsZeroLength ? foundMatchRange.StartOffset + 1 : foundMatchRange.EndOffset;
                }
                return startOffset;
            }
        }

        private IEnumerable<IFindResult> FindAll(IFindInfo findInfo, ICancelToken cancelToken, bool overlappingAllowed)
        {
            var snapshot = _document.CurrentSnapshot;
            var searchStartOffset = GetNextSearchStartOffset(findInfo, TextSnapshotRange.Deleted, overlappingAllowed);
            var originalFindStartOffset = searchStartOffset;
            SearchResult searchResult;
            ISearchResult firstSearchResult = null;
            var matchRanges = new List<ISearchResult>();
            if (CanTryFindNext(findInfo, searchStartOffset, cancelToken, out searchResult))
            {
                try
                {
                    var results = snapshot.FindNext(findInfo, searchStartOffset, false, findInfo.SearchRange);
                    firstSearchResult = !results.Results.IsEmpty() ? results.Results[0] : null;
                }
                catch (InvalidRegexPatternException)
                {
                    return new[] { new FindResult(TextSnapshotRange.Deleted, SearchResult.InvalidRegex) };
                }
            }
            else
            {
                return new[] { new FindResult(TextSnapshotRange.Deleted, searchResult) };
            }

            // Check that the first match starts in the search range.
            while ((firstSearchResult != null) && !firstSearchResult.FindSnapshotRange.IsZeroLength && (firstSearchResult.TextRange.EndOffset <= findInfo.SearchRange.EndOffset && firstSearchResult.TextRange.StartOffset >= findInfo.SearchRange.StartOffset))
            {
                matchRanges.Add(firstSearchResult);
                var lastSearchStartOffset = originalFindStartOffset;
                originalFindStartOffset = GetNextSearchStartOffset(findInfo, firstSearchResult.FindSnapshotRange, overlappingAllowed);
                // If the next start falls back between the first start and the previous start, the
                // search has looped around, so collection stops there instead of cycling forever.
                var searchRange = new TextRange(Math.Min(lastSearchStartOffset, searchStartOffset), Math.Max(lastSearchStartOffset, searchStartOffset));
                if (searchRange.Contains(originalFindStartOffset))
                {
                    // search range would flip flop back and forth.  Increment search range.
                    break;
                }
                firstSearchResult = null;

                if (CanTryFindNext(findInfo, originalFindStartOffset, cancelToken, out searchResult))
                {
                    // Only the first FindNext is guarded for an invalid regex; this call relies on
                    // the pattern having passed the first one.
                    var results = snapshot.FindNext(findInfo, originalFindStartOffset, false, findInfo.SearchRange);
                    firstSearchResult = !results.Results.IsEmpty() ? results.Results[0] : null;
                }
            }

            return matchRanges.Select(match => new FindResult(match.FindSnapshotRange, SearchResult.Success));
        }

        /// <summary>
        /// Finds all results in the search range and allows the user to specify overlappingAllowed
        /// </summary>
        /// <param name="findInfo">The find info.</param>
        /// <param name="token">The cancel token.</param>
        /// <param name="overlappingAllowed">If overlappingAllowed set to true, then two consecutive find results will return
        /// x characters apart where x is the length of the find results. If false the next find
        /// result will begin at the end of the search.</param>
        /// <returns></returns>
        public IEnumerable<IFindResult> FindAllResultsStartingInSearchRange(IFindInfo findInfo, ICancelToken token, bool overlappingAllowed)
        {
            var snapshot = _document.CurrentSnapshot;
            var searchStartOffset = GetNextSearchStartOffset(findInfo, TextSnapshotRange.Deleted, overlappingAllowed);
            var originalFindStartOffset = searchStartOffset;
            SearchResult searchResult;
            ISearchResult firstSearchResult = null;
            var matchRanges = new List<ISearchResult>();
            if (CanTryFindNext(findInfo, searchStartOffset, token, out searchResult))
            {
                try
                {
                    var results = snapshot.FindNext(findInfo, searchStartOffset, false, findInfo.SearchRange);
                    firstSearchResult = !results.Results.IsEmpty() ? results.Results[0] : null;
                }
                catch (InvalidRegexPatternException)
                {
                    return new[] { new FindResult(TextSnapshotRange.Deleted, SearchResult.InvalidRegex) };
                }
            }
            else
            {
                return new[] { new FindResult(TextSnapshotRange.Deleted, searchResult) };
            }

            // Unlike FindAll, a match is kept if it only overlaps the search range, and duplicates
            // are filtered out.
            while ((firstSearchResult != null) && !firstSearchResult.FindSnapshotRange.IsZeroLength && (firstSearchResult.TextRange.OverlapsWith(findInfo.SearchRange)))
            {
                if (!matchRanges.Contains(firstSearchResult))
                {
                    matchRanges.Add(firstSearchResult);
                }
                var lastSearchStartOffset = originalFindStartOffset;
                originalFindStartOffset = GetNextSearchStartOffset(findInfo, firstSearchResult.FindSnapshotRange, overlappingAllowed);
                var searchRange = new TextRange(Math.Min(lastSearchStartOffset, searchStartOffset), Math.Max(lastSearchStartOffset, searchStartOffset));
                if (searchRange.Contains(originalFindStartOffset))
                {
                    // search range would flip flop back and forth.  Increment search range.
                    break;
                }
                firstSearchResult = null;

                if (CanTryFindNext(findInfo, originalFindStartOffset, token, out searchResult))
                {
                    var results = snapshot.FindNext(findInfo, originalFindStartOffset, false, findInfo.SearchRange);
                    firstSearchResult = !results.Results.IsEmpty() ? results.Results[0] : null;
                }
            }

            return matchRanges.Select(match => new FindResult(match.FindSnapshotRange, SearchResult.Success));
        }
    }
}
