/*
 * Edits a list of numeric text values held in the view model's DataValues collection. Class-level
 * cut, copy and paste bindings route clipboard commands to virtual handlers that join the selected
 * values with a shared delimiter, or parse clipboard text and insert the values at the selection.
 * Return outside a cell edit inserts a default value at the selected row. After each change, focus
 * moves to a row at background priority, and the dialog's OK button is disabled when a list that
 * isn't fixed-size becomes empty. Initialize must be called before any of this, since these paths
 * use ViewModel and OkButton.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public class NumericDataGrid : DataGrid
    {
        #region Constructors and Destructor

        /// <summary>
        /// Runs once for the type, so every instance handles these commands through the static
        /// forwarders below.
        /// </summary>
        static NumericDataGrid()
        {
            CommandManager.RegisterClassCommandBinding(typeof(NumericDataGrid), new CommandBinding(ApplicationCommands.Cut, OnCut));
            CommandManager.RegisterClassCommandBinding(typeof(NumericDataGrid), new CommandBinding(ApplicationCommands.Copy, OnCopy));
            CommandManager.RegisterClassCommandBinding(typeof(NumericDataGrid), new CommandBinding(ApplicationCommands.Paste, OnPaste));
        }

        #endregion

        #region Methods / Private

        protected INumericDataEditorViewModel ViewModel { get; private set; }

        public void Initialize(INumericDataEditorViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            // Finds the OK button of the dialog that contains this grid, and gives the first row
            // validation rule, if it is a NumericDataValueValidationRule, what it needs to toggle
            // that same button.
            OkButton = ConcreteConfigurableNodeDialogService.GetDialogOkButton(this);

            var validationRule = RowValidationRules.FirstOrDefault() as NumericDataValueValidationRule;
            if (validationRule != null)
            {
                validationRule.Visual = this;
                validationRule.ViewModel = viewModel;
            }
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            // Set during a cell edit so that Return commits the edit instead of inserting a row.
            _editActive = true;
            base.OnBeginningEdit(e);
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            _editActive = false;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Inserting at SelectedIndex pushes the selected row down, e.g. with row 2 selected
            // the new value becomes row 2 and the old one row 3; marking the key handled stops the
            // grid's default Return handling.
            if ((e.Key == Key.Return) && !_editActive && (SelectedIndex != InvalidIndex))
            {
                InsertNewValue(SelectedIndex);
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // Inserts and removals shift the indexes of the rows after them, so every row
            // container currently present is renumbered.
            this.FindVisualChildren<DataGridRow>().SafeForEach(gridRow => gridRow.Header = gridRow.GetIndex());
        }

        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            e.Row.Header = e.Row.GetIndex().ToString(CultureInfo.InvariantCulture);
        }

        protected virtual void OnPaste(ExecutedRoutedEventArgs args)
        {
            // Each clipboard item is checked through IsValidValue; a null result leaves the list
            // untouched.
            var data = ControlHelpers.ParseClipboardData(IsValidValue);
            if (data == null)
            {
                return;
            }

            // With no selection (-1) values paste at the top; the selection is deleted first, so
            // pasted values replace it. Example: row 3 selected, two values pasted: row 3 is
            // removed, the values land at 3 and 4, and focus goes to row 5, clamped to the list
            // length.
            var insertIndex = Math.Max(SelectedIndex, 0);
            DeleteCurrentSelection();
            data.ForEach((value, i) => ViewModel.DataValues.Insert(insertIndex + i, new NumericDataValue(value)));
            AsyncFocusValue(insertIndex + data.Length, false);
        }

        protected virtual void OnCut(ExecutedRoutedEventArgs args)
        {
            CutCopyHelper(true);
        }

        protected virtual void OnCopy(ExecutedRoutedEventArgs args)
        {
            CutCopyHelper(false);
        }

        private void CutCopyHelper(bool cutSelection)
        {
            var selectedItems = CurrentSelection().ToArray();
            if (!selectedItems.IsEmpty())
            {
                // Values are written as text, in the order of the selection, joined by
                // SharedConstants.DataDelimiter.
                var clipboardData = String.Join(SharedConstants.DataDelimiter, selectedItems.Select(data => data.Value));
                Clipboard.SetData(DataFormats.Text, clipboardData);

                if (cutSelection)
                {
                    // Read before deletion, which clears the selection, so focus lands on the row
                    // that moves into the deleted place.
                    var oldSelectedIndex = SelectedIndex;
                    DeleteCurrentSelection();
                    AsyncFocusValue(oldSelectedIndex, false);
                }
            }
        }

        protected void DeleteCurrentSelection()
        {
            // Snapshot taken first because each removal changes SelectedItems while it would be
            // enumerated.
            CurrentSelection().ToArray().SafeForEach(value => ViewModel.DataValues.Remove(value));
        }

        protected IEnumerable<NumericDataValue> CurrentSelection()
        {
            // Selected items that are not NumericDataValue are skipped.
            return !SelectedItems.IsEmpty() ? SelectedItems.OfType<NumericDataValue>() : Enumerable.Empty<NumericDataValue>();
        }

        protected void InsertNewValue(int rowIndex)
        {
            // Clears the selection so that only the new row, which holds the default of the view
            // model's data type, is focused and edited.
            UnselectAll();
            ViewModel.DataValues.Insert(rowIndex, new NumericDataValue(ViewModel.DataType));
            AsyncFocusValue(rowIndex, true);
        }

        protected void AsyncFocusValue(int rowIndex, bool beginEdit)
        {
            // Deferred to Background priority so the focus and edit happen after the grid has
            // processed the collection change.
            Dispatcher.BeginInvoke((DispatcherOperationCallback)((target) =>
            {
                ControlHelpers.FocusCell(this, EnsureValidRowIndex(rowIndex), 0);
                if (beginEdit)
                {
                    BeginEdit();
                }

                // Nothing here re-enables the button; the validation rule enables it again on the
                // next successful row validation.
                if (!ViewModel.FixedSize && (ViewModel.DataValues.Count == 0))
                {
                    OkButton.IsEnabled = false;
                    OkButton.ToolTip = LocalizedStrings.NumericDataValueValidationRule_TooFewValuesMessage;
                }

                return null;
            }), DispatcherPriority.Background, new object[1]);
        }

        protected virtual bool IsValidValue(string value)
        {
            // Parses with the current UI culture against the view model's data type.
            return NumericDataValueValidationRule.ValidateDataValue(ViewModel.DataType, value, CultureInfo.CurrentUICulture);
        }

        private int EnsureValidRowIndex(int rowIndex)
        {
            // Clamps to the value count, e.g. 3 values and row 5 give 3; an empty list gives 0.
            var maxRowIndex = Math.Max(InvalidIndex + 1, ViewModel.DataValues.Count);
            return Math.Min(rowIndex, maxRowIndex);
        }

        private static void OnPaste(object target, ExecutedRoutedEventArgs args)
        {
            ((NumericDataGrid)target).OnPaste(args);
        }

        private static void OnCut(object target, ExecutedRoutedEventArgs args)
        {
            ((NumericDataGrid)target).OnCut(args);
        }

        private static void OnCopy(object target, ExecutedRoutedEventArgs args)
        {
            ((NumericDataGrid)target).OnCopy(args);
        }

        #endregion

        #region Properties / Private

        /// <summary>
        /// OK button of the containing dialog, found in Initialize.
        /// </summary>
        private Button OkButton { get; set; }

        #endregion

        #region Fields / Constants

        /// <summary>
        /// Value of SelectedIndex when no row is selected.
        /// </summary>
        private const int InvalidIndex = -1;

        private bool _editActive;

        #endregion
    }
}
