using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Shell;
using Microsoft.Windows;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// This is the control that shows the student version of the filmstrip.
    /// </summary>
    public partial class ActivityEditorStudentSlideFilmstrip : UserControl
    {
        /// <summary>
        /// Holds the dragged item's original index, taken in Drop, until ItemDragCompleted uses it;
        /// it is reset after every drag.
        /// </summary>
        private int? _oldIndex = null;

        /// <summary>
        /// constructs a studentversion editor slider filmstrip
        /// </summary>
        public ActivityEditorStudentSlideFilmstrip()
        {
            InitializeComponent();
            _myListBoxDragDropTarget.ItemDragStarting += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDragStarting);
            _myListBoxDragDropTarget.Drop += new Microsoft.Windows.DragEventHandler(_myListBoxDragDropTarget_Drop);
            _myListBoxDragDropTarget.ItemDragCompleted += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDragCompleted);
            _myListBoxDragDropTarget.ItemDroppedOnTarget += new EventHandler<ItemDragEventArgs>(_myListBoxDragDropTarget_ItemDroppedOnTarget);
        }

        private void _myListBoxDragDropTarget_ItemDragStarting(object sender, ItemDragEventArgs e)
        {
            // if there's more than one item being dragged, then cancel this drag
            SelectionCollection dataCollected = e.Data as SelectionCollection;
            if (dataCollected != null && dataCollected.Count > 1)
            {
                // Reordering is handled one slide at a time, so a drag with several selected items
                // is refused up front.
                e.Cancel = true;
                e.Handled = true;
            }
        }
        private void _myListBoxDragDropTarget_ItemDroppedOnTarget(object sender, ItemDragEventArgs e)
        {
            // this doesn't work with the way we do drag and drop, just cancel any item dropped event
            e.Cancel = true;
            // Reordering is done in ItemDragCompleted instead, so the toolkit's own drop handling
            // is stopped here.
            e.Handled = true;
        }

        private void _myListBoxDragDropTarget_ItemDragCompleted(object sender, ItemDragEventArgs e)
        {
            // Only process sucessfully completed drag/drops that were previously 
            // initialized by us in the Drop event
            if (e.Cancel == false && (e.AllowedEffects & DragDropEffects.Move) == DragDropEffects.Move)
            {
                // get the target list and dragged data passed around in the event
                ObservableCollection<SlideThumbnailData> target = (ObservableCollection<SlideThumbnailData>)(e.DragSource as ListBox).ItemsSource;
                SelectionCollection dataCollected = e.Data as SelectionCollection;
                if (_oldIndex != null && dataCollected != null && dataCollected.Count == 1)
                {
                    SlideThumbnailData slideCollected = dataCollected[0].Item as SlideThumbnailData;
                    int newIndex = target.IndexOf(slideCollected);
                    int oldIndex = (int)_oldIndex;
                    // if the indices are valid and different, then call move on our view model (do the move)
                    if (newIndex >= 0 && oldIndex >= 0 && newIndex != oldIndex)
                    {
                        GuidedHelpViewModel model = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(this);
                        if (model != null)
                        {
                            // The toolkit has already moved the item in the list. Putting it back
                            // at its old index first leaves MoveRootSlide to carry out the actual
                            // move; the thumbnail list is presumably refreshed from the model.
                            target.RemoveAt(newIndex);
                            target.Insert(oldIndex, slideCollected);
                            model.MoveRootSlide(oldIndex, newIndex);
                        }
                    }
                }
            }

            // Cleared on every path so that a stale index cannot be used by a later drag.
            _oldIndex = null;
        }

        private void _myListBoxDragDropTarget_Drop(object sender, Microsoft.Windows.DragEventArgs args)
        {
            // if drop target matches...
            if ((args.AllowedEffects & DragDropEffects.Move) == DragDropEffects.Move)
            {
                // get the data for the drop event
                object o = args.Data.GetData(args.Data.GetFormats()[0]);

                // and the ItemsDragEventArgs for the DragOff event
                ItemDragEventArgs eventArgs = o as ItemDragEventArgs;
                if (eventArgs == null)
                {
                    return;
                }
                // and grab the list of selections inside
                SelectionCollection dataCollected = eventArgs.Data as SelectionCollection;
                if (!eventArgs.Cancel && dataCollected != null && dataCollected.Count > 0)
                {
                    // safe to grab the first item in the selection 
                    Selection selection = dataCollected[0];
                    int? oldIndex = selection.Index;
                    if (oldIndex != null)
                    {
                        // Only the first selection is read, because drags with more than one item
                        // are cancelled when they start.
                        _oldIndex = new Nullable<int> (selection.Index.Value);
                    }
                }
            }
        }


        private void SlideThumbnail_Click(object sender, RoutedEventArgs e)
        {
            // Expects a GuidedHelpViewModel as DataContext, and each thumbnail button's
            // DataContext to be a SlideThumbnailData; anything else throws.
            GuidedHelpViewModel vm = (GuidedHelpViewModel)this.DataContext;
            SlideThumbnailData stb = (SlideThumbnailData)((Button)sender).DataContext;

            vm.GoToSlide(stb.ParentStudentSlide, stb.Slide);
        }
    }
}
