/*
 * Shows compiler symbols in a data grid taken from the control's template and deletes the selected
 * symbol when the grid's delete-row command runs. The DataContext is a symbol table view model.
 * Only an editable one supplies the delete operation. IsReadOnly is read just once, in
 * OnApplyTemplate, to show or collapse the delete column, so it must be set before the template is
 * applied.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using DataGrid = NationalInstruments.Controls.Shell.DataGrid;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A control that shows the compiler symbols of a symbol table.
    /// </summary>
    public class SymbolTableControl : Control
    {
        /// <summary>
        /// Stays null until OnApplyTemplate runs. HandleDelete reads the selected row from it.
        /// </summary>
        private DataGrid _dataGrid;

        static SymbolTableControl()
        {
            // Makes WPF look up the default style keyed by this type, which supplies the template
            // with PART_DataGrid and PART_DeleteColumn.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SymbolTableControl), new FrameworkPropertyMetadata(typeof(SymbolTableControl)));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The DeleteRow command routes up to this control. HandleCanDelete decides whether it
            // is enabled, and HandleDelete carries it out.
            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));
            // The template must contain a DataGrid named PART_DataGrid, or the next line fails.
            _dataGrid = (DataGrid)GetTemplateChild("PART_DataGrid");
            _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
            ((DataGridDeleteColumn)GetTemplateChild("PART_DeleteColumn")).Visibility = IsReadOnly ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Gets or sets whether the symbols can be edited.
        /// </summary>
        internal bool IsReadOnly { get; set; }

        /// <summary>
        /// Read-only cells keep the focus. An editable cell passes it to the next element with a
        /// Next traversal request.
        /// </summary>
        private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            var cell = args.NewFocus as DataGridCell;
            if (cell != null && !cell.IsReadOnly)
            {
                cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Gets the view model of the symbol table.
        /// </summary>
        public ICompilerSymbolTableViewModel ViewModel => DataContext as ICompilerSymbolTableViewModel;

        /// <summary>
        /// Gets the view model of the symbol table when it can be edited.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel EditableViewModel => DataContext as UserDefinedCompilerSymbolTableViewModel;

        /// <summary>
        /// CanExecute keeps its default of false when the DataContext is not editable, so delete is
        /// disabled for read-only tables. Otherwise it is enabled whenever at least one symbol
        /// exists, even if no row is selected.
        /// </summary>
        private void HandleCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            if (EditableViewModel != null)
            {
                e.CanExecute = EditableViewModel.CompilerSymbolTable.CompilerSymbols.Any();
            }
        }

        private void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // With no selection, or a row that is not an IViewModel, nothing is deleted.
            var selectedViewModel = _dataGrid.SelectedItem as IViewModel;
            if (selectedViewModel != null)
            {
                // Each row's Model must be a CompilerSymbol. The null-conditional skips deletion
                // for a read-only view model.
                EditableViewModel?.DeleteSymbol((CompilerSymbol)selectedViewModel.Model);
            }
        }
    }
}
