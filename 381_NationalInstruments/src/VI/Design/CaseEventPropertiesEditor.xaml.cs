using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// Interaction logic for CaseEventPropertiesEditor.xaml
   /// </summary>
   [SuppressMessage(FxCopCategories.Microsoft_Maintainability, FxCopCheckIds.AvoidExcessiveClassCoupling, Justification = "Generated code.")]
   public partial class CaseEventPropertiesEditor : ISelectionChangedObserver
   {
      /// <summary>
      /// Creates a new instance of <see cref="CaseEventPropertiesEditor"/>.
      /// </summary>
      public CaseEventPropertiesEditor()
      {
         InitializeComponent();
         var dragBehavior = new DataGridDragBehavior(_dataGrid);
         dragBehavior.StateChanged += DragBehaviorOnStateChanged;
         // Focus that lands on an editable cell is passed on to the next element.
         _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
      }

      private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
      {
         var newFocus = args.NewFocus as DataGridCell;
         if (newFocus != null && !newFocus.IsReadOnly)
         {
            newFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
         }
      }
      
      private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs dataGridDragEventArgs)
      {
         // Idle marks the end of a drag: the interactive transaction is closed and the next drag
         // starts a fresh one.
         if (dataGridDragEventArgs.State == DataGridDragState.DragEnded && _transactionHelper != null)
         {
            // Cleared first so the next drag does not revert a transaction that belongs to the
            // drag just ended.
            LastTransaction = null;
            ViewModel.TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
            _transactionHelper = null;
         }
         else if (dataGridDragEventArgs.OverRow != null && dataGridDragEventArgs.DraggingRow != null && dataGridDragEventArgs.OverRow.GetIndex() >= 0)
         {
            var overItem = (EventPropertyItem)dataGridDragEventArgs.OverRow.Item;
            var draggingItem = (EventPropertyItem)dataGridDragEventArgs.DraggingRow.Item;
               
            //Item is not dragg over itself
            if (overItem == draggingItem)
            {
               return;
            }

            // A single interactive transaction spans the whole drag, so it becomes one undo step
            // rather than one per row passed.
            if (_transactionHelper == null)
            {
               _transactionHelper = new InteractiveTransactionHelper();
               ViewModel.TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
            }

            using (ViewModel.TransactionManager.BeginAtomicAction())
            {
               // Each move first reverts the previous step, so the item moves from its original
               // place straight to the current row; without this the moves would stack. The revert
               // and the new move share one atomic action.
               if (LastTransaction != null)
               {
                  LastTransaction.RevertCommittedNestedTransaction();
               }
            
               using (var nestedTransaction = ViewModel.TransactionManager.BeginTransaction("Reorder properties", TransactionPurpose.UserAction))
               {
                  draggingItem.MoveTo(dataGridDragEventArgs.OverRow.GetIndex());
                  LastTransaction = nestedTransaction.Commit();
               }
            }
         }
      }

      private ICompletedTransaction LastTransaction { get; set; }

      private InteractiveTransactionHelper _transactionHelper;

      /// <summary>
      /// Gets/sets the active <see cref="EventStructureViewModel"/>.
      /// </summary>
      public EventStructureViewModel ViewModel { get; set; }

      #region ISelectionChangedObserver Members

      /// <summary>
      /// Method called with selection is changing.
      /// </summary>
      /// <param name="selectedItems">New selected item.</param>
      /// <param name="host">Host used to access services.</param>
      /// <param name="site">Edit site.</param>
      public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
      {
         // First() throws when the selection holds no EventStructureViewModel, so this editor must
         // only be attached to such a selection.
         ViewModel = EventStructureViewModel.FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selectedItems).First();
         DataContext = ViewModel;

         // Set width of 'is default' column based on width of column header 'Is Default'
         _dataGrid.Columns[1].Width = ViewModel.CaseIsDefaultColumnWidth;

         // Set ItemsSource
         var commandEx = (Parent as ShellContentControl)?.Command as ICommandEx; 
         // The wrapper from CaseEventPropertiesVisualFactory supplies the command; without it the
         // grid keeps its earlier items.
         if (commandEx != null)
            _dataGrid.ItemsSource = ViewModel.GetEventPropertyItemsForCommand(commandEx);
      }

      /// <summary>
      /// This method will be called before the previous one to cleanup.
      /// </summary>
      public void Detach()
      {
         ViewModel = null;
         DataContext = null;
      }

      /// <summary>
      /// Custom arrange behavior.
      /// </summary>
      /// <param name="arrangeBounds">Bounds of editor.</param>
      /// <returns>Bounds of editor.</returns>
      protected override Size ArrangeOverride(Size arrangeBounds)
      {
         // This will stretch out the column area below the headers.
         _dataGrid.Width = arrangeBounds.Width;

         return base.ArrangeOverride(arrangeBounds);
      }

      #endregion
   }
}
