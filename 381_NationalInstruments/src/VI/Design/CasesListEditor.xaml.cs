/*
 * Lets the user edit a stacked structure's list of case diagrams in a data grid. Attach sets
 * ViewModel and the DataContext, and Detach clears both; the handlers read ViewModel, so Attach
 * must run before the grid is used. Dragging a row reorders diagrams inside one interactive
 * transaction, and each drag step reverts the previous step's nested reorder, so only the latest
 * drop position stays. Deleting is offered only while more than one diagram exists, and adding a
 * case selects it and then focuses a cell in its third column on a later UI pass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Interaction logic for CasesListEditor.xaml
	/// </summary>
	public partial class CasesListEditor : ISelectionChangedObserver
	{
        /// <summary>
        /// Non-null only between the first real reorder of a drag and the drag's end.
        /// </summary>
        private InteractiveTransactionHelper _transactionHelper;

        private IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Initializes a new instance of the CasesListEditor class.
        /// </summary>
        public CasesListEditor()
		{
			this.InitializeComponent();

			// The delete-row command runs HandleDelete, and HandleCanDelete decides whether it is
			// enabled.
			CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));

            var dragBehavior = new DataGridDragBehavior(_dataGrid);
            dragBehavior.StateChanged += DragBehaviorOnStateChanged;

		    _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
		}

        /// <summary>
        /// Gets the scheduled activity manager.
        /// </summary>
        private IScheduledActivityManager ScheduledActivityManager
        {
            get
            {
                // Cached after the first successful lookup; if there is no host, the result stays
                // null and the lookup is tried again on the next read.
                return _scheduledActivityManager ?? (_scheduledActivityManager = this.GetHost()?.GetSharedExportedValue<IScheduledActivityManager>());
            }
        }

	    private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            // if the new focus is a non-read-only cell when we were tabbed to it, move to the next cell in the tab order
            var cell = args.NewFocus as DataGridCell;
            if (cell != null && !cell.IsReadOnly)
            {
                cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
		/// Performs an interactive transaction to reorder cases.
		/// </summary>
		private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs dataGridDragEventArgs)
		{
			if (dataGridDragEventArgs.State == DataGridDragState.DragEnded && (_transactionHelper != null))
			{
				// Cleared first so the next drag does not revert a reorder that belongs to this
				// finished drag.
				LastTransaction = null;
				ViewModel.TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
				_transactionHelper = null;
			}
			else if (dataGridDragEventArgs.OverRow != null && dataGridDragEventArgs.DraggingRow != null)
			{
				var newSelectedIndex = dataGridDragEventArgs.OverRow.GetIndex();
				if (newSelectedIndex >= 0)
				{
					var overRowModel = ((ElementViewModel)dataGridDragEventArgs.OverRow.Item).Model;
					var dragRowModel = ((ElementViewModel)dataGridDragEventArgs.DraggingRow.Item).Model;

					// Hovering over the dragged row itself starts no transaction and reorders
					// nothing.
					if (overRowModel == dragRowModel)
					{
						return;
					}

					if (_transactionHelper == null)
					{
						_transactionHelper = new InteractiveTransactionHelper();
						ViewModel.TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
					}

				    // The atomic action groups the revert and the new reorder. For example,
				    // dragging row 0 over row 2 and then over row 3 undoes the move to 2 and moves
				    // the diagram from its original place to 3, rather than applying both moves.
				    using (ViewModel.TransactionManager.BeginAtomicAction())
				    {
				        if (LastTransaction != null)
				        {
				            LastTransaction.RevertCommittedNestedTransaction();
				        }

				        using (var transaction = ViewModel.TransactionManager.BeginTransaction("Reorder Diagrams", TransactionPurpose.None))
				        {
				            ViewModel.Model.ReorderDiagrams((StackedStructureDiagram) dragRowModel, newSelectedIndex);
				            // The committed result is kept so the next drag step can revert it.
				            LastTransaction = transaction.Commit();
				        }
				    }
				}
			}
		}

        /// <summary>
        /// Gets or sets the transaction that has been reverted.
        /// </summary>
        private ICompletedTransaction LastTransaction { get; set; }

        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
		{
			// With exactly one diagram, CanExecute is false, so the last case cannot be deleted;
			// with no ViewModel, CanExecute is left unchanged.
			if (ViewModel != null)
				e.CanExecute = ViewModel.NestedDiagrams.HasMoreThan(1);
		}

		private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
		{
			var dataGridItem = _dataGrid.SelectedItem as IViewModel;
			if (dataGridItem != null)
			{
				ViewModel.DeleteDiagram((StackedStructureDiagram)dataGridItem.Model);
			}
		}

        /// <summary>
        /// Gets or sets the stacked structure view model being edited.
        /// </summary>
        public StackedStructureViewModel ViewModel
        {
            get;
            set;
        }

        private void HandleAddCase(object sender, RoutedEventArgs e)
		{
			ViewModel.AddDiagram();
			// The new diagram is taken to be the last nested diagram.
			var newShift = ViewModel.NestedDiagrams.Last();

			// Scroll down to show the newly added case, and select it
			_dataGrid.ScrollIntoView(newShift);
			_dataGrid.SelectedItem = newShift;

            // Deferred so that the row container can exist after ScrollIntoView; the null check
            // covers a Detach that happens before the activity runs.
            this.ScheduledActivityManager.RunUIActivityAsync(AsyncTaskPriority.Medium, "Start edit in new cell.",
                () =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    _dataGrid.CurrentCell = new DataGridCellInfo(_dataGrid.SelectedItem, _dataGrid.Columns[2]);
                    var newLabel = _dataGrid.ItemContainerGenerator.ContainerFromItem(_dataGrid.SelectedItem) as DataGridRow;
                    var cell = NationalInstruments.Controls.Shell.DataGrid.GetCell(_dataGrid, newLabel, 2);
                    // GetCell may find no cell if the row is not generated, and then focus is left
                    // where it is.
                    if (cell != null)
                    {
                        cell.Focus();
                    }
                });
		}

	    public virtual void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
	    {
            // First throws if the selection holds no StackedStructureViewModel.
            ViewModel = selectedItems.OfType<StackedStructureViewModel>().First();
            this.DataContext = this.ViewModel;

			// The setter for CaseIsDefaultColumnWidth will resize the column appropriately.
			_dataGrid.Columns[1].Width = ViewModel.CaseIsDefaultColumnWidth;
		}

	    public void Detach()
	    {
            ViewModel = null;
	        this.DataContext = null;
	    }

        /// <summary>
        /// Size all items to the maximum width of the list box.
        /// </summary>
        /// <param name="arrangeBounds">Size available.</param>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The grid is stretched to the full arranged width before the base arrange runs.
            _dataGrid.Width = arrangeBounds.Width;
            return base.ArrangeOverride(arrangeBounds);
        }
    }
}
