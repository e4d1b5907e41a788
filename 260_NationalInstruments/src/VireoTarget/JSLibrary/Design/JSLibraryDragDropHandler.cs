/*
 * Handles drag and drop inside a JavaScript library table, where entry point rows hold child
 * parameter rows, so users can reorder entry points and move parameters. CreateDragData stores the
 * selected rows' content under a private format key, and GetRowsToDrop reads it back. CanDrop
 * rejects null data, several rows, return parameters, rows from another library and rows dropped
 * onto themselves, then works out where the drop marker goes. OnDrop finds the target row again
 * and moves the entry point or parameter inside a model transaction, then logs a usage event. A
 * null cell or a negative local row index stands for the header row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.VireoTarget.JSLibrary.Resources;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    public class JSLibraryDragDropHandler : ShellSctDragDropHandler
    {
        /// <summary>
        /// Key shared by CreateDragData and GetRowsToDrop; if the two sides used different strings,
        /// GetRowsToDrop would return null and CanDrop would reject every drop.
        /// </summary>
        internal static readonly string JavaScriptRowListDragDropFormatString = LocalizationHelpers.NotLocalized("JSLibraryRowListDragDropData");

        private JSLibraryTableViewModel TableViewModel
        {
            get
            {
                // The cast needs the owner's view model to be a JSLibraryTableViewModel; any other
                // type throws InvalidCastException.
                return (JSLibraryTableViewModel)Owner.SctViewModel;
            }
        }

        private JSLibraryDocumentEditor DocumentEditControl => TableViewModel.DocumentEditor;

        public JSLibraryDragDropHandler(SctDataViewerBehavior owner) : base(owner)
        {
        }

        /// <summary>
        /// Any selection may start a drag; limits such as one row at a time are enforced at drop
        /// time by CheckDropValidityAndSetTooltipIfInvalid.
        /// </summary>
        public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
        {
            return true;
        }

        public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            var targetRowViewModel = GetNearestRowViewModelFromCell(cell);
            // GetNearestRowViewModelFromCell returns null for a null cell or a negative local row
            // index, and that case is treated as the header row.
            var isDropTargetTableHeaderRow = targetRowViewModel == null;

            if (!CheckDropValidityAndSetTooltipIfInvalid(dragData, targetRowViewModel))
            {
                return DropResult.CanNotDrop;
            }

            // The validity check has already ruled out missing data and more than one dragged row,
            // so GetDropResult can call Single on the dragged rows.
            return GetDropResult(dragData, targetRowViewModel, cell, isDropTargetTableHeaderRow);
        }

        private DropResult GetDropResult(IDataObject dragData, ExternalLibraryTableRowViewModel targetRowViewModel, ICell cell, bool isDropTargetTableHeaderRow)
        {
            var rowToDrop = GetRowsToDrop(dragData).Single();
            // The header row accepts only entry points, with the marker shown below the header
            // cell; a parameter dropped there is refused.
            if (isDropTargetTableHeaderRow)
            {
                if (rowToDrop is ExternalLibraryEntryPointRowContent)
                {
                    return new DropResult(DropPosition.Below, cell);
                }

                return DropResult.CanNotDrop;
            }

            var dropPosition = DropPosition.Below;
            int dropIndex;
            // An entry point's marker goes after the last parameter of the target group, so it
            // sits below the whole group rather than inside it.
            if (rowToDrop is ExternalLibraryEntryPointRowContent)
            {
                dropIndex = GetDropIndexForEntryPointRow(targetRowViewModel);
            }
            else
            {
                // Drag Drop gesture for dropping parameter row.
                if (targetRowViewModel is ExternalLibraryEntryPointViewModel)
                {
                    // A parameter over an entry point row gets its marker above that row; over a
                    // parameter row it stays below.
                    dropPosition = DropPosition.Above;
                }
                dropIndex = GetDropIndexForParameterRow(targetRowViewModel);
            }

            // The treeble index is turned into a cell in the same column, and that cell carries
            // the marker.
            var cellToSelect = cell.FindCellInGroup(dropIndex, cell.Column);

            return new DropResult(dropPosition, cellToSelect);
        }

        /// <summary>
        /// The drop index needs to be adjusted based on the type of the rowContent being dragged. In cases where we drag an EntryPoint from an expanded group, the target node can be a child.
        ///  To handle this scenario we need to explicitly adjust to the right hand side end index of the EntryPoint the current child belongs to. 
        /// </summary>
        private int GetDropIndexForEntryPointRow(ExternalLibraryTableRowViewModel targetRowViewModel)
        {
            ExternalLibraryEntryPointViewModel targetEntryPointViewModel;
            // A parameter target is replaced by its parent entry point, so dropping anywhere in an
            // expanded group gives the same index.
            if (targetRowViewModel is ExternalLibraryParameterViewModel targetParameterViewModel)
            {
                targetEntryPointViewModel = (ExternalLibraryEntryPointViewModel)targetParameterViewModel.Parent;
            }
            else
            {
                targetEntryPointViewModel = (ExternalLibraryEntryPointViewModel)targetRowViewModel;
            }

            // Needs the target entry point to have at least one parameter whose view model is
            // among its children; otherwise Last or First throws. For an entry point with
            // parameters a and b, the result is the treeble index of b's row.
            var lastParameterInTargetEntryPoint = targetEntryPointViewModel.EntryPoint.Parameters.Last();
            var lastParameterViewModelInTargetEntryPoint = targetEntryPointViewModel.Children.OfType<ExternalLibraryParameterViewModel>()
                .First(item => item.Parameter == lastParameterInTargetEntryPoint);

            return TableViewModel.GetTreebleRowIndex(lastParameterViewModelInTargetEntryPoint);
        }

        /// <summary>
        /// Row index for a drop position of a parameter row. Operates by given index of the target row.
        /// </summary>
        private int GetDropIndexForParameterRow(ExternalLibraryTableRowViewModel targetRowViewModel)
        {
            return TableViewModel.GetTreebleRowIndex(targetRowViewModel);
        }

        public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell, DragDropKeyStates keyStates)
        {
            // A drop with no cell under the mouse changes nothing and logs nothing.
            if (cell == null)
            {
                return;
            }

            var rowToDrop = GetRowsToDrop(dragData).Single();
            var targetRowViewModel = GetNearestRowViewModelFromCell(cell);
            var isDropTargetTableHeaderRow = targetRowViewModel == null;

            // Row content of any other type is ignored, and no usage event is logged for it.
            if (rowToDrop is ExternalLibraryEntryPointRowContent entryPointRowContent)
            {
                DropEntryPoint(entryPointRowContent.EntryPoint, targetRowViewModel, isDropTargetTableHeaderRow);
                // Logged only after the move, keyed by the dragged entry point's identifier.
                ReportCeipData("JSLibrary:DragDropEntryPoint", entryPointRowContent.EntryPoint.Identifier, JSLibraryDefinition.JSLibraryCeipKeys.EntryPointID);
            }
            else if (rowToDrop is ExternalLibraryParameterRowContent parameterRowContent)
            {
                DropParameters(parameterRowContent.Parameter.ToEnumerable(), targetRowViewModel, isDropTargetTableHeaderRow);
                ReportCeipData("JSLibrary:DragDropParameter", parameterRowContent.Parameter.Identifier, JSLibraryDefinition.JSLibraryCeipKeys.ParameterID);
            }
        }

        private void DropEntryPoint(ExternalLibraryEntryPoint draggedEntryPoint,
                                    ExternalLibraryTableRowViewModel targetRowViewModel,
                                    bool isDropTargetTableHeaderRow)
        {
            if (isDropTargetTableHeaderRow)
            {
                // A header drop puts the entry point before the one shown in row 0, at that entry
                // point's component index; row 0 must be an entry point row for the cast to
                // succeed.
                DropEntryPointAboveTargetEntryPoint(draggedEntryPoint, (ExternalLibraryEntryPointViewModel)TableViewModel.GetRowViewModel(0));
                return;
            }

            if (targetRowViewModel is ExternalLibraryParameterViewModel targetParameterViewModel)
            {
                // A parameter target means the entry point goes after the group that the parameter
                // belongs to.
                DropEntryPointBelowTargetEntryPoint(draggedEntryPoint, (ExternalLibraryEntryPointViewModel)targetParameterViewModel.Parent);
            }
            else if (targetRowViewModel is ExternalLibraryEntryPointViewModel targetEntryPointViewModel)
            {
                DropEntryPointBelowTargetEntryPoint(draggedEntryPoint, targetEntryPointViewModel);
            }
        }

        private static void DropParameters(IEnumerable<ExternalLibraryParameter> draggedParameters, ExternalLibraryTableRowViewModel targetRowViewModel,
                                           bool isDropTargetTableHeaderRow)
        {
            // CanDrop already refuses parameters on the header, so this return only guards a
            // direct call.
            if (isDropTargetTableHeaderRow)
            {
                return;
            }

            if (targetRowViewModel is ExternalLibraryParameterViewModel targetParameterViewModel)
            {
                DropParametersBelowTargetParameter(draggedParameters, targetParameterViewModel);
            }
            else if (targetRowViewModel is ExternalLibraryEntryPointViewModel targetEntryPointViewModel)
            {
                DropParametersInTargetEntryPoint(draggedParameters, targetEntryPointViewModel);
            }
        }

        protected override IDataObject CreateDragData()
        {
            var dataObject = base.CreateDragData();
            // Select runs lazily, so the row contents are taken from the selection each time the
            // stored sequence is read.
            var selectedViews = TableViewModel.GetSelectedRowViewModelsDescending().OfType<ExternalLibraryTableRowViewModel>().Select(x => x.MemberRowContent);

            dataObject.SetData(JavaScriptRowListDragDropFormatString, selectedViews);
            return dataObject;
        }

        private ExternalLibraryTableRowViewModel GetNearestRowViewModelFromCell(ICell cell)
        {
            // A negative local row index is how the header row shows up, so it maps to null rather
            // than to a row.
            if (cell == null || cell.LocalRowIndex < 0)
            {
                return null;
            }

            // The cell's row index is local to its group; the table view model is indexed
            // globally.
            var globalRowIndex = Owner.SctGroupViewModel.LocalToGlobalIndex(cell.LocalRowIndex);

            return (ExternalLibraryTableRowViewModel)TableViewModel.GetRowViewModel(globalRowIndex);
        }

        private bool CheckDropValidityAndSetTooltipIfInvalid(IDataObject dragData, ExternalLibraryTableRowViewModel targetRowViewModel)
        {
            var rowsToDrop = GetRowsToDrop(dragData);
            // Null when the drag data has no entry under the format key or the entry is not a
            // sequence of row content, such as a drag that started in another control.
            if (rowsToDrop == null)
            {
                return false;
            }
            if (rowsToDrop.HasMoreThan(1))
            {
                ShowDragDropTooltipMessage(JSLibraryStrings.JSLibraryDragDrop_CannotMoveMultipleRowsAtOnce);
                return false;
            }
            if (rowsToDrop.OfType<ExternalLibraryParameterRowContent>().Any(item => item.Parameter.IsReturnParameter))
            {
                ShowDragDropTooltipMessage(JSLibraryStrings.JSLibraryDragDrop_CannotMoveReturnParameterRows);
                return false;
            }
            if (!AreDraggedContentsFromSameLibraryAsDropDestination(rowsToDrop))
            {
                ShowDragDropTooltipMessage(JSLibraryStrings.JSLibraryDragDrop_CannotMoveRowsAcrossDocuments);
                return false;
            }
            // Dropping a row onto itself is refused without a tooltip. Header targets skip this
            // check because they have no row content.
            if (targetRowViewModel != null && IsAnyRowBeingDraggedIntoItself(targetRowViewModel, rowsToDrop))
            {
                return false;
            }

            // Clears a tooltip left over from an earlier invalid position once the mouse reaches a
            // valid target.
            HideToolTip();
            return true;
        }

        private bool AreDraggedContentsFromSameLibraryAsDropDestination(IEnumerable<ExternalLibraryTableRowContent> rowsToDrop)
        {
            // Compares each row's library with the library of the document this editor shows, so
            // moves across documents are refused.
            return rowsToDrop.All(row => row.DataSource.LibraryDefinition == DocumentEditControl.DocumentViewModel.Library);
        }

        private static bool IsAnyRowBeingDraggedIntoItself(ExternalLibraryTableRowViewModel targetRowViewModel,
                                                           IEnumerable<ExternalLibraryTableRowContent> rowsToDrop)
        {
            return rowsToDrop.Any(row => row == targetRowViewModel.MemberRowContent);
        }

        private void ShowDragDropTooltipMessage(string message)
        {
            if (DocumentEditControl != null)
            {
                // The tooltip is placed at the current mouse position relative to the editor;
                // without an editor no tooltip is shown.
                ShowToolTip(message, UIPosition.GetCurrentMousePosition(DocumentEditControl));
            }
        }

        private static IEnumerable<ExternalLibraryTableRowContent> GetRowsToDrop(IDataObject dragData)
        {
            return dragData.GetData(JavaScriptRowListDragDropFormatString) as IEnumerable<ExternalLibraryTableRowContent>;
        }

        private void DropEntryPointBelowTargetEntryPoint(ExternalLibraryEntryPoint draggedEntryPoint, ExternalLibraryEntryPointViewModel targetEntryPointViewModel)
        {
            // Adding 1 inserts after the target: a target at component index 3 gives index 4,
            // before MoveEntryPoint adjusts it.
            var targetComponentIndex = 1 + DocumentEditControl.DocumentViewModel.Library.Scope.Components.IndexOf(targetEntryPointViewModel.EntryPoint.ReferencingEnvoy);

            MoveEntryPoint(draggedEntryPoint, targetEntryPointViewModel, targetComponentIndex);
        }

        private void DropEntryPointAboveTargetEntryPoint(ExternalLibraryEntryPoint draggedEntryPoint, ExternalLibraryEntryPointViewModel targetEntryPointViewModel)
        {
            var targetComponentIndex = DocumentEditControl.DocumentViewModel.Library.Scope.Components.IndexOf(targetEntryPointViewModel.EntryPoint.ReferencingEnvoy);

            MoveEntryPoint(draggedEntryPoint, targetEntryPointViewModel, targetComponentIndex);
        }

        private void MoveEntryPoint(ExternalLibraryEntryPoint entryPointToMove, ExternalLibraryEntryPointViewModel targetEntryPointViewModel, int targetComponentIndex)
        {
            var libraryDefinition = DocumentEditControl.DocumentViewModel.Library;
            using (var transaction = libraryDefinition.TransactionManager.BeginTransaction("Move dragged entry point to its new index", TransactionPurpose.Model))
            {
                // Taken before the move, so it can be compared with the target index, which was
                // also taken before the move.
                var draggedComponentIndex = libraryDefinition.Scope.Components.IndexOf(entryPointToMove.ReferencingEnvoy);

                // Dropping an entry point onto its own row moves nothing, but the transaction is
                // still committed.
                if (entryPointToMove != targetEntryPointViewModel.EntryPoint)
                {
                    // Example: dragged at 1 with target index 4; removing index 1 shifts
                    // everything after it down by one, so the insert goes to 3, still right after
                    // the target.
                    if (draggedComponentIndex < targetComponentIndex)
                    {
                        // When moving something down the list, the targetComponentIndex needs to be decremented because it referred to its location before the removal from its old location.
                        targetComponentIndex--;
                    }

                    libraryDefinition.MoveEntryPoint(targetComponentIndex, entryPointToMove);
                }

                transaction.Commit();
            }
        }

        private static void DropParametersInTargetEntryPoint(IEnumerable<ExternalLibraryParameter> draggedParameters, ExternalLibraryEntryPointViewModel targetEntryPointViewModel)
        {
            var targetEntryPoint = targetEntryPointViewModel.EntryPoint;
            // BeginTransactionIfNecessary can hand back null, so the commit below uses a
            // null-conditional call.
            using (var transaction = targetEntryPoint.TransactionManager.BeginTransactionIfNecessary("Reparent dragged parameters to the end of the new entry point", TransactionPurpose.Model))
            {
                foreach (var draggedParameter in draggedParameters)
                {
                    // Skip nodes that are already in this entry point
                    if (draggedParameter.EntryPoint != targetEntryPoint)
                    {
                        // Taken before removal; the parameter comes from a different entry point,
                        // so removing it does not shift the target's list. A target with 2
                        // components gets the parameter at index 2, the end.
                        var insertionLocation = targetEntryPoint.Components.Count();
                        draggedParameter.EntryPoint?.RemoveParameter(draggedParameter);
                        targetEntryPoint.InsertParameter(insertionLocation, draggedParameter);
                    }
                }

                transaction?.Commit();
            }
        }

        private static void DropParametersBelowTargetParameter(IEnumerable<ExternalLibraryParameter> draggedParameters,
                                                               ExternalLibraryParameterViewModel targetParameterViewModel)
        {
            var targetParameter = targetParameterViewModel.Parameter;
            var targetEntryPoint = targetParameter.EntryPoint;
            using (var transaction = targetEntryPoint.TransactionManager.BeginTransactionIfNecessary("Reparent dragged parameters to new entry point at specific location", TransactionPurpose.Model))
            {
                foreach (var draggedParameter in draggedParameters)
                {
                    // Both indices are read again on each pass because earlier moves in the loop
                    // can shift positions.
                    var draggedComponentIndex = draggedParameter.EntryPoint.Components.IndexOf(draggedParameter);
                    var targetComponentIndex = targetEntryPoint.Components.IndexOf(targetParameter) + 1;

                    if (draggedParameter.EntryPoint == targetEntryPoint)
                    {
                        // Same-list move: with list [d, x, t, y], d is at 0 and the target index
                        // is 3, which drops to 2; after d is taken out, inserting at 2 gives [x,
                        // t, d, y].
                        if (draggedComponentIndex < targetComponentIndex)
                        {
                            targetComponentIndex -= 1;
                        }
                        targetEntryPoint.MoveParameter(targetComponentIndex, draggedParameter);
                    }
                    else
                    {
                        // Across entry points no adjustment is needed, because the removal happens
                        // in the other list.
                        draggedParameter.EntryPoint?.RemoveParameter(draggedParameter);
                        targetEntryPoint.InsertParameter(targetComponentIndex, draggedParameter);
                    }
                }

                transaction?.Commit();
            }
        }

        private static void ReportCeipData(string action, ContentId identifier, JSLibraryDefinition.JSLibraryCeipKeys rowIdKey)
        {
            // Each event records the action name and one custom entry: the given key's name mapped
            // to the row identifier.
            var ceipData = UserActionMetadataHelper.Create(action, CommandSourceType.UserInterface, JSLibraryDefinition.JSLibraryCeipLocation);
            ceipData.AddCustomMetadata(rowIdKey.ToString(), identifier.ToString());
            UserActionUsageEvent.LogUserAction(ceipData);
        }
    }
}
