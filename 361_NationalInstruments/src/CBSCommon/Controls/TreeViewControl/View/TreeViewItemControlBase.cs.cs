using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using DataObject = NationalInstruments.Core.DataObject;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = NationalInstruments.Core.DragDropEffects;
using DragDropKeyStates = NationalInstruments.Core.DragDropKeyStates;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.View
{
    /// <summary>
    /// Base class for the TreeViewItemBase's control which handles drag and drop
    /// for the treeview and shows the display name in the tree of the item
    /// </summary>
    public class TreeViewItemControlBase : Control
    {
        /// <summary>
        /// Timer to determine if a double click is too slow
        /// in the designer client. Used for the "slow" double click
        /// rename tracking. The timer is from the Core.
        /// </summary>
        private readonly PlatformDispatcherTimer _onSlowDoubleClickTimer;

        /// <summary>
        /// Tracks whether this control has set IsDropTarget on its tree item, so HighlightItem only
        /// touches the item when the state actually changes.
        /// </summary>
        private bool _highlighted;
        /// <summary>
        /// True from the first single-click release until the timer fires, a fast double click
        /// arrives, or the second click opens the rename.
        /// </summary>
        private bool _isSlowDoubleClicked;
        /// <summary>
        /// Guards FinishRename against re-entry; LostFocus and LostKeyboardFocus can both fire for
        /// the same focus change, and the rename must only be applied once.
        /// </summary>
        private bool _renameFinishing;
        /// <summary>
        /// ClickCount of the last mouse-down, read on mouse-up to tell a single click from the end
        /// of a fast double click.
        /// </summary>
        private int _clickCount;
        /// <summary>
        /// True while the rename TextBox is shown; blocks new slow double-click tracking and makes
        /// Finish/CancelRename no-ops when no rename is open.
        /// </summary>
        private bool _trackRename;
        /// <summary>
        /// True once Initialize has wired its handlers, so a reapplied template does not add them
        /// again.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewItemControlBase"/> class.
        /// TreeViewItemControlBase handles DragDrop functionality for tree view items
        /// </summary>
        public TreeViewItemControlBase()
        {
            DefaultStyleKey = typeof(TreeViewItemControlBase);

            MouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            MouseLeftButtonDown += OnPreviewMouseLeftButtonDown;

            // Two single clicks within 1500 ms, but far enough apart that WPF reports ClickCount 1
            // for the second, count as a slow double click. When the timer ticks the window
            // closes.
            _onSlowDoubleClickTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(1500), Dispatcher, PlatformDispatcherPriority.Normal, UntrackSlowDoubleClick);
        }

        /// <summary>
        /// Initializes the control to handle drag and drop item functionality
        /// </summary>
        private void Initialize()
        {
            // Drag and drop handlers are wired only when at least one IDragDropSupport service
            // exists. The DataContext must already be a TreeViewItemViewModel here, or this
            // dereferences null.
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            if (ItemViewModel.CanDragDrop)
            {
                DragDrop.AddDragOverHandler(this, OnDragOver);
                DragDrop.AddDragLeaveHandler(this, OnDragLeave);
                DragDrop.AddDragEnterHandler(this, OnDragEnter);
                DragDrop.AddDropHandler(this, OnDrop);
                DragDrop.SetAllowDrop(this, true);
                AllowDrop = true;

                // The DragOrClickHelper decides whether a press turns into a drag; only an item
                // that can take part in drag and drop gets one.
                DragOrClickHelper = new DragOrClickHelper(this);
                DragOrClickHelper.PerformDrag += HandlePerformDrag;
            }

            ((TreeViewItem)AssociatedTreeViewItem).Selected += OnTreeViewItemSelected;
        }

        #region Overrides

        /// <summary>
        /// Finds template parts in the ControlTemplate in Generic.xaml
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            TextBox = (TextBox)GetTemplateChild("_textBox");
            // Both focus events go to the same handler. FinishRename uses _renameFinishing and
            // _trackRename so the second call does nothing.
            TextBox.LostFocus += OnTextBoxLostFocus;
            TextBox.LostKeyboardFocus += OnTextBoxLostFocus;
            TextBox.KeyDown += OnTextBoxKeyDown;

            TextBlock = (TextBlock)GetTemplateChild("_textBlock");

            // Runs on every template application; Initialize wires its handlers only the first
            // time.
            Initialize();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The TreeViewItemViewModel
        /// </summary>
        internal TreeViewItemViewModel ItemViewModel => DataContext as TreeViewItemViewModel;

        /// <summary>
        /// The current treeview containg the treeview item
        /// </summary>
        internal TreeViewBase AssociatedTreeView => VisualTreeWalker.FindAncestorOfType<TreeViewBase>(this);

        /// <summary>
        /// The TreeViewItem for the associated control in the treeview
        /// </summary>
        internal TreeViewItemBase AssociatedTreeViewItem => VisualTreeWalker.FindAncestorOfType<TreeViewItemBase>(this);

        /// <summary>
        /// The TextBox object in the control template for Renaming the item
        /// </summary>
        public TextBox TextBox { get; private set; }

        /// <summary>
        /// The the TextBlock object in the control template for displaying the item
        /// </summary>
        public TextBlock TextBlock { get; private set; }

        /// <summary>
        /// Accessor to determine if a treeview item should call a drag
        /// or call a click.
        /// </summary>
        protected DragOrClickHelper DragOrClickHelper { get; set; }
        #endregion

        #region Drag Handlers

        /// <summary>
        /// The event handler for the DragOrClickHelper's drag event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The EventArgs</param>
        private void HandlePerformDrag(object sender, EventArgs e)
        {
            StartDrag();
        }

        /// <summary>
        /// Starts a drag
        /// </summary>
        private void StartDrag()
        {
            // Mouse capture is released before the modal drag loop starts, so that drag messages
            // reach the drop targets.
            ReleaseMouseCapture();

            IDataObject data;
            if (ItemViewModel.CanDragItem())
            {
                data = CreateDragDropData(ItemViewModel);
                ItemViewModel.OnDragItem(data);
            }
            else
            {
                // A drag is started even for items that cannot be dragged. Its placeholder format
                // never matches DragDropDataFormat, so no target accepts the drop.
                data = CreateEmptyDragDropData();
            }            

            DragDrop.PlatformDoDragDrop(
                this,
                data,
                DragDropEffects.All,
                null);
        }

        /// <summary>
        /// The event handler for drag over. This event is fired when a draggable is hovering
        /// over this object
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The drag event arguments object</param>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            var targetItemViewModel = ItemViewModel;

            // Determine if copy should be done
            var copy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);

            // Control is entered - determine if it is allowed to be dropped
            var dragItem = GetDragDropData(e.Data).FirstOrDefault(i => i.CanItemBeDropped(targetItemViewModel, copy));

            // Both sides must agree: the dragged item must accept this target, and the target must
            // accept the data.
            if (dragItem != null && targetItemViewModel.CanDropItem(e.Data, copy))
            {
                // An item hovering over itself is not highlighted but still reports Move.
                if (dragItem != ItemViewModel)
                {
                    HighlightItem(true);
                }

                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
            else
            {
                HighlightItem(false);

                // An item dragged over itself, or rejected by the target, keeps the Move cursor
                // without handling the event. Any other rejected drag keeps the effects it already
                // has.
                if (dragItem == ItemViewModel)
                {
                    // disallowed move to parent folder
                    e.Effects = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// The event handler for the drag leave event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The drag event arguments object</param>
        private void OnDragLeave(object sender, DragEventArgs e)
        {
            HighlightItem(false);
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// The event handler for the drag enter event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The drag event arguments object</param>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            var targetItemViewModel = ItemViewModel;

            // Determine if copy should be done
            var copy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);

            // Control is entered - determine if it is allowed to be dropped
            var dragItem = GetDragDropData(e.Data).FirstOrDefault(i => i.CanItemBeDropped(targetItemViewModel, copy));

            // Same test as OnDragOver. A rejected enter is left unhandled, and the next DragOver
            // sets the effects.
            if (dragItem != null && targetItemViewModel.CanDropItem(e.Data, copy))
            {
                if (dragItem != ItemViewModel)
                {
                    HighlightItem(true);
                }

                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The event handler for the drop event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The drag event arguments object</param>
        private void OnDrop(object sender, DragEventArgs e)
        {
            // Find out where the item is being dropped
            TreeViewItemViewModel targetItem = null;
            var copy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);

            // Any dragged item that passes both checks makes this control's view model the target.
            // OnDropItem is then called once, with the whole data object, not once per item.
            foreach (var item in GetDragDropData(e.Data))
            {
                var targetItemViewModel = ItemViewModel;

                if (item != null && item.CanItemBeDropped(targetItemViewModel, copy) && targetItemViewModel.CanDropItem(e.Data, copy))
                {
                    targetItem = targetItemViewModel;
                }
            }

            if (targetItem != null)
            {
                // Pass the drop data to the item being dropped on and set e.Handled to true
                targetItem.OnDropItem(e.Data, copy, ItemViewModel.DragDropDataFormat);
                e.Handled = true;
            }

            HighlightItem(false);
        }

        /// <summary>
        /// This method creates a DataObject with the proper data
        /// to facilitate the drag drop
        /// </summary>
        /// <param name="item">
        /// The associated TreeViewItemViewModel
        /// </param>
        private IDataObject CreateDragDropData(ITreeViewItem item)
        {
            var data = new DataObject(ItemViewModel.DragDropDataFormat, item);
            return data;
        }

        /// <summary>
        /// When a drag is going to occur we want to make sure to do
        /// a DataObject.
        /// </summary>
        private IDataObject CreateEmptyDragDropData()
        {
            // Must declare some data
            var data = new DataObject("ItemViewModelEmptyData", string.Empty);
            return data;
        }

        /// <summary>
        /// Converts the IDataObject to a list of TreeViewItemViewModels
        /// </summary>
        /// <param name="data">
        /// The DataObject created in StartDrag
        /// </param>
        /// <returns>
        /// A list of TreeViewItemViewModels being dragged
        /// </returns> 
        private IEnumerable<TreeViewItemViewModel> GetDragDropData(IDataObject data)
        {
            var list = new List<TreeViewItemViewModel>();

            // The data may hold either one view model or a List<IDataObject> of wrapped view
            // models, stored under the same format key.
            var dataList = data.GetData(ItemViewModel.DragDropDataFormat) as List<IDataObject>;

            if (dataList != null)
            {
                dataList.ForEach(
                    d => list.Add(d.GetData(ItemViewModel.DragDropDataFormat) as TreeViewItemViewModel));
            }
            else
            {
                var item = data.GetData(ItemViewModel.DragDropDataFormat) as TreeViewItemViewModel;

                if (item != null)
                {
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Highlights a TreeViewItemBase as a drop target. The Template for the
        /// TreeViewItemBase must have a VisualState for DropTarget states
        /// </summary>
        /// <param name="highlight"></param>
        private void HighlightItem(bool highlight)
        {
            // Early exit keeps repeated DragOver calls from setting IsDropTarget again on every
            // mouse move.
            if (highlight != _highlighted)
            {
                var item = AssociatedTreeViewItem;

                if (highlight)
                {
                    item.IsDropTarget = true;
                    _highlighted = true;
                }
                else
                {
                    item.IsDropTarget = false;
                    _highlighted = false;
                }
            }
        }
        #endregion

        #region "Slow" Double Click Handlers
        /// <summary>
        /// The event handler for the TextBlock.PreviewMouseLeftButtonDown event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The arguments</param>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Some logic to check if the user called a slow double click and not
            // a pure drag
            base.OnPreviewMouseLeftButtonDown(e);

            // Saved for the button-up handler, because the up event is handled separately from the
            // down event that carried the count.
            _clickCount = e.ClickCount;

            if (e.ClickCount == 1)
            {
                // A ClickCount of 1 while the window is open is the slow second click. The
                // tracking is cleared first, so the click that opens rename does not start a new
                // window.
                if (_isSlowDoubleClicked)
                {
                    // The user slow double clicked
                    UntrackSlowDoubleClick(null, null);
                    OnSlowDoubleClick();
                    e.Handled = true;
                }
            }
            else if (e.ClickCount > 1 && _onSlowDoubleClickTimer.IsEnabled)
            {
                // The user called a fast double click
                UntrackSlowDoubleClick(null, null);
            }
        }

        /// <summary>
        /// The event handler for the TextBlock.PreviewMouseLeftButtonUp event
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The MouseButtonEventArgs</param>
        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Some logic to check if the user called a slow double click and not
            // a pure drag
            base.OnPreviewMouseLeftButtonUp(e);

            // Only the release of a single click opens the window; a fast double click resets the
            // count instead.
            if (_clickCount == 1)
            {
                // If the timer is already running, a new click does not restart it, so the 1500 ms
                // window counts from the first click.
                if (!_onSlowDoubleClickTimer.IsEnabled)
                {
                    // Start tracking the second click - it will occur in
                    // 1500 milliseconds if it is desired to do a "slow"
                    // double click
                    TrackSlowDoubleClick();
                }
            }
            else
            {
                _clickCount = 0;
            }
        }

        /// <summary>
        /// Called when the user has performed a "slow" double click
        /// </summary>
        private void OnSlowDoubleClick()
        {
            // The user slow double clicked - start the rename process
            if (ItemViewModel.CanRename)
            {
                StartRename();
            }
        }

        /// <summary>
        /// Used to start off the _onSlowDoubleClickTimer, and to
        /// toggle the _isSlowDoubleClicked property. Also makes sure
        /// that _trackRename if false
        /// </summary>
        private void TrackSlowDoubleClick()
        {
            // Check to see if rename has started so we don't want to double click
            if (!_trackRename)
            {
                // The flag and the timer are set together; UntrackSlowDoubleClick always clears
                // both.
                _isSlowDoubleClicked = true;
                _onSlowDoubleClickTimer.Start();
            }
        }

        /// <summary>
        /// This method is an event handler for the _onSlowDoubleClickTimer Tick event.
        /// It will reset all tracking variables for the double click.
        /// </summary>
        /// <param name="sender">
        /// The object sending the event
        /// </param>
        /// <param name="e">
        /// The EventArgs for the event
        /// </param>
        private void UntrackSlowDoubleClick(object sender, EventArgs e)
        {
            _isSlowDoubleClicked = false;
            // Used as the timer's tick handler and also called directly with null arguments, so it
            // must not use its parameters.
            _onSlowDoubleClickTimer.Stop();
        }
        #endregion

        #region "Rename Handlers
        /// <summary>
        /// Start the process to rename the item and show the edit TextBox
        /// </summary>
        public void StartRename()
        {
            // Set before the focus change, so a LostFocus caused by the focus move sees an active
            // rename.
            _trackRename = true;

            TextBox.Text = ItemViewModel.DisplayName;
            TextBox.Visibility = Visibility.Visible;
            TextBlock.Visibility = Visibility.Collapsed;

            // Focus the TextBox for editing
            TextBox.Focus();

            // Select all of the text in the TextBox
            TextBox.SelectAll();
        }

        /// <summary>
        /// Event handler for the TextBox.LostFocus event, occurs when the user
        /// clicks outside the rename TextBox
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The RoutedEventArgs for the event</param>
        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            FinishRename();
        }

        /// <summary>
        /// Call this method to finish renaming the TreeViewItemViewModel
        /// </summary>
        private void FinishRename()
        {
            if (_trackRename && !_renameFinishing)
            {
                _renameFinishing = true;

                // An empty, unchanged or non-renamable name is dropped and the view is simply
                // restored. The controls are reset either way.
                if (ItemViewModel.DisplayName != TextBox.Text && !string.IsNullOrEmpty(TextBox.Text) &&
                    ItemViewModel.CanRename)
                {
                    ItemViewModel.OnRenameItem(TextBox.Text);
                    FinishRenameInternal();
                }
                else
                {
                    FinishRenameInternal();
                }
            }
        }

        /// <summary>
        /// Call this method to cancel renaming the TreeViewItemViewModel
        /// </summary>
        private void CancelRename()
        {
            if (_trackRename)
            {
                // The old name is restored first, so the FinishRename that follows finds no change
                // and does not call OnRenameItem.
                TextBox.Text = ItemViewModel.DisplayName;

                FinishRename();
            }
        }

        private void FinishRenameInternal()
        {
            _trackRename = false;

            TextBlock.Visibility = Visibility.Visible;
            TextBox.Visibility = Visibility.Collapsed;

            // Cleared last, so a focus loss caused by collapsing the TextBox during reset cannot
            // start the finish a second time.
            _renameFinishing = false;
        }

        /// <summary>
        /// Event handler for the TextBox.KeyDown event. If the Key is Escape then cancel
        /// the rename. If the Key is Return then finish the rename.
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The KeyEventArgs pressed</param>
        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelRename();
            }
            else if (e.Key == Key.Return)
            {
                FinishRename();
            }
        }
        #endregion

        private void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
        {
            // The event is marked handled so that the Selected event, which bubbles, does not also
            // reach ancestor items' controls and raise OnItemSelected for them.
            ItemViewModel.OnItemSelected(sender as TreeViewItemBase);

            e.Handled = true;
        }
    }
}
