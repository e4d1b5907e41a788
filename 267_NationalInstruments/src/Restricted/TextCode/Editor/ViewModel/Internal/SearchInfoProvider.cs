using NationalInstruments.TextCode.Compiler;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;

using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Manages search information and perform search operations.
    /// </summary>
    [Export(typeof(ISearchInfoProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SearchInfoProvider : ISearchInfoProvider, INotifyPropertyChanged, IWeakEventListener
    {
        #region Private Fields

        /// <summary>
        /// Items are joined with this marker into one preference string. RemoveEmptyEntries on load
        /// drops the empty pieces at both ends and between adjacent markers.
        /// </summary>
        internal const string SearchItemDelimiter = "[SHDelim]";
        internal const string SearchHistoryPreferenceName = "SearchHistory";

        /// <summary>
        /// Null until HistoryItems first reads it, which loads it from preferences;
        /// ClearSearchHistory replaces it with an empty buffer.
        /// </summary>
        private CircularBuffer<string> _searchHistory;
        private bool _isRegexSearchEnabled;
        private bool _isHighlightAllEnabled;
        private bool _isSearchInSelectionEnabled;
        private bool _isWrapSearchEnabled;
        private bool _isCaseSensitiveSearchEnabled;
        private bool _isWholeWordSearchEnabled;
        /// <summary>
        /// Cursor into HistoryItems used by the next/previous history navigation; 0 is reset
        /// position.
        /// </summary>
        private int _currentHistoryItemIdx;
        private PlatformBrush _highlightAllBrush;
        #endregion

        #region Public members
        /// <summary>
        /// Constructs a <see cref="SearchInfoProvider"/>
        /// </summary>
        [ImportingConstructor]
        public SearchInfoProvider(EditorUserSettingsManager userSettings)
        {
            // Created first so CancellationToken is never null; ClearCurrentCancellationToken
            // swaps it for a fresh one.
            CancellationToken = new CancelToken();
            // Each option is restored under the same key its setter writes. Wrap defaults to on
            // and the others default to off.
            _isWrapSearchEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsWrapSearchEnabled".NotLocalized(), true);
            _isRegexSearchEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsRegexSearchEnabled".NotLocalized(), false);
            _isHighlightAllEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsHighlightAllEnabled".NotLocalized(), false);
            _isWholeWordSearchEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsWholeWordSearchEnabled".NotLocalized(), false);
            _isSearchInSelectionEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsSearchInSelectionEnabled".NotLocalized(), false);
            _isCaseSensitiveSearchEnabled = PreferencesHelper.GetPreference<bool>(GetType(), "IsCaseSensitiveSearchEnabled".NotLocalized(), false);

            //subscribre to property change events
            PropertyChangedEventManager.AddListener(userSettings.FindHighlightAll, this, string.Empty);
            // Sets the starting brush. Later Background changes arrive through ReceiveWeakEvent
            // because the listener above is registered for all property names.
            UpdateHighlightAllColor(userSettings.FindHighlightAll.Background);
        }

        /// <summary>
        /// Returns whether or not Regex Search is enabled for a particular view
        /// </summary>
        public bool IsRegexSearchEnabled
        {
            get {return _isRegexSearchEnabled;}
            set
            {
                // Preferences are written and PropertyChanged is raised only on a real change. The
                // same pattern is used by the option setters below, and each key string must match
                // its property name.
                if (value != _isRegexSearchEnabled)
                {
                    _isRegexSearchEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsRegexSearchEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsRegexSearchEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns whether the non-selected occurrences for the current search term are to be highlighted or not
        /// </summary>
        public bool IsHighlightAllEnabled
        {
            get { return _isHighlightAllEnabled; }
            set
            {
                if (value != _isHighlightAllEnabled)
                {
                    _isHighlightAllEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsHighlightAllEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsHighlightAllEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns whether or not "Search In current Selection" setting is enabled.
        /// </summary>
        public bool IsSearchInSelectionEnabled
        {
            get { return _isSearchInSelectionEnabled; }
            set
            {
                if (value != _isSearchInSelectionEnabled)
                {
                    _isSearchInSelectionEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsSearchInSelectionEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsSearchInSelectionEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns whether to wrap around when search reaches the end of current source
        /// </summary>
        public bool IsWrapSearchEnabled
        {
            get { return _isWrapSearchEnabled; }
            set
            {
                if (value != _isWrapSearchEnabled)
                {
                    _isWrapSearchEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsWrapSearchEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsWrapSearchEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns whether to match case while finding or replacing
        /// </summary>
        public bool IsCaseSensitiveSearchEnabled
        {
            get { return _isCaseSensitiveSearchEnabled; }
            set
            {
                if (value != _isCaseSensitiveSearchEnabled)
                {
                    _isCaseSensitiveSearchEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsCaseSensitiveSearchEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsCaseSensitiveSearchEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns whether to search for the searchText as a whole word only
        /// </summary>
        public bool IsWholeWordSearchEnabled
        {
            get { return _isWholeWordSearchEnabled; }
            set
            {
                if (value != _isWholeWordSearchEnabled)
                {
                    _isWholeWordSearchEnabled = value;
                    PreferencesHelper.SetPreference(GetType(), "IsWholeWordSearchEnabled".NotLocalized(), value);
                    OnPropertyChanged("IsWholeWordSearchEnabled".NotLocalized());
                }
            }
        }

        /// <summary>
        /// Returns the color to highlight non-selected occurrences for the current search term.
        /// </summary>
        public PlatformBrush HighlightAllBrush
        {
            get { return _highlightAllBrush; }
            set
            {
                // No equality check here, so every assignment raises PropertyChanged.
                _highlightAllBrush = value;
                OnPropertyChanged("HighlightAllBrush".NotLocalized());
            }
        }

        /// <summary>
        /// Returns whether the FindInfo History holds any search item
        /// </summary>
        public bool HasSearchHistory
        {
            // Reading this triggers the lazy load of the stored history.
            get { return (HistoryItems.Count > 0); }
        }

        /// <summary>
        /// Callers should re-read this after ClearCurrentCancellationToken, because work holding
        /// the old instance sees it canceled.
        /// </summary>
        public ICancelToken CancellationToken
        {
            get; private set;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Gets the list of items in Search History
        /// </summary>
        private CircularBuffer<string> HistoryItems
        {
            get { return _searchHistory ?? (_searchHistory = GetSearchHistory()); }
        }
        #endregion

        #region INotifyPropertyChanged member
        /// <summary>
        /// Event that is invoked if any property of the provider class changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a new item to the head of the current FIndInfo History list
        /// </summary>
        /// <param name="search">the item to insert</param>
        /// <returns>true of search is added to FIndInfo History, false otherwise</returns>
        public bool AddToSearchHistory(string search)
        {
            //Do not allow empty or duplicate entries
            if (string.IsNullOrWhiteSpace(search) || SearchMatchesHistoryItemAt(search, 0))
            {
                return false;
            }
            
            // Only blank text and an exact match of the item at index 0 are refused. The same text
            // further down the history can still be added again.
            HistoryItems.Add(search);
            var searchHistory = new StringBuilder(HistoryItems.Count);
            // Stored form starts and ends with the marker: items "a" and "b" give
            // "[SHDelim]a[SHDelim]b[SHDelim]".
            searchHistory.Append(SearchItemDelimiter);
            HistoryItems.SafeForEach(item =>
            {
                searchHistory.Append(item + SearchItemDelimiter);
            });
            // The whole history is rewritten on every successful add.
            PreferencesHelper.SetPreference(GetType(), SearchHistoryPreferenceName, searchHistory.ToString());
            return true;
        }
        
        /// <summary>
        /// Also caps how many stored items GetSearchHistory reads back.
        /// </summary>
        internal static readonly int HistoryBufferSize = 20; //The maximum number of FindInfo history items that can be stored

        /// <summary>
        /// Gets the next item from the history list
        /// </summary>
        /// <param name="currentSearchText">current text to add to the history</param>
        /// <returns>the next item in the history</returns>
        public string GetNextHistoricSearch(string currentSearchText)
        {
            bool isSearchAdded = true;
            // A term that differs from the item under the cursor is added first. isSearchAdded
            // stays true when the term already matched, so the cursor still advances.
            if (!SearchMatchesHistoryItemAt(currentSearchText, _currentHistoryItemIdx))
            {
                isSearchAdded = AddToSearchHistory(currentSearchText);
            }

            // Empty history, for example a blank term with nothing stored, returns "" and leaves
            // the cursor unchanged.
            if (HasSearchHistory == false)
            {
                return string.Empty;
            }
            // Only a refused add keeps the cursor in place: blank text, or text equal to the item
            // at index 0.
            _currentHistoryItemIdx = isSearchAdded ? _currentHistoryItemIdx + 1 : _currentHistoryItemIdx;

            //Since FIndInfo History is a CircularBuffer, reset idx to the head when it passes the end.
            if (_currentHistoryItemIdx == HistoryItems.Count)
            {
                // Wraps the cursor back to 0, e.g. Count 3 and cursor 3 gives 0.
                ResetSearchHistory();
            }

            return HistoryItems[_currentHistoryItemIdx];
        }

        /// <summary>
        /// Gets the item previous to the current item from the history list.
        /// </summary>
        /// <param name="currentSearchText">current text to add to the history</param>
        /// <returns>The Previous search history item</returns>
        public string GetPreviousHistoricSearch(string currentSearchText)
        {
            //if the user has resumed search after typing in new text, add it to the history before retrieving a search history item.
            if (!SearchMatchesHistoryItemAt(currentSearchText, _currentHistoryItemIdx))
            {
                AddToSearchHistory(currentSearchText);
            }

            if (HasSearchHistory == false)
            {
                return string.Empty;
            }

            string result;

            // Unlike GetNextHistoricSearch, this always moves the cursor whether or not the add
            // succeeded.
            _currentHistoryItemIdx--;

            //Since FIndInfo History is a CircularBuffer, reset idx to the end when pointer goes to the head.
            if (_currentHistoryItemIdx < 0)
            {
                // Wraps to the last item, e.g. Count 3 and cursor -1 gives 2.
                _currentHistoryItemIdx = HistoryItems.Count - 1;
            }
            
            result = HistoryItems[_currentHistoryItemIdx];

            return result;
        }

        /// <summary>
        /// Resets history pointer to the initial position.
        /// </summary>
        public void ResetSearchHistory()
        {
            // Only the cursor moves; the history items are kept.
            _currentHistoryItemIdx = 0;
        }

        /// <summary>
        /// Clears FindInfo History.
        /// </summary>
        public void ClearSearchHistory()
        {
            _currentHistoryItemIdx = 0;
            // The non-null empty buffer stops a reload from preferences. The stored preference is
            // not touched here and is rewritten on the next successful add.
            _searchHistory = new CircularBuffer<string>(HistoryBufferSize);
        }

        /// <summary>
        /// Cancels the current token, so work still holding it skips its completion callback. Later
        /// work gets a new, uncanceled token.
        /// </summary>
        public void ClearCurrentCancellationToken()
        {
            if (CancellationToken != null)
            {
                CancellationToken.Cancel();
            }
            CancellationToken = new CancelToken();
        }
        #endregion

        #region Private Methods

        private bool SearchMatchesHistoryItemAt(string search, int index)
        {
            // The HasSearchHistory guard keeps an empty buffer from being indexed. The comparison
            // uses the current culture and is case sensitive.
            return HasSearchHistory && string.Equals(search, HistoryItems[index], StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Used to fire PropertyChanged event from this class
        /// </summary>
        /// <param name="propertyName">Name of the modified property</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns a stored in the preference the list of strings for <see cref="SearchInfoProvider"/>
        /// </summary>
        /// <returns>A CircularBuffer of max size <see cref="HistoryBufferSize"/> containing strings</returns>
        private CircularBuffer<string> GetSearchHistory()
        {
            var searchHistory = new CircularBuffer<string>(HistoryBufferSize);

            // A missing preference yields "", which splits into zero items.
            string[] historyItems = PreferencesHelper.GetPreference<string>(typeof(SearchInfoProvider), SearchHistoryPreferenceName, string.Empty).Split(new[] { SearchItemDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            // Reads at most HistoryBufferSize items, walking backwards. With 25 stored items it
            // adds indices 19 down to 0 and drops the last five; with 3 stored items it adds 2, 1,
            // 0.
            for (int i = historyItems.Length > HistoryBufferSize ? HistoryBufferSize - 1 : historyItems.Length - 1; i >= 0; i--)
            {
                searchHistory.Add(historyItems[i]);
            }
            return searchHistory;
        }

        private void UpdateHighlightAllColor(string colorString)
        {
            var color = StringToColorConverter.GetColorFromString(colorString);
            HighlightAllBrush = PlatformBrush.CreateSolidColorBrush((PlatformColor)color);
        }
        private void OnFindHighlightAllColorChanged(object sender, PropertyChangedEventArgs e)
        {
            // FindHighlightAll is the only source registered, so the sender is cast without a
            // check.
            var decoration = (DecorationSettingBase)sender;
            if (e.PropertyName == nameof(DecorationSettingBase.Background))
            {
                UpdateHighlightAllColor(decoration.Background);
            }
        }
        #endregion

        #region CancelToken

        /// <summary>
        /// One-way flag: Cancel is the only writer and only sets true, so a canceled token never
        /// becomes valid again. The lock covers reads from worker threads while another thread
        /// cancels.
        /// </summary>
        private class CancelToken : ICancelToken
        {
            private readonly object _lock = new object();
            private bool _isCanceled;
            public void Cancel()
            {
                IsCanceled = true;
            }
            public bool IsCanceled
            {
                get
                {
                    lock (_lock)
                    {
                        return _isCanceled;
                    }
                }
                private set
                {
                    lock (_lock)
                    {
                        _isCanceled = value;
                    }
                }
            }
        }
        #endregion

        #region IWeakEventListener member
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnFindHighlightAllColorChanged(sender, (PropertyChangedEventArgs)e);
            }
            return true;
        }
        #endregion
    }
}
