/*
 * Drives the palette search pull-down, which shows result hits and spelling suggestions bound to a
 * PaletteSearchViewModel passed to the constructor. OnApplyTemplate looks up the named template
 * parts and wires their mouse events. Those handlers forward clicks, drags and suggestion picks to
 * the view model and hide the pull-down and search box. A press on a result stores its hit in
 * _mouseDownHit, which the later move or release handler consumes. After a release, preview click
 * handlers are attached to the root visual for one double-click interval. They swallow clicks that
 * land exactly where the release happened.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Pull down list which is used to show palette search result and suggestions.
    /// </summary>
    public class PullDownList : Control
    {
        /// <summary>
        /// Root-visual position recorded at the last result-list release, compared against later
        /// clicks during the double-click window.
        /// </summary>
        private Point _mouseFirstClickPosition;
        /// <summary>
        /// Hit under the last press on a result item, shared by the down, move and up handlers. It
        /// is cleared once a drag starts or a release consumes it.
        /// </summary>
        private PaletteHitViewModel _mouseDownHit;
        private PaletteSearchViewModel _paletteSearchViewModel;
        /// <summary>
        /// Bounds how long the root-visual click filter stays attached after a release.
        /// </summary>
        private DispatcherTimer _doubleClickTimer;

        private ListBox _suggestList;
        private ListBox _resultList;
        private Grid _searchLvLinkGrid;
        private Grid _toolBarGrid;

        static PullDownList()
        {
            // Makes the control pick up its default style keyed by its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PullDownList), new FrameworkPropertyMetadata(typeof(PullDownList)));
        }

        /// <summary>
        /// PullDownList's Constructor
        /// </summary>
        /// <param name="viewModel">Palette view model which contain all the search phrases, suggesstions.</param>
        public PullDownList(PaletteSearchViewModel viewModel)
        {
            _doubleClickTimer = new DispatcherTimer();
            _doubleClickTimer.Tick += DoubleClickTimerOnTickHandler;
            // The interval equals the platform double-click time, so the filter covers a second
            // click of a double-click.
            _doubleClickTimer.Interval = TimeSpan.FromMilliseconds(NativeMethods.PlatformGetDoubleClickTime());
            _paletteSearchViewModel = viewModel;
            DataContext = viewModel;
        }

        /// <summary>
        /// Override OnApplyTemplate() to get the template parts and hook up their event handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part below must be in the template with the named type, or its event wiring
            // hits a null reference.
            base.OnApplyTemplate();
            _resultList = GetTemplateChild("PART_ResultList") as ListBox;
            _resultList.SelectionChanged += ResultListSelectionChangedHandler;
            _resultList.PreviewMouseDown += ResultListMouseDownHandler;
            _resultList.MouseUp += ResultListMouseUpHandler;
            _resultList.MouseMove += ResultListMouseMoveHandler;
            _searchLvLinkGrid = GetTemplateChild("PART_SearchLVLinkGrid") as Grid;
            _searchLvLinkGrid.PreviewMouseLeftButtonDown += SearchLVLinkPreviewMouseLeftButtonDownHandler;
            _toolBarGrid = GetTemplateChild("PART_ToolBar") as Grid;
            _suggestList = GetTemplateChild("PART_SuggestList") as ListBox;
            _suggestList.MouseMove += SuggestionListMouseMoveHandler;
            _suggestList.MouseLeftButtonUp += SuggestionListMouseLeftButtonUpHandler;
            // Runs here because it needs the template child for the hint text block.
            InitialSearchPaletteHintTextBlockWithLocalizedString();
        }

        /// <summary>
        /// Adjust the max height and max result area height.
        /// </summary>
        /// <param name="maxHeight">Search pull down popup's max height</param>
        internal void AdjustPullDownSize(double maxHeight)
        {
            // need to remove search lv link and tool bar height
            double resultListHeight = maxHeight - _toolBarGrid.ActualHeight - _searchLvLinkGrid.ActualHeight;
            // If the toolbar and link rows leave no room, nothing changes. For example, 400 minus
            // 30 minus 20 gives a result list cap of 350 and a control cap of 400.
            if (maxHeight > 0 && resultListHeight > 0)
            {
                MaxHeight = maxHeight;
                _resultList.MaxHeight = resultListHeight;
            }
        }

        /// <summary>
        /// Dynamically add texts for localization with resource file "LocalizedStrings.resx"
        /// </summary>
        private void InitialSearchPaletteHintTextBlockWithLocalizedString()
        {
            TextBlock palettePopupLinkContentTextBlock = new TextBlock();
            palettePopupLinkContentTextBlock.SetBinding(TextBlock.TextProperty, new Binding("NextPaletteName"));
            Hyperlink searchNextPaletteLink = new Hyperlink();
            searchNextPaletteLink.Inlines.Add(palettePopupLinkContentTextBlock);
            searchNextPaletteLink.SetBinding(Hyperlink.CommandProperty, new Binding("SearchInOtherContextCommand"));
            searchNextPaletteLink.SetResourceReference(FrameworkElement.StyleProperty, "HyperlinkStyle");
            // The localized format must contain "{0}". The text around it becomes plain runs, and
            // the placeholder becomes the hyperlink. For "Find {0} now", the index is 5, the first
            // run is "Find " and the tail starts at 8, giving " now".
            int indexOfNextPaletteName = LocalizedStrings.SearchPaletteInstead.IndexOf("{0}", StringComparison.Ordinal);
            TextBlock searchPaletteHintTextBlock = GetTemplateChild("PART_SearchPaletteHintTextBlock") as TextBlock;
            searchPaletteHintTextBlock.Inlines.Add(new Run(LocalizedStrings.SearchPaletteInstead.Substring(0, indexOfNextPaletteName)));
            searchPaletteHintTextBlock.Inlines.Add(searchNextPaletteLink);
            searchPaletteHintTextBlock.Inlines.Add(new Run(LocalizedStrings.SearchPaletteInstead.Substring(indexOfNextPaletteName + "{0}".Length)));
        }

        /// <summary>
        /// Handles double click time stoped.
        /// </summary>
        private void DoubleClickTimerOnTickHandler(object sender, EventArgs eventArgs)
        {
            // The double-click window has elapsed, so clicks at the recorded spot are no longer
            // filtered.
            RemovePreviewMouseEventHandler();
            _doubleClickTimer.Stop();
        }


        /// <summary>
        /// Uses preview events on the root visual, so the filter sees clicks before any element
        /// under the pointer does.
        /// </summary>
        private void AddPreviewMouseEventHandler()
        {
            UIHelpers.RootVisual.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(RootVisualMouseClickHandler));
            UIHelpers.RootVisual.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(RootVisualMouseClickHandler));
        }

        private void RemovePreviewMouseEventHandler()
        {
            // A new delegate for the same method and instance compares equal, so this detaches the
            // handlers added earlier.
            UIHelpers.RootVisual.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(RootVisualMouseClickHandler));
            UIHelpers.RootVisual.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(RootVisualMouseClickHandler));
        }


        private void RootVisualMouseClickHandler(object sender, MouseButtonEventArgs e)
        {
            Point point = Mouse.GetPosition(UIHelpers.RootVisual);
            // Only a click at exactly the recorded position is marked handled. Any other position
            // passes through.
            e.Handled = point == _mouseFirstClickPosition;
        }

        private void ResultListMouseDownHandler(object sender, MouseButtonEventArgs e)
        {
            // The locate button is checked first, and its press opens the hit instead of selecting
            // the row.
            Button locateButton = VisualTreeWalker.FindSelfOrAncestorOfType<Button>(e.OriginalSource as FrameworkElement);
            if (locateButton != null)
            {
                AsyncHelpers.IgnoreAwait(HandleLocateButtonMouseButtonDownAsync(locateButton));
                return;
            }

            ListBoxItem resultItem = VisualTreeWalker.FindSelfOrAncestorOfType<ListBoxItem>(e.OriginalSource as FrameworkElement);
            if (resultItem != null)
            {
                HandleItemMouseButtonDown(resultItem);
            }
        }

        private void HandleItemMouseButtonDown(ListBoxItem resultItem)
        {
            // Stored even for leaf hits, so a following move can start a drag or a release can
            // select it.
            _mouseDownHit = resultItem.DataContext as PaletteHitViewModel;
            if (_mouseDownHit == null)
            {
                return;
            }

            _paletteSearchViewModel.RecordSearchedItem(_mouseDownHit.Hit);
            // Non-leaf hits open at once on press. Leaf hits wait for a drag or a release.
            if (_mouseDownHit.IsPaletteLeafHit == false)
            {
                AsyncHelpers.IgnoreAwait(_paletteSearchViewModel.OpenHitAsync(_mouseDownHit));

                // close pull down list
                _paletteSearchViewModel.IsPullDownVisible = false;

                // record search keyword and close search popup
                _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;
            }
        }

        private void ResultListMouseUpHandler(object sender, MouseButtonEventArgs e)
        {
            // _mouseDownHit may be null here when no item was pressed or a drag already consumed
            // it.
            _paletteSearchViewModel.SelectHit(_mouseDownHit);
            _mouseDownHit = null;

            // close pull down list
            _paletteSearchViewModel.IsPullDownVisible = false;

            // record search keyword and close search popup
            _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;

            // hanle special palette popup select item code
            RemovePreviewMouseEventHandler();
            // Removing first keeps the handlers attached only once when a new release comes before
            // the timer fires.
            AddPreviewMouseEventHandler();
            _doubleClickTimer.Start();
            // Recorded after the timer starts, so RootVisualMouseClickHandler compares later
            // clicks against this release point.
            _mouseFirstClickPosition = Mouse.GetPosition(UIHelpers.RootVisual);
        }

        private void ResultListMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Only leaf hits can be dragged, and clearing the hit stops the later release from
            // also selecting it.
            if (PlatformMouse.UserStartedDrag(e) && _mouseDownHit != null && _mouseDownHit.IsPaletteLeafHit)
            {
                _paletteSearchViewModel.DragHit(_mouseDownHit, PlatformVisual.CastToVisual(sender));
                _mouseDownHit = null;

                // close pull down list
                _paletteSearchViewModel.IsPullDownVisible = false;

                _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;
            }
        }

        private void SuggestionListMouseMoveHandler(object sender, MouseEventArgs e)
        {
            var item = VisualTreeWalker.FindSelfOrAncestorOfType<ListBoxItem>(e.OriginalSource as FrameworkElement);

            if (item != null)
            {
                // Hovering over a suggestion selects it, so the highlight follows the pointer.
                _suggestList.SelectedItem = _suggestList.ItemContainerGenerator.ItemFromContainer(item);
            }
        }

        private void SuggestionListMouseLeftButtonUpHandler(object sender, MouseButtonEventArgs e)
        {
            var item = VisualTreeWalker.FindSelfOrAncestorOfType<ListBoxItem>(e.OriginalSource as FrameworkElement);
            if (item != null)
            {
                // Suggestion items are expected to be plain strings, and any other data context is
                // ignored.
                string itemContent = item.DataContext as string;
                if (itemContent != null)
                {
                    _paletteSearchViewModel.SearchPhrase = itemContent;
                    // The flag is set before the search starts, so the view model can tell the
                    // phrase came from a suggestion.
                    _paletteSearchViewModel.IsSearchBoxFilledWithSpellcheckWord = true;
                    AsyncHelpers.IgnoreAwait(_paletteSearchViewModel.SearchAsync(itemContent));
                }
            }
        }

        private async Task HandleLocateButtonMouseButtonDownAsync(Button locateButton)
        {
            if (locateButton != null)
            {
                var viewModel = locateButton.DataContext as PaletteHitViewModel;
                if (viewModel != null)
                {
                    _paletteSearchViewModel.RecordSearchedItem(viewModel.Hit);
                    // The search box is hidden only after the open completes, and it is hidden
                    // even when the button carries no hit.
                    await _paletteSearchViewModel.OpenHitAsync(viewModel);
                }
            }
            _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;
        }

        private void SearchLVLinkPreviewMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            _paletteSearchViewModel.InvokeUnifiedSearchFromPaletteSearch();
        }

        private void ResultListSelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            // Keeps a selection made by keyboard or code visible inside the height-capped list.
            _resultList.ScrollIntoView(_resultList.SelectedItem);
        }
    }
}
