using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette 
{
    /// <summary>
    /// Represents the view model for searching palette
    /// </summary>
    public class PaletteSearchViewModel : ViewModelBase, ICategoryViewModel
    {
        /// <summary>
        /// Holds whatever the search box currently shows, which is the typed text or a picked
        /// spelling suggestion. The setter rejects null, so an empty string means "no phrase".
        /// </summary>
        private string _searchPhrase = String.Empty;
        private string _paletteIdentifier;
        private bool _paletteSearchBoxVisible;
        private bool _pullDownVisible;
        private bool _resultsVisible;
        private bool _isNoResultsFoundVisible;
        private bool _isSuggestionResultsVisible;
        private bool _isHitsNumberVisible;
        private bool _isFocusedOnLocationButton;
        private bool _isSearchBoxFilledWithSpellCheckWord;
        private bool _isFocusedOnSearchLVLink;
        private int _selectIndex;
        private int _selectSuggestionIndex;
        private int _lastSelectIndexBeforeTab;
        private const int SuggestionNumber = 2;
        private IPaletteViewModel _dockedPaletteViewModel;
        private ISession _session;
        /// <summary>
        /// A fixed window id, so every session created by this view model starts up under the same
        /// window identity.
        /// </summary>
        private readonly Guid _windowId = new Guid("{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}");
        /// <summary>
        /// A list rather than a single source because searches overlap. A search that was cancelled
        /// is still awaiting when the next one starts. Each search removes only its own source in
        /// its finally block.
        /// </summary>
        private readonly List<CancellationTokenSource> _cancellationTokenSourceList = new List<CancellationTokenSource>();
        private PaletteController _paletteController;
        private FrequentSearchItems _frequentSearchItems;

        /// <summary>
        /// Gets the search session in the ViewModel
        /// </summary>
        public ISession Session
        {
            get
            {
                if (_session == null)
                {
                    // Created lazily and non-shared, so each view model owns a private session. It
                    // is initialized once on first access, and every later call reuses it.
                    _session = Host.GetNonSharedExportedValue<ISession>();
                    _session.Initialize(_windowId, null);
                }
                return _session;
            }
        }

        /// <summary>
        /// Gets the identifier for find palette items on the SMD
        /// </summary>
        /// <value>The identifier.</value>
        public string Id => "Palette::All";

        /// <summary>
        /// Gets the composition host
        /// </summary>
        internal ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets or sets the Edit control.
        /// </summary>
        internal DocumentEditControl EditControl { get; set; }

        /// <summary>
        /// Checks if the selected item is droppable.
        /// </summary>
        private bool IsSelectedItemDroppable
        {
            get
            {
                // A hit can be previewed on the designer only while the pull-down shows a focused
                // result and that result is a palette leaf. Non-leaf hits open a palette location
                // instead of being placed.
                if (SelectedIndex >= 0 && (SelectedIndex < Items.Count && (IsPullDownVisible && IsFocusedOnResult)) && Items[SelectedIndex].IsPaletteLeafHit)
                {
                    return true;
                }

                return false;
            }
        }

        private PaletteController PaletteController
        {
            get
            {
                if (_paletteController == null)
                {
                    _paletteController = Host.GetSharedExportedValue<PaletteController>();
                }
                return _paletteController;
            }
        }

        private IEnumerable<Palette> PalettesOnDocumentEditor
        {
            get
            {
                if (EditControl != null)
                {
                    // Assumes that a non-null EditControl always has a Designer and a ViewModel.
                    // With no edit control there are no palettes, so searches and frequent items
                    // come back empty.
                    return EditControl.Designer.ViewModel.GetPalettes();
                }
                return Enumerable.Empty<Palette>();
            }
        }

        private IEnumerable<string> PaletteIdOnDocumentEditor
        {
            get
            {
                // Materialized into a list so that the query groups and the spellcheck query each
                // get a stable snapshot of the identifiers.
                return PalettesOnDocumentEditor.Select(palette => palette.Identifier.ToString()).ToList();
            }
        }

        /// <summary>
        /// Gets or sets the docked palette view model
        /// </summary>
        /// <value>dockedPaletteViewModel</value>
        internal IPaletteViewModel DockedPaletteViewModel
        {
            get
            {
                // An injected value wins. Otherwise the docked palette is looked up again on every
                // read and is never cached.
                if(_dockedPaletteViewModel == null)
                {
                    return SearchUtility.GetDockedPaletteViewModel(Host);
                }
                return _dockedPaletteViewModel;
            }

            set
            {
                _dockedPaletteViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the palette of the edit control
        /// </summary>
        /// <value>PaletteIdentifier</value>
        internal string PaletteIdentifier
        {
            get
            {
                // Cached only once it is non-empty. While the editor reports a null or empty
                // identifier, every read asks the editor again.
                if (string.IsNullOrEmpty(_paletteIdentifier) &&
                    (Host != null && EditControl != null))
                {
                    _paletteIdentifier = EditControl.ViewModel.PaletteIdentifier;
                }
                return _paletteIdentifier;
            }

            set
            {
                _paletteIdentifier = value;
            }
        }

        internal FrequentSearchItems FrequentSearchItems
        {
            get
            {
                // Stays null until a palette identifier is known, so callers must expect null
                // here.
                if (_frequentSearchItems == null && !string.IsNullOrEmpty(PaletteIdentifier))
                {
                    _frequentSearchItems = FrequentSearchManager.GetFrequentSearchItems(PaletteIdentifier);
                }
                return _frequentSearchItems;
            }
        }

        internal FrequentSearchManager FrequentSearchManager
        {
            get { return Host.GetSharedExportedValue<FrequentSearchManager>(); }
        }

        /// <summary>
        /// Gets the results(list of hits)
        /// </summary>
        /// <value>Some PalettHitViewModels</value>
        public ObservableCollection<PaletteHitViewModel> Items { get; private set; }

        /// <summary>
        /// Gets the spelling suggestion of the key
        /// </summary>
        /// <value>Some strings</value>
        public ObservableCollection<string> SpellingCheckWords { get; private set; }

        /// <summary>
        ///  Gets or sets the key for searching in the session
        /// </summary>
        /// <value>Some strings</value>
        public string SearchPhrase
        {
            get { return _searchPhrase; }

            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _searchPhrase = value;
                // Clearing the phrase while the box is open goes back to the frequently searched
                // list instead of leaving stale hits. The "IsSearchLVLinkVisible" notification is
                // needed because that property is computed from the phrase.
                if (_searchPhrase.Length == 0 && IsPaletteSearchBoxVisible)
                {
                    ShowFrequentlySearchedItems();
                }
                NotifyPropertyChanged("IsSearchLVLinkVisible");
                NotifyPropertyChanged("SearchPhrase");
            }
        }

        /// <summary>
        /// Gets or sets whether the searchbox is visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsPaletteSearchBoxVisible
        {
            get
            {
                return _paletteSearchBoxVisible;
            }

            set
            {
                _paletteSearchBoxVisible = value;
                if (_paletteSearchBoxVisible)
                {
                    // Opening the box always starts from an empty phrase. Through the SearchPhrase
                    // setter this also fills the pull-down with frequent items.
                    SearchPhrase = string.Empty;
                }
                NotifyPropertyChanged("IsPaletteSearchBoxVisible");
            }
        }

        /// <summary>
        /// Gets or sets whether the pulldown box is visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsPullDownVisible
        {
            get
            {
                return _pullDownVisible;
            }

            set
            {
                _pullDownVisible = value;
                if (!_pullDownVisible)
                {
                    // Hiding the pull-down drops all hits. Code that reads Items after the
                    // pull-down closes will find it empty.
                    Items.Clear();
                }
                NotifyPropertyChanged("IsPullDownVisible");
            }
        }

         /// <summary>
        /// Gets or sets whether the results are visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsResultsVisible
        {
            get
            {
                return _resultsVisible;
            }

            set
            {
                _resultsVisible = value;
                if (_resultsVisible)
                {
                    // Results and the "no results" hint exclude each other. Each setter clears the
                    // other flag only when it is set to true, and the reentrant call stops after
                    // one level.
                    IsNoResultsFoundHintVisible = false;
                }
                NotifyPropertyChanged("IsResultsVisible");
            }
        }

        /// <summary>
        ///  Gets or sets whether the no results found hint is visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsNoResultsFoundHintVisible
        {
            get
            {
                return _isNoResultsFoundVisible;
            }

            set
            {
                _isNoResultsFoundVisible = value;
                if (_isNoResultsFoundVisible)
                {
                    IsResultsVisible = false;
                }
                NotifyPropertyChanged("IsNoResultsFoundHintVisible");
            }
        }

        /// <summary>
        ///  Gets or sets whether the hitsnumber is visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsHitsNumberVisible
        {
            get
            {
                return _isHitsNumberVisible;
            }

            set
            {
                _isHitsNumberVisible = value;
                NotifyPropertyChanged("IsHitsNumberVisible");
            }
        }

        /// <summary>
        /// Gets or sets whether spell check suggestion is visible
        /// </summary>
        /// <value>true : visible</value>
        public bool IsSuggestionResultsVisible
        {
            get
            {
                return _isSuggestionResultsVisible;
            }

            set
            {
                _isSuggestionResultsVisible = value;
                NotifyPropertyChanged("IsSuggestionResultsVisible");
            }
        }

        /// <summary>
        /// Gets or sets whether the searchbox is filled with spellcheck word
        /// </summary>
        /// <value>Return true if the search word is a spelling check word</value>
        public bool IsSearchBoxFilledWithSpellcheckWord
        {
            get
            {
                return _isSearchBoxFilledWithSpellCheckWord;
            }

            set
            {
                _isSearchBoxFilledWithSpellCheckWord = value;
                NotifyPropertyChanged("IsSearchBoxFilledWithSpellcheckWord");
            }
        }

        /// <summary>
        /// Gets the visibility of the search in LabVIEW
        /// </summary>
        public bool IsSearchLVLinkVisible
        {
            get
            {
                return !string.IsNullOrEmpty(SearchPhrase);
            }
        }

        /// <summary>
        /// Gets or sets the index of the item that is add to the palette
        /// </summary>
        /// <value>-1 or the index of the selected item</value>
        public int SelectedIndex
        {
            get
            {
                return _selectIndex;
            }

            set
            {
                // Changing the selection gives focus back to the result row, so the location
                // button and the link lose focus.
                _selectIndex = value;
                IsFocusedOnLocationButton = false;
                IsFocusedOnSearchLVLink = false;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Gets whether focus on the result item.
        /// </summary>
        public bool IsFocusedOnResult
        {
            // -1 means nothing is selected. Focus on the location button takes priority over focus
            // on the row.
            get { return IsResultsVisible && (SelectedIndex >= 0 && SelectedIndex < Items.Count) && !IsFocusedOnLocationButton; }
        }

        /// <summary>
        /// Gets or sets whether focus on the location button.
        /// </summary>
        public bool IsFocusedOnLocationButton
        {
            get
            {
                return _isFocusedOnLocationButton;
            }
            set
            {
                _isFocusedOnLocationButton = value;
                NotifyPropertyChanged("IsFocusedOnLocationButton");
                // The link's focus is computed from the button flag, so it has to be notified here
                // as well.
                NotifyPropertyChanged("IsFocusedOnSearchLVLink");
            }
        }

        /// <summary>
        /// Gets whether focus on the search LV Link.
        /// </summary>
        public bool IsFocusedOnSearchLVLink
        {
            // The link counts as focused only when neither a result nor the location button holds
            // focus. That way the stored flag can go stale without producing two focus targets at
            // once.
            get { return _isFocusedOnSearchLVLink && !IsFocusedOnResult && !IsFocusedOnLocationButton; }
            set
            {
                _isFocusedOnSearchLVLink = value;
                NotifyPropertyChanged("IsFocusedOnSearchLVLink");
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected suggestion in SpellCheckWords
        /// </summary>
        /// <value>-1 or the index of the selected suggestion</value>
        public int SelectedSuggestionIndex
        {
            get
            {
                return _selectSuggestionIndex;
            }

            set
            {
                _selectSuggestionIndex = value;
                NotifyPropertyChanged("SelectedSuggestionIndex");
            }
        }

        /// <summary>
        /// Gets the number of the hits
        /// </summary>
        /// <value>Some strings</value>
        public string HitsNumber
        {
            get
            {
                // Recomputed from the item count. ItemsCollectionChanged raises the change
                // notification on every add, remove or clear.
                return String.Format(CultureInfo.CurrentCulture, LocalizedStrings.Matches, Items.Count);
            }
        }

        /// <summary>
        /// Gets whether or not to show SearchInOtherContext
        /// </summary>
        public bool IsSearchInOtherContextVisible
        {
            get
            {
                var editSite = DocumentEditSite.GuessEditSite(Host);
                var editControl = editSite?.ActiveDocumentEditor;
                /*If next palette can be switched to,then we can provide a search in other context link.
                 *If second view is active, we also provide search in other context link.
                 */
                if (editControl != null && (editControl.EditorInfo.ActivateViaKeyboard && editControl.EditorInfo != editSite.NextPrincipleEditorInfo &&
                    editSite.NextPrincipleEditorInfo != null && !string.IsNullOrEmpty(editSite.NextPrincipleEditorInfo.PaletteIdentifier) ||
                    (editControl is SplitEditControl && BothViewsInSplitViewHavePalettes(editControl))))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the name of the next palette
        /// </summary>
        public string NextPaletteName
        {
            get
            {
                // Returns null when no edit site exists or neither candidate palette is found
                // among the user palettes. An empty name is never returned.
                var editSite = DocumentEditSite.GetEditSite(EditControl);
                if (editSite == null)
                {
                    return null; 
                }
                string name = string.Empty;
                //gets the next inactive bprj editor in the splitview
                if (editSite.EditControl != null && editSite.EditControl is SplitEditControl)
                {
                    var infoInSplitView = editSite.EditControl.EditorInfo as SplitEditControlInfo;
                    // In a split view, the inactive half's palette takes priority over the next
                    // principal editor.
                    if (infoInSplitView != null && PaletteController.UserPalettes.TryGetValue(infoInSplitView.InactiveControlInfo.PaletteIdentifier, out name))
                    { 
                        return name; 
                    }
                }
                //gets the next independent graph editor or private graph editor
                if (editSite.NextPrincipleEditorInfo != null && PaletteController.UserPalettes.TryGetValue(editSite.NextPrincipleEditorInfo.PaletteIdentifier, out name))
                {
                    return name;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the reference of the palette search box itself
        /// </summary>
        /// <value></value>
        internal PaletteSearchBox PaletteSearchBox
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets the command to search in other context
        /// </summary>
        /// <value>CommandEx</value>
        public ICommandEx SearchInOtherContextCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteSearchViewModel"/> class.
        /// </summary>
        public PaletteSearchViewModel(ICompositionHost host)
        {
            Host = host;
            Items = new ObservableCollection<PaletteHitViewModel>();
            Items.CollectionChanged += ItemsCollectionChanged;
            SpellingCheckWords = new ObservableCollection<string>();
            SearchInOtherContextCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(SearchInOtherContextHandler);
        }
        /// <summary>
        /// Asynchronously search the hits based on search key in the Session and create the view model items accordingly
        /// </summary>   
        internal async Task SearchAsync(string query)
        { 
            Verifier.VerifyArgumentIsNotNull(query, "query");
            // An empty query is ignored without error. The pull-down is left as it is and any
            // earlier search keeps running.
            if (Session == null || query.Length == 0)
            {
                return;
            }
            IsPullDownVisible = true;
            // Cancels every earlier search before this one registers its own source, so only the
            // newest search can reach HandleSearchCompleted.
            CancelSearch();
            var tokenSource = new CancellationTokenSource();
            _cancellationTokenSourceList.Add(tokenSource);
            try
            {  
                var request = new Query(query, LocalizationHelpers.NotLocalized("Palette::All"));
                //Set the groups for filter
                request.Groups = PaletteIdOnDocumentEditor;
                // Limits the index plugin to the palettes of the current editor, matching the
                // group filter set just above.
                request.QueryOptions[SearchIndexQueryOptions.PalettesToSearch] = PalettesOnDocumentEditor.ToList();
                var searchResult = await Session.SearchAsync(request, cancellationToken: tokenSource.Token);
                var hitViewModels = CreatePaletteHitViewModels(searchResult);
                //modify the view model by search results
                HandleSearchCompleted(hitViewModels);
            }
            catch (SearchException)
            {
                // A failed search is shown as "no results", but the spelling suggestions are not
                // refreshed.
                IsNoResultsFoundHintVisible = true;
            }
            catch (OperationCanceledException)
            {
                //do nothing if search is canceled
            }
            finally
            {
                // Disposed and removed here, after completion or cancellation, so CancelSearch
                // never sees this source again.
                tokenSource.Dispose();
                _cancellationTokenSourceList.Remove(tokenSource);
            }
        }

        /// <summary>
        /// Cancel token for search
        /// </summary>
        internal void CancelSearch()
        {
            foreach (var source in _cancellationTokenSourceList)
            {
                if (!source.IsCancellationRequested)
                {
                    source.Cancel();
                }
            }
        }

        /// <summary>
        /// Opens the hit
        /// </summary>
        /// <param name="hitViewModel">the hit viewmodel that is going to be inserted into the document</param>
        internal Task OpenHitAsync(PaletteHitViewModel hitViewModel)
        {
            // Without a palette item view model there is nothing to attach as the open service, so
            // the call quietly does nothing.
            if (hitViewModel != null && hitViewModel.Hit != null && hitViewModel.PaletteItemViewModel != null)
            {
                var openHitOptions = new OpenHitOptions();
                openHitOptions.AttachService(hitViewModel.PaletteItemViewModel);
                return Session.OpenHitAsync("Palette::All", hitViewModel.Hit, openHitOptions);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Selects the hit
        /// </summary>
        internal void SelectHit(PaletteHitViewModel hitViewModel)
        {
            if (hitViewModel != null && hitViewModel.Hit != null)
            {
                if( EditControl != null && EditControl.Designer != null && EditControl.Designer.ActiveTool != null )
                {
                    // Cancels any pending tool operation first, so the selected hit does not
                    // combine with a drag or placement already in progress.
                    EditControl.Designer.ActiveTool.CancelPendingOperations();
                }
                Session.SelectHit("Palette::All", hitViewModel.Hit);
            }
        }

        /// <summary>
        /// Starts mouse dragging for the hit.
        /// </summary>
        /// <param name="hitViewModel">the hit viewmodel that is going to be dragged </param>
        /// <param name="dragSource">the start drag window</param>
        internal void DragHit(PaletteHitViewModel hitViewModel, PlatformVisual dragSource)
        {
            if (hitViewModel != null && hitViewModel.Hit != null)
            {
                if (EditControl != null && EditControl.Designer != null && EditControl.Designer.ActiveTool != null)
                {
                    EditControl.Designer.ActiveTool.CancelPendingOperations();
                }
                Session.DragHit("Palette::All", hitViewModel.Hit, dragSource, null);
            }
        }

        /// <summary>
        /// Shows the frequently searched items that exist on the palettes of the editor
        /// </summary>
        internal void ShowFrequentlySearchedItems()
        {   
            Items.Clear();
            if (FrequentSearchItems != null)
            {
                foreach (var searchedItem in FrequentSearchItems.SortedHitsByFrequency)
                {
                    // A frequent item is shown only if some palette of the current editor still
                    // contains it. Items recorded in other contexts are skipped.
                    if (PalettesOnDocumentEditor.Any(palette => palette.PaletteElementExists(searchedItem.Target as string)))
                    {
                        Items.Add(new PaletteHitViewModel(searchedItem, this, Host));
                    }
                }
            }
            if (Items.Count > 0)
            {
                IsResultsVisible = true;
                IsHitsNumberVisible = false;
                // Frequent items start with nothing selected, unlike search results, which select
                // index 0.
                SelectedIndex = -1;
                IsPullDownVisible = true;
            }
            else
            {
                IsPullDownVisible = false;
            }
            // Runs even when the list is empty, so a stale preview drag gets finished.
            UpdatePreview();
        }

        /// <summary>
        /// Handles the KeyNavigationOnPullDown event
        /// </summary>
        /// <param name="key">Gets the key from sender</param>
        internal async Task OnKeyNavigateOnPullDownAsync(Key key, PlatformVisual activeRootVisual)
        {
            if (key == Key.Return)
            {
                if (!IsPullDownVisible)
                {
                    return;
                }
                if (IsResultsVisible && SelectedIndex >= 0 && SelectedIndex < Items.Count)
                {
                    // Recorded before the open or select happens, so the frequency count goes up
                    // even if that action fails.
                    RecordSearchedItem(Items[SelectedIndex].Hit);
                    var hitViewModel = Items[SelectedIndex];
                    // when locationbutton focused or the hitviewmodel isn't a leaf node
                    if (IsFocusedOnLocationButton || !hitViewModel.IsPaletteLeafHit)
                    {
                        await OpenHitAsync(hitViewModel);
                    }
                    else
                    {
                        SelectHit(hitViewModel);
                    }
                    IsPullDownVisible = false;
                    IsPaletteSearchBoxVisible = false;
                }
                else if (IsNoResultsFoundHintVisible && SelectedSuggestionIndex >= 0 && SelectedSuggestionIndex < SpellingCheckWords.Count)
                {
                    SearchPhrase = SpellingCheckWords[SelectedSuggestionIndex];
                    // Marks the phrase as machine-filled before the new search starts. The
                    // suggestion selection is reset so the next list starts with nothing chosen.
                    IsSearchBoxFilledWithSpellcheckWord = true;
                    SelectedSuggestionIndex = -1;
                    await SearchAsync(SearchPhrase);
                }
                else if (IsFocusedOnSearchLVLink)
                {
                    InvokeUnifiedSearchFromPaletteSearch();
                }
            }
            else if (key == Key.Down)
            {
                if (IsResultsVisible)
                {
                    // Clamps at the last item and does not wrap. With 5 items, Down at index 4
                    // stays at 4.
                    SelectedIndex = SelectedIndex < Items.Count - 1 ? SelectedIndex + 1 : SelectedIndex;
                    UpdatePreview();
                }
                else if (IsNoResultsFoundHintVisible)
                {
                    SelectedSuggestionIndex = SelectedSuggestionIndex < SpellingCheckWords.Count - 1 ? SelectedSuggestionIndex + 1 : SelectedSuggestionIndex;
                }
            }
            else if (key == Key.Up)
            {
                if (IsResultsVisible)
                {
                    SelectedIndex = SelectedIndex > 0 ? SelectedIndex - 1 : SelectedIndex;
                    UpdatePreview();
                }
                else if (IsNoResultsFoundHintVisible)
                {
                    // The suggestion index can step back to -1, meaning no suggestion is chosen,
                    // but no lower.
                    SelectedSuggestionIndex = SelectedSuggestionIndex > -1 ? SelectedSuggestionIndex - 1 : SelectedSuggestionIndex;
                }
            }
            else if (key == Key.Tab && IsResultsVisible)
            {
                NavigateWithTab();
                UpdatePreview();
            }
        }

        /// <summary>
        /// Selecting hit in zero max length scenario and record the item in the FrequentSearchItems
        /// </summary>
        internal void RecordSelectedItem()
        {
            if (IsResultsVisible && SelectedIndex >= 0 && SelectedIndex < Items.Count)
            {
                RecordSearchedItem(Items[SelectedIndex].Hit);
            }
        }

        /// <summary>
        /// Records the searched item
        /// </summary>
        internal void RecordSearchedItem(IHit hit)
        {
            if (string.IsNullOrEmpty(PaletteIdentifier))
            {
                return;
            }
            // Fetched fresh instead of through the cached property, so recording still works when
            // the cache has not been filled yet.
            var frequentSearchItems = FrequentSearchManager.GetFrequentSearchItems(PaletteIdentifier);
            frequentSearchItems.RecordSearchedItem(hit);
        }

        /// <summary>
        /// Navigate in the result list with tab
        /// </summary>
        internal void NavigateWithTab()
        {
            if (IsSearchLVLinkVisible)
            {
                if (IsFocusedOnResult)
                {
                    //shift + tab
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        FocusSearchLVLink();
                    }
                    else
                    {
                        FocusLocationButton();
                    }
                    return;
                }
                if (IsFocusedOnLocationButton)
                {
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        FocusHit();
                    }
                    else
                    {
                        FocusSearchLVLink();
                    }
                    return;
                }
                if (IsFocusedOnSearchLVLink)
                {
                    // Restores the row that was selected before focus moved to the link, since
                    // FocusSearchLVLink set the selection to -1.
                    SelectedIndex = _lastSelectIndexBeforeTab; 
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        FocusLocationButton();
                    }
                    else
                    {
                        FocusHit();
                    }                  
                    return;
                }
            } 
            else //no search link 
            {
                SwitchFocusBetweenHitAndLocationButton();
            }
        }

        private void FocusSearchLVLink()
        {
            // Saves the selection and then sets it to -1, because the link can only count as
            // focused while no result is.
            _lastSelectIndexBeforeTab = SelectedIndex;
            SelectedIndex = -1;
            IsFocusedOnSearchLVLink = true;
        }

        private void FocusHit()
        {
            IsFocusedOnLocationButton = false;
            IsFocusedOnSearchLVLink = false;
        }

        private void FocusLocationButton()
        {
            IsFocusedOnLocationButton = true;
            IsFocusedOnSearchLVLink = false;
        }

        private void SwitchFocusBetweenHitAndLocationButton()
        {
            if (IsFocusedOnResult)
            {
                IsFocusedOnLocationButton = true;
                return;
            }
            if (IsFocusedOnLocationButton)
            {
                IsFocusedOnLocationButton = false;
                return;
            }
        }

        /// <summary>
        /// Update the preview hit on palette
        /// </summary>
        internal void UpdatePreview()
        {
            // Skipped while the mouse is over the search box or the pull-down, so hovering there
            // does not start or cancel previews. Skipped entirely when there is no editor.
            if (((PaletteSearchBox != null) && IsMouseOverPaletteSearch(Mouse.GetPosition(PaletteSearchBox)))
                || (EditControl == null)) return;
            if (EditControl.Designer.ActiveTool != null)
            {
                EditControl.Designer.ActiveTool.CancelPendingOperations();
            }
            if (IsSelectedItemDroppable)
            {
                // Selecting the droppable hit starts its preview on the designer.
                SelectHit(Items[SelectedIndex]);
            }
            else if (NationalInstruments.Core.DragDrop.InDragDrop)
            {
                // Any preview drag left over from an earlier selection is finished when the
                // current selection cannot be dropped.
                NationalInstruments.Core.DragDrop.FinishDragDrop(true);
            }           
        }

        /// <summary>
        /// Unifies the search.
        /// </summary>
        internal void InvokeUnifiedSearchFromPaletteSearch()
        {
            IsPullDownVisible = false;
            IsPaletteSearchBoxVisible = false;
            UnifiedSearchProvider.InvokeUnifiedSearch(SearchPhrase);
        }

        /// <summary>
        /// Notifies the HitsNumber property when the items collection changed
        /// </summary>
        private void ItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("HitsNumber");
        }

        /// <summary>
        /// Handles the mouse drag event
        /// </summary>
        internal void PreviewDragOnRootVisualHandler(object sender, NationalInstruments.Core.DragEventArgs e)
        {
            //when palettesearch box is visible ,do not trigger mouse drag event on unrelated region
            if (IsMouseOverPaletteSearch(e.GetPosition(PaletteSearchBox)) && Mouse.LeftButton != MouseButtonState.Pressed)
            {
                if (NationalInstruments.Core.DragDrop.InDragDrop)
                {
                    NationalInstruments.Core.DragDrop.FinishDragDrop(true);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event when the searchbox has keyboard focus
        /// </summary>
        internal void PreviewKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                IsPullDownVisible = false;
                IsPaletteSearchBoxVisible = false;
                UpdatePreview();
            }
        }

        /// <summary>
        /// Returns a value indicating if mouse over searchbox or results window
        /// </summary>
        private bool IsMouseOverPaletteSearch(SMPoint point)
        {
            var isMouseOverPaletteSearch = false;
            if (PaletteSearchBox != null && PaletteSearchBox.IsVisible)
            {
                // Both rectangles start at the element's own origin, so each point has to be taken
                // relative to that element.
                Rect searchBoxPositionInfo = new Rect(PaletteSearchBox.RenderSize);   
                if (searchBoxPositionInfo.Contains(point))
                {
                    isMouseOverPaletteSearch = true;
                }
                else if (PaletteSearchBox.PullDownList.IsVisible)
                {
                    Rect pullDownListPositionInfo = new Rect(PaletteSearchBox.PullDownList.RenderSize);
                    if (pullDownListPositionInfo.Contains(Mouse.GetPosition(PaletteSearchBox.PullDownList)))
                    {
                        isMouseOverPaletteSearch = true;
                    }
                }
            }
            return isMouseOverPaletteSearch;
        }

        internal void HandleSearchCompleted(IEnumerable<PaletteHitViewModel> paletteHitViewModels)
        {
            Items.Clear();
            Items.AddRange(paletteHitViewModels);
            if (Items.Count == 0)
            {
                // Asks the session for up to SuggestionNumber alternatives, only for the current
                // editor's palettes.
                var spellcheckQuery = new SpellcheckQuery(SearchPhrase, "Palette::All", PaletteIdOnDocumentEditor, SuggestionNumber);
                var spellingSuggestion = Session.GetSimilarSuggestion(spellcheckQuery);
                SpellingCheckWords.Clear();
                if (spellingSuggestion != null && spellingSuggestion.Length > 0)
                {
                    foreach (string str in spellingSuggestion)
                    {
                        SpellingCheckWords.Add(str);
                    }
                    SelectedSuggestionIndex = -1;
                    IsSuggestionResultsVisible = true;
                }
                else
                {
                    IsSuggestionResultsVisible = false;
                }
                IsNoResultsFoundHintVisible = true;
            }
            else
            {
                // A non-empty result always preselects the first hit, so Enter acts at once.
                SelectedIndex = 0;
                IsHitsNumberVisible = true;
                IsResultsVisible = true;
            }
            UpdatePreview();
        }

        internal IEnumerable<PaletteHitViewModel> CreatePaletteHitViewModels(IHitListHolder hitsHolder)
        {
            List<PaletteHitViewModel> vms = new List<PaletteHitViewModel>();
            // Hits filed under any key other than "Palette::All" are ignored. A missing list gives
            // an empty result.
            var queryTargetHits = hitsHolder.TryGetHitList("Palette::All");
            if (queryTargetHits != null)
            {
                foreach (var hit in queryTargetHits)
                {
                    var vm = new PaletteHitViewModel(hit, this, Host);
                    vms.Add(vm);
                }
            }
            return vms;
        }

        /// <summary>
        /// Handles the toggling of the searchbox
        /// </summary>
        internal void OnShowHidePaletteSearchBox()
        {
            // Closing is always allowed. Opening is allowed only when the active document is not
            // locked.
            if (IsPaletteSearchBoxVisible || ShouldShowSearchBox())
            {
                IsPaletteSearchBoxVisible = !IsPaletteSearchBoxVisible;

                if (!IsPaletteSearchBoxVisible)
                {
                    IsPullDownVisible = false;
                }

                if (IsPaletteSearchBoxVisible && null != DockedPaletteViewModel)
                {
                    // Opening the search hides the docked sub-palette so the two popups do not
                    // overlap.
                    DockedPaletteViewModel.IsSubPaletteVisible = false;
                }
            }
        }

        /// <summary>
        /// Triggers a search on a different editControl than the active one
        /// </summary>
        /// <param name="sender">the commandexecutionparameter </param>
        /// <param name="host">the composition host</param>
        /// <param name="site">the document edit site</param>
        internal void SearchInOtherContextHandler(ICommandParameter sender, ICompositionHost host, DocumentEditSite site)
        {
            if (site != null)
            {
                IsPaletteSearchBoxVisible = false;

                var service = host.GetPaletteSearchProvider();

                var editControl = site.EditControl as SplitEditControl;
                if (editControl != null)
                {
                    // In a split view the search moves to the other half. Otherwise it switches to
                    // the next principal editor.
                    editControl.SwitchActiveControl(editControl.InactiveEditControl.EditorInfo.EditorType);
                }
                else
                {
                    var editorInfo = site.NextPrincipleEditorInfo;
                    site.SwitchToEditor(editorInfo);
                }
                // Re-runs the same phrase through the provider, which targets whatever document is
                // active after the switch.
                service.PaletteSearchOnActiveDocument(SearchPhrase);
            }
        }

        /// <summary>
        /// Checks to see if both the views in the splitview has palettes
        /// </summary>
        private bool BothViewsInSplitViewHavePalettes(DocumentEditControl editControl)
        {
            var editorInfo = editControl.EditorInfo as SplitEditControlInfo;
            return editorInfo != null && !String.IsNullOrEmpty(editorInfo.FirstControlInfo.PaletteIdentifier) &&
                !String.IsNullOrEmpty(editorInfo.SecondControlInfo.PaletteIdentifier);
        }

        /// <summary>
        /// Checks if the active editor is locked
        /// </summary>
        /// <returns>true if active editor is locked otherwise false</returns>
        private bool ShouldShowSearchBox()
        {
            return (!IsPaletteSearchBoxVisible && !IsDocumentLocked());
        }

        private bool IsDocumentLocked()
        {
            if (EditControl != null)
            {
                var editSite = this.EditControl.EditSite;
                if (editSite != null)
                {
                    var editControl = editSite.ActiveDocumentEditor;
                    if(editControl != null)
                    {
                        var document = editControl.EditorInfo;
                        // Lock services are queried only while the document's envoy is attached. A
                        // detached envoy counts as unlocked.
                        if (document != null && !document.Document.Envoy.IsDetachedOrDetaching())
                        {
                            return document.Document.Envoy.QueryService<ILockDocument>()
                                .Any(service => service.IsLocked);
                        }
                    }
                }
            }
            return false;
        }
    }
}
