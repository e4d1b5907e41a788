/*
 * Provides the palette search text box and the pull-down list of matching palette items, which is
 * drawn in the adorner layer beneath the box. The control and its PaletteSearchViewModel are wired
 * to each other at construction. On Loaded it focuses the text box, starts a search or shows
 * frequently searched items, and hooks mouse, key and drag handlers on the edit site's root
 * visual; Unloaded removes the same handlers. Typing, clicks and key presses in the text box are
 * passed to the view model as fire-and-forget tasks. Clicking elsewhere or losing focus closes the
 * box and cancels any running search.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
/// <summary>
///   A filtering textbox containing a pulldown of matches to palette items.
/// </summary>
public class PaletteSearchBox : Control
{
    /// <summary>
    /// Obtained in Loaded, so ShowPullDownList and HidePullDownList do nothing until the control
    /// has loaded.
    /// </summary>
    private AdornerLayer _adornerLayer;
    private PullDownListAdorner _pullDownListAdorner;
    /// <summary>
    /// Root visual of the parent edit site, used to observe clicks, keys and drags anywhere in the
    /// editor while the box is open.
    /// </summary>
    private PlatformVisual _activeRootVisual;
    private PaletteSearchViewModel _paletteSearchViewModel;
    internal TextBox SearchBox { get; set; }
    /// <summary>
    /// Set on a mouse-down in an unfocused box and consumed on the matching mouse-up, so the click
    /// selects the whole phrase instead of only placing the caret.
    /// </summary>
    private bool _selectAllText;
    internal PullDownList PullDownList { get; private set; }
    /// <summary>
    /// Stays null when no DocumentEditControl ancestor is found, which turns off pull-down height
    /// fitting.
    /// </summary>
    private IDockedPaletteControl _dockedPaletteControl;

    static PaletteSearchBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteSearchBox), new FrameworkPropertyMetadata(typeof(PaletteSearchBox)));
    }

    /// <summary>
    /// The view model becomes both the DataContext and the source for the pull-down list, so the
    /// box and the list share one search state.
    /// </summary>
    public PaletteSearchBox(PaletteSearchViewModel viewModel)
    {
        DataContext = viewModel;
        _paletteSearchViewModel = viewModel;
        PullDownList = new PullDownList(viewModel);
        _paletteSearchViewModel.PaletteSearchBox = this;
        // Initial pull-down adorner at offset (10, -1); ShowPullDownList replaces it each time the
        // list is shown.
        _pullDownListAdorner = new PullDownListAdorner(this, PullDownList, new Point(10, -1));
        PullDownList.Loaded += PullDownListLoadedHandler;
        PullDownList.Unloaded += PullDownListUnloadedHandler;

        // Every subscription made here has a matching removal in the Unloaded handler, so repeated
        // load and unload cycles do not stack handlers.
        this.Loaded += (sender, e) =>
        {
            var parentEditSite = DocumentEditSite.GetEditSite(this);
            _adornerLayer = AdornerLayer.GetAdornerLayer(this);
            _activeRootVisual = parentEditSite.RootVisual;
            _activeRootVisual.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(RootVisualMouseClickHandler));

            if (SearchBox != null)
            {
                SearchBox.Focus();
                SearchBox.SelectAll();
            }

            // A phrase left from an earlier session is searched again at once; with no phrase, the
            // frequently searched items are listed instead.
            if (!string.IsNullOrEmpty(_paletteSearchViewModel.SearchPhrase))
            {
                AsyncHelpers.IgnoreAwait(_paletteSearchViewModel.SearchAsync(_paletteSearchViewModel.SearchPhrase));
            }
            else
            {
                _paletteSearchViewModel.ShowFrequentlySearchedItems();
            }
            var palletteControl = DocumentEditControl.GetDocumentEditControl(this);
            if (palletteControl != null)
            {
                _dockedPaletteControl = palletteControl.Designer.DockedPaletteControl;
            }
            _paletteSearchViewModel.PropertyChanged += ViewModelPropertyChangedHandler;
            NationalInstruments.Core.DragDrop.AddPreviewDragOverHandler(_activeRootVisual, _paletteSearchViewModel.PreviewDragOnRootVisualHandler);
            _activeRootVisual.AddHandler(PreviewKeyDownEvent,
                new KeyEventHandler(_paletteSearchViewModel.PreviewKeyDownHandler));
            MouseLeave += OnMouseLeaveHandler;
            PullDownList.MouseLeave += OnMouseLeaveHandler;
        };

        // The new delegates passed to RemoveHandler match the ones added in Loaded because they
        // wrap the same target and method.
        this.Unloaded += (sender, e) =>
        {
            _activeRootVisual.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(RootVisualMouseClickHandler));
            _paletteSearchViewModel.PropertyChanged -= ViewModelPropertyChangedHandler;
            NationalInstruments.Core.DragDrop.RemovePreviewDragOverHandler(_activeRootVisual, _paletteSearchViewModel.PreviewDragOnRootVisualHandler);
            _activeRootVisual.RemoveHandler(PreviewKeyDownEvent,
                new KeyEventHandler(_paletteSearchViewModel.PreviewKeyDownHandler));
            MouseLeave -= OnMouseLeaveHandler;
            PullDownList.MouseLeave -= OnMouseLeaveHandler;
        };
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Expects the control template to provide a TextBox named PART_SearchBox; every text box
        // handler is attached here.
        SearchBox = (TextBox)GetTemplateChild("PART_SearchBox");
        SearchBox.SourceUpdated += SearchTextBoxTextSourceUpdatedHandler;
        SearchBox.PreviewMouseLeftButtonUp += SearchBoxPreviewMouseLeftButtonUpHandler;
        SearchBox.PreviewKeyDown += SearchBoxKeyDownHandler;
        SearchBox.PreviewMouseLeftButtonDown += SearchBoxPreviewMouseLeftButtonDownHandler;
        SearchBox.LostKeyboardFocus += SearchBoxOnLostKeyboardFocusHandler;
        SearchBox.Focus();
    }

    /// <summary>
    /// Fits the list to the docked palette height less this box's height and a 20-pixel margin, for
    /// example 500 - 30 - 20 = 450 pixels, and then follows later palette size changes.
    /// </summary>
    private void PullDownListLoadedHandler(object sender, RoutedEventArgs e)
    {
        if (_dockedPaletteControl != null)
        {
            var availableHeight = DocumentEditSite.GetEditSite(this.PullDownList).ActiveDocumentEditor.Designer
                .DockedPaletteControl.Visual.AsFrameworkElement.ActualHeight - this.ActualHeight - 20;
            this.PullDownList.AdjustPullDownSize(availableHeight);
            ((FrameworkElement)_dockedPaletteControl).SizeChanged += DockedPaletteControlSizeChangedHandler;
        }
    }

    private void PullDownListUnloadedHandler(object sender, RoutedEventArgs e)
    {
        if (_dockedPaletteControl != null)
        {
            ((FrameworkElement)_dockedPaletteControl).SizeChanged -= DockedPaletteControlSizeChangedHandler;
        }
    }

    /// <summary>
    /// Only height changes matter, because ShowPullDownList rebuilds the adorner around the list at
    /// its current size.
    /// </summary>
    private void DockedPaletteControlSizeChangedHandler(object sender, SizeChangedEventArgs e)
    {
        if (e.HeightChanged == true)
        {
            ShowPullDownList();
        }
    }

    // Workaround for the remote desktop scenario, where the mouse leave event is not triggered if user drag action initiated from palette 
    private void OnMouseLeaveHandler(object sender, MouseEventArgs mouseEventArgs)
    {
        var uiElement = sender as UIElement;

        // Refreshes the preview only when no drag is in progress and the element being left is
        // still visible, or is not a UIElement.
        if (Mouse.LeftButton != MouseButtonState.Pressed && (uiElement == null || uiElement.IsVisible))
        { 
            _paletteSearchViewModel.UpdatePreview();
        }
    }

    /// <summary>
    /// Removes any existing pull-down adorner before adding a fresh one, so repeated calls leave a
    /// single pull-down in the layer.
    /// </summary>
    internal void ShowPullDownList()
    {
        if (_adornerLayer != null)
        {
            if (_pullDownListAdorner != null)
            {
                _adornerLayer.Remove(_pullDownListAdorner);
            }
            _pullDownListAdorner = new PullDownListAdorner(this, PullDownList, new Point(10, -1));
            _adornerLayer.Add(_pullDownListAdorner);
        }
    }

    internal void HidePullDownList()
    {
        if (_adornerLayer != null)
        {
            _adornerLayer.Remove(_pullDownListAdorner);
        }
    }

    internal System.Threading.Tasks.Task OnSearchBoxKeyDownAsync(Key key)
    {
        return _paletteSearchViewModel.OnKeyNavigateOnPullDownAsync(key, _activeRootVisual);
    }

    /// <summary>
    /// An empty phrase starts no search and returns a completed task.
    /// </summary>
    internal System.Threading.Tasks.Task OnSearchBoxTextChangedAsync()
    {
        if (!string.IsNullOrEmpty(_paletteSearchViewModel.SearchPhrase))
        {
            return _paletteSearchViewModel.SearchAsync(_paletteSearchViewModel.SearchPhrase);
        }

        return AsyncHelpers.CompletedTask;
    }

    internal System.Threading.Tasks.Task OnSearchBoxMouseLeftButtonDown()
    {
        if (!string.IsNullOrEmpty(_paletteSearchViewModel.SearchPhrase))
        {
            // Only a click that brings focus to the box selects all text on mouse-up; clicks
            // inside a box that already has focus keep normal caret placement.
            if (!SearchBox.IsFocused)
            {
                _selectAllText = true;
            }

            return _paletteSearchViewModel.SearchAsync(_paletteSearchViewModel.SearchPhrase);
        }

        return AsyncHelpers.CompletedTask;
    }
    
    private void SearchBoxKeyDownHandler(object sender, KeyEventArgs e)
    {
        AsyncHelpers.IgnoreAwait(OnSearchBoxKeyDownAsync(e.Key));
        // Tab and Return are marked handled so the text box does not move focus or insert a line;
        // the view model performs the navigation.
        if (e.Key == Key.Tab || e.Key == Key.Return)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Runs after the binding has pushed the text to the view model, so SearchPhrase already holds
    /// the new text when the search starts.
    /// </summary>
    private void SearchTextBoxTextSourceUpdatedHandler(object sender, DataTransferEventArgs e)
    {
        AsyncHelpers.IgnoreAwait(OnSearchBoxTextChangedAsync());
    }

    /// <summary>
    /// Clicks on the box or on the pull-down are ignored; any other click in the editor records the
    /// selected item, closes both parts and cancels the search.
    /// </summary>
    internal void RootVisualMouseClickHandler(object sender, MouseEventArgs args)
    {
        if (PullDownList.IsMouseOver || IsMouseOver)
            return;
        _paletteSearchViewModel.RecordSelectedItem();
        _paletteSearchViewModel.IsPullDownVisible = false;
        _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;
        _paletteSearchViewModel.CancelSearch();
    }

    private void SearchBoxPreviewMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
    {
        AsyncHelpers.IgnoreAwait(OnSearchBoxMouseLeftButtonDown());
    }

    private void SearchBoxPreviewMouseLeftButtonUpHandler(object sender, MouseButtonEventArgs e)
    {
        if (_selectAllText)
        {
            SearchBox.SelectAll();
            _selectAllText = false;
        }
    }

    private void ViewModelPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsSearchBoxFilledWithSpellcheckWord")
        {
            // Moves the caret to the end of the first line after the view model fills the box with
            // a spell-check word.
            SearchBox.SelectionStart = SearchBox.GetLineLength(0);
        }
    }

    private void SearchBoxOnLostKeyboardFocusHandler(object sender, KeyboardFocusChangedEventArgs e)
    {
        // Focus moving into a pull-down element under the mouse keeps the box open; any other
        // focus loss closes it and cancels the search.
        if (PullDownList.IsMouseOver && e.NewFocus!=null && e.NewFocus.IsMouseOver)
            return;
        _paletteSearchViewModel.IsPullDownVisible = false;
        _paletteSearchViewModel.IsPaletteSearchBoxVisible = false;
        _paletteSearchViewModel.CancelSearch();
    }
}
}
