/*
 * A WPF user control for browsing either the visual tree or the model tree of the application
 * root, one element at a time. The element being inspected is held in the SelectedTreeElement
 * dependency property. Every assignment through its setter runs HandleSelectionChanged, which
 * refreshes the stats, the child list, the red highlight adorner, the Properties tool window and
 * the bookmark combo box. A mouse "spy" mode polls a hit test at the last mouse position every 100
 * ms and highlights what is under the pointer; a click on the root ends the mode and, after a
 * short delay, selects the hovered element. Bookmarks are kept as one collection per tree-selector
 * index, and a guard flag stops bookmark combo box selection changes from feeding back into
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Tree Inspector Window Control
    /// </summary>
    public partial class TreeInspectorWindowControl : UserControl, IProvideToolWindowRibbonContent, IPartImportsSatisfiedNotification, INotifyPropertyChanged
    {
        /// <summary>
        /// Polls CheckCurrentHit while spy mode runs. Its interval is set to 100 ms in
        /// _spyButton_Click, and it is stopped by HandleSpySelection, Root_Click or HandleUnloaded.
        /// </summary>
        private DispatcherTimer _spyTimer = new DispatcherTimer();
        /// <summary>
        /// Holds the single current highlight together with the layer it was added to.
        /// HighlightSelectedElement sets both fields and RemoveHighlight clears both, so at most
        /// one highlight is shown at a time.
        /// </summary>
        private HighlightAdorner _previousHighlighter;
        private AdornerLayer _highlightLayer;
        /// <summary>
        /// The most recent element found under the mouse by the spy; HandleSpySelection turns it
        /// into the new selection.
        /// </summary>
        private DependencyObject _lastHover;
        /// <summary>
        /// Mouse position relative to VisualRoot, recorded only while the spy button is checked and
        /// read by CheckCurrentHit.
        /// </summary>
        private Point _mousePosition;
        /// <summary>
        /// Index i holds the bookmarks for tree-selector index i (0 Visual, 1 Model). Entries are
        /// created lazily by the Bookmarks getter, which only appends.
        /// </summary>
        private List<ObservableCollection<TreeBookmark>> _bookmarkList = new List<ObservableCollection<TreeBookmark>>();
        private TreeBookmark _selectedBookmark;
        /// <summary>
        /// Set while code changes the combo box selection itself, so
        /// BookmarkComboBox_SelectionChanged returns at once instead of reselecting the tree
        /// element.
        /// </summary>
        private bool _preventBookmarkSelectionChangedHandler = false;
        /// <summary>
        /// The delegate instances are stored so that the same objects can later be removed from
        /// VisualRoot; they are rebuilt on every load.
        /// </summary>
        private MouseEventHandler _mouseMove;
        private MouseButtonEventHandler _rootClick;

        /// <summary>
        /// SelectedTreeElement Dependency Property
        /// </summary>
        public static readonly DependencyProperty SelectedTreeElementProperty =
            DependencyProperty.Register("SelectedTreeElement", typeof(ITreeElementViewModel), typeof(TreeInspectorWindowControl), null);

        /// <summary>
        /// A reference to the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Loaded can be raised each time the control re-enters the tree; this flag limits the
        /// DataContext and initial-selection setup to the first load.
        /// </summary>
        private bool _didLoad;

        /// <summary>
        /// Constructor
        /// </summary>
        public TreeInspectorWindowControl()
        {
            this.Loaded += HandleLoaded;
            InitializeComponent();
            Unloaded += HandleUnloaded;
        }

        /// <summary>
        /// When the control is loaded.
        /// </summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            //We meed to only do this the very first time it is loaded
            if (!_didLoad)
            {
                _didLoad = true;

                //Set the DataContext to ourself so that databinding works for all of the properties we want to bind to.
                DataContext = this;

                // Starts inspection at the visual tree root. The setter runs
                // HandleSelectionChanged right away, before the selectors below have a selection.
                SelectedTreeElement = new TreeInspectorWindow.VisualTreeElementViewModel(VisualRoot);

                _treeSelector.UpdateLayout();
                // Choosing index 0 raises _treeSelector_SelectionChanged, which replaces the
                // selection with the visual tree root. It also makes the Bookmarks getter return a
                // stored collection instead of a throwaway one.
                _treeSelector.SelectedIndex = 0;

                _bookmarkComboBox.UpdateLayout();
                _bookmarkComboBox.SelectedIndex = 0;

            }
            // The handlers below are attached on every load, unlike the one-time setup above.
            _spyTimer.Tick += _spyTimer_Expired;
            _mouseMove = new MouseEventHandler(Root_MouseMove);
            _rootClick = new MouseButtonEventHandler(Root_Click);
            // If the spy button is still checked when the control loads again, spy mode is
            // restarted with the root handlers reattached.
            if (_spyButton.IsChecked == true)
            {
                _spyButton_Click(this, EventArgs.Empty);
            }
        }
        
        #region Event Handlers

        private void _refreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Builds a fresh view model for the same element and name; assigning it reruns
            // HandleSelectionChanged, so the children and stats are read again.
            SelectedTreeElement = SelectedTreeElement.CreateNewViewModel(SelectedTreeElement.Name, SelectedTreeElement.Element);
        }

        private void _treeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 switches to the visual tree and index 1 to the model tree; any other index
            // leaves the selection unchanged.
            switch (GetTreeSelection())
            {
                case 0:
                    SelectedTreeElement = TreeInspectorWindow.VisualTreeElementViewModel.GetRoot();
                    break;
                case 1:
                    SelectedTreeElement = TreeInspectorWindow.ModelTreeElementViewModel.GetRoot();
                    break;
            }
        }

        private int GetTreeSelection()
        {
            // Maps "no selection" (-1) to the Visual tree, so PopulateProperties can always index
            // TreeTypes with the result.
            if (_treeSelector.SelectedIndex < 0)
            {
                return 0;
            }

            return _treeSelector.SelectedIndex;
        }

        /// <summary>
        /// Stop highlighting when the mouse leaves the children list.
        /// </summary>
        private void _childList_MouseLeave(object sender, MouseEventArgs e)
        {
            // The check compares adorner layers, not elements. If the current highlight is not on
            // the selected element's layer, the selected element is highlighted again after
            // hovering a child.
            if (SelectedTreeElement.Visual != null)
            {
                if (AdornerLayer.GetAdornerLayer(SelectedTreeElement.Visual) != _highlightLayer)
                {
                    HighlightSelectedElement(SelectedTreeElement.Visual);
                }
            }
        }

        /// <summary>
        /// Stop highlighting the element that the mouse left.
        /// </summary>
        private void _childListElement_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tblock = sender as TextBlock;
            ITreeElementViewModel data = tblock.DataContext as ITreeElementViewModel;

            if (data != null)
            {
                if (data.Visual != null)
                {
                    // Only removes the highlight when it sits on the same adorner layer as the
                    // child being left, so a highlight on another layer stays.
                    if (AdornerLayer.GetAdornerLayer(data.Visual) == _highlightLayer)
                    {
                        RemoveHighlight();
                    }
                }
            }
        }

        /// <summary>
        /// Highlight the element the mouse is hovering over.
        /// </summary>
        private void _childListElement_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tblock = sender as TextBlock;
            ITreeElementViewModel data = tblock.DataContext as ITreeElementViewModel;

            // Highlights the hovered child's visual, replacing whatever was highlighted before.
            if (data.Visual != null)
            {
                HighlightSelectedElement(data.Visual);
            }
        }
        
        /// <summary>
        /// When the control is unloaded, make sure nothing is highlighted.
        /// </summary>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Clears the highlight and stops spy polling so nothing keeps running on the shared
            // root while the control is out of the tree.
            RemoveHighlight();
            _spyTimer.Stop();
            VisualRoot.MouseLeftButtonDown -= _rootClick;
            VisualRoot.MouseMove -= _mouseMove;
        }

        #region Mouse Spy

        private void Root_MouseMove(object sender, MouseEventArgs e)
        {
            // Positions are only tracked during spy mode; CheckCurrentHit reads the last stored
            // value.
            if (_spyButton.IsChecked == true)
            {
                _mousePosition = e.GetPosition(VisualRoot);
            }
        }

        /// <summary>
        /// Returns the shared application root from UIHelpers, not this control's own root. Hit
        /// testing and the spy mouse handlers all work against it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private FrameworkElement VisualRoot
        {
            get
            {
                return UIHelpers.RootVisual;
            }
        }

        private void Root_Click(object sender, MouseButtonEventArgs e)
        {
            // Detaches the spy handlers first, so a single click ends spy mode.
            VisualRoot.MouseLeftButtonDown -= _rootClick;
            VisualRoot.MouseMove -= _mouseMove;

            // When the spy button was already unchecked, the click only stops polling and clears
            // the highlight, without selecting anything.
            if (_spyButton.IsChecked == false)
            {
                _spyTimer.Stop();
                RemoveHighlight();
                return;
            }

            // Performs one last hit test so that _lastHover matches the final mouse position
            // before it is selected.
            this.CheckCurrentHit();
            // A one-shot 100 ms timer defers the selection until after the current click has
            // finished processing. WaitToPopulateProperties stops the timer on its first tick, so
            // it fires only once.
            var waiter = new DispatcherTimer();
            waiter.Interval = new TimeSpan(0, 0, 0, 0, 100);
            waiter.Tick += WaitToPopulateProperties;
            waiter.Start();
            _spyButton.IsChecked = false;
        }

        private void WaitToPopulateProperties(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            // Makes the hovered element the selection and then stops the spy timer.
            HandleSpySelection();
        }

        private void _spyButton_Click(object sender, EventArgs e)
        {
            // Attaching only while the timer is stopped keeps a second click from subscribing the
            // root handlers twice.
            if (_spyTimer.IsEnabled == false)
            {
                VisualRoot.MouseMove += _mouseMove;
                // Passing true for handledEventsToo lets Root_Click run even when an element under
                // the mouse has already handled the click.
                VisualRoot.AddHandler(MouseLeftButtonDownEvent, _rootClick, true);
                _spyTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                _spyTimer.Start();
            }
        }

        private void _spyTimer_Expired(object sender, EventArgs e)
        {
            CheckCurrentHit();
        }

        private void CheckCurrentHit()
        {
            // Hit-tests at the stored position through FilterHitTest. The selected view model may
            // then swap the hit element for a more accurate visual.
            UIElement found = DesignerNodeHelpers.GetFrameworkElementAtPosition(VisualRoot, _mousePosition, FilterHitTest);
            found = (UIElement)SelectedTreeElement.TryGetMoreAccurateVisual(found as FrameworkElement);
            // Re-highlights only when the hit element changes. A null hit keeps the previous
            // element and its highlight.
            if (_lastHover != found)
            {
                if (found != null)
                {
                    _lastHover = found;
                    HighlightSelectedElement(_lastHover as FrameworkElement);
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles clicking the button to add a bookmark
        /// </summary>
        private void AddBookmark_Click(object sender, RoutedEventArgs e)
        {
            // Skips selections without an element and elements that are already bookmarked. The
            // bookmark stores the view model itself with no visual accessor, so its visual always
            // comes from that cached view model.
            if (SelectedTreeElement.Element != null && IsNewBookmarkValid(SelectedTreeElement.Element))
            {
                Bookmarks.Add(new TreeBookmark(SelectedTreeElement.Name, null, SelectedTreeElement));
                UpdateBookmarkSelection();
            }
        }

        /// <summary>
        /// Checks if the current element is already bookmarked.
        /// </summary>
        private bool IsNewBookmarkValid(object element)
        {
            foreach (TreeBookmark mark in Bookmarks)
            {
                // GetElement(false) re-reads any bookmark that has an element accessor before
                // comparing. Elements are compared by reference.
                if (mark.GetElement(false).Element == element)
                {
                    return false;
                }
            }

            return true;
        }

        private void _up_Click(object sender, EventArgs e)
        {
            ITreeElementViewModel parent = SelectedTreeElement.Parent;

            // Stops at the top of the tree, where the parent or its element is null.
            if (parent != null && parent.Element != null)
            {
                SelectedTreeElement = parent;
            }
        }

        private void _down_Click(object sender, EventArgs e)
        {
            if (SelectedTreeElement.Children != null && SelectedTreeElement.Children.Count != 0)
            {
                // Moving "down" always goes to the first child.
                ITreeElementViewModel child = SelectedTreeElement.Children[0];

                if (child != null)
                {
                    SelectedTreeElement = child;
                }
            }
        }

        /// <summary>
        /// Both focus handlers defer to UpdateTextBoxText, which checks which element currently has
        /// focus to decide between the placeholder and empty text.
        /// </summary>
        private void TextBoxGotFocus(object sender, EventArgs e)
        {
            UpdateTextBoxText((TextBox)sender);
        }

        private void TextBoxLostFocus(object sender, EventArgs e)
        {
            UpdateTextBoxText((TextBox)sender);
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter only starts a search in the search box.
            if (e.Key == Key.Enter && (TextBox)sender == _searchText)
            {
                SearchForTreeElement();
            }
        }

        private void BookmarkComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_preventBookmarkSelectionChangedHandler)
            {
                return; // an update to the combobox selection is being actively made, we should let the other code run the update
            }
            // The flag is set around the whole update. Setting SelectedTreeElement calls
            // UpdateBookmarkSelection, which changes the combo selection again, and the flag makes
            // that nested change return early.
            _preventBookmarkSelectionChangedHandler = true;
            try
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox != null)
                {
                    TreeBookmark mark = comboBox.SelectedItem as TreeBookmark;

                    if (mark != null)
                    {
                        // Re-evaluates the bookmark's element accessor when it has one, so the
                        // selection follows the element's current view model.
                        var element = mark.GetElement(false);
                        if (element != null)
                        {
                            SelectedTreeElement = element;
                        }
                    }
                }
            }
            finally
            {
                _preventBookmarkSelectionChangedHandler = false;
            }
        }

        private void InspectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            ITreeElementViewModel child = list.SelectedItem as ITreeElementViewModel;

            if (child != null)
            {
                // Assigning the child replaces _childList.ItemsSource with that child's own
                // children.
                SelectedTreeElement = child;
            }
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Stats are computed before they are bound. Bookmarks is re-read because it depends on the
        /// tree selector index. The bookmark selection is updated last, after the combo box has its
        /// items.
        /// </summary>
        private void HandleSelectionChanged()
        {
            SelectedTreeElement.ComputeStats();
            _stats.ItemsSource = SelectedTreeElement.CollectedStats;
            _bookmarkComboBox.ItemsSource = Bookmarks;
            _childList.ItemsSource = SelectedTreeElement.Children;
            HighlightSelectedElement(SelectedTreeElement.Visual);
            PopulateProperties();
            UpdateBookmarkSelection();
        }

        private void HandleSpySelection()
        {
            if (_lastHover != null)
            {
                // Wraps the hovered element in a new view model of the current tree's kind, with
                // no name.
                SelectedTreeElement = SelectedTreeElement.CreateNewViewModel(null, (_lastHover as FrameworkElement));
            }
            _spyTimer.Stop();
        }

        private HitTestFilterBehavior FilterHitTest(DependencyObject visual)
        {
            // Non-null, non-overlay visuals are tested themselves while their descendants are
            // skipped. Overlay visuals are passed over while their children are still tested.
            bool isOverlay = UIHelpers.GetHitTestOverlay(visual);
            if (visual != null && !isOverlay)
            {
                return HitTestFilterBehavior.ContinueSkipChildren;
            }
            return HitTestFilterBehavior.ContinueSkipSelf;
        }

        /// <summary>
        /// Tag holds placeholder text, and italic style marks that the text is the placeholder. On
        /// focus, italic placeholder text is cleared to normal black. On losing focus, empty normal
        /// text is replaced by the placeholder in italic dark gray, so user text equal to the
        /// placeholder is never cleared.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void UpdateTextBoxText(TextBox tbox)
        {
            object inFocus = System.Windows.Input.FocusManager.GetFocusedElement();
            if (inFocus == tbox && String.CompareOrdinal(tbox.Text, (string)(tbox.Tag)) == 0 && tbox.FontStyle == FontStyles.Italic)
            {
                tbox.Text = String.Empty;
                tbox.FontStyle = FontStyles.Normal;
                tbox.Foreground = Brushes.Black;
            }
            else if (inFocus != tbox && String.IsNullOrEmpty(tbox.Text) && tbox.FontStyle == FontStyles.Normal)
            {
                tbox.Text = (string)(tbox.Tag);
                tbox.FontStyle = FontStyles.Italic;
                tbox.Foreground = Brushes.DarkGray;
            }
        }

        private void PopulateProperties()
        {
            var docEditSite = DocumentEditSite.GetEditSite(this);
            if (docEditSite != null)
            {
                // Shows the Properties tool window (the false argument is passed straight to
                // ShowToolWindow). When that window is a property editor holder, it is handed the
                // selected element tagged with its tree type name.
                var editor = docEditSite.ShowToolWindow(StandardToolWindowIDs.PropertiesWindowID, false);
                var pseditor = editor as PropertyEditorHolder;
                if (pseditor != null && SelectedTreeElement.Visual != null)
                {
                    // GetTreeSelection returns 0 or 1 here, which indexes "Visual" or "Model".
                    pseditor.SetSelectedItem(new TreeInspectorWindow.TreeItem(SelectedTreeElement.Element, TreeTypes[GetTreeSelection()]));
                }
            }
        }

        private void RemoveHighlight()
        {
            // Clears both fields together so they never refer to a removed adorner.
            if (_highlightLayer != null && _previousHighlighter != null)
            {
                _highlightLayer.Remove(_previousHighlighter);

                _highlightLayer = null;
                _previousHighlighter = null;
            }
        }

        private void HighlightSelectedElement(FrameworkElement toHighlight)
        {
            // The old highlight is always removed first. If the element has no adorner layer above
            // it, nothing is highlighted and both fields stay null.
            RemoveHighlight();

            if (toHighlight != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(toHighlight);
                if (layer != null)
                {
                    _highlightLayer = layer;
                    _previousHighlighter = new HighlightAdorner(toHighlight, new SolidColorBrush(Colors.Red));
                    _highlightLayer.Add(_previousHighlighter);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new collection on each read. The order matches the tree selector indices used
        /// by GetTreeSelection.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public Collection<string> TreeTypes
        {
            get 
            { 
                Collection<string> treeTypes = new Collection<string>();
                treeTypes.Add("Visual");
                treeTypes.Add("Model");
                return treeTypes;
            }
        }

        /// <summary>
        /// The currently selected item is a Dependency Property.
        /// </summary>
        public ITreeElementViewModel SelectedTreeElement
        {
            get
            {
                var value = (ITreeElementViewModel)GetValue(SelectedTreeElementProperty);
                // When nothing has been set, each read returns a new, unstored view model of the
                // visual root.
                if (value == null)
                {
                    value = new TreeInspectorWindow.VisualTreeElementViewModel(VisualRoot);
                }
                return value;
            }
            set
            {
                // SearchForTreeElement writes literal text into the header, which replaces its
                // binding; the binding to the selected element's name is restored here.
                if (_selectedItem.Text != null && _selectedItem.Text.StartsWith("Search Results", StringComparison.Ordinal))
                {
                    Binding newBinding = new Binding("SelectedTreeElement.Name");
                    _selectedItem.SetBinding(TextBlock.TextProperty, newBinding);
                }
                // Only assignments through this setter refresh the view, since the property is
                // registered without a change callback. Assigning the same value refreshes again.
                SetValue(SelectedTreeElementProperty, value);
                HandleSelectionChanged();
            }
        }

        #region Search

        private void SearchForTreeElement()
        {
            // Searches nothing when the box is empty or still shows its placeholder.
            if (!String.IsNullOrEmpty(_searchText.Text) && _searchText.Text != (string)(_searchText.Tag))
            {
                RemoveHighlight();
                // The results replace the child list, but the selected element stays the same
                // until one of the results is chosen.
                _selectedItem.Text = "Search Results for: \"" + _searchText.Text + "\"";
                _childList.ItemsSource = SelectedTreeElement.SearchForTreeElement(_searchText.Text);
                // Since Enter is pressed while the box has focus, UpdateTextBoxText leaves it
                // empty rather than restoring the placeholder.
                _searchText.Text = String.Empty;
                UpdateTextBoxText(_searchText);
            }
        }

        #endregion

        /// <summary>
        /// List of TreeBookmarks
        /// </summary>
        public ObservableCollection<TreeBookmark> Bookmarks
        {
            get
            {
                int index = _treeSelector.SelectedIndex;
                // With no tree selected, a temporary empty collection is returned; anything added
                // to it is not kept.
                if (index == -1)
                {
                    return new ObservableCollection<TreeBookmark>();
                }
                // Appends a collection generated from the current selection only when the index
                // equals the count. For example, indices visited as 0 then 1 grow the list to one
                // and then two entries.
                if (_bookmarkList.Count == index)
                {
                    if (SelectedTreeElement != null)
                    {
                        _bookmarkList.Add(SelectedTreeElement.GenerateBookmarks());
                    }
                }
                return _bookmarkList[index];
            }
        }

        /// <summary>
        /// Updates the combobox's selected bookmark.
        /// </summary>
        private void UpdateBookmarkSelection()
        {
            // Selects the first bookmark whose element the current selection matches, with the
            // guard flag keeping the combo handler from reselecting. With no match, the combo
            // selection is cleared.
            bool found = false;
            foreach (TreeBookmark mark in Bookmarks)
            {
                if (SelectedTreeElement.IsElement(mark.GetElement(false).Element))
                {
                    if (_bookmarkComboBox.SelectedItem != mark)
                    {
                        _preventBookmarkSelectionChangedHandler = true;
                        try
                        {
                            _bookmarkComboBox.SelectedItem = mark;
                        }
                        finally
                        {
                            _preventBookmarkSelectionChangedHandler = false;
                        }
                    }
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                _bookmarkComboBox.SelectedItem = null;
            }
        }

        /// <summary>
        /// Currently selected TreeBookmark.
        /// </summary>
        public TreeBookmark SelectedBookmark
        {
            get
            {
                // Falls back to the first bookmark of the current tree's collection, so that
                // collection must not be empty on first read.
                if (_selectedBookmark == null)
                {
                    _selectedBookmark = Bookmarks[0];
                }
                return _selectedBookmark;
            }
            set
            {
                _selectedBookmark = value;
            }
        }

        #endregion

        #region IProvideToolWindowRibbonContent Members

        #region Method related to IProvideToolWindowRibbonContent

        /// <summary>
        /// This method will creates all controls that should appear on the project ribbon when the tool window is visible.
        /// </summary>
        /// <returns> A list of controls that should appear on the project-specific tab of the ribbon when
        /// the tool window is visible.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public IEnumerable<Control> CreateProjectRibbonContent()
        {
            // Returns an empty list, so no controls are added to the project ribbon tab.
            var controls = new List<Control>();
            return controls;
        }

        /// <summary>
        /// This method will creates all controls that should appear on the ribbon when the tool window is visible.
        /// </summary>
        /// <returns> A list of controls that should appear on the ribbon when
        /// the tool window is visible.</returns>
        public IEnumerable<Control> CreateRibbonContent()
        {
            // Returns an empty list, so no controls are added to the ribbon.
            var controls = new List<Control>();
            return controls;
        }

        #endregion

        #endregion

        /// <summary>
        /// Called when available imports have been satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Notifies clients that the value for a property has changed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "This class has a sense of whether or not its event has listeners and supplies a method for people to subscribe only if they want the event.")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyChanged(string name)
        {
            // Copying the delegate to a local before the null check means an unsubscribe between
            // the check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
