/*
 * Handles drag and drop in a component's source table: it builds drag data from the selected file
 * rows, decides whether a drop on a row or on blank space is allowed, and then carries the drop
 * out. CreateDragData wraps the base drag data together with the current ComponentDefinition, so a
 * table showing a different component can spot a drag that crosses windows. CanDrop and
 * CanDropOnBlankArea each resolve a target namespace row and run DropIsValid, which shows a
 * tooltip for each refusal. Both OnDrop variants start OnDropAsync without awaiting it. Dragged
 * envoys come from Files-pane merge scripts first, or else from table row indices, and Windows
 * Explorer files are imported only while the feature toggle is on.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.MocCommon.Components.Design
{
	internal class ComponentSourceTableDragDropHandler : ShellSctDragDropHandler
	{
		/// <summary>
		/// Key under which CreateDragData stores a tuple of the base drag data and a wrapper
		/// holding the ComponentDefinition; IsDraggingBetweenComponentInDifferentWindows reads this
		/// key back.
		/// </summary>
		private static readonly string _componentDragDropFormatString = "ComponentDragDropData";

		/// <summary>
		/// Key inside the tuple's second data object that holds the ComponentDefinition of the
		/// table where the drag began.
		/// </summary>
		private static readonly string _componentFormatString = "ComponentData";

		/// <summary>
		/// The cast assumes the owner's SctViewModel is a ComponentSourceTableViewModel; any other
		/// view model throws InvalidCastException at the first access.
		/// </summary>
		private ComponentSourceTableViewModel ComponentSourceTableViewModel
		{
			get
			{
				return (ComponentSourceTableViewModel)base.Owner.SctViewModel;
			}
		}

		internal ComponentDefinition ComponentDefinition
		{
			get
			{
				return ComponentSourceTableViewModel.ComponentItemDataSource.ComponentDefinition;
			}
		}

		private DocumentEditControl DocumentEditControl
		{
			get
			{
				return ComponentSourceTableViewModel.ComponentDocumentEditControl;
			}
		}

		/// <summary>
		/// Used to resolve qualified names from merge scripts and to get the storage manager that
		/// names dropped Explorer files.
		/// </summary>
		private NationalInstruments.SourceModel.Envoys.Project Project
		{
			get
			{
				return ComponentDefinition.ReferencingEnvoy.Project;
			}
		}

		private NationalInstruments.Composition.ICompositionHost Host
		{
			get
			{
				return ComponentSourceTableViewModel.ComponentViewModel.Host;
			}
		}

		public ComponentSourceTableDragDropHandler(SctDataViewerBehavior owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Looks up a project item view model for each selected file reference row and skips rows
		/// that have none. The extra formats are added only when at least one item was found;
		/// otherwise the base drag data is returned unchanged.
		/// </summary>
		protected override IDataObject CreateDragData()
		{
			List<IDataObject> dataObjects = new List<IDataObject>();
			DocumentEditSite editSite = ComponentSourceTableViewModel.ComponentDocumentEditControl.EditSite;
			foreach (FileReferenceRowViewModel item in ComponentSourceTableViewModel.SelectedViewModels.OfType<FileReferenceRowViewModel>())
			{
				ProjectItemViewModel projectItemViewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(item.EnvoyForRow, editSite);
				if (projectItemViewModel != null)
				{
					dataObjects.Add(projectItemViewModel.CreateDragDropData());
				}
			}
			IDataObject dataObject = base.CreateDragData();
			if (dataObjects.Any())
			{
				// Item1 is the same base data object that receives the tuple, so a receiver can
				// reach the plain table drag data and also learn which component it came from.
				Tuple<IDataObject, IDataObject> value = new Tuple<IDataObject, IDataObject>(dataObject, new NationalInstruments.Core.DataObject(_componentFormatString, ComponentDefinition));
				dataObject.SetData(_componentDragDropFormatString, value);
				dataObject.SetData("ProjectItemList", dataObjects);
			}
			return dataObject;
		}

		/// <summary>
		/// Refuses when the document is locked, when any selected range contains local row 0 (the
		/// root namespace row), or when any selected row is a namespace row; only file-like rows
		/// can be dragged.
		/// </summary>
		public override bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
		{
			bool result = !ComponentDefinition.IsDocumentLocked() && !selectedRowRanges.Any((DataRowRange rowRange) => rowRange.Contains(0));
			if (result)
			{
				foreach (int item in selectedRowRanges.Indices())
				{
					if (ViewModelFromLocalRowIndex(item) is NamespaceRowViewModel)
					{
						return false;
					}
				}
			}
			return result;
		}

		public override DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
		{
			// A negative local index means the pointer is not over a data row.
			if (cell.LocalRowIndex < 0)
			{
				return DropResult.CanNotDrop;
			}
			NamespaceRowViewModel dropTargetViewModelFromLocalRowIndex = GetDropTargetViewModelFromLocalRowIndex(cell.LocalRowIndex);
			if (DropIsValid(dragData, dropTargetViewModelFromLocalRowIndex))
			{
				// The highlight goes on the resolved namespace row, not on the row under the
				// pointer. Hovering a file inside namespace N highlights N itself.
				int rowIndex = dropTargetViewModelFromLocalRowIndex.GetTreebleRowIndex();
				return new DropResult(DropPosition.DropOnRow, cell.FindCellInGroup(rowIndex, cell.Column));
			}
			return DropResult.CanNotDrop;
		}

		public override void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell, System.Windows.DragDropKeyStates keyStates)
		{
			NamespaceRowViewModel dropTargetViewModelFromLocalRowIndex = GetDropTargetViewModelFromLocalRowIndex(cell.LocalRowIndex);
			// Fire-and-forget: OnDrop returns before the drop finishes, and the string labels this
			// call site for the helper.
			AsyncHelpers.IgnoreAwait(OnDropAsync(dragData, dropTargetViewModelFromLocalRowIndex), "OnDrop");
		}

		private async Task OnDropAsync(IDataObject dragData, NamespaceRowViewModel namespaceRowViewModel)
		{
			if (namespaceRowViewModel == null)
			{
				return;
			}
			Envoy envoy = EnvoyFromTableRowViewModel(namespaceRowViewModel);
			// When the target is the root namespace, the project item is looked up through the
			// component's ReferencingEnvoy; any other namespace envoy is used directly.
			Envoy referencingEnvoy = (envoy == ComponentDefinition.RootNamespace) ? ComponentDefinition.ReferencingEnvoy : envoy;
			DocumentEditSite editSite = ComponentSourceTableViewModel.ComponentDocumentEditControl.EditSite;
			ProjectItemViewModel projectItemViewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(referencingEnvoy, editSite);
			List<ProjectItemViewModel> draggedItems = ProjectItemViewModel.GetDragDropData(dragData).ToList();
			// Conflicts with the dragged items themselves are checked first, and the target's
			// children only when that finds none. Any conflicting name shows a message box and
			// cancels the whole drop.
			IEnumerable<string> enumerable = ProjectItemHelpers.CheckFileNameConflict(projectItemViewModel, draggedItems);
			if (!enumerable.Any())
			{
				enumerable = ProjectItemHelpers.FindChildrenWithConflictingName(projectItemViewModel, draggedItems);
			}
			if (enumerable.Any())
			{
				ProjectItemHelpers.DisplayFileNameConflictErrorMessageBox(enumerable);
				return;
			}
			if (AreDraggedFromWindowsExplorer(dragData))
			{
				// The toggle is checked again here; when it is off, the early return also skips
				// RemoveStaleRowsInTable.
				if (ComponentEditorFeatureToggles.IsDragDropFromWindowsExplorerEnabled)
				{
					IEnumerable<FileStreamInfo> fileStreamInfosFromDragData = GetFileStreamInfosFromDragData(dragData);
					await ComponentViewModelHelpers.ImportFilesAsync(envoy, fileStreamInfosFromDragData, ComponentDefinition);
				}
				else
				{
					return;
				}
			}
			else
			{
				IEnumerable<Envoy> draggedEnvoys = GetDraggedEnvoys(dragData);
				// After the move, the target namespace is expanded so the moved items are visible.
				await ComponentViewModel.HandleDropAsync(ComponentSourceTableViewModel.ComponentViewModel.ComponentDefinition, draggedEnvoys.ToList(), envoy, DocumentEditControl.EditSite);
				ComponentSourceTableViewModel.ExpandCollapseRowContainer(namespaceRowViewModel, true);
			}
			// Runs after both the Explorer import and the internal move.
			ComponentSourceTableViewModel.ComponentItemDataSource.RemoveStaleRowsInTable();
		}

		public override bool CanDropOnBlankArea(IDataObject dragData)
		{
			// A drop on blank space targets the root namespace, so it passes the same checks as a
			// drop on the root row.
			NamespaceRowViewModel rootNamespaceViewModel = GetRootNamespaceViewModel();
			return DropIsValid(dragData, rootNamespaceViewModel);
		}

		public override void OnDropOnBlankArea(IDataObject dragData, System.Windows.DragDropKeyStates keyStates)
		{
			NamespaceRowViewModel rootNamespaceViewModel = GetRootNamespaceViewModel();
			AsyncHelpers.IgnoreAwait(OnDropAsync(dragData, rootNamespaceViewModel), "OnDropOnBlankArea");
		}

		/// <summary>
		/// Runs the checks in a fixed order; the first one that fails shows its tooltip and returns
		/// false, and only full success hides the tooltip. The cross-window check comes first and
		/// does not need a target row.
		/// </summary>
		private bool DropIsValid(IDataObject dragData, NamespaceRowViewModel namespaceRowViewModel)
		{
			if (IsDraggingBetweenComponentInDifferentWindows(dragData))
			{
				ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_DraggingIntraComponentEditor);
				return false;
			}
			if (namespaceRowViewModel == null)
			{
				ShowDragDropTooltipMessage(dragData);
				return false;
			}
			IEnumerable<Envoy> draggedEnvoys = GetDraggedEnvoys(dragData);
			// Any dragged envoy that cannot move, such as a locked source file, rejects the whole
			// drag.
			if (draggedEnvoys.Any((Envoy envoy) => !envoy.CanMove))
			{
				ShowDragDropTooltipMessage(LocalizedStrings.EnvoyDragToComponent_MessageUnableToMoveLockedSourceFile);
				return false;
			}
			try
			{
				// A UserVisibleException shows its own message. Other exceptions that
				// ShouldExceptionBeCaught accepts fall back to the edit control's drag-over
				// message, and the rest propagate.
				ComponentViewModelHelpers.VerifyCanMergeFromFilesPane(ComponentDefinition, dragData);
			}
			catch (UserVisibleException ex)
			{
				ShowDragDropTooltipMessage(ex.UserVisibleMessage);
				return false;
			}
			catch (Exception ex2) when (ExceptionHelper.ShouldExceptionBeCaught(ex2))
			{
				ShowDragDropTooltipMessage(dragData);
				return false;
			}
			Envoy currentEnvoy = EnvoyFromTableRowViewModel(namespaceRowViewModel);
			// Stays true only when no dragged envoy was resolved, which the check after the
			// Explorer branch relies on.
			bool noEnvoyResolved = true;
			foreach (Envoy draggedEnvoy in draggedEnvoys)
			{
				noEnvoyResolved = false;
				// The model read lock is held while ancestry and ownership are compared.
				using (draggedEnvoy.AcquireModelReadLock())
				{
					// Rejects a drop onto the envoy itself, onto one of its descendants, or onto
					// its direct owner, where the move would leave it where it is.
					if (draggedEnvoy == currentEnvoy || draggedEnvoy.IsAncestorOf(currentEnvoy) || draggedEnvoy.Owner == currentEnvoy)
					{
						ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_CannotDragParentToChild);
						return false;
					}
				}
			}
			if (DragDataContainsFileExternalToProjectFolder(dragData))
			{
				ShowDragDropTooltipMessage(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_DraggingLinkedFileToComponent, ComponentTypeExtensions.GetComponentDisplayName(ComponentDefinition.ComponentType)));
				return false;
			}
			bool isFromWindowsExplorer = AreDraggedFromWindowsExplorer(dragData);
			if (isFromWindowsExplorer)
			{
				if (ComponentEditorFeatureToggles.IsDragDropFromWindowsExplorerEnabled)
				{
					if (DragDataContainsFolders(dragData))
					{
						ShowDragDropTooltipMessage(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_CannotDragFolder, ComponentTypeExtensions.GetComponentDisplayName(ComponentDefinition.ComponentType)));
						return false;
					}
					if (!ComponentCommandUtilities.CanImportFiles(ComponentDefinition))
					{
						ShowDragDropTooltipMessage(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_CannotImportToNewUnsavedComponentProject, ComponentTypeExtensions.GetComponentDisplayName(ComponentDefinition.ComponentType)));
						return false;
					}
				}
				else
				{
					ShowDragDropTooltipMessage(LocalizedStrings.ComponentDocument_CannotDragFromWindowsExplorer);
					return false;
				}
			}
			// With no resolved envoys and no Explorer files, there is nothing movable, for example
			// when only namespace content was dragged.
			if (noEnvoyResolved && !isFromWindowsExplorer)
			{
				ShowDragDropTooltipMessage(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_CannotDragNamespace));
				return false;
			}
			HideToolTip();
			return true;
		}

		/// <summary>
		/// Returns true only when the tuple from CreateDragData is present and names a different
		/// component. Data without the tuple counts as not crossing windows.
		/// </summary>
		private bool IsDraggingBetweenComponentInDifferentWindows(IDataObject dragData)
		{
			if (dragData.GetData(_componentDragDropFormatString) is Tuple<IDataObject, IDataObject> tuple)
			{
				dragData = tuple.Item1;
				ComponentDefinition componentDefinition = tuple.Item2.GetData(_componentFormatString) as ComponentDefinition;
				if (ComponentDefinition != componentDefinition)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Each call queries the data again. Table rows are used only when the Files pane yields no
		/// envoys, so a drag never mixes both sources.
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

		/// <summary>
		/// True as soon as any dragged envoy's file path lies outside its project's folder, for
		/// example a linked file.
		/// </summary>
		private bool DragDataContainsFileExternalToProjectFolder(IDataObject dragData)
		{
			foreach (Envoy draggedEnvoy in GetDraggedEnvoys(dragData))
			{
				if (!draggedEnvoy.Project.DoesPathExistUnderProject(draggedEnvoy.GetFilePath()))
				{
					return true;
				}
			}
			return false;
		}

		private bool AreDraggedFromWindowsExplorer(IDataObject dragData)
		{
			// Counts as an Explorer drag when every format present is FileDrop, so data that also
			// carries other formats takes the internal path.
			return dragData.GetFormats().AllAndNotEmpty((string format) => string.Equals(format, System.Windows.Forms.DataFormats.FileDrop));
		}

		private bool DragDataContainsFolders(IDataObject dragData)
		{
			// FileDrop data that is not a string array counts as having no folders.
			if (dragData.GetData(System.Windows.Forms.DataFormats.FileDrop) is string[] source)
			{
				try
				{
					// A single path whose attributes cannot be read aborts the whole check. The
					// drag is then treated as containing folders, so the drop is refused.
					return source.Select(LongPathFile.GetAttributes).Any((FileAttributes fileAttribute) => fileAttribute.HasFlag(FileAttributes.Directory));
				}
				catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
				{
					return true;
				}
			}
			return false;
		}

		private IEnumerable<FileStreamInfo> GetFileStreamInfosFromDragData(IDataObject dragData)
		{
			List<FileStreamInfo> fileStreamInfos = new List<FileStreamInfo>();
			if (dragData.GetData(System.Windows.Forms.DataFormats.FileDrop) is string[] collection)
			{
				IStorageManager storageManager = Project.StorageManager;
				fileStreamInfos.AddRange(from path in collection
					select new FileStreamInfo(path, storageManager.GetFileName(path), null));
			}
			return fileStreamInfos;
		}

		private void ShowDragDropTooltipMessage(IDataObject dragData)
		{
			ShowDragDropTooltipMessage(DocumentEditControl.GetDragOverErrorMessage(dragData));
		}

		private void ShowDragDropTooltipMessage(string message)
		{
			ShowToolTip(message, UIPosition.GetCurrentMousePosition(DocumentEditControl));
		}

		private NamespaceRowViewModel GetRootNamespaceViewModel()
		{
			// Local row 0 is the root namespace row, the same row CanDrag forbids dragging.
			int localRowIndex = 0;
			return GetDropTargetViewModelFromLocalRowIndex(localRowIndex);
		}

		/// <summary>
		/// A row that is not a component source table row gives null. A namespace row is returned
		/// as is, and otherwise the parent namespace row is used. If the parent is not a namespace
		/// row, the row of the envoy's owner is looked up, and a non-namespace result there also
		/// gives null.
		/// </summary>
		private NamespaceRowViewModel GetDropTargetViewModelFromLocalRowIndex(int localRowIndex)
		{
			if (!(ViewModelFromLocalRowIndex(localRowIndex) is ComponentSourceTableRowViewModel componentSourceTableRowViewModel))
			{
				return null;
			}
			if (componentSourceTableRowViewModel is NamespaceRowViewModel result)
			{
				return result;
			}
			if (!(componentSourceTableRowViewModel.Parent is NamespaceRowViewModel namespaceRowViewModel))
			{
				// The cast throws if the row envoy's owner is not an Envoy.
				Envoy envoy = (Envoy)componentSourceTableRowViewModel.EnvoyForRow.Owner;
				namespaceRowViewModel = (ComponentSourceTableViewModel.GetRowViewModelForEnvoy(envoy) as NamespaceRowViewModel);
			}
			return namespaceRowViewModel;
		}

		private IEnumerable<Envoy> GetEnvoysToDropFromSct(IDataObject dragData)
		{
			// The row indices from the drag data go straight to SctViewModel.GetRowViewModel,
			// without the local-to-global conversion that ViewModelFromLocalRowIndex applies.
			return from index in GetDraggedRowIndicesFromDragData(dragData)
				select base.Owner.SctViewModel.GetRowViewModel(index) into rowViewModel
				select EnvoyFromTableRowViewModel(rowViewModel);
		}

		private IEnumerable<Envoy> GetEnvoysForDragFromFilesPane(IDataObject dragData)
		{
			IEnumerable<MergeScript> mergeScriptsFromFilesPaneDrop = ComponentViewModelHelpers.GetMergeScriptsFromFilesPaneDrop(Host, dragData);
			if (mergeScriptsFromFilesPaneDrop.Any())
			{
				List<Envoy> envoys = new List<Envoy>();
				foreach (MergeScript mergeScript in mergeScriptsFromFilesPaneDrop)
				{
					IEnumerable<string> environmentIdentifiersFromMergeScript = ComponentEditorMergeScriptDataService.GetEnvoyIdentifiersFromMergeScript(mergeScript);
					foreach (string envoyIdentifier in environmentIdentifiersFromMergeScript)
					{
						// Each envoy identifier plus the "AbsoluteQualifiedName" suffix keys the
						// merge data entry holding that envoy's qualified name. One name can
						// resolve to several envoys, and all of them are added.
						string absoluteQualifiedNameString = mergeScript.MergeData[envoyIdentifier + "AbsoluteQualifiedName"];
						IEnumerable<Envoy> collection = Project.Resolve(QualifiedName.Parse(absoluteQualifiedNameString));
						envoys.AddRange(collection);
					}
				}
				return envoys;
			}
			return Enumerable.Empty<Envoy>();
		}

		private SctRowViewModel ViewModelFromLocalRowIndex(int localRowIndex)
		{
			// Table cells report indices local to their group, so the index is mapped to a global
			// one before the row lookup.
			int index = base.Owner.SctGroupViewModel.LocalToGlobalIndex(localRowIndex);
			return base.Owner.SctViewModel.GetRowViewModel(index);
		}

		private Envoy EnvoyFromTableRowViewModel(SctRowViewModel rowViewModel)
		{
			// Both casts throw InvalidCastException for rows or row contents of other types, so
			// callers must pass component source table rows.
			return ((ComponentItemRowContent)((ComponentSourceTableRowViewModel)rowViewModel).RowContent).EnvoyForRow;
		}
	}
}
