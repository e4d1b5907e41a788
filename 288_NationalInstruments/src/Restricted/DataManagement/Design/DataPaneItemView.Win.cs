using NationalInstruments.Controls;
using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.DataManagement.Design;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Visual representation of a datapane item.
    /// </summary>
    [Export]
    public class DataPaneItemView : Control
    {
        private int _clickCount;
        // Double SlowClick triggers the OnSlowDoubleClickTimer to allow start renaming. 
        private readonly PlatformDispatcherTimer _onSlowDoubleClickTimer;
        // IsSlowDoubleClicked is true only within OnSlowTimer threshold after a single click & release.
        private bool _isSlowDoubleClicked;
        // Renaming has started and the change has not been committed yet.
        internal bool UserRenameInProgress => _trackRename;
        // Remains true until changes are committed.
        private bool _trackRename;
        // RenameFinishing is true while committing renaming actions to locks reentracy for async changes
        private bool _renameFinishing;

        public DataPaneItemView()
        {
            DefaultStyleKey = typeof(DataPaneItemView);
            DragOrClickHelper = new DragOrClickHelper(this);
            MouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            MouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            DragOrClickHelper.PerformDrag += HandlePerformDrag;
            // When the 1500 ms window elapses without a second click, tracking is cleared.
            _onSlowDoubleClickTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(1500), Dispatcher, PlatformDispatcherPriority.Normal, UntrackSlowDoubleClick);
        }

        private void OpenDocument()
        {
            if (AssociatedDataItem.CanEditDocument)
            {
                // Opening is deferred through the dispatcher so the editor is not opened from
                // inside the mouse event handler.
                Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    AssociatedDataItem.EditDocument();
                }, nameof(OpenDocument));
            }
        }

        /// <summary>
        /// Gets called after the UI control has been created from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            StackPanel = (StackPanel)GetTemplateChild("_stackPanel");
            TextBox = (TextBox)GetTemplateChild("_textBox");
            // Both focus events are hooked so that any loss of focus commits the edit.
            TextBox.LostFocus += OnTextBoxLostFocus;
            TextBox.LostKeyboardFocus += OnTextBoxLostFocus;
            TextBox.KeyDown += TextBox_KeyDown;
            TextBlock = (TextBlock)GetTemplateChild("_textBlock");
            Icon = (Image)GetTemplateChild("_icon");
        }

        /// <summary>
        /// Gets or sets the drag or click helper
        /// </summary>
        protected DragOrClickHelper DragOrClickHelper { get; set; }

        /// <summary>
        /// Gets the associated data item.
        /// </summary>
        public DataPaneItemViewModel AssociatedDataItem => DataContext as DataPaneItemViewModel;

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            // A release after a single press opens the 1500 ms slow-click window; restarting it
            // while already running is avoided so the window is not extended.
            if (_clickCount == 1)
            {
                if (!_onSlowDoubleClickTimer.IsEnabled)
                {
                    TrackSlowDoubleClick();
                }
            }
            else
            {
                // Resetting after a multi-click release keeps the next release from arming the
                // slow-click window.
                _clickCount = 0;
            }
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (!ReferenceEquals(e.Source, TextBlock))
            {
                _clickCount = 0;
                return;
            }
            // Only clicks on the name text take part in slow-click and double-click tracking;
            // clicks on the icon or elsewhere return early.
            _clickCount = e.ClickCount;

            if (e.ClickCount == 1)
            {
                // A fresh single click while the timer window is open is the slow second click
                // that starts a rename; marking it handled keeps it from acting as a plain
                // selection click.
                if (_isSlowDoubleClicked)
                {
                    UntrackSlowDoubleClick(null, null);
                    OnSlowDoubleClick();
                    e.Handled = true;
                }
            }
            else if (e.ClickCount > 1)
            {
                // A fast double-click cancels the pending slow-click window so it opens the
                // document instead of also starting a rename.
                if (_onSlowDoubleClickTimer.IsEnabled)
                {
                    UntrackSlowDoubleClick(null, null);
                }
            }
        }

        private void TrackSlowDoubleClick()
        {
            // No slow-click window is armed while a rename is already active.
            if (!_trackRename)
            {
                _isSlowDoubleClicked = true;
                _onSlowDoubleClickTimer.Start();
            }
        }

        private void UntrackSlowDoubleClick(object sender, EventArgs e)
        {
            _isSlowDoubleClicked = false;
            _onSlowDoubleClickTimer.Stop();
        }

        private void OnSlowDoubleClick()
        {
            if (AssociatedDataItem.CanRename)
            {
                StartRename();
            }
        }

        /// <summary>
        /// Gets or sets the text box used for renaming.
        /// </summary>
        public TextBox TextBox { get; set; }

        /// <summary>
        /// Gets or sets the displayed stack panel.
        /// </summary>
        private StackPanel StackPanel { get; set; }

        /// <summary>
        /// Gets or sets the text block to display the name of the object to
        /// be viewed.
        /// </summary>
        private TextBlock TextBlock { get; set; }

        /// <summary>
        /// Gets or sets the image that is displayed for the data item.
        /// </summary>
        private Image Icon { get; set; }

        internal void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // During a rename a double-click reselects the text rather than opening the item.
            if (_trackRename)
            {
                TextBox.SelectAll();
            }
            else
            {
                OpenDocument();
            }
        }

        /// <summary>
        /// Finish any renaming operations
        /// </summary>
        /// <returns></returns>
        public async Task OnUnselectedAsync()
        {
            if (_trackRename)
            {
                await FinishRenameAsync();
            }
        }

        /// <summary>
        /// Perform the actual drag operation using the view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandlePerformDrag(object sender, EventArgs e)
        {
            // The mouse capture is released before starting the drag so the drag operation can
            // track the pointer.
            ReleaseMouseCapture();
            DataDragHelper.StartDrag(AssociatedDataItem, this);
        }

        /// <summary>
        /// Start the renaming process. Should initialize the text box, make it visible and select all of the text.
        /// </summary>
        public void StartRename()
        {
            _trackRename = true;
            TextBox.Text = AssociatedDataItem.DisplayName;
            TextBox.Visibility = Visibility.Visible;
            TextBlock.Visibility = Visibility.Collapsed;
            TextBox.Focus();
            TextBox.SelectAll();
        }

        private async Task CancelRenameAsync()
        {
            if (UserRenameInProgress)
            {
                // Restoring the current name first makes the finish step see no change, so nothing
                // is renamed.
                TextBox.Text = AssociatedDataItem.DisplayName;
                await FinishRenameAsync();
            }
        }

        private async Task FinishRenameAsync()
        {
            // Lost-focus, lost-keyboard-focus and Enter can all call this for one edit; the
            // finishing flag makes the later calls no-ops until the awaited rename completes.
            if (UserRenameInProgress && !_renameFinishing)
            {
                _renameFinishing = true; // Prevent reentrancy because of async callback
                // Empty or unchanged text, or an item that can no longer be renamed, just closes
                // the editor without renaming.
                if (AssociatedDataItem.DisplayName != TextBox.Text && !string.IsNullOrEmpty(TextBox.Text) && AssociatedDataItem.CanRename)
                {
                    await AssociatedDataItem.OnRenameAsync(TextBox.Text);
                    FinishRenameInternal();
                }
                else
                {
                    FinishRenameInternal();
                }
            }
        }

        private void FinishRenameInternal()
        {
            _trackRename = false;
            TextBlock.Visibility = Visibility.Visible;
            TextBox.Visibility = Visibility.Collapsed;
            // The reentrancy flag is cleared last, after the editor is hidden.
            _renameFinishing = false;
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(FinishRenameAsync());
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                AsyncHelpers.IgnoreAwait(CancelRenameAsync());
            }
            else if (e.Key == Key.Enter)
            {
                AsyncHelpers.IgnoreAwait(FinishRenameAsync());
            }
        }
    }
}
