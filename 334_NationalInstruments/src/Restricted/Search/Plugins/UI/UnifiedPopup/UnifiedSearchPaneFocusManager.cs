using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// Keeps one state object per UnifiedSearchFocus value; the current value lives on the view
    /// model, so every key event is routed to the state matching it.
    /// </summary>
    public class UnifiedSearchPaneFocusManager
    {
        public UnifiedSearchFocus CurrentFocus
        {
            get => SearchPaneViewModel.UnifiedSearchFocus;
            set => SearchPaneViewModel.UnifiedSearchFocus = value;
        }

        public SearchPaneViewModel SearchPaneViewModel { get; private set; }

        /// <summary>
        /// Every enum value needs an entry here, or the lookup in HandleKeyEventAsync throws when
        /// focus takes an unlisted value.
        /// </summary>
        private readonly IDictionary<UnifiedSearchFocus, UnifiedSearchPaneFocusState> _focusStates =
            new Dictionary<UnifiedSearchFocus, UnifiedSearchPaneFocusState>
            {
                {UnifiedSearchFocus.LeftColumn, new LeftColumnFocusedState()},
                {UnifiedSearchFocus.SeeAllMatches, new SeeAllMatchesFocusedState()},
                {UnifiedSearchFocus.RightColumn, new RightColumnFocusedState()},
                {UnifiedSearchFocus.SearchComputerLink, new SearchComputerLinkFocusedState()},
                {UnifiedSearchFocus.SearchPelnoNix, new SearchPelnoNixFocusedState()},
                {UnifiedSearchFocus.None, new NoneFocusedState()},
            };

        /// <summary>
        /// This is class governs the focus transitions for the new Unified Search Popup Window
        /// It exposes the API for handling Tab key events as well as for handling Key Events that
        /// navigate the focus through the various columns on the popup.
        /// </summary>
        public UnifiedSearchPaneFocusManager(SearchPaneViewModel searchPaneViewModel)
        {
            SearchPaneViewModel = searchPaneViewModel;
            // Starts with nothing focused, so the first arrow key goes through the None state into
            // the results.
            CurrentFocus = UnifiedSearchFocus.None;
        }

        /// <summary>
        /// Handles the key events for any keyboard inputs that should navigate the focus through the various
        /// components of the Unified Search Popup based on their current focus state. The handlers for these
        /// key events might also then call into the <see cref="SearchPaneViewModel"/> to make the necessary
        /// changes to the ViewModels.
        /// </summary>
        public Task HandleKeyEventAsync(KeyEventArgs e)
        {
            // Tab is handled here before the per-state lookup, so no state object ever receives
            // it.
            if (e.Key == Key.Tab)
            {
                HandleTabKeyEvent();
                return AsyncHelpers.CompletedTask;
            }

            return _focusStates[CurrentFocus].HandleKeyEventAsync(e, this);
        }

        /// <summary>
        /// Handles the navigation logic when the Tab key has been pressed. Over here we either switch to the
        /// focus state right above the current focus state by pressing "Shift + Tab" or the following
        /// focus state by just pressing "Tab".
        /// </summary>
        private void HandleTabKeyEvent()
        {
            // Counts every focus target except None; the Tab cycle below wraps modulo this count,
            // so the enum values are taken to run from zero upward with None outside that range.
            int totalFocusStates = Enum.GetValues(typeof(UnifiedSearchFocus)).Cast<UnifiedSearchFocus>()
                .Count(x => x != UnifiedSearchFocus.None);
            // Indexes Categories directly with SelectedCategoryIndex, so Tab requires a non-empty
            // category list and an in-range selected index.
            var isViewAllButtonVisible = SearchPaneViewModel
                .Categories[SearchPaneViewModel.SelectedCategoryIndex].IsViewAllButtonVisible;

            if (ModifierKeys.Shift == Keyboard.Modifiers)
            {
                // Shift+Tab from the first value (or from anything numbered at or below zero)
                // wraps to the last link, closing the cycle in reverse.
                if (CurrentFocus <= 0)
                {
                    CurrentFocus = UnifiedSearchFocus.SearchPelnoNix;
                }
                else
                {
                    // Stepping back from the right column skips the see-all-matches slot when the
                    // button is hidden, which assumes that slot sits just before RightColumn in
                    // the enum order; with RightColumn at 2 this lands on 0.
                    CurrentFocus = CurrentFocus == UnifiedSearchFocus.RightColumn && !isViewAllButtonVisible
                        ? (UnifiedSearchFocus)((int)CurrentFocus - 2)
                        : (UnifiedSearchFocus)((int)CurrentFocus - 1);
                }
            }
            else if ((CurrentFocus == 0) && !isViewAllButtonVisible)
            { 
                // Example with five targets: (0 + 2) % 5 = 2, and from the last target (4 + 1) % 5
                // = 0, so forward Tab wraps to the start.
                CurrentFocus = (UnifiedSearchFocus)(((int)CurrentFocus + 2) % totalFocusStates);
            }
            else
            {
                CurrentFocus = (UnifiedSearchFocus)(((int)CurrentFocus + 1) % totalFocusStates); 
            }

            // Whatever path leads into the right column, its first result is highlighted so Enter
            // has a target right away.
            if (CurrentFocus == UnifiedSearchFocus.RightColumn)
            {
                SearchPaneViewModel.Categories[SearchPaneViewModel.SelectedCategoryIndex].SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This abstract state class represents the state of the Popup window, i.e. which column is currently
        /// focused, and virtually handles key events that are relevant to navigating the focus within the
        /// window.
        /// </summary>
        private abstract class UnifiedSearchPaneFocusState
        {
            public abstract Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager);
        }

        /// <summary>
        /// When the Left column has been focused within the Search Pane window, this state handles all the
        /// key events accordingly. Over here the UP and DOWN arrow keys navigate the Left column based on
        /// the type of category. The RIGHT key event will move focus from the Left column to the Right column,
        /// and update the ViewModel accordingly.
        /// </summary>
        private sealed class LeftColumnFocusedState : UnifiedSearchPaneFocusState
        {
            public override Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;
                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                // Entering the right column always starts at its first hit.
                if (e.Key == Key.Right)
                {
                    selectedCategory.SelectedIndex = 0;
                    unifiedSearchPaneFocusManager.CurrentFocus = UnifiedSearchFocus.RightColumn;
                }
                else if (e.Key == Key.Up)
                {
                    NavigateUpAndSkipNonResult(searchPaneViewModel);

                }
                else if (e.Key == Key.Down)
                {
                    NavigateDownAndSkipNonResult(searchPaneViewModel);
                }

                return AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// Moves the category selection down one, wrapping from the last to the first, then
            /// skips hidden or empty categories.
            /// </summary>
            private void NavigateDownAndSkipNonResult(SearchPaneViewModel searchPaneViewModel)
            {
                searchPaneViewModel.SelectedCategoryIndex =
                    searchPaneViewModel.SelectedCategoryIndex < searchPaneViewModel.Categories.Count - 1
                        ? searchPaneViewModel.SelectedCategoryIndex + 1
                        : 0;

                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                // -1 clears the hit selection inside the newly selected category.
                selectedCategory.SelectedIndex = -1;

                if (selectedCategory.IsSelected)
                {
                    // The inner loop looks at no more than Count - 1 other categories, wrapping
                    // past the end, so it halts even when none is usable; in that case the
                    // selection stays on the empty one.
                    if (!selectedCategory.IsVisible || selectedCategory.IsEmpty)
                    {
                        int index = searchPaneViewModel.Categories.IndexOf(selectedCategory) + 1;

                        for (int i = 0; i < searchPaneViewModel.Categories.Count - 1; i++)
                        {
                            if (index == searchPaneViewModel.Categories.Count)
                            {
                                index = 0;
                            }

                            if (searchPaneViewModel.Categories[index].IsVisible &&
                                !searchPaneViewModel.Categories[index].IsEmpty)
                            {
                                searchPaneViewModel.Categories[index].IsSelected = true;
                                searchPaneViewModel.Categories[index].SelectedIndex = -1;
                                break;
                            }

                            ++index;
                        }
                    }
                }

                // Read back from the IsSelected flags rather than from the index, so it reflects
                // whichever category the skip loop picked.
                searchPaneViewModel.DefaultSelectedCategory = searchPaneViewModel.Categories.FirstOrDefault
                    (oneCategory => oneCategory.IsSelected);
            }

            /// <summary>
            /// Mirror of the downward search: it wraps from the first category to the last and
            /// walks backward.
            /// </summary>
            private void NavigateUpAndSkipNonResult(SearchPaneViewModel searchPaneViewModel)
            {
                searchPaneViewModel.SelectedCategoryIndex =
                    searchPaneViewModel.SelectedCategoryIndex > 0
                        ? searchPaneViewModel.SelectedCategoryIndex - 1
                        : searchPaneViewModel.Categories.Count - 1;
                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                selectedCategory.SelectedIndex = -1;

                if (selectedCategory.IsSelected)
                {
                    if (!selectedCategory.IsVisible || selectedCategory.IsEmpty)
                    {
                        int index = searchPaneViewModel.Categories.IndexOf(selectedCategory) - 1;
                        for (int i = 0; i < searchPaneViewModel.Categories.Count - 1; i++)
                        {

                            if (index == -1)
                            {
                                index = searchPaneViewModel.Categories.Count - 1;
                            }

                            if (searchPaneViewModel.Categories[index].IsVisible &&
                                !searchPaneViewModel.Categories[index].IsEmpty)
                            {
                                searchPaneViewModel.Categories[index].IsSelected = true;
                                searchPaneViewModel.Categories[index].SelectedIndex = -1;
                                break;
                            }

                            --index;
                        }

                    }
                }

                searchPaneViewModel.DefaultSelectedCategory = searchPaneViewModel.Categories.FirstOrDefault
                    (oneCategory => oneCategory.IsSelected);
            }
        }

        /// <summary>
        /// When the Right column has been focused within the Search Pane window, this state handles all the
        /// key events accordingly. Over here the UP and DOWN arrow keys navigate the Right column based on
        /// the category that is currently being viewed. Moving past the first or last SearchHit moves the
        /// focus state to the SearchBox. The LEFT key event will move focus from the Right column to the
        /// Left column, and update the ViewModel accordingly.
        /// </summary>
        private sealed class RightColumnFocusedState : UnifiedSearchPaneFocusState
        {
            public override Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;
                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                // If Enter is pressed over the Right column, then we open the relevant file

                if (e.Key == Key.Enter)
                {
                    // Enter only opens a hit when the index is within Items; with no hit selected
                    // the key is left unhandled.
                    if (selectedCategory.SelectedIndex >= 0 &&
                        selectedCategory.SelectedIndex < selectedCategory.Items.Count)
                    {
                        e.Handled = true;
                        var searchHit = selectedCategory.Items[selectedCategory.SelectedIndex];
                        return selectedCategory.OpenHitAsync(searchHit);
                    }
                }
                // Otherwise the user will be navigating through the Right column
                else if (e.Key == Key.Down)
                {
                    // Moving down past the last hit sets the index to -1, meaning no hit.
                    selectedCategory.SelectedIndex =
                        selectedCategory.SelectedIndex < selectedCategory.Items.Count - 1
                            ? selectedCategory.SelectedIndex + 1
                            : -1;

                    // Leaving the bottom of the list hands focus back to the search box with its
                    // text selected and resets the state to None.
                    if (selectedCategory.SelectedIndex == -1)
                    {
                        SelectAllText(e);
                        unifiedSearchPaneFocusManager.CurrentFocus = UnifiedSearchFocus.None;
                    }
                }
                else if (e.Key == Key.Up)
                {
                    // From -1, Up wraps to the last item; otherwise it moves up one, so from hit 0
                    // it reaches -1.
                    selectedCategory.SelectedIndex =
                        selectedCategory.SelectedIndex > -1
                            ? selectedCategory.SelectedIndex - 1
                            : selectedCategory.Items.Count - 1;

                    if (selectedCategory.SelectedIndex == -1)
                    {
                        SelectAllText(e);
                        unifiedSearchPaneFocusManager.SearchPaneViewModel.UnifiedSearchFocus = UnifiedSearchFocus.None;
                    }
                    else if (selectedCategory.TotalResultsNumber == selectedCategory.SelectedIndex + 1)
                    {
                        //The Search Box gets the focus and the caret is placed at the very end of the Text
                        var textBox = (TextBox)e.OriginalSource;
                        textBox.SelectionStart = textBox.Text.Length;
                        unifiedSearchPaneFocusManager.CurrentFocus = UnifiedSearchFocus.None;
                    }

                }
                else if (e.Key == Key.Left)
                {
                    // Clears the hit selection so that no item stays highlighted once focus
                    // returns to the categories.
                    selectedCategory.SelectedIndex = -1;
                    unifiedSearchPaneFocusManager.SearchPaneViewModel.UnifiedSearchFocus = UnifiedSearchFocus.LeftColumn;
                }
                return AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// Requires OriginalSource to be the search TextBox. Marking the event handled stops
            /// later handlers from processing the arrow key further.
            /// </summary>
            private void SelectAllText(KeyEventArgs e)
            {
                var searchBox = (TextBox)e.OriginalSource;
                searchBox.SelectAll();
                e.Handled = true;
                searchBox.Focus();
            }
        }

        /// <summary>
        /// This state handles the key events when the focus has been set to the SearchComputer Link option
        /// below the search options in the search popup. Over here, receiving the Enter key event will
        /// start a search of the computer.
        /// </summary>
        private sealed class SearchComputerLinkFocusedState : UnifiedSearchPaneFocusState
        {
            public override Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;

                if (e.Key == Key.Enter)
                {
                    searchPaneViewModel.SearchComputer();
                }

                return AsyncHelpers.CompletedTask;
            }
        }


        /// <summary>
        /// This state handles the key events when the focus has been set to the SearchPelnoNix Link option
        /// below the search options in the search popup. Over here, receiving the Enter key event will
        /// start a web search.
        /// </summary>
        private sealed class SearchPelnoNixFocusedState : UnifiedSearchPaneFocusState
        {
            public override async Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;

                if (e.Key == Key.Enter)
                {
                    await searchPaneViewModel.SearchPelnoNixAsync();
                }
            }
        }

        /// <summary>
        /// This state handles the key events when the focus has been set to the See All Matches button
        /// of the selected category. Over here, receiving the Enter key event will show all matches
        /// of that category.
        /// </summary>
        private sealed class SeeAllMatchesFocusedState : UnifiedSearchPaneFocusState
        {
            public override Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;
                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                if (e.Key == Key.Enter)
                {
                    // Passes the category's first item on to the see-all action; an empty category
                    // makes Enter do nothing.
                    return selectedCategory.Items.FirstOrDefault() != null
                        ? selectedCategory.ClickSeeAllMatchesButtonAsync(selectedCategory.Items[0])
                        : AsyncHelpers.CompletedTask;
                }
                return AsyncHelpers.CompletedTask;
            }
        }
        /// <summary>
        /// This state handles the key events when the focus state is None, meaning there is no particular
        /// component of the search popup window that is currently focused. These are usually states that
        /// are triggered after completing a particular action, like leaving the Right column.
        /// Pressing UP or Down from this state will move focus to the Right column. This handler also
        /// updates the current ViewModel for the search popup window accordingly.
        /// </summary>
        private sealed class NoneFocusedState : UnifiedSearchPaneFocusState
        {
            /// <summary>
            /// From None, Down enters the results at the top and Up enters them at the bottom.
            /// </summary>
            public override Task HandleKeyEventAsync(KeyEventArgs e, UnifiedSearchPaneFocusManager unifiedSearchPaneFocusManager)
            {
                var searchPaneViewModel = unifiedSearchPaneFocusManager.SearchPaneViewModel;
                var selectedCategory = searchPaneViewModel.Categories[searchPaneViewModel.SelectedCategoryIndex];

                if (e.Key == Key.Down)
                {
                    selectedCategory.SelectedIndex = 0;
                    unifiedSearchPaneFocusManager.CurrentFocus = UnifiedSearchFocus.RightColumn;

                }
                else if (e.Key == Key.Up)
                {
                    // With no results this sets -1, which the right-column state treats as no hit
                    // selected.
                    selectedCategory.SelectedIndex = selectedCategory.TotalResultsNumber - 1;
                    unifiedSearchPaneFocusManager.CurrentFocus = UnifiedSearchFocus.RightColumn;
                }


                return AsyncHelpers.CompletedTask;
            }
        }
    }
}
