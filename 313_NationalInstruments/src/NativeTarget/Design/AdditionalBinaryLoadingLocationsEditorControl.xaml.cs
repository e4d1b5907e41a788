/*
 * Code-behind for an editor that shows a list of directory paths in a data grid. It passes add,
 * delete, browse and drag-reorder actions to the view model held in `DataContext`, then refreshes
 * the grid or starts editing as needed. The grid, its header column and the drag behavior all come
 * from `OnApplyTemplate`, which must run before any handler that touches `_editorGrid`.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Interaction logic for AdditionalBinaryLoadingLocationsEditorControl.xaml
    /// </summary>
    internal partial class AdditionalBinaryLoadingLocationsEditorControl
    {
        private DataGridDragBehavior? _dragHelper;
        private DataGridColumn _headerColumn;
        private NationalInstruments.Controls.Shell.DataGrid? _editorGrid;

        /// <summary>
        /// Resolved only on the first `Value` access, so the host is looked up from the control
        /// when an edit starts, not in the constructor.
        /// </summary>
        private readonly Lazy<IScheduledActivityManager> _scheduledActivityManager;

        public AdditionalBinaryLoadingLocationsEditorControl()
        {
            InitializeComponent();

            _scheduledActivityManager = new Lazy<IScheduledActivityManager>(
                () => DesignerExtensions.GetHost(this).GetSharedExportedValue<IScheduledActivityManager>());
        }

        public AdditionalBinaryLoadingLocationsEditorViewModel ViewModel =>
            (AdditionalBinaryLoadingLocationsEditorViewModel)DataContext;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are fetched once only. A later template application reuses the first
            // grid, so `StateChanged` is never subscribed twice.
            if (_editorGrid is null)
            {
                _editorGrid = (NationalInstruments.Controls.Shell.DataGrid)GetTemplateChild("PART_EditorGrid");
                _headerColumn = (DataGridColumn)GetTemplateChild("PART_HeaderColumn");
                _dragHelper = new DataGridDragBehavior(_editorGrid);
                _dragHelper.StateChanged += DragBehaviorOnStateChanged;
            }
        }

        private void BeginEditHeader(AdditionalBinaryLoadingLocationsItem item)
        {
            // Makes the header cell of the item current, then starts editing on a later
            // high-priority UI activity rather than inside this handler.
            _editorGrid.CurrentCell = new DataGridCellInfo(item, _headerColumn);
            _scheduledActivityManager.Value.RunUIActivityAsync(
                AsyncTaskPriority.High,
                "Start edit in new cell.",
                () => _editorGrid?.BeginEdit()).IgnoreAwait();
        }

        private void HandleAdd(object sender, RoutedEventArgs e)
        {
            var item = ViewModel.AddDirectory();

            // `AddDirectory` is declared nullable, so editing starts only when an item came back.
            if (item != null)
            {
                BeginEditHeader(item);
            }
        }

        private void HandleDelete(object sender, RoutedEventArgs e)
        {
#pragma warning disable SA1118
            // The view model ignores a current item that is null or not a path item. Refreshing
            // afterwards rebuilds the grid's view of the shortened list.
            ViewModel.DeleteDirectory(_editorGrid.CurrentItem);
#pragma warning restore SA1118
            _editorGrid.Items.Refresh();
        }

        private void HandleBrowse(object sender, RoutedEventArgs e)
        {
            ViewModel.BrowseAndSetPathAsync(_editorGrid.CurrentItem, this.GetEditSite()).IgnoreAwait();
        }

        private void PrepareCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Focuses the editing text box and selects all of its text, so typing replaces the
            // whole path.
            var field = e.EditingElement.FindVisualChild<ThinTextBox>();
            field?.Focus();

            if (field is null)
            {
                return;
            }

            field.SelectAll();
        }

        internal void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            // A drag from row 2 to row 0 gives `StartDrag(2)` and then `DragDropped(0)`.
            // `DragStarted` commits any open edit before the index is recorded, and a drop counts
            // only over a row with an index of 0 or more. Other states are ignored.
            switch (args.State)
            {
                default:
                    return;
                case DataGridDragState.Dragging:
                    _editorGrid.Items.Refresh();
                    break;
                case DataGridDragState.DragStarted:
                    _editorGrid.CommitEdit();
                    ViewModel?.StartDrag(args.DraggingRow.GetIndex());
                    break;
                case DataGridDragState.DragEnded:
                    if (args.OverRow != null)
                    {
                        var overRow = args.OverRow.GetIndex();
                        if (overRow >= 0)
                        {
                            ViewModel?.DragDropped(overRow);
                        }
                    }

                    break;
            }
        }

        private void OnLoadingRow(object sender, DataGridRowEventArgs e)
        {
            var rowViewModel = ((AdditionalBinaryLoadingLocationsItem)(e.Row.Item));
            // Each row item gets its current position in the grid every time that row loads.
            rowViewModel.Index = e.Row.GetIndex();
        }
    }
}
