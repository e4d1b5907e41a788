using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// This class can be used to call the unified search programmatically.
    /// </summary>
    public static class UnifiedSearchProvider
    {
        /// <summary>
        /// Invokes the unified search services.
        /// </summary>
        /// <param name="query">Search query string.</param>
        public static void InvokeUnifiedSearch(string query)
        {
            // An empty query leaves the search pane untouched.
            if(string.IsNullOrEmpty(query))
            {
                return;
            }
            // The search box is looked up in the root visual each call; if it is absent the
            // following lines throw.
            var searchBox = VisualTreeWalker.FindVisualChild<UpperRightSearchBox>(UIHelpers.RootVisual);
            var searchPaneViewModel = searchBox.SearchPaneViewModel;
            searchPaneViewModel.SearchWord = query;
            searchPaneViewModel.IsSearchPaneVisible = true;
            searchBox.SearchBox.Focus();
        }
    }
}
