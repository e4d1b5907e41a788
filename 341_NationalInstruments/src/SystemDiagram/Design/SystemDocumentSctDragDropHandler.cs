/*
 * Lets a user drag one row of the system document table onto another row, moving the row's
 * hardware or software process under the target row's process, or copying it there when Ctrl is
 * held. CanDrag admits only a single selected row whose process is of hardware or software kind.
 * CanDrop resolves both rows to processes and asks the target's process factory whether it can
 * adopt the dragged one. OnDrop copies or reparents inside one transaction, tags it, lets the
 * diagram view models handle the drop, commits, and then selects and focuses the row of the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemDocumentSctDragDropHandler : DefaultDragDropHandler
    {
        public SystemDocumentSctDragDropHandler(SctDataViewerBehavior owner) : base(owner)
        {
        }

        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)Owner.SctViewModel;
        
        private SystemDocumentSctDataSource SystemDocumentSctDataSource => SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;

        private IFacade Facade => SystemDocumentSctDataSource.Facade;

        public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
        {
            // Only a drag of exactly one row is allowed; multi-row or empty selections return
            // false before any row lookup.
            if (!selectedRowRanges.IsSingleIndex())
            {
                return false;
            }

            var index = selectedRowRanges.First().SingleIndex;
            var draggedRowProcess = GetAssociatedProcessAtIndex(index);
            return IsHardwareOrSoftwareKind(draggedRowProcess);
        }

        private bool IsHardwareOrSoftwareKind(IProcess draggedRowProcess)
        {
            return draggedRowProcess != null && (draggedRowProcess.IsKind<HardwareKind>() || draggedRowProcess.IsKind<SoftwareKind>());
        }

        public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            var targetProcess = GetAssociatedProcessAtIndex(cell.LocalRowIndex);
            var draggedRowProcess = GetDraggedRowProcess(dragData);

            // Refuses the drop when either row has no process, or when the target is already one
            // of the dragged process's ancestors.
            if (targetProcess == null || draggedRowProcess == null || draggedRowProcess.AncestorProcesses.Contains(targetProcess))
            {
                return DropResult.CanNotDrop;
            }

            // Adoption is checked against, and in OnDrop applied to, the process returned by
            // GetInternalsIfDefinedOrDesktopHost rather than the row's own process.
            targetProcess = (IProcess)targetProcess.GetInternalsIfDefinedOrDesktopHost();
            if (!targetProcess.ProcessFactory.CanAdopt(targetProcess, draggedRowProcess))
            {
                return DropResult.CanNotDrop;
            }

            return new DropResult(DropPosition.DropOnRow, cell);
        }

        private IProcess GetAssociatedProcessAtIndex(int rowIndex)
        {
            var row = SystemDocumentSctTableViewModel.GetRowViewModel(rowIndex) as SystemDocumentSctRowViewModel;
            if (row == null)
            {
                return null;
            }

            // A software category row stands for its parent content, so it resolves to that parent
            // when the parent is a process and to null otherwise.
            if (row.RowContent is SoftwareCategorySctRowContent softwareCategoryRowContent)
            {
                return softwareCategoryRowContent.ParentSystemModelContent as IProcess;
            }

            return row.SystemDocumentSctRowContent.Process;
        }

        private IProcess GetDraggedRowProcess(IDataObject dragData)
        {
            var indices = GetDraggedRowIndicesFromDragData(dragData);
            if (!indices.Any())
            {
                return null;
            }

            return GetAssociatedProcessAtIndex(indices.First());
        }

        public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell, System.Windows.DragDropKeyStates keyStates)
        {
            var targetProcess = GetAssociatedProcessAtIndex(cell.LocalRowIndex);
            // Uses the first dragged index, since CanDrag admits drags of a single row only.
            var draggedIndex = GetDraggedRowIndicesFromDragData(dragData).First();
            var draggedRowProcess = GetAssociatedProcessAtIndex(draggedIndex);
            targetProcess = (IProcess)targetProcess.GetInternalsIfDefinedOrDesktopHost();

            ISystemModelContent dropResultContent = draggedRowProcess;
            using (var transaction = Facade.TransactionManager.BeginTransaction("Copy or Reparent Dragged Content"))
            {
                // Copies only when the key states equal ControlKey exactly; any other combination
                // moves the process instead.
                if (keyStates == System.Windows.DragDropKeyStates.ControlKey)
                {
                    // The copy becomes the content to select afterwards, taking the first item
                    // CopyContent returns.
                    dropResultContent = Facade.CopyContent(draggedRowProcess, targetProcess).First();
                }
                else
                {
                    Facade.Reparent(draggedRowProcess, targetProcess);
                }
                // Runs before Commit so the reparent tag and view-model updates belong to the same
                // transaction.
                HandleOnDrop(dropResultContent, transaction);
                transaction.Commit();
            }
            SelectRowForSystemModelContent(dropResultContent, cell);
        }

        private void HandleOnDrop(ISystemModelContent draggedContent, IActiveTransaction transaction)
        {
            // The lookup's result flag is ignored; when it yields no contents, the tag receives
            // null for the document content.
            draggedContent.FindSystemDocumentContentManager().TryGetSystemDocumentContent(draggedContent, out var systemDocumentContents);
            transaction.AddTag(new ProcessReparentTag(draggedContent, systemDocumentContents?.FirstOrDefault()));

            // HACK: We have to have the ViewModel update "behind" the SCT because we have hooked into some events to update.
            SystemDiagramViewModelUtilities.HandleDrop(SystemDocumentSctTableViewModel.SelectedViewModels.OfType<NationalInstruments.Design.IElementViewModel>().First());
        }

        private void SelectRowForSystemModelContent(ISystemModelContent content, ICell dropCell)
        {
            // Finds the row now showing the moved or copied content; a negative index means no row
            // was found, so selection is skipped.
            int rowIndex = SystemDocumentSctDataSource.FindRowForSystemModelContent(content, out _);
            if (rowIndex >= 0)
            {
                // Need to only select the row with SelectIndexOnly(), and then find the cell for the targeted column
                SystemDocumentSctTableViewModel.SelectIndexOnly(rowIndex);
            }
            dropCell.FindCellInGroup(rowIndex, dropCell.Column).Focus();
        }
    }
}
