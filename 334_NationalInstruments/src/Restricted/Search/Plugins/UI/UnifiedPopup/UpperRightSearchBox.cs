using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new (declared in no part): the search box the shell's title bar shows (SearchBoxOverlay makes it), which
// the unified search pane opens under, from its users (SearchBoxOverlay, SearchPaneViewModel, UnifiedSearchProvider).
namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// The title bar's search box: its text is the search pane's search word, its keys go to the pane, and the pane's
    /// input bindings (Ctrl+Shift+Space) are on it. Its pane is made for the edit site it lives in once it is loaded.
    /// </summary>
    public class UpperRightSearchBox : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="UpperRightSearchBox"/> class.</summary>
        public UpperRightSearchBox()
        {
            SearchBox = new NationalInstruments.Controls.Shell.SearchBox();
            Content = SearchBox;
            Loaded += (sender, e) =>
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                if (SearchPaneViewModel == null && editSite != null)
                {
                    Attach(new SearchPaneViewModel(editSite));
                }
            };
        }

        /// <summary>Gets the view model of the search pane the box opens, once it is loaded.</summary>
        public SearchPaneViewModel SearchPaneViewModel { get; private set; }

        /// <summary>Gets the text box the user types the search in.</summary>
        public TextBox SearchBox { get; }

        /// <summary>Joins the box to its search pane: the text, the keys and the input bindings.</summary>
        /// <param name="searchPaneViewModel">The search pane's view model.</param>
        internal void Attach(SearchPaneViewModel searchPaneViewModel)
        {
            SearchPaneViewModel = searchPaneViewModel;
            DataContext = searchPaneViewModel;
            SearchBox.SetBinding(TextBox.TextProperty, new Binding(nameof(SearchPaneViewModel.SearchWord)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            SearchBox.InputBindings.AddRange(searchPaneViewModel.InputBindings);
            SearchBox.PreviewKeyDown += (sender, e) => searchPaneViewModel.SearchBoxPreviewKeyDownHandlerAsync(e).IgnoreAwait();
        }
    }
}
