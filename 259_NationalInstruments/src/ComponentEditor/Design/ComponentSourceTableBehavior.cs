/*
 * Configures the component source table's data grid. It binds the Delete key to a delete command
 * that is enabled only when every selected row can be deleted, and it turns on drag and drop from
 * the first column with a component-specific handler. Double-clicks in the tree or path columns
 * are handled here: an error icon shows the row's error messages, and supporting file or file
 * reference rows open in an editor. Tree-column cells get a rename popup that, for file
 * references, selects only the name part and keeps the extension when the value is committed.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using DataGridTemplateColumn = NationalInstruments.Controls.DataGridTemplateColumn;
using DataGridLength = NationalInstruments.Controls.DataGridLength;
using DataGridLengthUnitType = NationalInstruments.Controls.DataGridLengthUnitType;

namespace NationalInstruments.ComponentEditor.Design
{
    public class ComponentSourceTableBehavior : SctDataGridBehavior
    {
        /// <summary>
        /// Built the first time DragDropColumns is read and then reused, so later changes to
        /// TableViewModel.AllColumns do not affect it.
        /// </summary>
        private List<DragDropColumn> _dragDropColumns;

        /// <summary>
        /// Tell the data grid to respond to certain inputs.
        /// </summary>
        protected override void OnAttached()
        {
            // The base setup runs first so that DataGrid and its binding collections are ready
            // before the Delete key gesture and the command binding are added to them.
            base.OnAttached();
            DataGrid.GetInputBindings().Add(new InputBinding(ComponentContextMenuCommands.DeleteComponentContentCommand, new ShellKeyGesture(Key.Delete)));
            // CanDeleteItem gates the command, so both the Delete key and any menu item bound to
            // the same command are disabled whenever AreDeletableRowsSelected returns false.
            DataGrid.GetCommandBindings().Add(new CommandBinding(ComponentContextMenuCommands.DeleteComponentContentCommand, HandleDeleteItem, CanDeleteItem));
        }

        protected override bool EnableDragDrop
        {
            get { return true; }
        }

        /// <summary>
        /// A context menu command can execute if there are one or more selected rows
        /// </summary>
        private void CanDeleteItem(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.CanExecute = AreDeletableRowsSelected();
        }

        private bool AreDeletableRowsSelected()
        {
            //Blocking deletion of ComponentItems that describe the Component
            foreach (var index in TableViewModel.SelectedRowRanges.Indices())
            {
                // The "as" cast turns rows of other view model types into null, and the check
                // below then blocks deletion for them instead of throwing.
                var rowViewModelToBeDeleted = TableViewModel.GetRowViewModel(index) as ComponentSourceTableRowViewModel;
                // A row whose envoy is the component definition's own root namespace describes the
                // component itself, so one such row in the selection disables deletion for the
                // whole selection.
                if (rowViewModelToBeDeleted is null || (rowViewModelToBeDeleted.ComponentDefinition.RootNamespace == rowViewModelToBeDeleted.EnvoyForRow))
                {
                    return false;
                }

            }
            // Reached only when no selected row failed the check. With nothing selected the loop
            // does not run and Any() returns false, so an empty selection never enables Delete.
            return TableViewModel.SelectedRowRanges.Any();
        }

        /// <summary>
        /// Deletes the selected Component Items owned by the selected rows
        /// </summary>
        private void HandleDeleteItem(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // The selected rows are copied into a list first, so the delete works on a fixed set
            // even if the table's selection changes while items are removed.
            ComponentContextMenuCommands.DeleteSelectedItems(GetSelectedRowViewModels().ToList(), DataGrid.GetEditSite());
        }

        private IEnumerable<ComponentSourceTableRowViewModel> GetSelectedRowViewModels()
        {
            var selectedRowViewModels = new List<ComponentSourceTableRowViewModel>();
            foreach (var index in TableViewModel.SelectedRowRanges.Indices())
            {
                // The hard cast depends on the same row type that AreDeletableRowsSelected
                // requires before the command can run.
                var selectedComponentItemRowViewModel = (ComponentSourceTableRowViewModel)TableViewModel.GetRowViewModel(index);
                // Rows whose envoy is already deleted are left out, so the same item is not passed
                // to the delete twice.
                if (!selectedComponentItemRowViewModel.EnvoyForRow.IsDeleted)
                {
                    selectedRowViewModels.Add(selectedComponentItemRowViewModel);
                }
            }
            return selectedRowViewModels;
        }

        protected override IEnumerable<DragDropColumn> DragDropColumns
        {
            get
            {
                if(_dragDropColumns == null)
                {
                    // Only the first column in AllColumns is offered as a drag and drop column.
                    _dragDropColumns = new List<DragDropColumn>
                    {
                        new DragDropColumn(TableViewModel.AllColumns.First().Column)
                    };
                }
                return _dragDropColumns;
            }
        }

        protected override IDragDropHandler CreateDragDropHandler()
        {
            // The handler is given this behavior; ComponentDragDropHandler below casts the base
            // DragDropHandler back to this type.
            return new ComponentSourceTableDragDropHandler(this);
        }

        internal ComponentSourceTableDragDropHandler ComponentDragDropHandler => (ComponentSourceTableDragDropHandler) DragDropHandler;

        protected override void OnPreviewMouseDoubleClick(SctDataGridCell niCell, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(niCell, e);

            // Header cells are ruled out next, so only data cells in these two columns get the
            // special double-click handling.
            var isDoubleClickOnTreeorPathColumn = niCell.ColumnDescriptor.Equals(ComponentItemDataSource.ComponentPathColumnDescriptor) || niCell.ColumnDescriptor.Equals(ComponentItemDataSource.ComponentTreeColumnDescriptor);
            if (!niCell.IsColumnHeader && isDoubleClickOnTreeorPathColumn)
            {
                // The event is marked handled before the branches, so a double-click in these
                // columns is consumed even when neither branch below acts.
                e.Handled = true;
                var associateRowViewModel = TableViewModel.GetRowViewModel(niCell.LocalRowIndex) as ComponentSourceTableRowViewModel;
                if (DoubleClickedOnError(e))
                {
                    var sctComponentItemViewModel = (ComponentSourceTableViewModel)TableViewModel;
                    // The null-conditional covers the whole chain, so a row of another type passes
                    // null messages rather than throwing.
                    MessageWindowHelpers.ShowMessages(associateRowViewModel?.ComponentItemRowContent.ErrorMessages, sctComponentItemViewModel.ComponentDocumentEditControl);
                }
                else if (associateRowViewModel is SupportFileRowViewModel || associateRowViewModel is FileReferenceRowViewModel)
                {
                    // The edit is started without awaiting it. ActivateExistingMode.FirstEditor is
                    // passed for the case where the item is already open in an editor.
                    AsyncHelpers.IgnoreAwait(associateRowViewModel.ComponentItemRowContent.EnvoyForRow.TryEditAsync(new EditDocumentInfo() { ActivateExistingMode = ActivateExistingMode.FirstEditor }));
                }
            }
        }

        private bool DoubleClickedOnError(MouseButtonEventArgs e)
        {
            // The error icon is recognised by the name of the TextBlock the click started on, so
            // renaming that element in the cell template disables this branch.
            if (e.OriginalSource is TextBlock textBlock && textBlock.Name == "Exclamation")
            {
                return true;
            }

            return false;
        }

        internal void SimulateOnPreviewMouseDoubleClick(SMPoint point)
        {
            var cellPoint = GetCellAtPoint((Point)point);
            // A synthetic left-button event with timestamp 0 and no source. Because OriginalSource
            // is then not the error icon, the simulated double-click always takes the open-editor
            // path, never the error path.
            var routedEventArgs = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left)
            {
                RoutedEvent = System.Windows.Controls.Control.PreviewMouseDoubleClickEvent,
                Source = null
            };
            OnPreviewMouseDoubleClick(cellPoint, routedEventArgs);
        }

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);

            if(columnDescriptor.Equals(ComponentItemDataSource.ComponentTreeColumnDescriptor))
            {
                // Both star columns split the leftover width evenly; only the tree column also has
                // its maximum width lifted so it can grow without limit.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                column.MaxWidth = double.PositiveInfinity;
            }
            else if(columnDescriptor.Equals(ComponentItemDataSource.ComponentPathColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
            else if(columnDescriptor.Equals(ComponentItemDataSource.TopLevelColumnDescriptor))
            {
                // The two checkbox-style columns are sized to their headers and do not take part
                // in the star sharing.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.SizeToHeader);
            }
            else if (columnDescriptor.Equals(ComponentItemDataSource.AlwaysIncludeColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.SizeToHeader);
            }
        }

        internal ICell GetCellFromRowIndex(int rowIndex)
        {
            // The cell at the grid's origin is only an anchor: its group is searched for the cell
            // in the requested row within that same column.
            var cellPoint = GetCellAtPoint(new Point());
            return ((SctDataGridCell) cellPoint).FindCellInGroup(rowIndex, cellPoint.Column);
        }

        //Allows Us To Handle When A CellPopup For TreeColumns is created
        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Only tree-column cells get the custom rename popup; every other cell uses the base
            // popup.
            var treeColumn = cell?.Column as TreeColumn;
            if (treeColumn != null)
            {
                var componentTreeRowView = cell.TableGroupViewModel.TableViewModel.GetRowViewModel(cell.LocalRowIndex);
                return new ComponentTreeTextBoxPopup(table, cell, componentTreeRowView is FileReferenceRowViewModel);
            }

            return base.CreateCellPopup(table, cell);
        }

        /// <summary>
        /// Created once for each behavior instance when it is constructed and shared by every cell
        /// it serves.
        /// </summary>
        public override ITableCellTemplateProvider CellTemplateProvider { get; } =
            new ShellCellTemplateProvider { UseIconsInTreeView = true};

        private sealed class ComponentTreeTextBoxPopup : TreeTextBoxPopup
        {
            /// <summary>
            /// Fixed at construction. It decides whether the popup protects a file extension while
            /// selecting and committing.
            /// </summary>
            private readonly bool _isForFileReference;
            /// <summary>
            /// Set when the text box gains focus and read on commit, so the extension kept on
            /// commit is the one from the text at focus time.
            /// </summary>
            private string _fileNameExtension;

            public ComponentTreeTextBoxPopup(ITable table, ICell cell, bool isForFileReference) : base(table, cell, true)
            {
                _isForFileReference = isForFileReference;
            }

            protected override TextBox CreateTextBox()
            {
                var textBox = base.CreateTextBox();
                // Runs on every keyboard focus, so each time the box is re-entered the selection
                // is reset and the extension is captured again.
                textBox.GotKeyboardFocus += SelectAllUpToFileExtension;
                return textBox;
            }

            private void SelectAllUpToFileExtension(object sender, RoutedEventArgs routedEventArgs)
            {
                if (routedEventArgs.OriginalSource is TextBox textbox)
                {
                    // Selecting the full length is the default for non-file rows and for names
                    // without an extension.
                    var lengthToSelect = textbox.Text.Length;
                    if (_isForFileReference)
                    {
                        _fileNameExtension = StringUtilities.GetFileNameExtension(textbox.Text);
                        if (!string.IsNullOrEmpty(_fileNameExtension))
                        {
                            // For example, with text data.csv and an extension of .csv,
                            // LastIndexOf returns 4, so only data is selected. The last match is
                            // used because the extension's text could also appear earlier in the
                            // name.
                            lengthToSelect = textbox.Text.LastIndexOf(_fileNameExtension, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                    textbox.Select(0, lengthToSelect);
                }
            }

            protected override void CommitValue(string textValue)
            {
                // Only file-reference rows have the extension put back; other tree rows commit
                // exactly what was typed.
                if (_isForFileReference)
                {
                    textValue = EnsureTextEndsInFileExtension(textValue);
                }
                base.CommitValue(textValue);
            }

            private string EnsureTextEndsInFileExtension(string textValue)
            {
                // The comparison here is case-insensitive, like the selection above, so a typed
                // ".CSV" on a ".csv" file is kept as typed. If no extension was captured
                // on focus, the text is committed unchanged.
                if(!string.IsNullOrEmpty(_fileNameExtension) && !textValue.EndsWith(_fileNameExtension, StringComparison.OrdinalIgnoreCase))
                {
                    // For example, if the user types report and .csv was captured on focus,
                    // report.csv is committed.
                    textValue += _fileNameExtension;
                }
                return textValue;
            }
        }
    }
}
