using QuaneniaSoftware.Text.Searching;

namespace NationalInstruments.Restricted.TextCode.Editor.Text
{
    /// <summary>Defines a simple implementation of the search options required to support a custom pattern provider. </summary>
    internal sealed class SnapshotSearchOptions : ISearchOptions
    {
        /// <summary>Creates a search options instance specifically configured for simple (non-regex) text searching.</summary>
        /// <param name="query">The query string to search for.</param>
        /// <returns>A ISearchOptions instance that can be used for simple text snapshot searching.</returns>
        public static ISearchOptions ForSimpleTextSearch(string query)
        {
            // int.MaxValue leaves the results uncapped, and the Normal provider treats the query
            // as literal text, not a pattern. MatchCase, MatchWholeWord and SearchUp stay false:
            // the search ignores case, also matches inside words, and runs top-down.
            return new SnapshotSearchOptions
            {
                FindText = query,
                MaximumResultCount = int.MaxValue,
                PatternProvider = SearchPatternProviders.Normal,
            };
        }

        #region ICloneable Members

        /// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Copies all seven members; a property added to this class must be copied here too, or
            // clones lose it. PatternProvider is the same instance in both copies.
            return new SnapshotSearchOptions
            {
                FindText = FindText,
                MatchCase = MatchCase,
                MatchWholeWord = MatchWholeWord,
                MaximumResultCount = MaximumResultCount,
                PatternProvider = PatternProvider,
                ReplaceText = ReplaceText,
                SearchUp = SearchUp
            };
        }

        #endregion

        #region ISearchOptions Members

        /// <summary>Gets or sets the query text to find.</summary>
        /// <returns>The query text to find.</returns>
        public string FindText
        {
            get;
            set;
        }

        /// <summary>Gets a value that determines whether the search will be case-sensitive.</summary>
        /// <returns>true if the search will be case-sensitive; otherwise, false.</returns>
        public bool MatchCase
        {
            get;
            set;
        }

        /// <summary>Gets a value that determines whether the search will only find whole words.</summary>
        /// <returns>true if the search will only find whole words; otherwise, false.</returns>
        public bool MatchWholeWord
        {
            get;
            set;
        }

        /// <summary>Gets a value that identifies the maximum number of results to return.</summary>
        /// <returns>The maximum number of results to return.</returns>
        public int MaximumResultCount
        {
            // Instances made with new rather than ForSimpleTextSearch start at 0.
            get;
            set;
        }

        /// <summary>Gets the search pattern provider.</summary>
        /// <returns>The search pattern provider.</returns>
        public ISearchPatternProvider PatternProvider
        {
            get;
            set;
        }

        /// <summary>Gets a value that determines whether the search should find patterns in a bottom-up or top-down order.</summary>
        /// <returns>true if the search will find patterns starting at the bottom of the document; otherwise, false.</returns>
        public bool SearchUp
        {
            get;
            set;
        }

        /// <summary>Gets or sets the replace text.</summary>
        /// <returns>The replace text.</returns>
        public string ReplaceText
        {
            get;
            set;
        }

        #endregion
    }
}
