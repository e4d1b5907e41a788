/*
 * Shows the results list for a launcher search box and binds that list to the search view model.
 * Selection moves with the arrow keys and with mouse hover. Return, or a left button release over
 * an item, opens the chosen hit and hides the pane. After a mouse open, left button down and up on
 * the root visual are swallowed for one timer interval, so the click does not reach whatever lies
 * underneath once the pane is gone. The timer's tick removes those handlers and stops the timer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Search;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Interaction logic for LauncherSearchPaneControl.xaml
    /// </summary>
    public partial class LauncherSearchPaneControl
    {
        /// <summary>
        /// Its DataContext supplies Category whenever a hit is opened.
        /// </summary>
        private readonly SearchBox _textBox;
        /// <summary>
        /// Started after each mouse open; its tick ends the period in which root visual clicks are
        /// swallowed.
        /// </summary>
        private readonly DispatcherTimer _doubleClickTimer;

        /// <summary>
        /// Constructor of LauncherSearchPaneControl.
        /// </summary>
        /// <param name="textBox">The searchBox which begins a new search in launcher.</param>
        /// <param name="launcherSearchViewModel">The ViewModel of LauncherSearchPane.</param>
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Event handler is a weak event. Will be released at Application exit.")]
        public LauncherSearchPaneControl(SearchBox textBox, LauncherSearchViewModel launcherSearchViewModel)
        {
            InitializeComponent();
            _textBox = textBox;
            ResultsList.DataContext = launcherSearchViewModel;
            LauncherSearchViewModel = launcherSearchViewModel;
            DataContext = launcherSearchViewModel;
            _doubleClickTimer = new DispatcherTimer();
            _doubleClickTimer.Tick += DoubleClickTimerOnTickHandler;
            // The interval is the value returned by PlatformGetDoubleClickTime, read as
            // milliseconds.
            _doubleClickTimer.Interval = TimeSpan.FromMilliseconds(NativeMethods.PlatformGetDoubleClickTime());
        }

        private LauncherSearchViewModel LauncherSearchViewModel { get; set; }

        private string Category
        {
            get
            {
                // If the search box's DataContext is any other type, the cast below throws.
                Contract.Assume(_textBox.DataContext is LearningSubpageViewModel);
                return ((LearningSubpageViewModel)_textBox.DataContext).SearchCategory;
            }
        }

        /// <summary>
        /// Handler of List Box KeyDown event.
        /// </summary>
        /// <param name="e">The <see cref="KeyEventArgs"/> of the event.</param>
        public async Task KeyDownHandlerAsync(KeyEventArgs e)
        {
            // Opens only when the selected index lies inside the items, so -1 (nothing selected)
            // is skipped. After the open is awaited, the pane is hidden and the selection is
            // cleared.
            if (e.Key == Key.Return && ResultsList.SelectedIndex >= 0 && ResultsList.SelectedIndex < ResultsList.Items.Count)
            {
                await LauncherSearchViewModel.OpenHitAsync(Category, ((HitViewModel)ResultsList.SelectedItem).Hit);
                LauncherSearchViewModel.IsSearchPaneVisible = false;
                ResultsList.SelectedIndex = -1;
            }

            if (e.Key == Key.Down)
            {
                // Down wraps from the last item to -1, which hands focus back to the text. With 3
                // items: index 2 becomes -1, and -1 becomes 0.
                ResultsList.SelectedIndex = ResultsList.SelectedIndex < ResultsList.Items.Count - 1 ? ResultsList.SelectedIndex + 1 : -1;

                if (ResultsList.SelectedIndex == -1)
                {
                    SelectAllText(e);
                }
            }
            else if (e.Key == Key.Up)
            {
                // Up wraps the other way. With 3 items: -1 becomes 2, and 0 becomes -1.
                ResultsList.SelectedIndex = ResultsList.SelectedIndex > -1 ? ResultsList.SelectedIndex - 1 : ResultsList.Items.Count - 1;

                if (ResultsList.SelectedIndex == -1)
                {
                    SelectAllText(e);
                }
                else if (ResultsList.Items.Count == ResultsList.SelectedIndex + 1)
                {
                    var textBox = (TextBox)e.OriginalSource;
                    textBox.SelectionStart = textBox.Text.Length;
                }
            }
            else if ((e.Key == Key.Left || e.Key == Key.Right) && ResultsList.SelectedIndex != -1)
            {
                // While an item is selected, Left and Right are marked handled so they do not act
                // in the text box.
                e.Handled = true;
            }

            // Runs for every key, so the selection set above stays visible in the list.
            ResultsList.ScrollIntoView(ResultsList.SelectedItem);
        }

        private void SelectAllText(KeyEventArgs e)
        {
            // Casts the key event's source to a TextBox, so the event must come from one.
            // Selecting all the text and marking the event handled keeps the arrow key from also
            // moving the caret.
            var textBox = (TextBox)e.OriginalSource;
            textBox.SelectAll();
            e.Handled = true;
            textBox.Focus();
        }

        private void ItemMouseLeaveHandler(object sender, MouseEventArgs e)
        {
            Cursor = PlatformCursor.Arrow;
        }

        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Event handler is a weak event. Will be released at Application exit.")]
        private void AddPreviewMouseEventHandler()
        {
            // this avoids RootVisual's mouse events passing down into the control that was clicked on.
            UIHelpers.RootVisual.PreviewMouseLeftButtonDown += RootVisualMouseClickHandler;
            // This avoids RootVisual's mouse events for the ButtonUp event which causes another item to be selected after a left button up on the target after Launcher goes away.
            UIHelpers.RootVisual.PreviewMouseLeftButtonUp += RootVisualMouseClickHandler;
        }

        [SuppressMessage(
            "Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Event handler is a weak event. Will be released at Application exit.")]
        private void RemovePreviewMouseEventHandler()
        {
            // The null check lets the timer tick and repeated opens call this safely when no root
            // visual is available.
            var rootVisual = UIHelpers.RootVisual;
            if (rootVisual != null)
            {
                rootVisual.PreviewMouseLeftButtonDown -= RootVisualMouseClickHandler;
                rootVisual.PreviewMouseLeftButtonUp -= RootVisualMouseClickHandler;
            }
        }

        private void ItemMouseLeftButtonUpHandler(object sender, MouseButtonEventArgs e)
        {                        
            // The open is not awaited, so this handler returns before the hit is opened.
            AsyncHelpers.IgnoreAwait(DoItemMouseLeftButtonUpAsync(sender));
        }

        private void DoubleClickTimerOnTickHandler(object sender, EventArgs eventArgs)
        {
            // Stopping the timer makes each Start produce a single tick.
            RemovePreviewMouseEventHandler();
            _doubleClickTimer.Stop();
        }

        private void RootVisualMouseClickHandler(object sender, MouseButtonEventArgs e)
        {
            // Marking the preview event handled stops it from reaching the elements under the
            // mouse.
            e.Handled = true;
        }

        private void ItemMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Hovering and the keyboard share ResultsList.SelectedItem, so moving the mouse
            // replaces a selection made with the arrow keys.
            ResultsList.SelectedItem = ((FrameworkElement)sender).DataContext;
        }

        internal async Task DoItemMouseLeftButtonUpAsync(object sender)
        {
            // Once the pane is hidden, later releases do nothing.
            if (!LauncherSearchViewModel.IsSearchPaneVisible)
            {
                return;
            }

            var item = sender as FrameworkElement;
            if (item != null)
            {
                await LauncherSearchViewModel.OpenHitAsync(Category, ((HitViewModel)item.DataContext).Hit);
                LauncherSearchViewModel.IsSearchPaneVisible = false;
                // Removing before adding leaves one subscription of each handler, even when opens
                // follow each other within the interval.
                RemovePreviewMouseEventHandler();
                AddPreviewMouseEventHandler();
                _doubleClickTimer.Start();
            }
        }
    }
}
