/*
 * Shows the root slide thumbnails in a list the user can reorder by dragging, and navigates to a
 * slide when its thumbnail button is clicked. Reordering runs through the drag handlers.
 * ItemDragStarting refuses multi-item drags. Drop records the dragged item's original index in
 * _oldIndex. ItemDragCompleted compares that index with the item's new position in the bound
 * collection, applies the move through GuidedHelpViewModel and clears _oldIndex. The code relies
 * on Drop running before ItemDragCompleted within the same drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using System.Collections.ObjectModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Interaction logic for ActivityEditorTeacherSlideFilmstrip.xaml
    /// </summary>
    public partial class ActivityEditorTeacherSlideFilmstrip : UserControl
    {
        public ActivityEditorTeacherSlideFilmstrip()
        {
            InitializeComponent();

            _myListBoxDragDropTarget.ItemDragStarting += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDragStarting);
            _myListBoxDragDropTarget.Drop += new Microsoft.Windows.DragEventHandler(_myListBoxDragDropTarget_Drop);
            _myListBoxDragDropTarget.ItemDragCompleted += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDragCompleted);
            _myListBoxDragDropTarget.ItemDroppedOnTarget += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDroppedOnTarget);
        }
        
        private void _myListBoxDragDropTarget_ItemDragStarting(object sender, ItemDragEventArgs e)
        {
            // Cancel if multi-selection.
            SelectionCollection selectionCollection = e.Data as SelectionCollection;
            // A single-item drag goes ahead, and so does drag data that is not a
            // SelectionCollection.
            if (selectionCollection != null && selectionCollection.Count > 1)
            {
                e.Cancel = true;
                e.Handled = true;
            }
        }

        void _myListBoxDragDropTarget_ItemDroppedOnTarget(object sender, ItemDragEventArgs e)
        {
            e.Cancel = true;
            e.Handled = true;
        }

        void _myListBoxDragDropTarget_ItemDragCompleted(object sender, ItemDragEventArgs e)
        {
            if(!e.Cancel)
            {
                // Handling on the DragCompleted allows us to look at if the drop
                // operation requested a rearrange of the item. 
                // The default DragDropTarget does the rearranging - this saves time where possible.
                if ((e.AllowedEffects & System.Windows.DragDropEffects.Move) == System.Windows.DragDropEffects.Move)
                {
                    // The bound collection must be an ObservableCollection<SlideThumbnailData>, or
                    // the cast throws; a drag source that is not a ListBox gives a
                    // NullReferenceException.
                    ObservableCollection<SlideThumbnailData> ItemsSource = (ObservableCollection<SlideThumbnailData>)(e.DragSource as ListBox).ItemsSource;
                    var selections = e.Data as SelectionCollection;
                    // With no original index recorded by Drop, nothing is moved.
                    if (_oldIndex != null && selections != null && selections.Count == 1)
                    {
                        SlideThumbnailData draggingItem = selections[0].Item as SlideThumbnailData;
                        // IndexOf gives the item's position after the drop target has rearranged
                        // the collection, or -1 if the item is no longer in it.
                        int newIndex = ItemsSource.IndexOf(draggingItem);
                        int origIndex = (int)_oldIndex;
                        if (newIndex >= 0 && origIndex >= 0 && newIndex != origIndex)
                        {
                            GuidedHelpViewModel ghViewModel = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(this);
                            if (ghViewModel != null)
                            {
                                // The collection is put back in its pre-drag order and the view
                                // model performs the move. For example, dragging from 1 to 3 gives
                                // newIndex 3 and origIndex 1, so the item is removed at 3,
                                // reinserted at 1, and MoveRootSlide(1, 3) is called.
                                ItemsSource.RemoveAt(newIndex);
                                ItemsSource.Insert(origIndex, draggingItem);
                                ghViewModel.MoveRootSlide(origIndex, newIndex);
                            }
                        }
                    }       
                }                
            }

            // This is cleared on every completion, cancelled or not, so one drag's index never
            // carries into the next.
            _oldIndex = null;
        }

        /// <summary>
        /// Original index of the dragged item, set by the Drop handler and read in
        /// ItemDragCompleted; null when no drop has been recorded.
        /// </summary>
        private int? _oldIndex = null;
        void _myListBoxDragDropTarget_Drop(object sender, Microsoft.Windows.DragEventArgs args)
        {
            if ((args.AllowedEffects & System.Windows.DragDropEffects.Move) == System.Windows.DragDropEffects.Move)
            {
                // Only the first data format is read, and its payload must be the drag's
                // ItemDragEventArgs, or the drop is ignored.
                string[] dataFormats = args.Data.GetFormats();
                object dragData = args.Data.GetData(dataFormats[0]);
                ItemDragEventArgs dragEvtArgs = dragData as ItemDragEventArgs;
                if (dragEvtArgs == null)
                {
                    return;
                }
                SelectionCollection userData = dragEvtArgs.Data as SelectionCollection;
                if (dragEvtArgs.Cancel == false && userData != null && userData.Count > 0)
                {
                    Selection selItem = userData[0];
                    int? sourceIdx = selItem.Index;
                    if (sourceIdx != null)
                    {
                        // This index is later treated as the item's position before the move.
                        _oldIndex = (int)selItem.Index;
                    }
                }
            }
        }

        private void SlideThumbnail_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is its SlideThumbnailData, and both its parent
            // student slide and its slide are passed to GoToSlide.
            GuidedHelpViewModel ghViewModel = (GuidedHelpViewModel)DataContext;
            SlideThumbnailData thumbnailData = (SlideThumbnailData)((Button)sender).DataContext;
            ghViewModel.GoToSlide(thumbnailData.ParentStudentSlide, thumbnailData.Slide);
        }
    }
}
