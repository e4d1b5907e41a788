using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Tables;
using DataObject = NationalInstruments.Core.DataObject;
using DragAction = NationalInstruments.Design.DragAction;
using DragDropKeyStates = System.Windows.DragDropKeyStates;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>DragDropHandler for table containing <see cref="TypeDefinitionMemberEditControl"/></summary>
    public class TypeDefinitionMemberSourceTableDragDropHandler : ShellSctDragDropHandler
    {
        /// <summary>TypeDefinitionMemberSourceTableDragDropHandler Constructor</summary>
        /// <param name="owner">
        /// <see cref="SctDataViewerBehavior"/> which contains
        /// the <see cref="TypeDefinitionMemberEditControl"/>
        /// </param>
        public TypeDefinitionMemberSourceTableDragDropHandler(SctDataViewerBehavior owner) : base(owner)
        {
        }

        /// <summary>The view model of the source table this handler belongs to.</summary>
        private TypeDefinitionMemberSourceTableViewModel TypeDefinitionSourceTableViewModel =>
            (TypeDefinitionMemberSourceTableViewModel)Owner.SctViewModel;

        internal GTypeDefinition TypeDefinition => TypeDefinitionSourceTableViewModel.TypeDefinitionMemberItemDataSource.TypeDefinition;

        private DocumentEditControl DocumentEditControl => TypeDefinitionSourceTableViewModel.VisibleTypeDefinitionMemberEditControl;

        private Project Project => TypeDefinition.ReferencingEnvoy.Project;

        private ICompositionHost Host =>
            TypeDefinitionSourceTableViewModel.TypeDefinitionViewModel.Host;

        /// <summary>Creates all of the drag data to be available for the drag from this SourceTable</summary>
        /// <returns>The created data object</returns>
        protected override IDataObject CreateDragData()
        {
            var editSite = TypeDefinitionSourceTableViewModel.VisibleTypeDefinitionMemberEditControl.EditSite;
            var dragData = base.CreateDragData();
            var sctDropDataList = GenerateSelectedMemberFunctionsProjectItemDragDataList(editSite);

            // The type-definition wrapper and the project item list are added only when the
            // selection holds member functions. Otherwise only the base drag data is used.
            if (sctDropDataList.Any())
            {
                // the serialized dragablePropertyDefinition will be used for dragging across ParameterInformationDesigners
                var serializedTypeDefinition = new DataObject(TypeDefinitionFormatString, TypeDefinition);
                // Item1 keeps the table's own drag data and Item2 carries the source type
                // definition. A receiving table uses Item2 to tell whether the drag came from
                // another type definition.
                var typeDefinitionDragDropData = new Tuple<IDataObject, IDataObject>(dragData, serializedTypeDefinition);
                dragData.SetData(TypeDefinitionDragDropFormatString, typeDefinitionDragDropData);

                // the projectItems will be used for dragging across CDs
                dragData.SetData("ProjectItemList", sctDropDataList);
            }

            return dragData;
        }

        /// <summary>Determines whether drag is a valid operation at the specified positions</summary>
        /// <param name="selectedRowRanges">Enumerable of <see cref="DataRowRange"/> which are currently selected.</param>
        /// <returns> True if drag is valid operation at specified positions, otherwise false.</returns>
        public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
        {
            // Moving/Copying of files in a locked CD is not allowed.
            return !DocumentEditControl.Document.Envoy.IsLocked && !SelectedRangesContainAnyMemberPropertyRows(selectedRowRanges);
        }

        /// <summary>Determines if the dragData can be dropped on the header</summary>
        /// <param name="dragData">Data for drag an drop operation</param>
        /// <returns>True if the DragData is a model element of the expected type, false otherwise</returns>
        public override bool CanDropOnHeader(IDataObject dragData)
        {
            // With no target row, header drops follow the same rules as drops into blank space
            // below the rows.
            return IsValidDrop(dragData, null);
        }

        /// <summary>Handles dropping to the header</summary>
        /// <param name="dragData">Data that is to be dropped</param>
        /// <param name="keyStates">Any keys that were held down during the drop</param>
        public override void OnDropOnHeader(IDataObject dragData, DragDropKeyStates keyStates)
        {
            OnDropHelper(dragData, null);
        }

        /// <summary>Determines if the drag data can be dropped on the DataViewerHolder's blank area</summary>
        /// <param name="dragData">The drag data we want to drop</param>
        /// <returns>True if the drag data can be dropped on blank area</returns>
        public override bool CanDropOnBlankArea(IDataObject dragData)
        {
            return IsValidDrop(dragData, null);
        }

        /// <summary>Handles dropping to the DataViewerHolder's blank area</summary>
        /// <param name="dragData">Data that is to be dropped</param>
        /// <param name="keyStates">Any keys that were held down during the drop</param>
        public override void OnDropOnBlankArea
            (IDataObject dragData, DragDropKeyStates keyStates)
        {
            OnDropHelper(dragData, null);
        }

        /// <summary>Determines if the drag data can be dropped on the DataViewerHolder's  cell</summary>
        /// <param name="dragData">The drag data we want to drop</param>
        /// <param name="cell">The cell the mouse is currently over</param>
        /// <param name="mousePointRelativeToCell">The mouse pointer position relative to the cell being
        ///  dropped on.</param>
        /// <returns>The DropResult</returns>
        public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
        {
            TypeDefinitionMemberRowViewModel dropTargetMemberRowViewModel = null;
            // A negative local row index means the cell is not over a data row. The target then
            // stays null and the drop is treated as falling below the rows.
            if (cell.LocalRowIndex >= 0)
            {
                // Attempt to get the nearest property row from the cell
                dropTargetMemberRowViewModel = GetNearestPropertyRowFromCell(cell);

                // Getting a target property row is best effort. If we don't get one, try to get the row for the topmost cell.
                // This is critical when we are expanding a property row, because we often drag a member right below the property rows
                // when the group is expanded. The code expects that we get the row under the drop, else the member function will be
                // unparented from its property.
                if (dropTargetMemberRowViewModel == null)
                {
                    // When the row under the cell has no property above it, the row itself is
                    // used, so a function dropped below an expanded property is not read as blank
                    // space.
                    dropTargetMemberRowViewModel = ViewModelFromLocalRowIndex(cell.LocalRowIndex);
                }
            }

            if (IsValidDrop(dragData, dropTargetMemberRowViewModel))
            {
                // If the drop target could not be resolved to a member/property view model (ie, if we are hovering between sct rows),
                // return here as a drop at the end of the table. This is the desired behavior for reparenting a member function to be a
                // child of the typedefinition. This will never be a valid drop for dragging a property member, because properties must
                // be children of a typedefinition.
                if (dropTargetMemberRowViewModel != null)
                {
                    // because a type is a single group, local index == treeble index
                    var treebleIndex = GetTreebleIndexForRowViewModel(dropTargetMemberRowViewModel);
                    var targetCell = cell.FindCellInGroup(treebleIndex, cell.Column);
                    // Dropping onto a property row replaces the target, which adds the functions
                    // to it as accessors. Dropping onto a function row inserts after it.
                    return new DropResult(dropTargetMemberRowViewModel is TypeDefinitionMemberPropertyRowViewModel ?
                        DropPosition.ReplaceTarget : DropPosition.AddAfterTarget, targetCell);
                }

                // When the drop is valid but no target row was found, the drop goes at the end of
                // the table. This is the route used to detach accessors from their property.
                return new DropResult(DropPosition.AddAtEnd, null);
            }

            return DropResult.CanNotDrop;
        }

        /// <summary>Determines if the drag data can be dropped on the DataViewerHolder's  cell</summary>
        /// <param name="dragData">The drag data we want to drop</param>
        /// <param name="cell">The cell at the mouse position when the drop occurred</param>
        /// <param name="mousePointRelativeToCell">The mouse pointer position relative to the cell being
        ///  dropped on.</param>
        /// <param name="keyStates">Any keys that were held down during the drop</param>
        public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell, DragDropKeyStates keyStates)
        {
            OnDropHelper(dragData, cell);
        }

        private void OnDropHelper(IDataObject dragData, ICell cell)
        {
            if (DraggingFromSct(dragData))
            {
                var draggedMethods = GetMemberFunctionRowsToDropFromSct(dragData).Select(row => row.MemberFunction);

                // any drags that are of valid format from a member function editor into the SCT go here. If this is a drag
                // between two TypeDefinitionMemberFunctionEditControls, we need to add all of the dragdrop format stuff.
                if (!(dragData.GetData(TypeDefinitionDragDropFormatString) is Tuple<IDataObject, IDataObject> typeDefinitionDragDropData) ||
                        !IsValidDragBetweenTypeDefinitions(typeDefinitionDragDropData.Item2))
                {
                    OnDropFromSctWithinSameTypeDefinition(draggedMethods, cell);
                }
            }
            else if (IsValidDragFromFilesPane(dragData))
            {
                OnDropFromFilesPanes(dragData, cell);
            }
        }

        private void OnDropFromFilesPanes(IDataObject dragData, ICell cell)
        {
            // With a null cell (a header or blank-area drop), no target property is found. The
            // dropped files are then moved into the type without being made accessors.
            var dropTargetPropertyRowViewModel = GetNearestPropertyRowFromCell(cell);
            var draggedEnvoys = GetEnvoysForDragFromFilesPane(dragData);
            // The drop is started and not awaited. The envoy sequence is turned into a list once
            // for the handler, and the operation receives the same lazy sequence.
            AsyncHelpers.IgnoreAwait(TypeDefinitionViewModel.HandleDropAsync(TypeDefinition, draggedEnvoys.ToList(), DocumentEditControl.EditSite,
                new ReparentTypeDefinitionMemberAndRefactorOperation(TypeDefinition.Scope, draggedEnvoys, dropTargetPropertyRowViewModel, TypeDefinition)));
        }

        /// <summary>Reparents dropped envoys into the type definition and adds them as accessors to the target property</summary>
        private sealed class ReparentTypeDefinitionMemberAndRefactorOperation
            : ReparentAndRefactorOperation
        {
            public ReparentTypeDefinitionMemberAndRefactorOperation(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, TypeDefinitionMemberPropertyRowViewModel dropTargetPropertyRowViewModel, GTypeDefinition typeDefinition) : base(parentEnvoy, envoysToReparent)
            {
                TypeDefinitionMemberPropertyRowViewModel = dropTargetPropertyRowViewModel;
                TypeDefinition = typeDefinition;
            }

            public GTypeDefinition TypeDefinition { get; }

            public TypeDefinitionMemberPropertyRowViewModel TypeDefinitionMemberPropertyRowViewModel { get; }

            protected override async Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
            {
                await base.OnReparentAndRefactorDoneAsync(lockedSourceFilesOfDuplicatedEnvoys);
                // Each duplicated file's envoy identifies a member function created by the
                // reparent. Functions whose call target is among these are the newly added
                // members.
                var newEnvoys = lockedSourceFilesOfDuplicatedEnvoys.Select(lsf => lsf.Envoy).ToList();
                if (TypeDefinitionMemberPropertyRowViewModel != null)
                {
                    var memberProperty = TypeDefinitionMemberPropertyRowViewModel.MemberPropertyRowContent.MemberProperty;
                    var addedMemberFunctions = TypeDefinition.MemberFunctions.Where(function => newEnvoys.Contains(function.SelectedMethodCallTarget.QualifiedTarget)).ToArray();
                    // All new accessors are added in one user transaction, so one undo removes
                    // them together.
                    memberProperty.TransactionManager.TransactUser("Add member accessor to property as part of drag drop",
                        () =>
                        {
                            foreach (var newFunction in addedMemberFunctions)
                            {
                                memberProperty.AddAccessor(newFunction);
                            }
                        });
                }
            }
        }

        private void OnDropFromSctWithinSameTypeDefinition(IEnumerable<TypeDefinitionMemberFunction> draggedMemberFunctionsFromSct, ICell cell)
        {
            var dropTargetPropertyRowViewModel = GetNearestPropertyRowFromCell(cell);
            if (dropTargetPropertyRowViewModel != null)
            {
                AddAccessorsToProperty(dropTargetPropertyRowViewModel.MemberPropertyRowContent.MemberProperty, draggedMemberFunctionsFromSct.ToArray());
            }
            else
            {
                // Get the elements from the enumerable to avoid the issues from trying to move the elements before the enumeration is done
                var draggedMemberFunctionsFromSctArray = draggedMemberFunctionsFromSct.ToArray();
                // Only reached when DraggingFromSct found at least one dragged row, so First() has
                // an element. The owner of the first function is cast to a property, and every
                // dragged function is unparented from the property that owns it. IsValidDrop rejects a
                // drop with no target row when any dragged function is owned directly by the type
                // definition, so this cast expects only accessors to get here.
                UnparentAccessorsFromProperty((TypeDefinitionMemberProperty)draggedMemberFunctionsFromSctArray.First().Owner, draggedMemberFunctionsFromSctArray);
            }
        }

        private static void AddAccessorsToProperty(TypeDefinitionMemberProperty property, IEnumerable<TypeDefinitionMemberFunction> accessors)
        {
            property.TransactionManager.TransactUser("Add accessors to property",
                () =>
                {
                    foreach (var accessor in accessors)
                    {
                        (accessor.Owner as TypeDefinitionMemberProperty)?.UnparentAccessor(accessor);
                        property.AddAccessor(accessor);
                    }
                });
        }

        private static void UnparentAccessorsFromProperty(TypeDefinitionMemberProperty property, IEnumerable<TypeDefinitionMemberFunction> accessors)
        {
            property.TransactionManager.TransactUser("Unparent accessors from property",
                () =>
                {
                    foreach (var accessor in accessors)
                    {
                        ((accessor.Owner as TypeDefinitionMemberProperty) ?? property).UnparentAccessor(accessor);
                    }
                });
        }

        /// <summary> Used to determine if the data that is being dragged should be allowed to be dropped on
        /// the TypeDefinitionMemberEditControl.
        /// </summary>
        /// <param name="dragData">The drag data that is being dragged over the TypeDefinitionMemberEditControl</param>
        /// <param name="targetMemberRowViewModel">The view model of the drop target</param>
        /// <returns>True if the data being dragged is draggable over the TypeDefinitionMemberEditControl,
        /// false otherwise</returns>
        private bool IsValidDrop(IDataObject dragData, TypeDefinitionMemberRowViewModel targetMemberRowViewModel)
        {
            if (DocumentEditControl.Document.Envoy.IsLocked)
            {
                return false;
            }

            // A drag that started in a member table wraps its original data as Item1 and the
            // source type definition as Item2. The checks below run against the unwrapped Item1,
            // so a drop within this table is judged like a plain table drag and the dragged envoys
            // need not be opened.
            var dropInformation = dragData.GetData(TypeDefinitionDragDropFormatString) as Tuple<IDataObject, IDataObject>;
            if (dropInformation != null)
            {
                // if dropping inside this TypeDefinition, we don't have to open the envoys
                dragData = dropInformation.Item1;
            }

            var draggingEnvoys = GetEnvoysForDragFromFilesPane(dragData);
            // Envoys that cannot move stop the drop before the other checks run, so their message
            // wins.
            if (draggingEnvoys.Any(envoy => !envoy.CanMove))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberEditor_DraggingReservedEnvoy);
                return false;
            }

            // A drag from a different type definition's member table is always rejected here with
            // its own message. The same type definition, or no wrapper at all, continues to the
            // checks below.
            if (IsValidDragBetweenTypeDefinitions(dropInformation?.Item2))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberEditor_DraggingIntraMemberEditor);
                return false;
            }

            if (DraggingFromSct(dragData))
            {
                return IsValidDragFromSct(dragData, targetMemberRowViewModel);
            }

            if (IsValidDragFromFilesPane(dragData))
            {
                return true;
            }

            // The generic message from the edit control is shown only when no tooltip adorner is
            // already up. This keeps a more specific message from an earlier check visible.
            if (TextMessageAdorner == null)
            {
                ShowDragDropTooltipMessage(dragData);
            }

            return false;
        }

        private bool IsValidDragFromFilesPane(IDataObject dragData)
        {
            var draggingEnvoys = GetEnvoysForDragFromFilesPane(dragData);

            if (!draggingEnvoys.Any())
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberEditor_DraggingNonMemberFunction);
                return false;
            }

            // The checks run in a fixed order, and the first failure sets the tooltip. Reordering
            // them changes which message the user sees.
            if (Project.IsNewAndUnsaved)
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberFunction_ProjectNotSaved);
                return false;
            }

            if (DraggingFilesExternalToProjectIntoTypeDefinition(draggingEnvoys))
            {
                ShowDragDropTooltipMessage(LocalizedStrings
                    .TypeDefinitionMemberFunction_DraggingLinkedFileToTypeDefinition);
                return false;
            }

            if (DraggingAlreadyOwnedMemberIntoTypeDefinition(draggingEnvoys))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionAlreadyOwnedByThisTypedef);
                return false;
            }

            if (DraggingMemberIntoTypeDefinitionWithConflictingName(draggingEnvoys))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionConflictsWithExisting);
                return false;
            }

            if (DraggingMemberIntoTypeDefinitionWithConflictingFile(dragData))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberFunction_DraggedFunctionConflictsWithFileInItemFolder);
                return false;
            }

            HideToolTip();
            return true;
        }

        private bool DraggingFilesExternalToProjectIntoTypeDefinition(IEnumerable<Envoy> draggingEnvoys)
        {
            foreach (var envoy in draggingEnvoys)
            {
                // A file whose path lies outside the project folder, such as a linked file,
                // rejects the whole drag.
                if (!envoy.Project.DoesPathExistUnderProject(envoy.GetFilePath()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool DraggingAlreadyOwnedMemberIntoTypeDefinition(IEnumerable<Envoy> draggingEnvoys)
        {
            var alreadyOwnedEnvoys = TypeDefinition.MemberFunctions.Select(member => member.MemberDependency.SelectedTargetEnvoy);
            // A dragged envoy that is already the target of one of this type's member functions
            // rejects the drop.
            return draggingEnvoys.Intersect(alreadyOwnedEnvoys).Any();
        }

        private bool DraggingMemberIntoTypeDefinitionWithConflictingName(IEnumerable<Envoy> draggingEnvoys)
        {
            var memberFunctionExistingNames = TypeDefinition.MemberFunctions.Select(member => member.Target.Last);
            // Names are compared only by their last segment, so files from different folders with
            // the same final name still conflict.
            return draggingEnvoys.Select(envoy => envoy.Name.Last).Intersect(memberFunctionExistingNames).Any();
        }

        private bool DraggingMemberIntoTypeDefinitionWithConflictingFile(IDataObject dragData)
        {
            var parentProjectExplorerViewModel = ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(
                TypeDefinitionSourceTableViewModel.VisibleTypeDefinitionMemberEditControl.EditSite);
            var typeDefinitionProjectItemViewModel = parentProjectExplorerViewModel.FindProjectItemViewModel(TypeDefinition.ReferencingEnvoy);
            var draggedProjectItems = ProjectItemViewModel.GetDragDropData(dragData);
            // A file in the type's item folder with the same name as a dragged item rejects the
            // drop.
            var conflictingFileName = ProjectItemHelpers.CheckFileNameConflict(typeDefinitionProjectItemViewModel, draggedProjectItems);

            return conflictingFileName.Any();
        }

        private bool IsValidDragFromSct(IDataObject dragData, TypeDefinitionMemberRowViewModel targetMemberRowViewModel)
        {
            var draggedMemberFunctionRowContents = GetMemberFunctionRowsToDropFromSct(dragData);

            // For a drag within the table, this check alone decides the result. The files-pane
            // checks are not applied.
            if (DraggingAnyRowIntoItselfItsSiblingOrItsParent(targetMemberRowViewModel, draggedMemberFunctionRowContents))
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberEditor_DraggingMemberToInvalidParent);
                return false;
            }

            HideToolTip();
            return true;
        }

        private bool DraggingAnyRowIntoItselfItsSiblingOrItsParent(TypeDefinitionMemberRowViewModel targetMemberRowViewModel,
            IEnumerable<TypeDefinitionMemberFunctionRowContent> draggedMemberFunctionRowContents)
        {
            var draggedMemberFunctions = draggedMemberFunctionRowContents.Select(rowContent => rowContent.MemberFunction);
            // With no target row, any function owned directly by the type definition makes the
            // drop invalid. Only accessors may be dropped into blank space.
            if (DraggingAnyMemberFunctionIntoBlankSpaceBelowRows(targetMemberRowViewModel, draggedMemberFunctions))
            {
                return true;
            }

            // Are we dragging a function row into another function row's parent property?
            var owningPropertyRowViewModel = targetMemberRowViewModel as TypeDefinitionMemberPropertyRowViewModel;
            if (owningPropertyRowViewModel != null)
            {
                var propertyAccessorRows = owningPropertyRowViewModel.MemberPropertyRowContent.AccessorRowContents;
                // Dropping an accessor back onto the property that already owns it is rejected.
                if (draggedMemberFunctionRowContents.Any(memberFunctionRow => propertyAccessorRows.Contains(memberFunctionRow)))
                {
                    // Then this is an invalid drag, if we are dragging an accessor into that parent property
                    return true;
                }
            }
            else if (draggedMemberFunctions.Any(draggedMemberFunction => TypeDefinition.MemberFunctions.Contains(draggedMemberFunction)))
            {
                // Then this is an invalid drag, if we are dragging a non-accessor member function into blank space below
                // other function rows
                return true;
            }

            return false;
        }

        private bool DraggingFromSct(IDataObject dragData)
        {
            return GetMemberFunctionRowsToDropFromSct(dragData).Any();
        }

        private bool IsValidDragBetweenTypeDefinitions(IDataObject dragData)
        {
            if (dragData == null)
            {
                return false;
            }

            var typeDefinition = dragData.GetData(TypeDefinitionFormatString) as TypeDefinition;

            // The same type definition is not a cross-definition drag. It returns false without
            // showing a message.
            if (TypeDefinition == typeDefinition)
            {
                return false;
            }

            // Moving functions between type definitions needs a saved project. It is refused while
            // the project is new and unsaved.
            if (Project.IsNewAndUnsaved)
            {
                ShowDragDropTooltipMessage(LocalizedStrings.TypeDefinitionMemberFunction_ProjectNotSaved);
                return true;
            }
            return true;
        }

        private static bool DraggingAllAccessorsIntoBlankSpaceBelowRows(
               TypeDefinitionMemberRowViewModel targetMemberRowViewModel,
               IEnumerable<TypeDefinitionMemberFunction> draggedMemberFunctions)
        {
            if (targetMemberRowViewModel == null)
            {
                // First, check if they are all dragging accessors. If so, we want to allow the drop, since it will unparent
                // the accessors for all of the properties. If they are not all dragging accessors, we catch this later on with the
                // DraggingAnyRowIntoItselfItsSiblingOrItsParent method
                if (draggedMemberFunctions.All(function => function.Owner is TypeDefinitionMemberProperty))
                {
                    // We don't always allow for dragging properties through this condition. Filter out the RowViewModels that have null owners
                    return draggedMemberFunctions.Any();
                }
            }
            return false;
        }

        private static bool DraggingAnyMemberFunctionIntoBlankSpaceBelowRows(
                TypeDefinitionMemberRowViewModel targetMemberRowViewModel,
                IEnumerable<TypeDefinitionMemberFunction> draggedMemberFunctions)
        {
            if (targetMemberRowViewModel == null)
            {
                // We only want to allow for dropping a nonanaccessor as a child of a typedefinition
                return draggedMemberFunctions.Any(function => function.Owner is GTypeDefinition);
            }
            return false;
        }

        private IEnumerable<TypeDefinitionMemberFunctionRowContent> GetMemberFunctionRowsToDropFromSct(IDataObject dragData)
        {
            var draggedRowViewModels = GetDraggedRowIndicesFromDragData(dragData)
                .Select(index => Owner.SctViewModel.GetRowViewModel(index))
                .Cast<TypeDefinitionMemberFunctionRowViewModel>();
            return draggedRowViewModels.Select(functionViewModel => functionViewModel.MemberFunctionRowContent);
        }

        /// <summary>Gets all of the Envoys dragged from the Files Pane that are contained in the drag data.</summary>
        /// <param name="dragData">Drag data containing data from the Files Pane.</param>
        /// <returns>The list of user envoys being reparented from the drop.</returns>
        private IEnumerable<Envoy> GetEnvoysForDragFromFilesPane(IDataObject dragData)
        {
            var mergeScripts = GetMergeScriptsFromFilesPaneDrop(Host, dragData);
            if (mergeScripts.Any())
            {
                var dropEnvoys = new List<Envoy>();
                foreach (var mergeScript in mergeScripts)
                {
                    // Each merge entry is found through a key ending in "StoragePath", and the
                    // text before that suffix is kept. For example "ItemStoragePath" gives "Item",
                    // and its qualified name is then read from "ItemAbsoluteQualifiedName". One
                    // merge script can list several such entries.
                    var pathKeys = mergeScript.MergeData.Keys.Where(s => s.EndsWith(
                        "StoragePath")).Select(s => s.Substring(0, s.Length - "StoragePath".Length));

                    foreach (var pathKey in pathKeys)
                    {
                        var qn = mergeScript.MergeData[pathKey + "AbsoluteQualifiedName"];
                        // A qualified name can resolve to more than one envoy, or to none. All of
                        // them are added.
                        var envoys = Project.Resolve(QualifiedName.Parse(qn));
                        dropEnvoys.AddRange(envoys);
                    }
                }
                return dropEnvoys;
            }

            return Enumerable.Empty<Envoy>();
        }

        /// <summary>Gets merge scripts from drag data originating from the Files Pane.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="dragData">The drag data.</param>
        /// <returns><see cref="IEnumerable{MergeScript}"/> of the <paramref name="dragData"/>.</returns>
        internal static IEnumerable<MergeScript> GetMergeScriptsFromFilesPaneDrop(ICompositionHost host,
            IDataObject dragData)
        {
            var list = new System.Collections.ObjectModel.Collection<MergeScriptData>();

            // The drag state is extracted using the member editor's clipboard format. When that
            // format is absent, the state is null and the result is empty.
            var dragState = DragInformation.ExtractDragInformation(TypeDefinitionMemberEditControl.ClipboardDataFormat, dragData);
            if (dragState != null)
            {
                // Move and copy are accepted when the drag is not limited to its originating
                // designer, or when it started in this member editor.
                if (dragState.DragAction == DragAction.Move || dragState.DragAction == DragAction.Copy)
                {
                    //If dragged from out userdesigner and dragged into the other user designer, only the source and dest Designer's drag is allowed.
                    //The drag from this user control is always allowed even if the dragged control is out of source/dest designer
                    if (!dragState.OnlyAllowDroppingOnOriginatingDesigner || (dragState.OriginatingDesignerIdentifier.Equals("NI.MocCommon.TypeDefinitionMemberEditor")))
                    {
                        foreach (var data in dragState.XmlElements)
                        {
                            list.Add(new MergeScriptData(data, dragState.ClipboardDataFormat));
                        }
                    }
                }
                else if (dragState.DragAction == DragAction.Link)
                {
                    if (!dragState.OriginatingDesignerIdentifier.Equals("NI.MocCommon.TypeDefinitionMemberEditor"))
                    {
                        foreach (var data in dragState.XmlElements)
                        {
                            list.Add(new MergeScriptData(data, dragState.ClipboardDataFormat));
                        }
                    }
                }

                // When nothing was collected, no parser call is made and the result is empty. An
                // empty result makes the drag count as not coming from the files pane.
                if (list.Any())
                {
                    return MergeScriptParser.CreateMergeScriptsFromMergeScriptData(host, list, null);
                }
            }
            return Enumerable.Empty<MergeScript>();
        }

        private static readonly string TypeDefinitionDragDropFormatString = "TypeDefinitionDragDropData";
        private static readonly string TypeDefinitionFormatString = "TypeDefinitionData";

        private List<IDataObject> GenerateSelectedMemberFunctionsProjectItemDragDataList(DocumentEditSite editSite)
        {
            var funcs = TypeDefinitionSourceTableViewModel.SelectedViewModels.OfType<TypeDefinitionMemberFunctionRowViewModel>();
            var funcTargetEnvoys = funcs.Select(x => x.MemberFunctionRowContent.MemberFunction).Select(x => x.MemberDependency.SelectedTargetEnvoy);
            var funcProjectItems = funcTargetEnvoys.Select(x => ProjectExplorerViewModelUtilities.GetProjectItemViewModel(x, editSite));

            return funcProjectItems.Select(x => x.CreateDragDropData()).ToList();
        }

        private void ShowDragDropTooltipMessage(IDataObject dragData)
        {
            // The tooltip is skipped when no member edit control is visible.
            if (DocumentEditControl != null)
            {
                ShowDragDropTooltipMessage(DocumentEditControl.GetDragOverErrorMessage(dragData));
            }
        }

        private void ShowDragDropTooltipMessage(string message)
        {
            if (DocumentEditControl != null)
            {
                ShowToolTip(message, DocumentEditControl.GetCurrentMousePosition());
            }
        }

        private int GetTreebleIndexForRowViewModel(SctRowViewModel dropTargetRowViewModel)
        {
            // Only group 0 is used. This matches the single-group layout of a type's member table.
            var targetGroup = TypeDefinitionSourceTableViewModel.AllGroups[0];
            var localRowIndex = TypeDefinitionSourceTableViewModel.GetLocalRowIndex(dropTargetRowViewModel);
            return targetGroup.LocalToLocalTreebleIndex(localRowIndex);
        }

        private bool SelectedRangesContainAnyMemberPropertyRows(IEnumerable<DataRowRange> selectedRowRanges)
        {
            return selectedRowRanges.Indices().Select(ViewModelFromLocalRowIndex).OfType<TypeDefinitionMemberPropertyRowViewModel>().Any();
        }

        private TypeDefinitionMemberRowViewModel ViewModelFromLocalRowIndex(int localRowIndex)
        {
            // Row view models are looked up by global index, so the local index is converted
            // through the owner's group.
            var globalRowIndex = Owner.SctGroupViewModel.LocalToGlobalIndex(localRowIndex);
            return (TypeDefinitionMemberRowViewModel)TypeDefinitionSourceTableViewModel.GetRowViewModel(globalRowIndex);
        }

        private TypeDefinitionMemberPropertyRowViewModel GetNearestPropertyRowFromCell(ICell cell)
        {
            if (cell == null || cell.LocalRowIndex < 0)
            {
                return null;
            }

            var rowViewModel = ViewModelFromLocalRowIndex(cell.LocalRowIndex);
            // The nearest property is the row itself when it is a property, otherwise its parent
            // if that is a property. It is null for functions owned directly by the type
            // definition.
            return rowViewModel as TypeDefinitionMemberPropertyRowViewModel ?? rowViewModel.Parent as TypeDefinitionMemberPropertyRowViewModel;
        }
    }
}
