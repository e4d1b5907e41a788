/*
 * Lets rows of a component's source table be dragged out, and lets Files-pane items, table rows or
 * Windows Explorer files be dropped onto a namespace row or the blank area. Dragging builds the
 * base drag data and, when selected file rows have project item view models, adds their drag data
 * plus a tuple tagging the source component. During hover, CanDrop and CanDropOnBlankArea resolve
 * a target namespace row and call DropIsValid, which shows a tooltip for the first failed rule and
 * hides it on success. A drop resolves the same target and starts OnDropAsync without awaiting it;
 * it checks name conflicts, then imports Explorer files or merges envoys, and finally removes
 * stale rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using DataObject = NationalInstruments.Core.DataObject;
using Forms = System.Windows.Forms;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Handles SCT drag-and-drop functionality for components.
    /// </summary>
    public class ComponentSourceTableDragDropHandler : ShellSctDragDropHandler
    {
        // This representation is how the component should be represented in the IDataObject.  This can be used to look through the IDataObject to
        // see if the component is contained in it.
        private static readonly string _componentDragDropFormatString = "ComponentDragDropData".NotLocalized();
        /// <summary>
        /// Key for the inner DataObject of the tuple built in CreateDragData;
        /// IsDraggingBetweenComponentInDifferentWindows reads the component definition back from
        /// it.
        /// </summary>
        private static readonly string _componentFormatString = "ComponentData".NotLocalized();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSourceTableDragDropHandler"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public ComponentSourceTableDragDropHandler(SctDataGridBehavior owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Direct cast, so the owner's table view model must be a ComponentSourceTableViewModel or
        /// every member below throws InvalidCastException.
        /// </summary>
        private ComponentSourceTableViewModel ComponentSourceTableViewModel => (ComponentSourceTableViewModel)Owner.TableViewModel;

        internal ComponentDefinition ComponentDefinition => ComponentSourceTableViewModel.ComponentItemDataSource.ComponentDefinition;

        private DocumentEditControl DocumentEditControl => ComponentSourceTableViewModel.ComponentDocumentEditControl;

        /// <summary>
        /// Used to resolve qualified names read from merge scripts and to reach the storage manager
        /// that names imported files.
        /// </summary>
        private Project Project => ComponentDefinition.ReferencingEnvoy.Project;

        private ICompositionHost Host => ComponentSourceTableViewModel.ComponentViewModel.Host;

        /// <inheritdoc/>
        protected override IDataObject CreateDragData()
        {
            // One drag data object per selected file reference row that maps to a project item
            // view model in the edit site; rows with no match are skipped silently.
            List<IDataObject> projectItemDataObjects = new List<IDataObject>();
            var editSite = ComponentSourceTableViewModel.ComponentDocumentEditControl.EditSite;
            foreach (var projectItem in ComponentSourceTableViewModel.SelectedViewModels.OfType<FileReferenceRowViewModel>())
            {
                var projectItemViewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(projectItem.EnvoyForRow, editSite);
                if (projectItemViewModel != null)
                {
                    projectItemDataObjects.Add(projectItemViewModel.CreateDragDropData());
                }
            }

            // If inter-Component editor drop needs to be performed then store the refences of the component item envoys along with the Component being dragged.
            IDataObject dragData = base.CreateDragData();
            // With no mapped rows, only the base drag data is returned, so the component tag is
            // absent and the cross-component check in DropIsValid never rejects that drag.
            if (projectItemDataObjects.Any())
            {
                // This is used to store the ComponentDefinition being dragged.  We need to do this so that when doing drag drop between
                // Components that we can show a message to the user that tells them to do the drag drop within Files pane.
                var componentData = new Tuple<IDataObject, IDataObject>(dragData, new DataObject(_componentFormatString, ComponentDefinition));
                // Item1 is the outer drag data itself and Item2 a separate DataObject holding this
                // component definition under _componentFormatString.
                dragData.SetData(_componentDragDropFormatString, componentData);
                // The project item drag data list is stored under a literal format name next to
                // the component tag.
                dragData.SetData("ProjectItemList", projectItemDataObjects);
            }

            return dragData;
        }

        /// <inheritdoc/>
        public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
        {
            // Dragging is refused when the document is locked or any selected range contains local
            // row 0, the root namespace; for example a selection of rows 0 to 2 cannot be dragged.
            bool componentLocked = ComponentDefinition.IsDocumentLocked();
            bool isSelectionInRootNamespace = selectedRowRanges.Any(rowRange => rowRange.Contains(0));
            bool canDrag = !componentLocked && !isSelectionInRootNamespace;

            if (canDrag)
            {
                // Outside the root, any selected namespace row also blocks the drag, so only
                // non-namespace rows can move; the loop stops at the first namespace found.
                foreach (var index in selectedRowRanges.Indices())
                {
                    if (ViewModelFromLocalRowIndex(index) is NamespaceRowViewModel)
                    {
                        canDrag = false;
                        break;
                    }
                }
            }

            return canDrag;
        }

        /// <inheritdoc/>
        public override bool CanDropOnHeader(IDataObject dragData)
        {
            // Drops on the header are always refused.
            return false;
        }

        /// <inheritdoc/>
        public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            // A negative local index means the pointer is above the group's first row.
            if (cell.LocalRowIndex < 0)
            {
                // We can't drop above the root namespace
                return DropResult.CanNotDrop;
            }

            if (ComponentDefinition.IsDocumentLocked())
            {
                return DropResult.CanNotDrop;
            }

            // The hovered row maps to a namespace: itself if it is one, otherwise its containing
            // namespace.
            NamespaceRowViewModel dropTargetViewModel = GetDropTargetViewModelFromLocalRowIndex(cell.LocalRowIndex);
            if (DropIsValid(dragData, dropTargetViewModel))
            {
                // The drop marker is placed on the namespace row's cell in the hovered column, not
                // on the hovered cell, so hovering a file row highlights its containing namespace.
                return new DropResult(DropPosition.DropOnRow, cell.FindCellInGroup(dropTargetViewModel.GetTreebleRowIndex(), cell.Column));
            }

            return DropResult.CanNotDrop;
        }

        /// <inheritdoc/>
        public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            // The target is recomputed from the row index because the result of CanDrop is not
            // kept.
            NamespaceRowViewModel dropTargetViewModel = GetDropTargetViewModelFromLocalRowIndex(cell.LocalRowIndex);
            // The task is not awaited, so OnDrop returns before the import or merge finishes.
            AsyncHelpers.IgnoreAwait(OnDropAsync(dragData, dropTargetViewModel));
        }

        private async Task OnDropAsync(IDataObject dragData, NamespaceRowViewModel namespaceRowViewModel)
        {
            // Null when the hovered row resolves to no namespace row; nothing is changed.
            if (namespaceRowViewModel is null)
            {
                return;
            }

            var dropTargetEnvoy = EnvoyFromTableRowViewModel(namespaceRowViewModel);
            // For the root namespace the referencing envoy is used instead when finding the
            // project item view model for the name-conflict checks; dropping on the blank area
            // always takes this path.
            var targetEnvoyForRefresh = (dropTargetEnvoy == ComponentDefinition.RootNamespace) ? ComponentDefinition.ReferencingEnvoy : dropTargetEnvoy;

            var editSite = ComponentSourceTableViewModel.ComponentDocumentEditControl.EditSite;
            var dropTargetProjectItemViewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(targetEnvoyForRefresh, editSite);
            var draggedEnvoys = ProjectItemViewModel.GetDragDropData(dragData).ToList();

            // Direct name conflicts are checked first and children's conflicting names only when
            // there are none; any conflict shows a message box and cancels the whole drop.
            var fileNamesWithConflicts = ProjectItemHelpers.CheckFileNameConflict(dropTargetProjectItemViewModel, draggedEnvoys);
            if (!fileNamesWithConflicts.Any())
            {
                fileNamesWithConflicts = ProjectItemHelpers.FindChildrenWithConflictingName(dropTargetProjectItemViewModel, draggedEnvoys);
            }

            if (fileNamesWithConflicts.Any())
            {
                ProjectItemHelpers.DisplayFileNameConflictErrorMessageBox(fileNamesWithConflicts);
                return;
            }

            // For Explorer drops with the feature toggle off, the method returns without importing
            // or removing stale rows.
            if (AreDraggedFromWindowsExplorer(dragData))
            {
                if (ComponentEditorFeatureToggles.IsDragDropFromWindowsExplorerEnabled)
                {
                    var fileStreamInfos = GetFileStreamInfosFromDragData(dragData);
                    // Import targets the actual namespace envoy, not the envoy used for the
                    // conflict lookup.
                    await ComponentViewModelHelpers.ImportFilesAsync(dropTargetEnvoy, fileStreamInfos, ComponentDefinition);
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Envoys come from Files-pane merge scripts or from dragged table rows; after the
                // merge the target row is expanded so dropped items are visible.
                var droppedEnvoys = GetDraggedEnvoys(dragData);
                await ComponentViewModel.HandleDropAsync(ComponentSourceTableViewModel.ComponentViewModel.ComponentDefinition, droppedEnvoys.ToList(), dropTargetEnvoy, DocumentEditControl.EditSite);
                ComponentSourceTableViewModel.ExpandCollapseRowContainer(namespaceRowViewModel, isExpanded: true);
            }

            // Runs after either the import or the merge has completed.
            ComponentSourceTableViewModel.ComponentItemDataSource.RemoveStaleRowsInTable();
        }

        /// <inheritdoc/>
        public override bool CanDropOnBlankArea(IDataObject dragData)
        {
            // Blank-area drops target the root namespace at local row 0, validated by the same
            // rules as row drops.
            var dropViewModel = GetRootNamespaceViewModel();
            return DropIsValid(dragData, dropViewModel);
        }

        /// <inheritdoc/>
        public override void OnDropOnBlankArea(IDataObject dragData)
        {
            var dropViewModel = GetRootNamespaceViewModel();
            AsyncHelpers.IgnoreAwait(OnDropAsync(dragData, dropViewModel));
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure decides the tooltip text, so the
        /// cross-component check wins even before a missing target is reported.
        /// </summary>
        private bool DropIsValid(IDataObject dragData, NamespaceRowViewModel namespaceRowViewModel)
        {
            if (IsDraggingBetweenComponentInDifferentWindows(dragData))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_DraggingIntraComponentEditor);
                return false;
            }

            if (namespaceRowViewModel is null)
            {
                // This overload asks the edit control for an error message describing the drag
                // data.
                ShowDragDropTooltipMessage(dragData);
                return false;
            }

            if (IsDraggingReservedFile(dragData))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.EnvoyDragToComponent_MessageUnableToMoveLockedSourceFile);
                return false;
            }

            // A UserVisibleException shows its own message; other exceptions that
            // ShouldExceptionBeCaught accepts show the edit control's generic message; all others
            // propagate to the caller.
            try
            {
                ComponentViewModelHelpers.VerifyCanMergeFromFilesPane(ComponentDefinition, dragData);
            }
            catch (UserVisibleException ex)
            {
                ShowDragDropTooltipMessage(ex.UserVisibleMessage);
                return false;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                ShowDragDropTooltipMessage(dragData);
                return false;
            }

            var dropTargetEnvoy = EnvoyFromTableRowViewModel(namespaceRowViewModel);
            foreach (Envoy draggedEnvoy in GetDraggedEnvoys(dragData))
            {
                // The read lock is held while ancestry and Owner are compared, once per dragged
                // envoy.
                using (draggedEnvoy.AcquireModelReadLock())
                {
                    // Don't allow if drop target is dragged source, if dragged source is ancestor of drop target, or
                    // the drop target is dragged source's parent (a drag would be a no-op in that case).
                    if (draggedEnvoy == dropTargetEnvoy ||
                        draggedEnvoy.IsAncestorOf(dropTargetEnvoy) ||
                        draggedEnvoy.Owner == dropTargetEnvoy)
                    {
                        ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_CannotDragParentToChild);
                        return false;
                    }
                }
            }

            // If we will possibly be dragging files from other non-mergescript sources,
            // make sure they have paths under the project root to ensure they end up in the project folder.
            if (DragDataContainsFileExternalToProjectFolder(dragData))
            {
                // Files whose paths lie outside the project folder are refused, with the message
                // naming the component type's display name.
                ShowDragDropTooltipMessage(string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.ComponentDocument_DraggingLinkedFileToComponent,
                    ComponentDefinition.ComponentType.GetComponentDisplayName()));
                return false;
            }

            // Explorer drags get extra checks only when the feature toggle is on: folders are
            // refused, and so is importing into a component where CanImportFiles is false.
            if (AreDraggedFromWindowsExplorer(dragData))
            {
                if (ComponentEditorFeatureToggles.IsDragDropFromWindowsExplorerEnabled)
                {
                    if (DragDataContainsFolders(dragData))
                    {
                        ShowDragDropTooltipMessage(string.Format(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.ComponentDocument_CannotDragFolder,
                            ComponentDefinition.ComponentType.GetComponentDisplayName()));
                        return false;
                    }

                    if (!ComponentCommandUtilities.CanImportFiles(ComponentDefinition))
                    {
                        ShowDragDropTooltipMessage(string.Format(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.ComponentDocument_CannotImportToNewUnsavedComponentProject,
                            ComponentDefinition.ComponentType.GetComponentDisplayName()));
                        return false;
                    }
                }
                else
                {
                    ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_CannotDragFromWindowsExplorer);
                    return false;
                }
            }

            // Clears any tooltip left from an earlier failing hover.
            HideToolTip();

            return true;
        }

        /// <summary>
        /// Returns true at the first reserved envoy among those dragged.
        /// </summary>
        private bool IsDraggingReservedFile(IDataObject dragData)
        {
            foreach (Envoy envoy in GetDraggedEnvoys(dragData))
            {
                if (envoy.IsReserved())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only drags tagged by CreateDragData carry the tuple; untagged data returns false, and a
        /// tagged drag passes only when its component is this same instance by reference.
        /// </summary>
        private bool IsDraggingBetweenComponentInDifferentWindows(IDataObject dragData)
        {
            if (dragData.GetData(_componentDragDropFormatString) is Tuple<IDataObject, IDataObject> componentData)
            {
                dragData = componentData.Item1;
                var draggedComponent = componentData.Item2.GetData(_componentFormatString) as ComponentDefinition;
                if (!object.ReferenceEquals(ComponentDefinition, draggedComponent))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Envoys from Files-pane merge scripts take priority; table row envoys are used only when
        /// the merge scripts yield none.
        /// </summary>
        private IEnumerable<Envoy> GetDraggedEnvoys(IDataObject dragData)
        {
            IEnumerable<Envoy> envoysForDragFromFilesPane = GetEnvoysForDragFromFilesPane(dragData);
            if (envoysForDragFromFilesPane.IsEmpty())
            {
                envoysForDragFromFilesPane = GetEnvoysToDropFromSct(dragData);
            }

            return envoysForDragFromFilesPane;
        }

        private bool DragDataContainsFileExternalToProjectFolder(IDataObject dragData)
        {
            foreach (Envoy draggedEnvoy in GetDraggedEnvoys(dragData))
            {
                // True as soon as one dragged envoy's file path is not under its own project.
                if (!draggedEnvoy.Project.DoesPathExistUnderProject(draggedEnvoy.GetFilePath()))
                {
                    return true;
                }
            }

            return false;
        }

        private bool AreDraggedFromWindowsExplorer(IDataObject dragData)
        {
            // True only when the data lists at least one format and every listed format is
            // FileDrop, so data offering FileDrop plus another format is not treated as an
            // Explorer drag.
            return dragData.GetFormats().AllAndNotEmpty(format => string.Equals(format, Forms.DataFormats.FileDrop));
        }

        private bool DragDataContainsFolders(IDataObject dragData)
        {
            // FileDrop data is read as an array of path strings; any other shape gives false.
            if (dragData.GetData(Forms.DataFormats.FileDrop) is string[] draggedPaths)
            {
                try
                {
                    // Attributes are read path by path until the first directory; a read failure,
                    // such as a missing path, shows a message box and falls through to false.
                    return draggedPaths.Select(LongPathFile.GetAttributes).Any(fileAttribute => fileAttribute.HasFlag(FileAttributes.Directory));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    NIMessageBox.Show(e.Message);
                }
            }

            return false;
        }

        private IEnumerable<FileStreamInfo> GetFileStreamInfosFromDragData(IDataObject dragData)
        {
            var list = new List<FileStreamInfo>();

            if (dragData.GetData(Forms.DataFormats.FileDrop) is string[] draggedPaths)
            {
                var storageManager = Project.StorageManager;
                // Each dropped path becomes one FileStreamInfo, named by the project's storage
                // manager and given null as its third argument.
                list.AddRange(draggedPaths.Select(path => new FileStreamInfo(path, storageManager.GetFileName(path), null)));
            }

            return list;
        }

        private void ShowDragDropTooltipMessage(IDataObject dragData)
        {
            // The message text comes from the edit control, based on what the drag data contains.
            ShowDragDropTooltipMessage(DocumentEditControl.GetDragOverErrorMessage(dragData));
        }

        private void ShowDragDropTooltipMessage(string message)
        {
            // The tooltip is placed at the current mouse position relative to the edit control.
            ShowToolTip(message, UIPosition.GetCurrentMousePosition(DocumentEditControl));
        }

        /// <inheritdoc/>
        public override void ShowToolTip(string message, UIPosition position)
        {
            var layer = AdornerLayer.GetAdornerLayer(Owner.ScalableConfigurationTable);
            base.ShowToolTip(message, position);
        }

        /// <inheritdoc/>
        public override void HideToolTip()
        {
            var messageAdorner = TextMessageAdorner;
            base.HideToolTip();
        }

        private NamespaceRowViewModel GetRootNamespaceViewModel()
        {
            // Local row 0 is the root namespace, the same row CanDrag refuses to move.
            var index = 0;
            var dropTargetNamespace = GetDropTargetViewModelFromLocalRowIndex(index);
            return dropTargetNamespace;
        }

        private NamespaceRowViewModel GetDropTargetViewModelFromLocalRowIndex(int localRowIndex)
        {
            // A namespace row is returned as is; otherwise its parent row is tried, then the row
            // for the owner of its envoy, so a file inside namespace A resolves to A's row.
            var viewModelUnderMouse = ViewModelFromLocalRowIndex(localRowIndex) as ComponentSourceTableRowViewModel;
            if (viewModelUnderMouse is NamespaceRowViewModel namespaceViewModelUnderMouse)
            {
                return namespaceViewModelUnderMouse;
            }

            var namespaceRowViewModel = viewModelUnderMouse.Parent as NamespaceRowViewModel;
            if (namespaceRowViewModel == null)
            {
                Envoy envoyForRow = viewModelUnderMouse.EnvoyForRow.Owner as Envoy;
                namespaceRowViewModel = ComponentSourceTableViewModel.GetRowViewModelForEnvoy(envoyForRow) as NamespaceRowViewModel;
            }

            return namespaceRowViewModel;
        }

        /// <summary>
        /// Row indices stored in the drag data by the base handler are mapped to row view models
        /// and then to their envoys.
        /// </summary>
        private IEnumerable<Envoy> GetEnvoysToDropFromSct(IDataObject dragData) => GetDraggedRowIndicesFromDragData(dragData)
            .Select(index => Owner.TableViewModel.GetRowViewModel(index)).Select(EnvoyFromTableRowViewModel);

        private IEnumerable<Envoy> GetEnvoysForDragFromFilesPane(IDataObject dragData)
        {
            // Each envoy identifier in a merge script has its absolute qualified name in MergeData
            // under the identifier followed by "AbsoluteQualifiedName"; resolving it in the
            // project may add several envoys or none.
            var rootScripts = ComponentViewModelHelpers.GetMergeScriptsFromFilesPaneDrop(Host, dragData);
            if (rootScripts.Any())
            {
                var dropTargetEnvoys = new List<Envoy>();
                foreach (var rootScript in rootScripts)
                {
                    foreach (var envoyIdentifier in rootScript.GetEnvoyIdentifiersFromMergeScript())
                    {
                        var absoluteQualifiedNameKey = $"{envoyIdentifier}AbsoluteQualifiedName";
                        var absoluteQualifiedName = rootScript.MergeData[absoluteQualifiedNameKey];
                        var resolvedEnvoys = Project.Resolve(QualifiedName.Parse(absoluteQualifiedName));
                        dropTargetEnvoys.AddRange(resolvedEnvoys);
                    }
                }

                return dropTargetEnvoys;
            }

            return Enumerable.Empty<Envoy>();
        }

        private TableRowViewModel ViewModelFromLocalRowIndex(int localRowIndex)
        {
            // The local index within the group is converted to a global index before the row
            // lookup.
            var globalIndex = Owner.TableGroupViewModel.LocalToGlobalIndex(localRowIndex);
            return Owner.TableViewModel.GetRowViewModel(globalIndex);
        }

        private Envoy EnvoyFromTableRowViewModel(TableRowViewModel rowViewModel)
        {
            // The row must be a ComponentSourceTableRowViewModel whose content is
            // ComponentItemRowContent; any other row throws InvalidCastException.
            return ((ComponentItemRowContent)((ComponentSourceTableRowViewModel)rowViewModel).RowContent).EnvoyForRow;
        }
    }
}
