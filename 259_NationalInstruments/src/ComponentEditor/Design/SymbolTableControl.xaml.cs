/*
 * A templated WPF control that shows a compiler symbol table in a data grid and lets the user
 * delete rows when it is editable. Its DataContext supplies the data: any
 * ICompilerSymbolTableViewModel can be displayed. Deletion works only when that context is a
 * UserDefinedCompilerSymbolTableViewModel. The delete command is bound when the template is
 * applied. IsReadOnly must be set before that point, because the delete column's visibility is
 * decided only there.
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
    /// Templated control displaying a compiler symbol table.
    /// </summary>
    public class SymbolTableControl : global::System.Windows.Controls.Control
    {
        private DataGrid _dataGrid;

        static SymbolTableControl()
        {
            // Makes the control pick up its default style and template by its own type key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SymbolTableControl), new FrameworkPropertyMetadata(typeof(SymbolTableControl)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            CommandBindings.Add(new CommandBinding(DataGridDeleteColumn.DeleteRow, HandleDelete, HandleCanDelete));
            // The template must supply PART_DataGrid and PART_DeleteColumn; the direct casts and
            // member access fail otherwise.
            _dataGrid = (DataGrid)GetTemplateChild("PART_DataGrid");
            _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;

            // Hide the delete column if not editable.
            var deleteColumn = (DataGridDeleteColumn)GetTemplateChild("PART_DeleteColumn");
            deleteColumn.Visibility = IsReadOnly ? Visibility.Collapsed : Visibility.Visible;
        }

        internal bool IsReadOnly { get; set; }

        /// <summary>
        /// When an editable cell receives keyboard focus, focus is moved on to the next element in
        /// traversal order.
        /// </summary>
        private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            if (args.NewFocus is DataGridCell cell && !cell.IsReadOnly)
            {
                cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        public ICompilerSymbolTableViewModel ViewModel => DataContext as ICompilerSymbolTableViewModel;

        public UserDefinedCompilerSymbolTableViewModel EditableViewModel => DataContext as UserDefinedCompilerSymbolTableViewModel;

        /// <summary>
        /// CanExecute is set only for an editable view model and only when it holds at least one
        /// symbol. Otherwise it keeps its default of false.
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
            // The selected row's view model must wrap a CompilerSymbol, since its Model is cast
            // directly.
            if (_dataGrid.SelectedItem is IViewModel viewModel)
            {
                EditableViewModel?.DeleteSymbol((CompilerSymbol)viewModel.Model);
            }
        }
    }
}
