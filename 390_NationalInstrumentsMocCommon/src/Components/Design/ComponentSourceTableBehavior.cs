/*
 * Adds component-specific behavior to the component source table viewer. When it is attached, it
 * binds the Delete key to the delete-content command, which is available only for a suitable row
 * selection. It also turns on drag and drop through a component drag-drop handler. Double-clicks
 * on the path and tree columns either show the row's error messages or open the file behind the
 * row. It sets column widths for each column descriptor, supplies a rename popup for tree cells
 * and logs each cell-edit request as a user action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal class ComponentSourceTableBehavior : SctDataViewerBehavior
    {
        /// <summary>
        /// Action name recorded in usage logging each time a cell popup is requested.
        /// </summary>
        internal const string EditCellActionIdentifier = "NI.ComponentEditor.ComponentSourceTable:EditCell";
        /// <summary>
        /// Built on the first access of DragDropColumns and reused after that.
        /// </summary>
        List<DragDropColumn> _dragDropColumns;

        protected override void OnAttached()
        {
            base.OnAttached();

            // The key binding and the command binding share one command, so pressing Delete runs
            // HandleDeleteItem only when CanDeleteItem allows it.
            CommandExtensions.GetInputBindings(DataViewer).Add(new InputBinding(ComponentContextMenuCommands.DeleteComponentContentCommand,
                new ShellKeyGesture(Key.Delete)));

            CommandExtensions.GetCommandBindings(DataViewer).Add(new CommandBinding(ComponentContextMenuCommands.DeleteComponentContentCommand,
                                                     HandleDeleteItem,
                                                     CanDeleteItem));
        }

        protected override bool EnableDragDrop
        {
            get { return true; }
        }

        private void CanDeleteItem(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.CanExecute = AreDeletableRowsSelected();
        }

        /// <summary>
        /// Returns false as soon as a selected row isn't a component row or stands for the
        /// component's root namespace, so the root can never be deleted. With an empty selection
        /// the loop is skipped, and the final Any() check also gives false.
        /// </summary>
        private bool AreDeletableRowsSelected()
        {
            var selectedRows = SctViewModel.SelectedRowRanges.Indices();
            foreach (int row in selectedRows)
            {
                var rowViewModel = SctViewModel.GetRowViewModel(row) as ComponentSourceTableRowViewModel;
                if (rowViewModel == null || rowViewModel.ComponentDefinition.RootNamespace == rowViewModel.EnvoyForRow)
                {
                    return false;
                }
            }
            return SctViewModel.SelectedRowRanges.Any();
        }

        private void HandleDeleteItem(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // The deletion is started asynchronously and not awaited, so the handler returns
            // before the deletion finishes.
            ComponentContextMenuCommands.DeleteSelectedItemsAsync(GetSelectedRowViewModels().ToList(), DataViewer.GetEditSite()).IgnoreAwait();
        }

        private IEnumerable<ComponentSourceTableRowViewModel> GetSelectedRowViewModels()
        {
            // Rows whose envoy is already deleted are left out of the result.
            var selectedRows = new List<ComponentSourceTableRowViewModel>();
            var indices = SctViewModel.SelectedRowRanges.Indices();
            foreach (int row in indices)
            {
                var rowViewModel = (ComponentSourceTableRowViewModel)SctViewModel.GetRowViewModel(row);
                if (!rowViewModel.EnvoyForRow.IsDeleted)
                {
                    selectedRows.Add(rowViewModel);
                }
            }
            return selectedRows;
        }

        /// <summary>
        /// Uses only the first column of the table; the list is created on the first call and the
        /// same instance is returned afterwards.
        /// </summary>
        protected override IEnumerable<DragDropColumn> DragDropColumns
        {
            get
            {
                // Tooltip will show TreeColumn header rather then the more useful PathColumn header if there is no drag/drop column
                _dragDropColumns ??= [new DragDropColumn(SctViewModel.AllColumns.First().Column)];
                return _dragDropColumns;
            }
        }

        protected override IDragDropHandler CreateDragDropHandler()
        {
            return new ComponentSourceTableDragDropHandler(this);
        }

        internal ComponentSourceTableDragDropHandler ComponentDragDropHandler
        {
            // Casts the base handler, which CreateDragDropHandler creates as a
            // ComponentSourceTableDragDropHandler.
            get { return (ComponentSourceTableDragDropHandler)DragDropHandler; }
        }

        protected override void OnPreviewMouseDoubleClick(SctDataViewerCell niCell, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(niCell, e);
            var compDs = ((ComponentSourceTableViewModel)SctViewModel).ComponentItemDataSource;
            // Only data cells in the path or tree column get the custom handling; header cells and
            // other columns keep just the base behavior.
            bool isDoubleClickedOnComponentPathColumn = niCell.ColumnDescriptor != null &&
                (niCell.ColumnDescriptor.Equals(compDs.ComponentPathColumnDescriptor) ||
                 niCell.ColumnDescriptor.Equals(compDs.ComponentTreeColumnDescriptor));

            if (!niCell.IsColumnHeader && isDoubleClickedOnComponentPathColumn)
            {
                // The event is marked handled before the branches below, so a double-click that
                // matches neither branch is still consumed.
                e.Handled = true;

                // componentRow is null when the row isn't a component row; the error branch reads
                // the messages through a null-conditional.
                var componentRow = SctViewModel.GetRowViewModel(niCell.LocalRowIndex) as ComponentSourceTableRowViewModel;
                if (DoubleClickedOnError(e))
                {
                    // Open up Error List Message Window on double-clicking of the Warning/Error Icon
                    var componentSourceTableViewModel = ((ComponentSourceTableViewModel)SctViewModel);
                    MessageWindowHelpers.ShowMessages(componentRow?.ComponentItemRowContent.ErrorMessages,
                        componentSourceTableViewModel.ComponentDocumentEditControl);
                }
                else if (componentRow is SupportFileRowViewModel || componentRow is FileReferenceRowViewModel)
                {
                    // open the support file/file reference doc on double-clicking the component row
                    componentRow.ComponentItemRowContent.EnvoyForRow.TryEditAsync(new EditDocumentInfo
                    {
                        ActivateExistingMode = ActivateExistingMode.MakeActiveAndEditable
                    }).IgnoreAwait();
                }
            }
        }

        private bool DoubleClickedOnError(MouseButtonEventArgs e)
        {
            // A click counts as an error click when the event's original source is a TextBlock
            // named Exclamation, which is the warning/error icon inside the cell.
            if (e.OriginalSource is TextBlock textBlockErrorIcon &&
                textBlockErrorIcon.Name == "Exclamation")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the double-click logic for a point without real input. It finds the cell under the
        /// point and passes it a synthetic left-button event with timestamp 0.
        /// </summary>
        internal void SimulateOnPreviewMouseDoubleClick(SMPoint point)
        {
            var cell = GetCellAtPoint(point);
            var args = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0,
                MouseButton.Left)
            {
                RoutedEvent = Control.PreviewMouseDoubleClickEvent,
                Source = null
            };
            OnPreviewMouseDoubleClick(cell, args);
        }

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);
            var compDs = ((ComponentSourceTableViewModel)SctViewModel).ComponentItemDataSource;
            if (columnDescriptor.Equals(compDs.ComponentTreeColumnDescriptor))
            {
                // Tree and path columns size to their cells, and the tree column's maximum width
                // is lifted so its width isn't capped.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.SizeToCells);
                column.MaxWidth = double.PositiveInfinity;
            }
            else if (columnDescriptor.Equals(compDs.ComponentPathColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.SizeToCells);
            }
            else if (columnDescriptor.Equals(compDs.TopLevelColumnDescriptor))
            {
                // The top-level and always-include columns get a width of one pixel; any other
                // descriptor keeps the base settings.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Pixel);
            }
            else if (columnDescriptor.Equals(compDs.AlwaysIncludeColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Pixel);
            }
        }

        internal ICell GetCellFromRowIndex(int rowIndex)
        {
            // Hit-tests the origin only to get some cell. That cell's column is then used to look
            // up the cell at rowIndex in the same group.
            SctDataViewerCell dummyHitCell = GetCellAtPoint(new Point());

            return dummyHitCell.FindCellInGroup(rowIndex, dummyHitCell.Column);
        }

        /// <summary>
        /// One shared template provider, set to show icons in the tree view.
        /// </summary>
        public override ISctCellTemplateProvider CellTemplateProvider { get; } =
            new ShellSctCellTemplateProvider { UseIconsInTreeView = true };

        public override ICellPopup CreateCellPopup(IScalableConfigurationTable sct, ICell cell)
        {
            // Every popup request is logged, including requests that fall through to the base
            // popup.
            LogUserActionMessage(cell, EditCellActionIdentifier);
            if (cell?.Column is TreeColumn)
            {
                var sctRowViewModel = cell.SctGroupViewModel.SctViewModel.GetRowViewModel(cell.LocalRowIndex);
                // The last argument tells the popup whether the row is a file reference.
                var nameBoxPane = new FileNameTextBoxPopup(sct, cell, sctRowViewModel is FileReferenceRowViewModel);

                return nameBoxPane;
            }

            return base.CreateCellPopup(sct, cell);
        }

        private void LogUserActionMessage(ICell cell, string action)
        {
            // Gathers the edit control, the referencing document's usage info and the active
            // selection from the component view model, so the logged action carries that context.
            // cell must be non-null, because it is dereferenced here without a check.
            var componentItemDataSource = (ComponentItemDataSource)cell.SctGroupViewModel.DataSource;
            var designerEditControl = componentItemDataSource.ComponentViewModel.EditControl.EditControl;
            var editSite = componentItemDataSource.ComponentViewModel.EditSite;
            var sourceFileUsageInfo = componentItemDataSource.ComponentDefinition.ReferencingEnvoy.GetDocumentUsageLogInfo();
            UsageDataLogging.UserActionUsageEvent.LogUserAction(UsageDataLogging.UserActionMetadataHelper.Create(
                action,
                null,
                CommandSourceType.Other,
                designerEditControl,
                sourceFileUsageInfo,
                editSite.ActiveSelection));
        }
    }
}
