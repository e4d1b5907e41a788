using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Shell;
using DataObject = System.Windows.DataObject;
using DragDrop = System.Windows.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using IDataObject = System.Windows.IDataObject;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Displays a project explorer item in the project tree.
    /// </summary>
    public partial class ProjectItemControl
    {
        /// <summary>
        /// Loaded fires again each time the control is re-added, so this flag limits tooltip setup
        /// to the first load.
        /// </summary>
        private bool _didInit;
        /// <summary>
        /// Holds the background from before highlighting so it can be restored when the highlight
        /// is cleared.
        /// </summary>
        private Brush _originalBackground;
        private bool _highlighted;
        private ProjectInsertionAdorner _insertionAdorner;
        /// <summary>
        /// True only while the rename TextBox is showing. Enter closes the box and then focus is
        /// lost, so without this flag FinishRename would run a second time.
        /// </summary>
        private bool _trackRename;

        private ProjectExplorerItem AssociatedProjectExplorerItem
        {
            // Null when DataContext is not a ProjectExplorerItem. The handlers below assume it is
            // set.
            get { return DataContext as ProjectExplorerItem; }
        }

        private DragOrClickHelper DragOrClickHelper
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectItemControl()
        {
            InitializeComponent();
            AllowDrop = true;
            DragDrop.AddDragOverHandler(this, OnDragOver);
            DragDrop.AddDragLeaveHandler(this, OnDragLeave);
            DragDrop.AddDragEnterHandler(this, OnDragEnter);
            DragDrop.AddDropHandler(this, OnDrop);

            DragOrClickHelper = new DragOrClickHelper(this);
            // DragOrClickHelper raises PeformDrag once a press turns into a drag.
            DragOrClickHelper.PeformDrag += HandlePerformDrag;
            Loaded += ItemControlLoaded;
        }

        private void ItemControlLoaded(object sender, RoutedEventArgs e)
        {
            // Don't init more than once
            // This code may be called many times if the item is added, removed, re-added (i.e. during a 'Move')
            if (!_didInit)
            {
                _didInit = true;

                // Only source file references and the root get a tooltip. Its one-way FullPath
                // binding follows later path changes.
                if (AssociatedProjectExplorerItem.Envoy is SourceFileReference || AssociatedProjectExplorerItem is ProjectRootItem)
                {
                    ToolTip toolTip = new ToolTip();
                    ToolTipService.SetToolTip(this, toolTip);

                    System.Windows.Data.Binding binding = new System.Windows.Data.Binding("FullPath");
                    binding.Mode = BindingMode.OneWay;
                    binding.Source = DataContext;
                    toolTip.SetBinding(System.Windows.Controls.ToolTip.ContentProperty, binding);
                }
            }
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AssociatedProjectExplorerItem.EditDocument();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // If MouseDown, this element is not already selected, and the clicked element is part of this element, select it
            // so capture the mouse and wait for it to move or button up.
            // Need to use OnMouseDown instead of clicking, so we can reselect correctly (if you click on an already selected
            // item to deselect the other selected items, nothing happens because selection happens on mouse up and the click
            // event won't fire.
            if (!AssociatedProjectExplorerItem.IsSelected)
            {
                AssociatedProjectExplorerItem.IsSelected = true;
            }

            // A double click opens the item's document (WPF counts the clicks).
            if (e.ClickCount == 2)
            {
                OnDoubleClick(sender, e);
            }
        }

        private void HandlePerformDrag(object sender, EventArgs e)
        {
            StartDrag();
        }

        private void StartDrag()
        {
            ReleaseMouseCapture();

            IDataObject data;
            if (AssociatedProjectExplorerItem.CanDrag())
            {
                data = AssociatedProjectExplorerItem.CreateDragDropData();
                AssociatedProjectExplorerItem.OnDrag(data);
            }
            else
            {
                // If we cannot drag this item, allow dragging of an empty drag drop data object for reordering
                data = new DataObject("ProjectExplorerEmptyData", string.Empty);
                AssociatedProjectExplorerItem.AddMergeScriptData(data);
            }

            // Scroll, Move and Copy are all offered, but the drop handlers here only ever report
            // Move or None.
            DragDrop.DoDragDrop(this, data,(DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy));
        }

        private void OnDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            var dragDropData = ProjectExplorerItem.GetDragDropData(e.Data);
            int insertionIndex;
            bool targetHasChanged;
            // targetHasChanged is true when the pointer is in the upper half of the row. The drop
            // then goes into this item's parent at insertionIndex, as a reorder. When it is false,
            // the drop goes onto this item itself.
            ProjectExplorerItem targetItem = DecideDropTarget(dragDropData, e.GetPosition(this), out insertionIndex, out targetHasChanged);
           
            if (targetItem.CanDrop(e.Data))
            {
                if (targetHasChanged)
                {
                    // Dropping a project explorer item is equivalent to moving within the tree model
                    if (IsDropItemMoving(dragDropData, targetItem, insertionIndex))
                    {
                        RemoveInsertionAdorner();
                        CreateInsertionAdorner();
                    }
                }
                else
                {
                    // Highlight me unless I'm the drop item
                    if (!(ReferenceEquals(dragDropData, DataContext)))
                    {
                        HightlightItem(true);
                    }
                }
                // Any drop the target accepts reports Move. Marking the event handled stops it
                // from routing to enclosing rows.
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;
        }


        /// <summary>
        /// Works like OnDragEnter, but switches between the insertion line and the highlight as the
        /// pointer crosses the middle of the row. The highlight is cleared before the line is
        /// created, so the two never show together.
        /// </summary>
        private void OnDragOver(object sender, System.Windows.DragEventArgs e)
        {
            var dragDropData = ProjectExplorerItem.GetDragDropData(e.Data);
            int insertionIndex;
            bool targetHasChanged;
            ProjectExplorerItem targetItem = DecideDropTarget(dragDropData, e.GetPosition(this), out insertionIndex, out targetHasChanged);
           
            if (targetItem.CanDrop(e.Data))
            {
                if (targetHasChanged)
                {
                    // Dropping a project explorer item is equivalent to moving within the tree model
                    if (IsDropItemMoving(dragDropData, targetItem, insertionIndex))
                    {
                        // create the line that marks the insertion point
                        if (_insertionAdorner == null)
                        {
                            HightlightItem(false);
                            CreateInsertionAdorner();
                        }
                        // The line is created once per hover and only redrawn after that.
                        InvalidateInsertionAdorner();
                    }
                }
                else
                {
                    RemoveInsertionAdorner();

                    // Highlight me unless I'm the drop item
                    if (!(ReferenceEquals(dragDropData, DataContext)))
                    {
                        HightlightItem(true);
                    }
                }
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                RemoveInsertionAdorner();
                HightlightItem(false);
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Cleans up visual effects.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            // Clears both the line and the highlight so neither stays on a row the pointer has
            // left.
            RemoveInsertionAdorner();
            HightlightItem(false);
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        private void OnDrop(object sender, System.Windows.DragEventArgs e)
        {
            int insertionIndex;
            bool targetHasChanged;  // Not used here
            // The target is recomputed from the drop position. The index is stored in the drag
            // data before OnDrop runs; it is -1 when dropping onto the item itself.
            ProjectExplorerItem targetItem = DecideDropTarget(ProjectExplorerItem.GetDragDropData(e.Data), e.GetPosition(this), out insertionIndex, out targetHasChanged);
            ProjectExplorerItem.AddDropInsertionIndexData(e.Data, insertionIndex);
            targetItem.OnDrop(e.Data);
            RemoveInsertionAdorner();
            HightlightItem(false);

            e.Handled = true;
        }

        /// <summary>
        /// A drop item that is not a child of the target always counts as a move. Within the same
        /// parent, an item at index 2 inserted at index 2 is not a move, so no line is shown.
        /// </summary>
        internal static bool IsDropItemMoving(ProjectExplorerItem dropItem, ProjectExplorerItem targetItem, int insertionIndex)
        {
            // This is a move if the drop item is not a child of the target
            if (dropItem == null || !dropItem.IsChildOf(targetItem))
            {
                return true;
            }

            // If it's being "inserted" into the same position it was already in, it's not a move
            return (insertionIndex != targetItem.IndexOfItem(dropItem))                ;
        }

        /// <summary>
        /// The point must be relative to the container. Strictly less than half counts as upper:
        /// with a height of 20, Y 9.9 is upper and Y 10 is lower.
        /// </summary>
        private static bool IsInFirstHalf(FrameworkElement container, Point clickedPoint)
        {
            return clickedPoint.Y < (container.ActualHeight / 2);
        }

        /// <summary>
        /// The root has no parent, so it is always its own target. In the upper half, the index is
        /// this item's position in the parent, lowered by one when the dragged item sits above it.
        /// For example, dragging from index 1 over the item at index 3 gives index 2, because
        /// taking out the dragged item shifts the later ones up.
        /// </summary>
        internal ProjectExplorerItem DecideDropTarget(ProjectExplorerItem dropItem, Point positionRelativeToItem, out int insertionIndex, out bool targetHasChanged)
        {
            var thisProjectExplorerItem = AssociatedProjectExplorerItem;

            // We always drop an item onto its parent
            if (thisProjectExplorerItem.Parent != null)
            {
                // determine where to insert into the parent based on the half the mouse is over
                if (thisProjectExplorerItem.Parent != null && IsInFirstHalf(this, positionRelativeToItem))
                {
                    insertionIndex = thisProjectExplorerItem.Parent.IndexOfItem(thisProjectExplorerItem);
                    // make sure we can drag an item down one if it's currently higher in the parent.
                    if (dropItem != null)
                    {
                        var droppingIndex = thisProjectExplorerItem.Parent.IndexOfItem(dropItem);
                        if (droppingIndex != -1 && droppingIndex < insertionIndex)
                        {
                            insertionIndex = insertionIndex - 1;
                        }
                    }
                    targetHasChanged = true;
                    return thisProjectExplorerItem.Parent;
                }
            }
            insertionIndex = -1;
            targetHasChanged = false;
            return thisProjectExplorerItem;
        }

        #region Highlight/Unightlight

        internal void HightlightItem(bool highlight)
        {
            // Repeated calls with the same value do nothing. This keeps a second highlight call
            // from replacing the saved original background with the highlight brush.
            if (highlight != _highlighted)
            {
                if (highlight)
                {
                    _originalBackground = StackPanel.Background;
                    StackPanel.Background = new SolidColorBrush(SystemColors.ControlLightColor);
                    _highlighted = true;
                }
                else
                {
                    StackPanel.Background = _originalBackground;
                    _originalBackground = null;
                    _highlighted = false;
                }
            }
        }
        #endregion Highlight/Unightlight

        #region Insertion Adorner
        /// <summary>
        /// Create and insert the insertion adorner.
        /// </summary>
        public void CreateInsertionAdorner()
        {
            // Each call adds another line to the row's StackPanel.
            _insertionAdorner = new ProjectInsertionAdorner(this);
        }

        /// <summary>
        /// Remove the insertion adorner.
        /// </summary>
        public void RemoveInsertionAdorner()
        {
            // Does nothing when no line is showing, so the drag handlers call it unconditionally.
            if (_insertionAdorner != null)
            {
                _insertionAdorner.Detach();
                _insertionAdorner = null;
            }
        }

        /// <summary>
        /// Notify the system to invalidate the insertion adorner.
        /// </summary>
        public void InvalidateInsertionAdorner()
        {
            if (_insertionAdorner != null)
            {
                NationalInstruments.SourceModel.Designer.DesignerUIHelpers.InvalidateVisual(_insertionAdorner);
            }
        }
        #endregion Insertion Adorner

        /// <summary>
        /// Starts the rename process.
        /// </summary>
        public void StartRename()
        {
            // Only folders are renamed inline. Any other item receives OnRename with an empty
            // string and handles the rename itself.
            if (AssociatedProjectExplorerItem is ProjectFolderItem)
            {
                // The FinishRename function relies on Text being correct later, so set it explicitly now
                _trackRename = true;
                TextBox.Text = AssociatedProjectExplorerItem.DisplayName;

                TextBlock.Visibility = Visibility.Collapsed;
                TextBox.Visibility = Visibility.Visible;
                TextBox.Focus();
                // TextBlock shows the same DisplayName that was just put in TextBox, so this
                // selects the whole name.
                TextBox.SelectionLength = TextBlock.Text.Length;
            }
            else
            {
                AssociatedProjectExplorerItem.OnRename(string.Empty);
            }
        }

        /// <summary>
        /// Completes the rename process.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
           Justification = "TODO")]
        private void FinishRename()
        {
            // Unchanged text skips the rename. If a sibling already has the new name, the old name
            // is kept. The editor closes in every case.
            if (TextBox.Text != TextBlock.Text)
            {
                var selectedItem = DataContext as ProjectExplorerItem;
                QualifiedName newName = new QualifiedName(TextBox.Text);
                if (ValidateName(newName, selectedItem))
                {
                    selectedItem.OnRename(TextBox.Text);
                }
            }
            TextBox.Visibility = Visibility.Collapsed;
            TextBlock.Visibility = Visibility.Visible;
            _trackRename = false;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
           Justification = "TODO"), SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
           Justification = "TODO")]
        private bool ValidateName(QualifiedName newName, ProjectExplorerItem projectItem)
        {
            // Check for collisions
            foreach (ProjectExplorerItem child in projectItem.Parent.ProjectItemChildren)
            {
                if (child.QualifiedName == newName)
                {
                    return false;
                }
            }

            return true;
        }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
           Justification = "TODO")]
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_trackRename)
            {
                FinishRename();
            }
        }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "TODO")]
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits the rename. Any other key just keeps editing, and losing focus
            // also commits.
            if (_trackRename && (e != null) && e.Key == Key.Enter)
            {
                FinishRename();
            }
        }
    }
}
