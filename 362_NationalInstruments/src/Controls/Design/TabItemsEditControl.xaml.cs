/*
 * Edits the tab items of a selected tab control in a data grid. Attach builds an
 * LVTabControlDataModel from the selected view model's model and makes it the DataContext. The
 * add, delete, drag and row-loading handlers all act on that shared _viewModel, and Detach clears
 * both. A DataGridDragBehavior on EditorGrid reports drag start, hover and end, which are passed
 * to StartDrag, DragOver and EndDrag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for TabItemsEditControl.xaml.
    /// </summary>
    public partial class TabItemsEditControl : UserControl,
        ISelectionChangedObserver
    {
        private readonly DataGridDragBehavior _dragHelper;
        private IScheduledActivityManager _scheduledActivityManager;
        private LVTabControlDataModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabItemsEditControl"/> class.
        /// </summary>
        public TabItemsEditControl()
        {
            InitializeComponent();

            _dragHelper = new DataGridDragBehavior(EditorGrid);
            _dragHelper.StateChanged += DragBehaviorOnStateChanged;
        }

        /// <summary>
        /// Resolved from the composition host on first use and cached; while no host is found it
        /// stays null and is looked up again on the next access.
        /// </summary>
        private IScheduledActivityManager ScheduledActivityManager
        {
            get
            {
                if (_scheduledActivityManager == null)
                {
                    _scheduledActivityManager = this.GetHost()?.GetSharedExportedValue<IScheduledActivityManager>();
                }
                return _scheduledActivityManager;
            }
        }

        private void HandleAdd(object sender, RoutedEventArgs e)
        {
            _viewModel.AddTab();
            var tabitem = _viewModel?.TabItems.Last();
            if (tabitem != null)
            {
                BeginEditHeader(tabitem);
            }
        }

        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // Falls back to false when no model is attached, which disables the delete command.
            e.CanExecute = (_viewModel?.CanDeleteTab(EditorGrid.CurrentItem) ?? false);
        }

        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            _viewModel.DeleteTab(EditorGrid.CurrentItem);
        }

        private void BeginEditHeader(LVTabItemDataModel item)
        {
            // Making the new header cell current first means the deferred BeginEdit opens that
            // cell rather than whichever cell was current before.
            EditorGrid.CurrentCell = new System.Windows.Controls.DataGridCellInfo(item, HeaderColumn);
            ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriority.Normal, "Start edit in new cell.", () =>
            {
                // workaround for CDR 579101
                EditorGrid?.BeginEdit();
            });
        }

        private void PrepareCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Focusing and selecting the inner ThinTextBox lets typing replace the whole header
            // text at once; editing elements without one are skipped.
            var inneredit = NationalInstruments.Core.VisualTreeWalker.FindVisualChild<ThinTextBox>(e.EditingElement);
            inneredit?.Focus();
            inneredit?.SelectAll();
        }

        internal void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            if (args.State == DataGridDragState.DragEnded)
            {
                _viewModel.EndDrag();
                // Rebuilds the rows so they show the order EndDrag produced.
                EditorGrid.Items.Refresh();
            }
            else if (args.State == DataGridDragState.DragStarted)
            {
                // An open header edit is committed before its row starts moving.
                EditorGrid.CommitEdit();
                _viewModel.StartDrag((LVTabItemDataModel)args.DraggingRow.Item);
            }
            else if (args.OverRow != null)
            {
                var index = args.OverRow.GetIndex();
                // GetIndex gives -1 for a row not tied to an item, so such rows are ignored.
                if (index >= 0)
                {
                    _viewModel.DragOver(index);
                }
            }
        }

        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first LVTabControlViewModel is edited; with none, the previous model and
            // DataContext are left as they were.
            var viewmodel = selectedItems.FirstOrDefault(s => s is LVTabControlViewModel) ;
            if (viewmodel != null)
            {
                _viewModel = new LVTabControlDataModel((UIModel)viewmodel.Model);
                DataContext = _viewModel;
            }
        }

        /// <inheritdoc />
        public void Detach()
        {
            _viewModel = null;
            DataContext = null;
        }

        private void OnLoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Records the row's position as the RowIndex attached property each time a row is
            // loaded.
            DataGridRowProperties.SetRowIndex(e.Row, e.Row.GetIndex());
        }
    }
}
