/*
 * Lets a single hardware or software row in the system document SCT be dragged onto another row,
 * and reparents its process there. Rows map to processes through GetAssociatedProcessAtIndex,
 * where a software category row stands for its parent content. CanDrop rejects missing processes,
 * drops onto the dragged process's ancestors, and targets whose process factory refuses adoption.
 * Before asking the factory, it resolves the target to its internals or desktop host. OnDrop
 * repeats that resolution and reparents inside one user transaction tagged with a
 * ProcessReparentTag. It then selects and focuses the moved row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Handles dropping for software packages within SystemDocument SCT.
    /// </summary>
    internal sealed class SystemDocumentSctDragDropHandler : DefaultDragDropHandler
    {
        /// <summary>
        /// Constructs the SCT drag drop handler for the SystemDocument SCT.
        /// </summary>
        /// <param name="owner">The owning UI behavior for the mutator.</param>
        public SystemDocumentSctDragDropHandler(SctDataGridBehavior owner)
          : base(owner)
        {

        }

        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel
        {
            get
            {
                return (SystemDocumentSctTableViewModel)Owner.TableViewModel;
            }
        }

        private SystemDocumentSctDataSource SystemDocumentSctDataSource
        {
            get
            {
                return SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;
            }
        }

        private IFacade Facade
        {
            get
            {
                return SystemDocumentSctDataSource.Facade;
            }
        }
        
        ///<inheritdoc/>
        public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
        {
            // A selection that is not a single row cannot be dragged.
            if (!selectedRowRanges.IsSingleIndex())
            {
                return false;
            }

            int draggedRowIndex = selectedRowRanges.First().SingleIndex;
            IProcess draggedRowProcess = GetAssociatedProcessAtIndex(draggedRowIndex);
            // Only hardware or software processes can be dragged; rows without a process are
            // refused.
            return IsHardwareOrSoftwareKind(draggedRowProcess);
        }

        private bool IsHardwareOrSoftwareKind(IProcess draggedRowProcess)
        {
            return draggedRowProcess != null && (draggedRowProcess.IsKind<HardwareKind>() || draggedRowProcess.IsKind<SoftwareKind>());
        }

        ///<inheritdoc/>
        public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            IProcess targetProcess = GetAssociatedProcessAtIndex(cell.LocalRowIndex);
            IProcess draggedProcess = GetDraggedRowProcess(dragData);

            // Dropping onto any ancestor of the dragged process, including its current parent, is
            // refused. This check uses the target before internals resolution.
            if (targetProcess == null
                || draggedProcess == null
                || draggedProcess.AncestorProcesses.Contains(targetProcess))
            {
                return DropResult.CanNotDrop;
            }

            // CanAdopt is asked of the resolved process, which is the same one OnDrop reparents
            // into.
            targetProcess = (IProcess)targetProcess.GetInternalsIfDefinedOrDesktopHost();

            if (!targetProcess.ProcessFactory.CanAdopt(targetProcess, draggedProcess))
            {
                return DropResult.CanNotDrop;
            }

            // SetPart places the drop onto the target cell itself.
            return new DropResult(DropPosition.SetPart, cell);
        }

        private IProcess GetAssociatedProcessAtIndex(int rowIndex)
        {
            // Rows that are not SystemDocumentSctTableRowViewModel map to no process.
            var tableRowViewModel = SystemDocumentSctTableViewModel.GetRowViewModel(rowIndex) as SystemDocumentSctTableRowViewModel;

            if (tableRowViewModel != null)
            {
                var softwareContent = tableRowViewModel.RowContent as SoftwareCategorySctRowContent;
                
                if (softwareContent != null)
                {
                    // A software category row stands for its parent content. This gives null when
                    // that parent is not an IProcess.
                    return softwareContent.ParentSystemModelContent as IProcess;
                }
                return tableRowViewModel.SystemDocumentSctRowContent.Process;
            }
            return null;
        }

        private IProcess GetDraggedRowProcess(IDataObject dragData)
        {
            // Only the first dragged row index is used.
            IEnumerable<int> draggedRowIndices = GetDraggedRowIndicesFromDragData(dragData);
            if (!draggedRowIndices.Any())
            {
                return null;
            }

            int draggedRowIndex = draggedRowIndices.First();
            return GetAssociatedProcessAtIndex(draggedRowIndex);
        }

        ///<inheritdoc/>
        public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            IProcess destinationProcess = GetAssociatedProcessAtIndex(cell.LocalRowIndex);
            // Requires that CanDrop accepted this drop, so the drag data holds a row index and the
            // target row has a process.
            int draggedRowIndex = GetDraggedRowIndicesFromDragData(dragData).First();
            IProcess draggedProcess = GetAssociatedProcessAtIndex(draggedRowIndex);
            // Must match the resolution in CanDrop, so the process that approved the adoption
            // receives the child.
            destinationProcess = (IProcess)destinationProcess.GetInternalsIfDefinedOrDesktopHost();

            // The reparent, its tag and the view model drop handling are committed together.
            // Leaving the using block without reaching Commit disposes the transaction
            // uncommitted.
            using (IActiveTransaction transaction = Facade.TransactionManager.BeginTransaction("Reparent Dragged Content", TransactionPurpose.User))
            {
                Facade.Reparent(draggedProcess, destinationProcess);
                HandleOnDrop(draggedProcess, transaction);
                transaction.Commit();
            }

            // Runs after the commit, looking up the moved process's row in its new position.
            SelectRowForSystemModelContent(draggedProcess, cell);
        }

        ///<summary>
        /// Handles the Drop actions for SystemDocumentSct.
        ///</summary>
        ///<param name ="draggedContent">The content which has been dragged.</param>
        ///<param name ="transaction">The Transaction.</param>
        private void HandleOnDrop(ISystemModelContent draggedContent, IActiveTransaction transaction)
        {
            var systemDocumentManager = DocumentModelUtilities.FindSystemDocumentContentManager(draggedContent);
            // When no system document content is found, the tag below is built with null content;
            // otherwise it uses the first match.
            systemDocumentManager.TryGetSystemDocumentContent(draggedContent, out IEnumerable<ISystemDocumentContent> systemDocumentContents);

            transaction.AddTag(new ProcessReparentTag(draggedContent, systemDocumentContents != null ? systemDocumentContents.FirstOrDefault() : null));

            // Uses the first selected view model, which the cast requires to be an
            // IElementViewModel.
            SystemDiagramViewModelUtilities.HandleDrop((IElementViewModel)SystemDocumentSctTableViewModel.SelectedViewModels.First());
        }

        private void SelectRowForSystemModelContent(ISystemModelContent content, ICell dropCell)
        {
            // A negative index means no row holds the content, and the selection is then left
            // unchanged.
            int rowIndex = SystemDocumentSctDataSource.FindRowForSystemModelContent(content, out SystemDocumentSctRowContent firstRowContent);
            if (rowIndex >= 0)
            {
                SystemDocumentSctTableViewModel.SelectIndexOnly(rowIndex);
            }
            // Focus goes to the cell in the drop column of the row just looked up.
            dropCell.FindCellInGroup(rowIndex, dropCell.Column).Focus();
        }
    }
}
