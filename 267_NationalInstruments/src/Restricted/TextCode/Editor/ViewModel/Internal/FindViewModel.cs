using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.ViewModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// View Model for the <see cref="NationalInstruments.TextCode.Editor.FindControl"/>.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FindViewModel : GoToViewModelBase
    {
        /// <summary>
        /// Name raised for FindResults; kept as a constant so listeners can match the notification
        /// that FindResults sends.
        /// </summary>
        internal const string FindResultsPropertyName = "FindResults";
        private readonly ISearchInfoProvider _searchInfoProvider;
        private readonly IFindReplaceSchedular _schedular;
        private readonly PlatformDispatcher _dispatcher;
        private bool _visible;
        private bool _settingsVisible;
        private bool _canFindNext;
        private bool _canFindPrevious;
        private bool _canReplaceNext;
        private bool _canReplaceAll;
        private TextRange _searchRange;
        private string _replaceText;
        private bool _rangeWasChangedBySearch;
        private bool _userSearchComplete;
        private int _numberOfTotalSearchResults;
        private int _currentSearchResultIndex;
        private bool _isTotalSearchResultsVisible;
        private string _totalSearchResultsLabel;
        private IEnumerable<IFindResult> _findResults;
        private Visibility _replaceVisibility = Visibility.Collapsed;
        /// <summary>
        /// Deleted means "no current match". SearchMatchExists, CloseView and the total-result
        /// indexing all test against this value.
        /// </summary>
        private TextSnapshotRange _locatedMatchRange = TextSnapshotRange.Deleted;
        /// <summary>
        /// Range the user chose in the editor, as opposed to one the search selected. Deleted until
        /// a selection or search sets it.
        /// </summary>
        private TextRange _userSpecifiedRange = TextRange.Deleted;
        /// <summary>
        /// Starts true so CanSearchInSelection can hold before any find has run. FoundMatchRange
        /// resets it, and a selection made for a result sets it back to true.
        /// </summary>
        private bool _editorSelectionUpdatedForFindResult = true;

        [ImportingConstructor]
        public FindViewModel(ICompositionHost host, IFindReplaceSchedular schedular, ISearchInfoProvider infoProvider)
        {
            Host = host;
            _schedular = schedular;
            _dispatcher = Host.Dispatcher;
            _searchInfoProvider = infoProvider;
            // The handler re-runs searches when the case, word, regex, wrap or in-selection
            // options change.
            _searchInfoProvider.PropertyChanged += OnSearchInfoProviderPropertyChanged;
        }

        /// <summary>
        /// Gets a value representing the selection range in a view
        /// </summary>
        public TextSnapshotRange SelectionRange => EditorSelection?.SnapshotRange ?? default(TextSnapshotRange);

        /// <summary>
        /// Gets and sets a value representing the visibility of a view.
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                OnPropertyChanged(nameof(Visible));
            }
        }

        /// <summary>
        /// Defines the visibility for the Replace control.
        /// </summary>
        public Visibility ReplaceVisibility
        {
            // A read-only document, or no editor view at all (see DocumentIsReadOnly), always
            // hides Replace, whatever value was stored.
            get => DocumentIsReadOnly ? Visibility.Collapsed : _replaceVisibility;
            set
            {
                _replaceVisibility = value;
                OnPropertyChanged(nameof(ReplaceVisibility));
            }
        }

        /// <summary>
        /// Gets or sets whether the settings view is visible.
        /// </summary>
        public bool SettingsVisible
        {
            get => _settingsVisible;
            set
            {
                _settingsVisible = value;
                OnPropertyChanged(nameof(SettingsVisible));
            }
        }

        /// <summary>
        /// Gets and sets a value representing the range of text to search
        /// </summary>
        public TextRange SearchRange
        {
            get => _searchRange;
            private set
            {
                _searchRange = value;
                OnPropertyChanged(nameof(SearchRange));
            }
        }

        /// <summary>
        /// Gets or sets a value representing the range of text that was last searched
        /// </summary>
        public TextSnapshotRange FoundMatchRange
        {
            get => _locatedMatchRange;
            set
            {
                // Captured before the new range is stored. In selection mode the result is not
                // selected in the editor, so this flag keeps CanSearchInSelection true while the
                // user's multi-line selection is still the scope.
                _editorSelectionUpdatedForFindResult = ShouldSearchInSelection;
                _locatedMatchRange = value;
                OnPropertyChanged(nameof(FoundMatchRange));
            }
        }

        /// <summary>
        /// Gets a value indicating whether to search within the selected text
        /// </summary>
        public bool ShouldSearchInSelection => SearchInfoProvider.IsSearchInSelectionEnabled && CanSearchInSelection;

        /// <summary>
        /// Gets or sets a value indicating whether a search next can be performed
        /// </summary>
        public bool CanFindNext
        {
            get => _canFindNext;
            private set
            {
                _canFindNext = value;
                OnPropertyChanged(nameof(CanFindNext));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a search previous can be performed
        /// </summary>
        public bool CanFindPrevious
        {
            get => _canFindPrevious;
            private set
            {
                _canFindPrevious = value;
                OnPropertyChanged(nameof(CanFindPrevious));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a search can be performed within the current selection
        /// </summary>
        public bool CanSearchInSelection => IsMultilineSelection() && FoundMatchRange != SelectionRange
                                            && (_editorSelectionUpdatedForFindResult || (!_userSpecifiedRange.IsZeroLength
                                            && _userSpecifiedRange == SelectionRange));

        /// <summary>
        /// Gets or sets a value indicating whether the current match can be replaced
        /// </summary>
        public bool CanReplaceNext
        {
            get => _canReplaceNext;
            private set
            {
                _canReplaceNext = value;
                OnPropertyChanged(nameof(CanReplaceNext));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether all matches in the range can be replaced
        /// </summary>
        public bool CanReplaceAll
        {
            get => _canReplaceAll;
            private set
            {
                _canReplaceAll = value;
                OnPropertyChanged(nameof(CanReplaceAll));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the document is read-only.
        /// </summary>
        public bool DocumentIsReadOnly => EditorView?.CurrentSnapshot.Document.IsReadOnly ?? true;

        /// <summary>
        /// Gets the number of total results
        /// </summary>
        public int NumberOfTotalSearchResults
        {
            get => _numberOfTotalSearchResults;
            private set
            {
                _numberOfTotalSearchResults = value;
                OnPropertyChanged(nameof(NumberOfTotalSearchResults));
            }
        }

        /// <summary>
        /// Gets the current search result index
        /// </summary>
        public int CurrentSearchResultIndex
        {
            get => _currentSearchResultIndex;
            private set
            {
                _currentSearchResultIndex = value;
                OnPropertyChanged(nameof(CurrentSearchResultIndex));
            }
        }

        /// <summary>
        /// Determines whether the total search results are visible or not
        /// </summary>
        public bool IsTotalSearchResultsVisible
        {
            get => _isTotalSearchResultsVisible;
            set
            {
                _isTotalSearchResultsVisible = value;
                OnPropertyChanged(nameof(IsTotalSearchResultsVisible));
            }
        }

        /// <summary>
        /// String representation of the total search results
        /// </summary>
        public string TotalSearchResultsLabel
        {
            get => _totalSearchResultsLabel;
            set
            {
                _totalSearchResultsLabel = value;
                OnPropertyChanged(nameof(TotalSearchResultsLabel));
            }
        }

        /// <summary>
        /// Gets or sets the replacement text
        /// </summary>
        public string ReplaceText
        {
            get => _replaceText;
            set
            {
                if (_replaceText != value)
                {
                    _replaceText = value;
                    OnPropertyChanged(nameof(ReplaceText));
                }
            }
        }

        /// <summary>
        /// Gets an object for interacting with the find search info.
        /// </summary>
        public ISearchInfoProvider SearchInfoProvider => _searchInfoProvider;

        /// <summary>
        /// Gets an object for scheduling find and replace operations.
        /// </summary>
        public IFindReplaceSchedular FindReplaceSchedular => _schedular;

        /// <summary>
        /// Gets the searcher which is responsible for finding the Find Info satisfying the searches from the FindContol
        /// </summary>
        public IDocumentSearcher Searcher
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the dispatcher used to deliver search results on the UI thread.
        /// </summary>
        public virtual PlatformDispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Gets a value indicating whether the setting of he text was triggered internally
        /// </summary>
        private bool TextChangedProgrammatically { get; set; }

        /// <summary>
        /// Gets a value indicating whether a search match exists.
        /// </summary>
        private bool SearchMatchExists => !FoundMatchRange.IsDeleted && !FoundMatchRange.IsZeroLength;

        /// <summary>
        /// Gets or sets the results from the find operation.
        /// </summary>
        internal IEnumerable<IFindResult> FindResults
        {
            get => _findResults;
            set
            {
                _findResults = value;
                OnPropertyChanged(FindResultsPropertyName);
            }
        }

        /// <summary>
        /// This method handles finding the next instance of the user input..
        /// </summary>
        /// <param name="completeAction">
        /// This method handles finding the next instance of the user input.
        /// </param>
        public void FindNext(FindCompleteAction completeAction)
        {
            // Cancels any earlier search still pending. Its callbacks check the token and drop
            // their results, so an old search cannot overwrite this one.
            SearchInfoProvider.ClearCurrentCancellationToken();
            var findInfo = GetFindInfo(SearchDirection.Down);
            Find(findInfo, completeAction, FindOperation.Requested, SearchInfoProvider.CancellationToken,
                GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// This method handles finding the next instance of the user input..
        /// </summary>
        public void FindNext()
        {
            // The default button action. It re-tests both directions, recounts the matches and
            // selects the result.
            const FindCompleteAction completeAction = FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults |
                FindCompleteAction.SelectResult;
            FindNext(completeAction);
        }

        /// <summary>
        /// This method handles finding the previous instance of the user input.
        /// </summary>
        /// <param name="completeAction"></param>.
        public void FindPrevious(FindCompleteAction completeAction)
        {
            SearchInfoProvider.ClearCurrentCancellationToken();
            var findInfo = GetFindInfo(SearchDirection.Up);
            Find(findInfo, completeAction, FindOperation.Requested, SearchInfoProvider.CancellationToken,
                GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// This method handles finding the previous instance of the user input.
        /// </summary>
        public void FindPrevious()
        {
            const FindCompleteAction completeAction = FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults |
                FindCompleteAction.SelectResult;
            FindPrevious(completeAction);
        }

        /// <summary>
        /// This method handles finding the next or previous instance of the word at the caret, or current selection if at least one character is selected.
        /// </summary>
        /// <param name="searchDirection">Indicates the direction in which to search</param>
        public void FindCurrent(SearchDirection searchDirection)
        {
            // The flag stops OnTextChanged from starting its own incremental find. This method
            // then runs one requested find with the word at the caret or the selection.
            try
            {
                TextChangedProgrammatically = true;
                Text = GetCurrentText();
            }
            finally
            {
                TextChangedProgrammatically = false;
            }

            var findInfo = GetFindInfo(searchDirection);
            // When the panel is hidden, only the match is selected. The button states and counts
            // are not shown, so they are not refreshed.
            var completeAction = Visible
                ? FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults | FindCompleteAction.SelectResult
                : FindCompleteAction.SelectResult;
            // This overload does not clear the current cancellation token before searching, unlike
            // FindNext and FindPrevious.
            Find(findInfo, completeAction, FindOperation.Requested, SearchInfoProvider.CancellationToken,
                GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// Handles replacing the current selection with the find text, or if the selection or caret is located on another match it will trigger a find next operation instead.
        /// </summary>
        /// <param name="completeAction">Flags for which evaluations should be performed up on the completion of the search.</param>
        public void ReplaceNext(FindCompleteAction completeAction)
        {
            SearchInfoProvider.ClearCurrentCancellationToken();
            var findInfo = GetFindInfo(SearchDirection.Down);
            // The same start offset as FindNext. The searcher decides whether the current
            // selection is a match to replace or whether it only moves on.
            ReplaceNext(findInfo, completeAction, SearchInfoProvider.CancellationToken, GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// Handles replacing the current selection with the find text, or if the selection or caret is located on another match it will trigger a find next operation instead.
        /// </summary>
        public void ReplaceNext()
        {
            const FindCompleteAction completeAction = FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults |
                FindCompleteAction.SelectResult;
            ReplaceNext(completeAction);
        }

        /// <summary>
        /// Handles replacing all occurances of the find text in the selection
        /// </summary>
        /// <param name="completeAction">Flags for which evaluations should be performed up on the completion of the search.</param>
        public void ReplaceAll(FindCompleteAction completeAction)
        {
            SearchInfoProvider.ClearCurrentCancellationToken();
            var findInfo = GetFindInfo(SearchDirection.Down);

            // completeAction is not used here. After replacing, the completion always runs an
            // incremental find with the full set of actions.
            ReplaceAll(findInfo, SearchInfoProvider.CancellationToken);
        }

        /// <summary>
        /// Handles replacing all occurances of the find text in the selection
        /// </summary>
        public void ReplaceAll()
        {
            const FindCompleteAction completeAction = FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults |
                FindCompleteAction.SelectResult;
            ReplaceAll(completeAction);
        }

        /// <summary>
        /// Clears the find settings of this view model, but doesn't fully close the find control.
        /// </summary>
        public void ClearFindViewModelSettings()
        {
            // Forgets the user's range so the next start offset falls back to the current
            // selection.
            _userSpecifiedRange = TextRange.Deleted;
            ClearExistingSearchMatch();
            ClearAnyTextValidationError();
            ClearNumberOfResults();
        }

        /// <summary>
        /// Find based on provided input and complete action to take.
        /// </summary>
        /// <param name="findInfo">Input to search for</param>
        /// <param name="completeAction">Flags indicating what action should be taken at completion of find</param>
        /// <param name="operationType">Type of find operation to perform</param>
        /// <param name="token">Token for cancellation</param>
        /// <param name="startOffset">Starting point for the find operation</param>
        private void Find(IFindInfo findInfo, FindCompleteAction completeAction, FindOperation operationType, ICancelToken token,
            int startOffset)
        {
            // Null until an editor view is attached, and reset to null when the view changes.
            // Searching without a view is a no-op.
            if (Searcher == null)
            {
                return;
            }

            if (operationType == FindOperation.Requested)
            {
                // Only explicit user searches go into history. Incremental and testing finds,
                // which run on every keystroke, do not.
                SearchInfoProvider.AddToSearchHistory(findInfo.FindText);
            }

            Func<IFindInfo, IFindResult> work = fi =>
            {
                // Checked again because the work can run later, after the view changed and
                // Searcher was cleared. Cancelling makes the completion drop the dummy result.
                if (Searcher == null)
                {
                    token.Cancel();
                    return new FindResult(TextSnapshotRange.Deleted, SearchResult.NoMatchFound);
                }
                return Searcher.Find(startOffset, fi, token);
            };

            // Assigned null first so the lambda can refer to itself when it re-posts onto the UI
            // thread.
            Action<IFindInfo, IFindResult> onFindComplete = null;
            onFindComplete = (fi, result) =>
            {
                // The scheduler may call back on a worker thread. The handler re-queues itself
                // through the dispatcher, because it changes bound properties and the editor
                // selection.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(AsyncTaskPriority.Normal, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                        onFindComplete(fi, result), "Find");
                    return;
                }
                // Runs after the thread hop, so a search cancelled while its callback waited in
                // the queue is still dropped.
                if (token.IsCanceled)
                {
                    return;
                }

                // Testing finds only feed the enabled state of the Find and Replace buttons. They
                // must not move the selection or set validation errors.
                if (operationType == FindOperation.Testing)
                {
                    OnTestCanFindComplete(result, findInfo.SearchUp);
                    CheckCanReplaceNext(findInfo, token);
                    CheckCanReplaceAll(findInfo, token);
                    return;
                }

                if (operationType == FindOperation.Requested && result.IsSuccess())
                {
                    // Remembered so the next edit of the find text treats the current selection as
                    // the user's starting range (see OnTextChanged).
                    _userSearchComplete = true;
                }

                var direction = findInfo.SearchUp ? SearchDirection.Up : SearchDirection.Down;

                // A new find info is built so the completion sees the current search range and
                // options, not those captured when the search was queued.
                OnUserInitiatedFindComplete(GetFindInfo(direction), result, completeAction, token);
            };

            FindReplaceSchedular.FindNext(work, findInfo, token, onFindComplete);
        }

        /// <summary>
        /// Query about the total number of results for the search.
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="token">Cancellation token source for the operation.</param>
        private void QueryTotalResults(IFindInfo findInfo, ICancelToken token)
        {
            if (Searcher == null)
            {
                return;
            }

            // FindAll runs on the scheduler. The results are only consumed on the UI thread in
            // OnQueryTotalResultsComplete.
            Func<IFindInfo, IEnumerable<IFindResult>> work = fi =>
            {
                // Checked again because the work can run after the view changed and Searcher was
                // cleared. Cancelling makes the completion drop the empty result.
                if (Searcher == null)
                {
                    token.Cancel();
                    return Enumerable.Empty<IFindResult>();
                }
                return Searcher.FindAll(fi, token);
            };

            Action<IFindInfo, IEnumerable<IFindResult>> onFindComplete = null;
            onFindComplete = (fi, result) =>
            {
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(AsyncTaskPriority.Normal, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                        onFindComplete(fi, result), "QueryTotalResults");
                    return;
                }
                if (token.IsCanceled)
                {
                    return;
                }

                OnQueryTotalResultsComplete(result);
            };

            // Uses the same token as the find that started it, so a newer search also cancels this
            // count.
            FindReplaceSchedular.FindAll(work, findInfo, token, onFindComplete);
        }

        /// <summary>
        /// Replaces a match with next or previous occurences of the find text depending up on the direction of the search.
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="completeAction">Flags indicating what action should be taken at completion of find</param>
        /// <param name="token">Token for cancellation</param>
        /// <param name="startOffset">Starting point for the replace operation</param>
        private void ReplaceNext(IFindInfo findInfo, FindCompleteAction completeAction, ICancelToken token, int startOffset)
        {
            // no onFindComplete callback intentially as the subsequent Find call will trigger any looked notifications due to being visually responsive
            Searcher.ReplaceNext(findInfo, token, EditorSelection, FoundMatchRange, ShouldSearchInSelection);
            // The match was replaced, so a fresh find info is built over the range that is current
            // now.
            var direction = findInfo.SearchUp ? SearchDirection.Up : SearchDirection.Down;
            findInfo = GetFindInfo(direction);

            // Find next here because result will be the same as if the user clicked findnext
            Find(findInfo, completeAction, FindOperation.Incremental, token, GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// Handles replacing all occurances of the find text in the selection
        /// </summary>
        /// <param name="findInfo">Info parameter containing values about the currently performed search operation</param>
        /// <param name="token">Token for cancellation</param>
        private void ReplaceAll(IFindInfo findInfo, ICancelToken token)
        {
            // EditorSelection is passed so the searcher can limit the replacement to the selection
            // when the scope is in-selection.
            Func<IFindInfo, IEnumerable<IFindResult>> work = fi => Searcher.ReplaceAll(fi, token, EditorSelection);

            Action onComplete = () =>
            {
                // The replacements change the document length, so the whole-document or selection
                // range must be recomputed before searching again.
                UpdateSearchRange();
                Find(FindOperation.Incremental);
            };

            FindReplaceSchedular.ReplaceAll(work, findInfo, token, onComplete);
        }

        /// <summary>
        /// Find based on current values in view model.
        /// </summary>
        /// <param name="operationType">Type of find operation to perform</param>
        private void Find(FindOperation operationType)
        {
            Find(operationType, FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults |
                 FindCompleteAction.SelectResult);
        }

        /// <summary>
        /// Find based on current values in view model and provided arguments.
        /// </summary>
        /// <param name="operationType">Type of find operation to perform</param>
        /// <param name="completeAction">Bit mask representing which actions should be performed when the find is complete.</param>
        private void Find(FindOperation operationType, FindCompleteAction completeAction)
        {
            var findInfo = GetFindInfo(SearchDirection.Down);
            SearchInfoProvider.ClearCurrentCancellationToken();
            // Passes false for forFindNext, so the search starts at the match or range start
            // instead of one past it. Example: a match at 10..15 is found again instead of
            // skipping to the next one.
            Find(findInfo, completeAction, operationType, SearchInfoProvider.CancellationToken, GetSearchStartOffset(findInfo, false));
        }

        /// <summary>
        /// Determine whether there are matches in the search range when the search is wrapped.
        /// </summary>
        /// <param name="findInfo">Input info from find dialog</param>
        /// <param name="token">Cancellation token source for the operation</param>
        private void CheckCanFindNext(IFindInfo findInfo, ICancelToken token)
        {
            // Uses the same start offset as a real find next. The button is enabled only if that
            // exact step would succeed, wrap included.
            Find(findInfo, FindCompleteAction.None, FindOperation.Testing, token, GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// Determine whether there are matches in the search range when the search is wrapped.
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="token">Cancellation token source for the operation</param>
        private void CheckCanFindPrevious(IFindInfo findInfo, ICancelToken token)
        {
            Find(findInfo, FindCompleteAction.None, FindOperation.Testing, token, GetSearchStartOffset(findInfo, true));
        }

        /// <summary>
        /// Determines the result of the FindContain testing.
        /// </summary>
        /// <param name="result">Result from performing the search</param>
        /// <param name="searchUp">Indicates whether the search was wrapped up</param>
        private void OnTestCanFindComplete(IFindResult result, bool searchUp)
        {
            if (searchUp)
            {
                // Only the button for the tested direction is updated. Testing the other direction
                // needs a second call.
                CanFindPrevious = result.IsSuccess();
            }
            else
            {
                CanFindNext = result.IsSuccess();
            }
        }

        /// <summary>
        /// Determine whether there are matches in the search range when the search is wrapped.
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="token">Cancellation token source for the operation</param>
        private void CheckCanReplaceNext(IFindInfo findInfo, ICancelToken token)
        {
            // Disabled first, so an invalid regular expression always leaves Replace off.
            CanReplaceNext = false;
            if (TextIsValidAsRegularExpression(findInfo.FindText))
            {
                CanReplaceNext = CanFindNext;

                // Even when find next fails, the current selection may itself be a match, for
                // example the last match with wrapping off. The searcher is asked whether that
                // selection can be replaced.
                if (!CanFindNext && !string.IsNullOrEmpty(findInfo.FindText) && findInfo.ReplaceText != null && TextIsValidAsRegularExpression(findInfo.FindText))
                {
                    var direction = findInfo.SearchUp ? SearchDirection.Up : SearchDirection.Down;
                    if (Searcher != null)
                    {
                        CanReplaceNext = Searcher.CanReplaceSelection(GetFindInfo(direction), SelectionRange, ShouldSearchInSelection,
                            FoundMatchRange, token, out _);
                    }
                }
            }
        }

        /// <summary>
        /// Determine whether there are enough matches in the search range to perform a replace all operation
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="token">Cancellation token source for the operation</param>
        private void CheckCanReplaceAll(IFindInfo findInfo, ICancelToken token)
        {
            if (TextIsValidAsRegularExpression(findInfo.FindText))
            {
                // Any match in either direction allows Replace All.
                CanReplaceAll = CanFindNext || CanFindPrevious;
                if (CanReplaceAll)
                {
                    return;
                }

                // not an ideal check for anything more than a single match
            }
            // Reached when the regex is invalid or no direction found a match. It falls back to
            // the last total count, which may come from an earlier query.
            CanReplaceAll = NumberOfTotalSearchResults > 0;
        }

        /// <summary>
        /// Helper called when performing query about how many results exists in the view
        /// </summary>
        /// <param name="results">Enumerable of the results</param>
        private void OnQueryTotalResultsComplete(IEnumerable<IFindResult> results)
        {
            // Recounts from zero. The counters are incremented in the loop below and would
            // otherwise keep growing on each query.
            ClearNumberOfResults();
            var search = new List<IFindResult>();
            foreach (var result in results)
            {
                if (result.IsSuccess())
                {
                    NumberOfTotalSearchResults++;

                    // The shown index is the 1-based position of the current match. With no match,
                    // it is the first result touching the selection. Example: matches at 5, 20 and
                    // 40 with the current match at 20 give index 2, shown as "2 of 3".
                    if ((result.MatchRange == FoundMatchRange || (FoundMatchRange == TextSnapshotRange.Deleted &&
                        result.MatchRange.IntersectsWith(EditorSelection.TextRange))) &&
                        (CurrentSearchResultIndex <= 0 || !results.ElementAt(CurrentSearchResultIndex - 1).MatchRange.TextRange.Equals(
                        EditorSelection.TextRange)))
                    {
                        CurrentSearchResultIndex = NumberOfTotalSearchResults;
                    }

                    search.Add(result);
                    ClearTextValidationError(TextCodeStrings.FailedToFindSearchMatch);
                }
            }

            FindResults = search;

            // Tests the raw results, not the successful ones. If all results are failures the
            // count stays 0, but this error is not added.
            if (results.IsEmpty())
            {
                AddTextValidationError(TextCodeStrings.FailedToFindSearchMatch);
            }

            IsTotalSearchResultsVisible = NumberOfTotalSearchResults > 0;
            // Sets the index and total into the localized label, in that order.
            TotalSearchResultsLabel = string.Format(CultureInfo.CurrentCulture, TextCodeStrings.TotalSearchResults,
                CurrentSearchResultIndex, NumberOfTotalSearchResults);
        }

        /// <summary>
        /// Determines the next action based on the result of performing the find test operation.
        /// </summary>
        /// <param name="findInfo">Input info from find control</param>
        /// <param name="result">Result from performing the search</param>
        /// <param name="completeAction">Flags indicating what action should be taken at completion of find</param>
        /// <param name="token">Cancellation token source for the operation</param>
        private void OnUserInitiatedFindComplete(IFindInfo findInfo, IFindResult result, FindCompleteAction completeAction, ICancelToken token)
        {
            // Outside selection mode, the coming selection change is made by the search.
            // OnViewSelectionChanged must not record it as the user's range.
            if (!ShouldSearchInSelection)
            {
                _rangeWasChangedBySearch = true;
            }

            if (result.IsSuccess())
            {
                FoundMatchRange = result.MatchRange;
                ClearTextValidationError(TextCodeStrings.FailedToFindSearchMatch);
            }
            else
            {
                // A failed search clears the old highlight, so no stale match stays selected or
                // counted as current.
                ClearExistingSearchMatch();
                ClearSearchWrapError();
                // if the text is blank which can happen when having a single character selected and it's part of a word
                // thus getting set to the whole word then further out.
                // Hitting backspace results in a blank find text which causes no errors to be registed.
                if (!string.IsNullOrEmpty(Text))
                {
                    // Only one message is shown at a time: no match first, then invalid regex,
                    // then the no-wrap failure for the searched direction.
                    if (SearchResultHelpers.NoneMatched(result.Result))
                    {
                        AddTextValidationError(TextCodeStrings.FailedToFindSearchMatch);
                    }
                    else if (SearchResultHelpers.IsInvalidRegex(result.Result))
                    {
                        AddTextValidationError(TextCodeStrings.InvalidRegularExpression);
                    }
                    else if (SearchResultHelpers.Wrapped(result.Result))
                    {
                        AddTextValidationError(findInfo.SearchUp
                            ? TextCodeStrings.NoWrapFindPreviousFailed
                            : TextCodeStrings.NoWrapFindNextFailed);
                    }
                }
                else
                {
                    ClearTextValidationError(TextCodeStrings.FailedToFindSearchMatch);
                }
            }

            if (FindCompletionAcionHelpers.ShouldSelectResult(completeAction))
            {
                UpdateEditorSelectionForFindResult();
                var direction = findInfo.SearchUp ? SearchDirection.Up : SearchDirection.Down;
                // Selecting the result changes the selection, which can change the search range.
                // The find info is rebuilt before the button tests.
                findInfo = GetFindInfo(direction);
            }

            if (FindCompletionAcionHelpers.ShouldCheckCanFind(completeAction))
            {
                // The same find info is mutated for the upward test and then cloned for the
                // downward one. Both tests are queued, so they must not share one object whose
                // direction changes under them.
                findInfo.SearchUp = true;
                CheckCanFindPrevious(findInfo, token);

                findInfo = (IFindInfo)((ICloneable)findInfo).Clone();
                findInfo.SearchUp = false;
                CheckCanFindNext(findInfo, token);

                CheckCanReplaceNext(findInfo, token);
                CheckCanReplaceAll(findInfo, token);
            }

            if (FindCompletionAcionHelpers.ShouldQueryTotalResults(completeAction))
            {
                // The count is always taken downward over the whole range, on a clone so the
                // object passed to the earlier tests is not changed.
                findInfo = (IFindInfo)((ICloneable)findInfo).Clone();
                findInfo.SearchUp = false;
                QueryTotalResults(findInfo, token);
            }

            // Reset here in case no selection change consumed the flag. Otherwise the user's next
            // selection would be ignored.
            _rangeWasChangedBySearch = false;
        }

        /// <summary>
        /// Clears the search hightlight
        /// </summary>
        private void ClearExistingSearchMatch()
        {
            FoundMatchRange = TextSnapshotRange.Deleted;
        }

        /// <summary>
        /// Clears the number of total found results, the current selected index, and visiblity to the total results control.
        /// </summary>
        private void ClearNumberOfResults()
        {
            NumberOfTotalSearchResults = 0;
            CurrentSearchResultIndex = 0;
            IsTotalSearchResultsVisible = false;
            // Shows "0 of 0" in the localized label instead of leaving the old text.
            TotalSearchResultsLabel = string.Format(CultureInfo.CurrentCulture, TextCodeStrings.TotalSearchResults, 0, 0);
        }

        /// <summary>
        /// Sets search text programmatically.
        /// </summary>
        /// <param name="searchText">
        ///  The text to be set programmatically.
        /// </param>
        internal void SetSearchTextProgrammatically(string searchText)
        {
            try
            {
                // The finally block resets the flag even if a listener of Text throws. Otherwise
                // every later edit by the user would be treated as programmatic.
                TextChangedProgrammatically = true;
                Text = searchText;
            }
            finally
            {
                TextChangedProgrammatically = false;
            }
        }

        /// <summary>
        /// Handles the selection changed event of the view being shown.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event args</param>
        private void OnViewSelectionChanged(object sender, EditorViewSelectionEventArgs e)
        {
            // A selection made by the search is skipped once, keeping the user's own range as the
            // anchor. The flag is then reset for the next change.
            if (!_rangeWasChangedBySearch)
            {
                _userSpecifiedRange = SelectionRange;
            }
            else
            {
                _rangeWasChangedBySearch = false;
            }

            // Must run before the checks below, which compare the match against the new
            // SearchRange.
            UpdateSearchRange();

            // In selection mode, a match that falls outside the new selection (or a missing match)
            // is dropped and a new search runs inside the selection.
            if (ShouldSearchInSelection && (!SearchMatchExists || !SearchRange.Contains(FoundMatchRange)) && Visible)
            {
                ClearExistingSearchMatch();
                ClearNumberOfResults();
                Find(FindOperation.Incremental);
            }
            else if (ShouldSearchInSelection && SearchMatchExists && Visible)
            {
                // While the user selects a scope other than the entire document.
                // The selected scope contains the current match (previously selected search result).
                // Thus, re-query the number of total results upon changes in the document selection.
                QueryTotalResults(GetFindInfo(SearchDirection.Down), SearchInfoProvider.CancellationToken);
            }
            else if (!ShouldSearchInSelection)
            {
                // Outside selection mode, a caret with no selection drops the highlight and
                // counts.
                if (SelectionRange.IsZeroLength)
                {
                    ClearExistingSearchMatch();
                    ClearNumberOfResults();
                }

                // With no match, only the button states and the count are refreshed. Nothing is
                // selected, so the user's caret stays where it is.
                if (!SearchMatchExists && Visible)
                {
                    var token = SearchInfoProvider.CancellationToken;
                    CheckCanFindPrevious(GetFindInfo(SearchDirection.Up), token);
                    CheckCanFindNext(GetFindInfo(SearchDirection.Down), token);
                    CheckCanReplaceNext(GetFindInfo(SearchDirection.Down), token);
                    CheckCanReplaceAll(GetFindInfo(SearchDirection.Down), token);
                    QueryTotalResults(GetFindInfo(SearchDirection.Down), token);
                }
            }

            // Any selection change removes a no-wrap message left by the last search.
            ClearSearchWrapError();
        }

        /// <summary>
        /// Clears the appropriate search is no wrapped validation error if currently applied
        ///
        /// Where it would be preferable to do this in "OnViewSelectionChanged", there is a bug elsewhere where
        /// it is not correctly showing the wrapped error and persisting it until the selection changes.
        /// This is not an ideal fix as changes to the selection range for reasons unrelated to the find/replace
        /// control or more generic than this control would also clear the message. However, this is less important
        /// behavior than the actual searches.
        /// </summary>
        private void ClearSearchWrapError()
        {
            // Null becomes empty, so the culture-aware comparisons below never receive null.
            var currentError = GetValidationError(nameof(Text)) ?? string.Empty;
            if (TextCodeStrings.NoWrapFindNextFailed.Equals(currentError, StringComparison.CurrentCulture))
            {
                ClearTextValidationError(TextCodeStrings.NoWrapFindNextFailed);
                return;
            }

            if (TextCodeStrings.NoWrapFindPreviousFailed.Equals(currentError, StringComparison.CurrentCulture))
            {
                ClearTextValidationError(TextCodeStrings.NoWrapFindPreviousFailed);
            }
        }

        /// <summary>
        /// Updates the editor selection for the matches that were found from performing find or replace-related operations.
        /// </summary>
        private void UpdateEditorSelectionForFindResult()
        {
            if (EditorView == null)
            {
                return;
            }
            if (!SearchMatchExists)
            {
                // The scope cannot be "In Selection" while document does contain text
                if (!ShouldSearchInSelection && string.IsNullOrEmpty(Text))
                {
                    EditorSelection.CollapseLeft();
                }
                return;
            }

            // Expanding comes first so the selected or scrolled-to match is not hidden inside a
            // fold.
            EnsureSearchMatchIsNotInCollapsedRegion();

            if (!ShouldSearchInSelection)
            {
                // Outside selection mode, the match becomes the editor selection. In selection
                // mode the selection must stay the scope, so the view only scrolls to the match.
                EditorSelection.SelectRange(FoundMatchRange);
                _editorSelectionUpdatedForFindResult = true;
            }
            else
            {
                EnsureFoundMatchRangeIsVisible(EditorView);
            }
        }

        /// <summary>
        /// Generates a FindInfo based of user inputs
        /// </summary>
        /// <param name="direction">Direction for the search search</param>
        /// <returns>A FindInfo according to the user input in GoToControl.</returns>
        protected virtual IFindInfo GetFindInfo(SearchDirection direction)
        {
            var searchUp = direction == SearchDirection.Up;

            // Updated first, because the options or the selection may have changed since the last
            // search.
            UpdateSearchRange();

            var findInfo = new FindInfo
            {
                FindText = Text,
                SearchUp = searchUp,
                SearchRange = SearchRange,
                ReplaceText = ReplaceText,
                CanWrap = SearchInfoProvider.IsWrapSearchEnabled,
                MatchCase = SearchInfoProvider.IsCaseSensitiveSearchEnabled,
                MatchWholeWord = SearchInfoProvider.IsWholeWordSearchEnabled,
                Scope = ShouldSearchInSelection ? EditorSearchScope.Selection : EditorSearchScope.Document,
                PatternProvider = SearchInfoProvider.IsRegexSearchEnabled
                ? new TextCodeRegexSearchPatternProvider()
                : SearchPatternProviders.Normal,
            };
            return findInfo;
        }

        /// <summary>
        /// Get the offset in the text to start the search.
        /// </summary>
        /// <param name="findInfo">Info parameter containing values about the currently performed search operation</param>
        /// <param name="forFindNext">Indicates whether performing a find next or previous operation</param>
        /// <returns>Offset in the document to start performing the search</returns>
        private int GetSearchStartOffset(IFindInfo findInfo, bool forFindNext)
        {
            // In selection mode with no match yet, searching starts at the selection start in both
            // directions.
            if (ShouldSearchInSelection && !SearchMatchExists)
            {
                Log.Assert(3332226098u, SearchRange == SelectionRange, "The selection range and the search range should be in sync when searching in selection");
                return SearchRange.StartOffset;
            }

            TextRange searchPoint;
            if (ShouldSearchInSelection)
            {
                searchPoint = FoundMatchRange;
            }
            else
            {
                // After edits the saved range can point past the end of the snapshot. It is
                // replaced by the current selection, so no offset outside the document is used.
                if (EditorView != null && !EditorView.CurrentSnapshot.SnapshotRange.Contains(_userSpecifiedRange))
                {
                    //In scenarios where the editor value is changed this is required about the last saved search point.
                    _userSpecifiedRange = SelectionRange;
                }
                // A step to the next or previous match starts from the live selection. A re-run of
                // the same search starts from the range the user chose.
                searchPoint = EditorView != null && forFindNext
                              ? SelectionRange : _userSpecifiedRange;
            }

            if (findInfo.SearchUp)
            {
                if (forFindNext && findInfo.CanWrap)
                {
                    // Wrapping up from the very start jumps to the last character. Example: range
                    // 0..100 gives offset 99.
                    if (searchPoint.StartOffset == SearchRange.StartOffset)
                    {
                        return SearchRange.EndOffset - 1;
                    }
                }
                if (!forFindNext)
                {
                    // A re-run upward starts at the end of the range, so a match ending there is
                    // found again.
                    return searchPoint.EndOffset;
                }
                // Example: a match at 10..15 searched upward starts at 9, so that match is not
                // found again.
                return searchPoint.StartOffset - 1;
            }

            // A caret starts at its own offset. A selection starts one past its start. Example:
            // selection 10..15 gives 11, caret at 10 gives 10.
            var nextStartOffset = searchPoint.IsZeroLength ? searchPoint.EndOffset : searchPoint.StartOffset + 1;
            return forFindNext ? nextStartOffset : searchPoint.StartOffset;
        }

        /// <summary>
        /// Reruns the search info through the schedular when a property in the search info provider changes.
        /// </summary>
        /// <param name="sender">Not Used</param>
        /// <param name="e">event args for the property changed event</param>
        private void OnSearchInfoProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SearchInfoProvider.IsSearchInSelectionEnabled):
                    UpdateSearchRange();
                    // The scope changed, so the range is recomputed and a requested search runs at
                    // once.
                    Find(FindOperation.Requested);
                    break;

                case nameof(SearchInfoProvider.IsRegexSearchEnabled):
                    // An invalid pattern only sets the error. No search runs, so results from the
                    // last valid search stay in place.
                    if (!TextIsValidAsRegularExpression(Text))
                    {
                        AddTextValidationError(TextCodeStrings.InvalidRegularExpression);
                    }
                    else
                    {
                        ClearTextValidationError(TextCodeStrings.InvalidRegularExpression);
                        Find(FindOperation.Requested);
                    }
                    break;

                case nameof(SearchInfoProvider.IsCaseSensitiveSearchEnabled):
                case nameof(SearchInfoProvider.IsWholeWordSearchEnabled):
                    Find(FindOperation.Requested);
                    break;

                case nameof(SearchInfoProvider.IsWrapSearchEnabled):
                    // Wrapping changes only which directions can succeed, so just the two button
                    // tests run.
                    var token = SearchInfoProvider.CancellationToken;
                    CheckCanFindPrevious(GetFindInfo(SearchDirection.Up), token);
                    CheckCanFindNext(GetFindInfo(SearchDirection.Down), token);
                    break;
            }
        }

        private void UpdateSearchRange()
        {
            if (EditorView != null)
            {
                // The selection range is copied without its snapshot. The whole-document range is
                // 0 to the snapshot length.
                SearchRange = ShouldSearchInSelection
                                  ? new TextRange(SelectionRange.StartOffset, SelectionRange.EndOffset)
                                  : new TextRange(0, EditorView.CurrentSnapshot.Length);
            }
        }

        private bool IsMultilineSelection()
        {
            if (EditorView != null && !SelectionRange.IsZeroLength)
            {
                // Lines are compared by index. A selection inside one line is not multi-line, so
                // searching in the selection is not offered.
                return SelectionRange.StartLine.Index != SelectionRange.EndLine.Index;
            }
            return false;
        }

        /// <summary>
        /// Changes the serach text to be the next historic match and moves the carat to the end of the new search text.
        /// </summary>
        internal void ShowOlderSearchHistory()
        {
            Text = SearchInfoProvider.GetNextHistoricSearch(Text);
            // Called so the control updates the text box, for example moving the caret to the end
            // of the new text.
            GoToControl.OnBeginGoTo();
        }

        /// <summary>
        /// Changes the serach text to be the next future match and moves the carat to the end of the new search text.
        /// </summary>
        internal void ShowNewerSearchHistory()
        {
            Text = SearchInfoProvider.GetPreviousHistoricSearch(Text);
            GoToControl.OnBeginGoTo();
        }

        private string GetCurrentText()
        {
            if (SelectionRange.IsZeroLength)
            {
                // An empty selection takes the word at the caret.
                return EditorView.CurrentSnapshot.GetWordText(SelectionRange.StartOffset);
            }
            return SelectionRange.Text;
        }

        private bool TextIsValidAsRegularExpression(string stringToValidate)
        {
            // With regex off, or with empty text, any text is accepted, so it never blocks a
            // search or replace.
            if (!SearchInfoProvider.IsRegexSearchEnabled || string.IsNullOrEmpty(stringToValidate))
            {
                return true;
            }
            try
            {
                RegexHelper.Validate(stringToValidate, false);
            }
            catch(Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes sure the FoundMatchRange is vertically and horizontally visible in the view
        /// </summary>
        /// <param name="view">The view to check</param>
        private void EnsureFoundMatchRangeIsVisible(IEditorView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Do vertical visiblity checking
            var startPosition = FoundMatchRange.StartPosition;
            var endPosition = FoundMatchRange.EndPosition;
            // The check uses the line holding the match end, so a match spanning lines is scrolled
            // so that its end is visible.
            var viewLine = view.GetViewLine(FoundMatchRange.EndOffset);
            if (viewLine.Visibility != TextViewLineVisibility.FullyVisible)
            {
                var newStartPosition = viewLine.StartPosition;
                // The match is above the view. The view is scrolled so the match end sits about in
                // the middle.
                if (view.FirstVisiblePosition > viewLine.StartPosition)
                {
                    // Vertically center the view
                    var halfVisibleLineCount = (int) Math.Round((view.VisibleViewLines.FullyVisibleCount + .01d)/2);
                    newStartPosition = halfVisibleLineCount > 1
                                           ? view.PositionFinder.GetPositionForLineDelta(endPosition, 1 - halfVisibleLineCount)
                                           : view.PositionFinder.GetPositionForLineDelta(endPosition, 0);
                }
                else if (view.FirstVisiblePosition < viewLine.StartPosition)
                {
                    // Vertically center the view
                    var halfFullyVisibleLineCount = (int)Math.Round((view.VisibleViewLines.FullyVisibleCount + .01d) / 2);
                    if (halfFullyVisibleLineCount > 1)
                    {
                        newStartPosition = view.PositionFinder.GetPositionForLineDelta(endPosition, 1 - halfFullyVisibleLineCount);
                    }
                }
                view.FirstVisiblePosition = newStartPosition;
            }

            // Do horizontal visiblity checking
            if (!view.SyntaxEditor.IsWordWrapEnabled)
            {
                var viewportBounds = view.TransformToTextArea(view.TextAreaViewportBounds);
                var characterBounds = viewLine.GetCharacterBounds(endPosition);
                var newFirstVisibleX = view.FirstVisibleX;
                // A zero-width viewport (not yet laid out) leaves FirstVisibleX unchanged.
                if (viewportBounds.Width > 0)
                {
                    if (characterBounds.Right > viewportBounds.Right)
                    {
                        // Scrolls past the overshoot plus 15% of the width. Example: width 400,
                        // character left at 450, viewport right at 400: 50 + 60 = 110 more.
                        var increaseAmount = characterBounds.Left - viewportBounds.Right;
                        newFirstVisibleX = view.FirstVisibleX + (int)(increaseAmount + (.15d * viewportBounds.Width));
                    }
                    else if (characterBounds.Left < viewportBounds.Left)
                    {
                        var decreaseAmount = viewportBounds.Left - characterBounds.Left;
                        // Scrolls back by the shortfall plus 25% of the width, never below 0.
                        newFirstVisibleX = (int)Math.Max(0, view.FirstVisibleX - decreaseAmount - (.25d * viewportBounds.Width));
                    }
                }
                view.FirstVisibleX = newFirstVisibleX;
            }

            // Continue checking if we don't have the proper horizontal offset; this loop should only go 1 or 2 times
            while (view.FirstVisibleX >= view.GetCharacterBounds(startPosition).Left && view.FirstVisibleX != 0)
            {
                view.Scroller.ScrollLeft();
            }
        }

        /// <summary>
        /// Makes sure <see cref="FoundMatchRange"/> is not in a collapsed region.
        /// </summary>
        private void EnsureSearchMatchIsNotInCollapsedRegion()
        {
            if (EditorView.CollapsedRegionManager != null)
            {
                var startPosition = new TextSnapshotOffset(FoundMatchRange.Snapshot, FoundMatchRange.StartOffset);
                var collapsedRange = EditorView.CollapsedRegionManager.GetCollapsedRange(startPosition);
                // Expansion happens only when the match starts inside a fold that does not also
                // hold its end, and the outlining manager is present.
                if (!collapsedRange.IsDeleted && !collapsedRange.Contains(FoundMatchRange.EndOffset) &&
                    EditorView.SyntaxEditor != null && EditorView.SyntaxEditor.Document != null && EditorView.SyntaxEditor.Document.OutliningManager != null)
                {
                    EditorView.SyntaxEditor.Document.OutliningManager.EnsureExpanded(startPosition);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnEditorViewChanged(IEditorView oldEditorView, IEditorView newEditorView)
        {
            var textCodeNodeDocumentViewModel = Host.GetTextCodeNodeDocumentViewModel();

            if (textCodeNodeDocumentViewModel != null)
            {
                // The find control is moved only when switching between two views. The old view's
                // owner decides whether it gives up the control.
                if (oldEditorView != null && newEditorView != null)
                {
                    if (oldEditorView.VisualElement.DataContext is TextNodeViewModel)
                    {
                        if (oldEditorView.GetNodeViewModel() != null && oldEditorView.GetNodeViewModel().TextCodeNodeDocumentViewModel != null &&
                            oldEditorView.GetNodeViewModel().TextCodeNodeDocumentViewModel.ShouldDetachFindControl(oldEditorView as IInputElement, newEditorView as IInputElement))
                        {
                            oldEditorView.GetNodeViewModel().TextCodeNodeDocumentViewModel.DetachFindControl(
                                (oldEditorView.VisualElement.DataContext as
                                    TextNodeViewModel).EditorOwner as TextCodeNodeControl);
                        }
                    }
                    else if (oldEditorView.VisualElement.DataContext is TextCodeDocumentViewModel &&
                        oldEditorView.GetTextCodeDocumentViewModel() != null && oldEditorView.GetTextCodeDocumentViewModel().TextCodeNodeDocumentViewModel != null &&
                        oldEditorView.GetTextCodeDocumentViewModel().TextCodeNodeDocumentViewModel.ShouldDetachFindControl(oldEditorView as IInputElement, newEditorView as IInputElement))
                    {
                        oldEditorView.GetTextCodeDocumentViewModel().TextCodeNodeDocumentViewModel.DetachFindControl(
                            (oldEditorView.VisualElement.DataContext as
                                TextCodeDocumentViewModel).EditControl as TextCodeDocumentEditControl);
                    }

                    if (newEditorView.VisualElement.DataContext is TextNodeViewModel)
                    {
                        textCodeNodeDocumentViewModel.AttachFindControl((newEditorView.VisualElement.DataContext as TextNodeViewModel).EditorOwner as TextCodeNodeControl);
                    }
                    else if (newEditorView.VisualElement.DataContext is TextCodeDocumentViewModel)
                    {
                        textCodeNodeDocumentViewModel.AttachFindControl((newEditorView.VisualElement.DataContext as TextCodeDocumentViewModel).EditControl as TextCodeDocumentEditControl);
                    }
                }
            }

            // Cleared before anything else, so queued work that runs now sees no searcher and
            // cancels itself.
            Searcher = null;

            if (oldEditorView != null)
            {
                // Unsubscribed so selection changes in the old view do not drive searches against
                // the new one.
                oldEditorView.SelectionChanged -= OnViewSelectionChanged;
            }

            if (newEditorView == null)
            {
                return;
            }

            newEditorView.SelectionChanged += OnViewSelectionChanged;
            // A searcher over the document shown by the new view.
            Searcher = new DocumentSearcher(EditorView.CurrentSnapshot.Document);
            UpdateSearchRange();
            ClearAnyTextValidationError();
            // Incremental with no SelectResult. Attaching a view refreshes the buttons and counts
            // without moving the new view's selection.
            Find(FindOperation.Incremental, FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults);
        }

        /// <summary>
        /// Triggers a find with the find and complete actions that automatically occur when a user modifies the
        /// "Find what" edit text.
        /// </summary>
        internal void PerformFind()
        {
            // Typing only refreshes the button states and counts. The selection moves only on an
            // explicit find.
            Find(FindOperation.Incremental, FindCompleteAction.CheckCanFind | FindCompleteAction.QueryTotalResults);
        }

        /// <inheritdoc />
        protected override void OnTextChanged()
        {
            // After a successful user search, the selection the search made becomes the anchor for
            // the edited text.
            if (_userSearchComplete)
            {
                _userSpecifiedRange = EditorSelection.TextRange;
            }

            _userSearchComplete = false;

            // Runs after the anchor update. The base may change state that GetFindInfo reads
            // below.
            base.OnTextChanged();

            if (!TextIsValidAsRegularExpression(Text))
            {
                AddTextValidationError(TextCodeStrings.InvalidRegularExpression);
                // Even with an invalid pattern, the button tests and the count still run, so the
                // buttons and "0 of 0" reflect the error state.
                var token = SearchInfoProvider.CancellationToken;
                CheckCanFindPrevious(GetFindInfo(SearchDirection.Up), token);
                var findInfo = GetFindInfo(SearchDirection.Down);
                CheckCanFindNext(findInfo, token);
                QueryTotalResults(findInfo, token);
            }
            else
            {
                ClearTextValidationError(TextCodeStrings.InvalidRegularExpression);
                if (!TextChangedProgrammatically)
                {
                    // Text set from code (history, find current) skips this. The caller runs its
                    // own search.
                    Find(FindOperation.Incremental);
                }
            }
        }

        /// <inheritdoc />
        public override void ShowView()
        {
            ClearAnyTextValidationError();
            _userSearchComplete = false;
            // The selection when the panel opens is the first anchor for searches.
            _userSpecifiedRange = EditorSelection.TextRange;
            if (!EditorSelection.IsZeroLength)
            {
                // Only a single-line selection becomes the find text. A multi-line one stays as a
                // possible in-selection scope.
                if (EditorSelection.PositionRange.Lines == 1)
                {
                    Text = EditorView.SelectedText;
                }
            }

            // With no control attached yet, this tries the document view model first, then the
            // node view model.
            if (GoToControl == null)
            {
                var documentViewModel = EditorView.GetTextCodeDocumentViewModel();

                if (documentViewModel != null)
                {
                    documentViewModel.TextCodeNodeDocumentViewModel.AttachFindControl(documentViewModel.EditControl);
                }
                else
                {
                    var nodeViewModel = EditorView.GetNodeViewModel();
                    if (nodeViewModel != null)
                    {
                        nodeViewModel.TextCodeNodeDocumentViewModel.
                            AttachFindControl(nodeViewModel.EditorOwner as TextCodeNodeControl);
                    }
                }
            }

            // Shows the panel only if attaching succeeded.
            if (GoToControl != null)
            {
                Visible = true;
                GoToControl.OnBeginGoTo();
            }

        }

        /// <inheritdoc />
        public override void CloseView()
        {
            FindResults = null;
            CloseView(true);
        }

        /// <summary>
        /// Clears the current found highlight, clears number of result, and closes the view.
        /// </summary>
        /// <param name="focusEditor">Should focus the editor on close</param>
        public void CloseView(bool focusEditor)
        {
            Visible = false;
            // The text is added to history even if no find was requested.
            SearchInfoProvider.AddToSearchHistory(Text);

            // Assigns the Last found match in order to "remember" the position in the code.
            var range = FoundMatchRange != TextSnapshotRange.Deleted ? FoundMatchRange : SelectionRange;

            // The editor is left selecting the last match, or the selection as it was, before the
            // highlight is cleared.
            EditorSelection.SelectRange(range);
            ClearExistingSearchMatch();
            ClearNumberOfResults();
            if (focusEditor)
            {
                EditorView.Focus();
            }

            _userSearchComplete = false;
        }
    }
}
