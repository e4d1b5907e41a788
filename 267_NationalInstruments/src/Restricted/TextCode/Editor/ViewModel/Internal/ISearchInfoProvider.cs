using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Interface used to provide searching info.
    /// </summary>
    internal interface ISearchInfoProvider: INotifyPropertyChanged
    {
        /// <summary>
        /// Returns whether regex search is enabled.
        /// </summary>
        bool IsRegexSearchEnabled { get; }

        /// <summary>
        /// Returns whether highlight all is enabled.
        /// </summary>
        bool IsHighlightAllEnabled { get; }

        /// <summary>
        /// Returns whether search in selection is enabled.
        /// </summary>
        bool IsSearchInSelectionEnabled { get; }

        /// <summary>
        /// Returns whether wrap is enabled.
        /// </summary>
        bool IsWrapSearchEnabled { get; }

        /// <summary>
        /// Returns whether case sensitivity is enabled.
        /// </summary>
        bool IsCaseSensitiveSearchEnabled { get; }

        /// <summary>
        /// Returns whether whole word search is enabled.
        /// </summary>
        bool IsWholeWordSearchEnabled { get; }

        /// <summary>
        /// returns whether there's history
        /// </summary>
        bool HasSearchHistory { get; }

        /// <summary>
        /// Gets the current cancellation token.  Returns null if there is no current search
        /// </summary>
        ICancelToken CancellationToken { get; }
        
        /// <summary>
        /// Gets the appropriate highlight color
        /// </summary>
        PlatformBrush HighlightAllBrush { get; }

        /// <summary>
        /// Clears the current cancellation token. Current search in progress will be canceled if the token is to be used.
        /// </summary>
        void ClearCurrentCancellationToken();

        /// <summary>
        /// pushes a search onto the existing search history
        /// </summary>
        /// <param name="search">search term, typically from the text box</param>
        /// <returns>true if history was modified, false if no change was made to the underlying history.</returns>
        bool AddToSearchHistory(string search);

        /// <summary>
        /// gets the next searchterm in history
        /// </summary>
        /// <param name="currentSearchText">should be taken from the text box </param>
        /// <returns>the next search in history</returns>
        string GetNextHistoricSearch(string currentSearchText);

        /// <summary>
        /// gets the previous search term in history
        /// </summary>
        /// <param name="currentSearchText">should be taken from the text box</param>
        /// <returns>the previous search in history</returns>
        string GetPreviousHistoricSearch(string currentSearchText);

        /// <summary>
        /// Reset the search history, if current string was appended to the historic search list.
        /// </summary>
        void ResetSearchHistory();

        /// <summary>
        /// Clears the search history
        /// </summary>
        void ClearSearchHistory();
    }
}
