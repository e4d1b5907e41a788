using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// A <see cref="SearchBox"/> class that controls displaying a <see cref="LauncherSearchPaneControl"/> with the appropriate functionality.
    /// </summary>
    public class LauncherSearchBox : SearchBox
    {
        private LauncherSearchPaneControl _searchPane;
        private LauncherSearchPaneAdorner _searchPaneAdorner;
        private LauncherSearchViewModel _launcherSearchViewModel;

        /// <summary>
        /// Gets or sets a viewModel for the search pane.
        /// </summary>
        public LauncherSearchViewModel LauncherSearchViewModel
        {
            get
            {
                return _launcherSearchViewModel;
            }

            // Only the first non-null value is kept and initialized; later assignments, including
            // ones from new data contexts, are ignored.
            set
            {
                // only do it once (ie, immutable)
                if (_launcherSearchViewModel == null)
                {
                    _launcherSearchViewModel = value;
                    _launcherSearchViewModel.InitializeLauncherSearch();
                }
            }
        }

        /// <summary>
        /// Gets the AdornerLayer of this control.
        /// </summary>
        private AdornerLayer AdornerLayer => AdornerLayer.GetAdornerLayer(this);

        /// <summary>
        /// Created lazily on first use with whatever view model is set at that time.
        /// </summary>
        internal LauncherSearchPaneControl SearchPane => _searchPane ?? (_searchPane = new LauncherSearchPaneControl(this, LauncherSearchViewModel));

        internal LauncherSearchPaneAdorner SearchPaneAdorner => _searchPaneAdorner ?? (_searchPaneAdorner = new LauncherSearchPaneAdorner(this, SearchPane));

        private static readonly ShellRelayCommand ClearButtonCommand = new ShellRelayCommand(ClearButtonCommandHandler);

        /// <summary>
        /// Creates a LauncherSearchBox object.
        /// </summary>
        public LauncherSearchBox()
        {
            Loaded += (sender, e) =>
            {
                // Handlers are tied to Loaded and Unloaded so the view model does not hold this
                // control while it is out of the tree. The view model must be set before Loaded,
                // or this throws.
                LauncherSearchViewModel.PropertyChanged += ViewModelPropertyChangedHandler;
            };

            Unloaded += (sender, e) =>
            {
                LauncherSearchViewModel.PropertyChanged -= ViewModelPropertyChangedHandler;
            };

            DataContextChanged += OnDataContextChanged;
        }

        static LauncherSearchBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LauncherSearchBox), new FrameworkPropertyMetadata(typeof(LauncherSearchBox)));
        }

        /// <summary>
        /// Show the SearchPane.
        /// </summary>
        internal void ShowSearchPaneAdorner()
        {
            // Always true, since the getter creates the adorner; removing first keeps it from
            // being added to the layer twice.
            if (SearchPaneAdorner != null)
            {
                AdornerLayer.Remove(SearchPaneAdorner);
            }

            AdornerLayer.Add(SearchPaneAdorner);
        }

        /// <summary>
        /// Hide the SearchPane.
        /// </summary>
        internal void HideSearchPaneAdorner()
        {
            // AdornerLayer is null while the control has no adorner layer, and this call would
            // then throw.
            AdornerLayer.Remove(SearchPaneAdorner);
        }

        /// <summary>
        /// Handles when the viewModel's IsSearchPaneVisible changes and shows/hides the search box.
        /// </summary>
        private void ViewModelPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LauncherSearchViewModel.IsSearchPaneVisible))
            {
                if (LauncherSearchViewModel.IsSearchPaneVisible)
                {
                    ShowSearchPaneAdorner();
                }
                else
                {
                    HideSearchPaneAdorner();
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // Empty text hides the pane and cancels any pending search instead of starting a
            // search with no terms.
            if (!string.IsNullOrEmpty(Text))
            {
                // Once the user starts typing, we should open the dropdown with a loading spinner.
                LauncherSearchViewModel.IsSearchPaneVisible = true;
                // The search is fire-and-forget; DataContext must be a LearningSubpageViewModel or
                // the cast throws.
                AsyncHelpers.IgnoreAwait(LauncherSearchViewModel.SearchAsync(Text, ((LearningSubpageViewModel)DataContext).SearchCategory));
            }
            else
            {
                LauncherSearchViewModel.IsSearchPaneVisible = false;
                LauncherSearchViewModel.Cancel();
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // focus on search pane if enter is pressed so the Search Pane and Launcher App close and the results appear on the results tab
            if (e.Key == Key.Enter)
            {
                // Enter only closes the pane; every other key, including arrows, goes to the
                // pane's handler.
                LauncherSearchViewModel.IsSearchPaneVisible = false;
            }
            else
            {
                // arrow keys feed through onto "this"
                AsyncHelpers.IgnoreAwait(SearchPane.KeyDownHandlerAsync(e));
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // reopen search pane when text box is selected, to continue showing results
            LauncherSearchViewModel.IsSearchPaneVisible = true;
            // Code used to select the whole text on a left mouse button down to match the behavior of the application search box.
            if (!IsKeyboardFocusWithin)
            {
                // On the first click the click is marked handled so the caret does not clear the
                // selection made by SelectAll.
                SelectAll();
                e.Handled = true;
                Focus();
            }
        }

        /// <inheritdoc/>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            SelectAll();
        }

        /// <inheritdoc/>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            // close search pane if focus leaves, but only if pane isn't related to the search. Since the highlighted item
            // changes when focus enters the SearchPane (during keyboard navigation), we should not close it here.
            if (!SearchPane.IsMouseOver)
            {
                LauncherSearchViewModel.IsSearchPaneVisible = false;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue is LearningSubpageViewModel learningSubpageViewModel)
            {
                // Has an effect only the first time, because the setter keeps only the first
                // value.
                LauncherSearchViewModel = learningSubpageViewModel.LauncherSearchViewModel;

                // reset state as new tab is selected
                LauncherSearchViewModel.Cancel();
                Clear();
            }
        }

        /// <summary>
        /// Handles what happens when the clear button is clicked.
        /// </summary>
        /// <param name="parameter">The command parameter, typically containing the command sender.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Optional site containing the command.</param>
        private static void ClearButtonCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter is the box itself, set in OnApplyTemplate; any other parameter is
            // ignored.
            if (!(parameter.Parameter is LauncherSearchBox launcherSearchBox))
            {
                return;
            }

            launcherSearchBox.LauncherSearchViewModel.Cancel();
            launcherSearchBox.Clear();
            launcherSearchBox.Focus();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // One shared static command serves every instance, and the instance is told apart
            // through CommandParameter.
            ClearButton.Command = ClearButtonCommand;
            ClearButton.CommandParameter = this;
        }
    }
}
