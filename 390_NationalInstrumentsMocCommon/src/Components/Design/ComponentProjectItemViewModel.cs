using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
	internal class ComponentProjectItemViewModel : ProjectItemContainerViewModel
	{
		#region Constructors
		public ComponentProjectItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
			: base(envoy, projectExplorerViewModel)
		{
		}

		public ComponentProjectItemViewModel()
		{
		}
		#endregion

		#region Commands
		internal static readonly ShellRelayCommand ImportFileCommand = new ShellRelayCommand(HandleImportFile, CanImportFiles)
		{
			UniqueId = "NI.ComponentEditor.FilesPane:ImportFile",
			LabelTitle = LocalizedStrings.Commands_ImportFile,
			Weight = ProjectExplorerCommands.AddFileWeight
		};
		#endregion

		#region New File Command
		protected override ShellCommandInstance CreateAddFileCommand(ProjectItemViewModel selectedItemViewModel)
		{
			// With no selection, or one that cannot take children, no add-file command is offered.
			if (selectedItemViewModel != null && selectedItemViewModel.CanAddChildren)
			{
				return ImportFileCommand.SetParameter(selectedItemViewModel);
			}

			return null;
		}

		private static bool CanImportFiles(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var item = (parameter.Parameter as ICommandParameter)?.Parameter as ProjectItemViewModel;
			return item != null && ComponentCommandUtilities.CanImportFiles(ComponentElementExtensions.GetSelfOrOwningComponentDefinition(item.Envoy));
		}

		private static void HandleImportFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var item = (parameter.Parameter as ICommandParameter)?.Parameter as ProjectItemViewModel;
			if (item != null)
			{
				var componentDefinition = ComponentElementExtensions.GetSelfOrOwningComponentDefinition(item.Envoy);
				var namespaceToAddTo = GetNamespaceToAddTo(componentDefinition, item.Envoy);

				// Discard the returned Task because we do not need to wait for the operation.
				ComponentCommandUtilities.BrowseAndAddFileReferencesAsync(componentDefinition, namespaceToAddTo, site).IgnoreAwait();
			}
		}

		/// <summary>
		/// Checks run in a fixed order: a scoping envoy wins, then the toolbar case, then the
		/// owning scope. When the component has no referencing envoy, a null envoy still matches it
		/// and gets the root namespace. Null is returned only when the envoy is null and a
		/// referencing envoy exists.
		/// </summary>
		private static Envoy GetNamespaceToAddTo(ComponentDefinition componentDefinition, Envoy envoy)
		{
			//Import can be from a contextual menu (item.Envoy) or the toolbar (componentDefinition.ReferencingEnvoy)
			if (envoy != null && envoy.IsScopingEnvoy())
			{
				//Item under QualifiedScope is selected - add imports to namespace
				return envoy;
			}
			else if (envoy == componentDefinition.ReferencingEnvoy)
			{
				//Toolbar - add imports to the rootNamespace
				return componentDefinition.RootNamespace;
			}
			else if (envoy != null)
			{
				//Item under non-QualifiedScope is selected - add imports to the owning namespace
				return envoy.GetOwningScope().Envoy;
			}
			return null;
		}
		#endregion

		#region New Folder Command
		protected override ShellCommandInstance CreateFolderCommand(ProjectItemViewModel selectedItemViewModel)
		{
			var commandParameter = new BaseCommandParameter(ProjectExplorerCommands.NewFolderCommand)
			{
				Parameter = selectedItemViewModel
			};

			var commandTarget = selectedItemViewModel.ProjectExplorerViewModel.ToolWindow;
			// The service is attached only when the tool window has a real visual.
			if (commandTarget != PlatformVisual.NullVisual)
			{
				commandParameter.AttachService(commandTarget.Visual);
			}

			return new ShellCommandInstance(ProjectExplorerCommands.NewFolderCommand, commandParameter)
			{
				Weight = ProjectExplorerCommands.AddFolderWeight,
				LabelTitle = LocalizedStrings.Commands_AddNewNamespace,
				LargeImageSource =
					ResourceHelpers.LoadImage(typeof(NamespaceProjectFolderItemViewModel),
						@"Resources\NamespaceClosed_40x40.png").Image,
				SmallImageSource =
					ResourceHelpers.LoadImage(typeof(NamespaceProjectFolderItemViewModel),
						@"Resources\NamespaceClosed_16x16.png").Image,
			};
		}
		#endregion

		#region Properties

		internal ComponentDefinition ComponentDefinition
		{
			get
			{
				var envoy = Envoy;
				return envoy?.GetSelfOrOwningComponentDefinition();
			}
		}
		#endregion

		#region Utility Methods
		protected override bool IsNameUniqueUnderParent(string fullPath)
		{
			return IsNameUniqueUnderParent(this, fullPath);
		}

		protected internal static bool IsNameUniqueUnderParent(ProjectItemViewModel parent, string fullPath)
		{
			if (!(parent is ComponentProjectItemViewModel) && !(parent is NamespaceProjectFolderItemViewModel))
			{
				throw new ArgumentException("Parent should be a component or namespace project item.");
			}

			// A saved parent compares full paths, ignoring case. Excluded children never count as
			// clashes.
			if (!parent.Envoy.IsNewAndUnsaved)
			{
				return parent.ProjectItemChildren.All(item => item.IsExcluded || (string.Compare(item.FullPath, fullPath, StringComparison.OrdinalIgnoreCase) != 0));
			}

			// If this envoy is hasn't been saved yet then we have to compare only by file name not by full path.
			// In this scenario the ProjectManager will return the folder name as empty string.
			var fileName = parent.StorageManager.GetFileName(fullPath);
			return parent.ProjectItemChildren.All(item => item.IsExcluded || (string.Compare(item.FileName, fileName, StringComparison.OrdinalIgnoreCase) != 0));
		}

		protected override ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, bool findUniqueFolderName, int insertionIndex, bool enlistUndoRedo)
		{
			Envoy namespaceEnvoy = null;
			// We use LocalizedStrings.ProjectManager_NewFolderName (NewFolder) as the default folder name.
			// We should use LocalizedStrings.ComponentDocument_DefaultNamespaceName (NewNamespace) in that
			// case in the component editor.
			if (folderName == PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
			{
				folderName = LocalizedStrings.ComponentDocument_DefaultNamespaceName;
			}
			if (findUniqueFolderName)
			{
				folderName = FindUniqueFolderName(folderName);
			}

			if (ComponentDefinition != null)
			{
				// A namespace under the root whose last name part equals the folder name is reused
				// rather than created again.
				var existingNamespace = ComponentDefinition.RootNamespace.Envoys.FirstOrDefault(
					ns => (ns.Name.Last == folderName));
				if (existingNamespace != null)
				{
					namespaceEnvoy = existingNamespace;
				}
				else
				{
					namespaceEnvoy = ComponentDefinitionExtensions.AddNewNamespaceUnderRootNamespace(ComponentDefinition, folderName);
				}
			}

			if (namespaceEnvoy != null)
			{
				// The folder name follows the namespace's own last name part, so the tree lookup
				// and new folder below match the namespace.
				folderName = namespaceEnvoy.Name.Last;
			}

			// Check if this folder item already exists in the tree.
			return ProjectItemChildren.OfType<ProjectFolderItemViewModel>().FirstOrDefault(x => x.FileName == folderName) ??
			       CreateFolderUnderParentCore(folderName, false, insertionIndex, namespaceEnvoy, enlistUndoRedo: false);
		}

		protected override ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer, string folderName, Envoy envoy)
		{
			return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy);
		}
		#endregion

		#region Envoy State Methods

		protected override void AttachToEnvoy(Envoy envoy)
		{
			// The base attach runs before registration, and the detach below unregisters before
			// the base detach, which reverses the attach order.
			base.AttachToEnvoy(envoy);
			RegisterComponentEditNotificationServices(envoy);
		}

		protected override void DetachFromEnvoy()
		{
			UnregisterComponentEditNotificationServices();
			base.DetachFromEnvoy();
		}

		protected override void HandleLinkedEnvoyChanged(object sender, LinkedEnvoysChangedEventArgs args)
		{
			base.HandleLinkedEnvoyChanged(sender, args);

			// Rename events are wired only once the linked envoys are resolved.
			if (args.Reason != LinkedEnvoysChangedReason.Resolved)
			{
				return;
			}

			// A multi-file component has linked envoys.  Register for the busy indicator events.
			foreach (var linkedEnvoy in args.LinkedEnvoys)
			{
				if (!linkedEnvoy.IsDetachedOrDetaching())
				{
					// Unregistering first keeps a linked envoy that resolves again from getting
					// the rename handler twice, which would raise the busy count twice for one
					// rename.
					UnregisterComponentRenameStarted(linkedEnvoy);
					RegisterComponentRenameStarted(linkedEnvoy);
				}
			}
		}

		private void RegisterComponentEditNotificationServices(Envoy envoy)
		{
			if (envoy == null)
			{
				return;
			}

			// Each Component file can be renamed while files pane is open.
			RegisterComponentRenameStarted(envoy);

			// Register if this component uses a multi-file component.
			var linkedEnvoys = envoy.Project.GetLinkedEnvoys(envoy, allTargets: true);
			foreach (var linkedEnvoy in linkedEnvoys)
			{
				if (!linkedEnvoy.IsDetachedOrDetaching())
				{
					RegisterComponentRenameStarted(linkedEnvoy);
				}
			}
		}

		private void RegisterComponentRenameStarted(Envoy envoy)
		{
			// An envoy without a notification service gets no busy indicator.
			var editNotificationService = envoy?.QueryService<ComponentEditNotificationService>().FirstOrDefault();
			if (editNotificationService == null)
			{
				return;
			}

			editNotificationService.ComponentRenameStarted += HandleComponentRenameStarted;
		}

		private void UnregisterComponentEditNotificationServices()
		{
			// Unregister component editor notifications
			UnregisterComponentRenameStarted(OriginalEnvoy);

			var linkedEnvoys = OriginalEnvoy.Project.GetLinkedEnvoys(OriginalEnvoy, allTargets: true);
			foreach (var linkedEnvoy in linkedEnvoys)
			{
				if (!linkedEnvoy.IsDetachedOrDetaching())
				{
					UnregisterComponentRenameStarted(linkedEnvoy);
				}
			}
		}

		private void UnregisterComponentRenameStarted(Envoy envoy)
		{
			// Detached envoys are skipped.
			if (envoy.IsNullOrDetached())
			{
				return;
			}

			var editNotificationService = envoy?.QueryService<ComponentEditNotificationService>().FirstOrDefault();
			if (editNotificationService == null)
			{
				return;
			}

			editNotificationService.ComponentRenameStarted -= HandleComponentRenameStarted;
		}

		private void HandleComponentRenameStarted(object sender, EventArgs eventArgs)
		{
			var service = (ComponentEditNotificationService)sender;
			// The counter and the busy handle have no locking, so start and finish must both run
			// on the UI thread.
			Log.Assert(1593369963, service.Host.CheckAccess(), "Must run on UI thread");

			// The busy indicator is reference counted across overlapping renames. Two renames that
			// overlap take the count from 0 to 1 (busy is set) and then to 2. The first to finish
			// takes it to 1 and the indicator stays. The second takes it to 0 and disposes it.
			if (_busyCount == 0)
			{
				_busyDisposable = ToolWindowEditSite.GetEditSite(ProjectExplorerViewModel.ToolWindow)?.SetBusy();
			}
			_busyCount++;

			// The finish handler is added on each start and removed on each finish, on the same
			// service that raised the start.
			service.ComponentRenameFinished += HandleComponentRenameFinished;
		}

		private void HandleComponentRenameFinished(object sender, EventArgs eventArgs)
		{
			var service = (ComponentEditNotificationService)sender;
			Log.Assert(2432889321, service.Host.CheckAccess(), "Must run on UI thread");

			// This assumes every finish is paired with an earlier start from a service this item
			// registered with.
			_busyCount--;
			if (_busyCount == 0)
			{
				_busyDisposable?.Dispose();
			}

			service.ComponentRenameFinished -= HandleComponentRenameFinished;
		}

		private int _busyCount;
		private IDisposable _busyDisposable;

		#endregion

		#region Drag and drop
		protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
		{
			// Drop items without an envoy are ignored, and nothing happens when none have one.
			// Every dropped envoy goes to the root namespace, whatever the insertion index is.
			var dependencyEnvoys = dropItems.Where(item => item.Envoy != null).Select(item => item.Envoy).ToList();
			if (dependencyEnvoys.Any())
			{
				await ComponentViewModel.HandleDropAsync(ComponentDefinition, dependencyEnvoys, ComponentDefinition.RootNamespace, ProjectExplorerViewModel.EditSite);
			}
		}

		public override bool CanDrop(IDataObject dropItemData)
		{
			// A drop is refused outright when the envoy has no owning component definition.
			if (ComponentDefinition == null || !base.CanDrop(dropItemData))
			{
				return false;
			}

			return CanDropIntoComponent(this, ComponentDefinition?.RootNamespace, dropItemData);
		}
		#endregion

		#region Design.ViewModel methods
		public override bool AllowDocumentTypeInfo(IDocumentTypeInfo documentTypeInfo)
		{
			return ComponentMemberFileTypeSupport.IsDocumentTypeAllowedOnComponent(documentTypeInfo, Envoy.Host);
		}
		#endregion

		#region Static Validation Methods
		internal static bool CanDropIntoComponent(ComponentProjectItemViewModel componentItemViewModel, Envoy parentNamespace, IDataObject dropItemData)
		{
			// The drop is allowed unless a check below rejects it. Any exception that is caught
			// also rejects it.
			var returnValue = true;
			try
			{
				if (componentItemViewModel != null)
				{
					// Any envoy from a different project rejects the whole drop before the items
					// are checked one by one.
					var dropData = GetDragDropData(dropItemData);

					//If multiple items are selected for drag and drop and any of them are not from the same compilation,
					//do not allow drag and drop.
					if (dropData.Any(item => item.Envoy != null &&
											 item.Envoy.Project != componentItemViewModel.Envoy.Project))
					{
						return false;
					}

					// One folder in the selection rejects the whole drop.
					foreach (var item in dropData)
					{
						// We still want to disallow drag-drop of envoys into documents.
						if (item is ProjectFolderItemViewModel)
						{
							returnValue = false;
							break;
						}

						if (item.Envoy != null)
						{
							// Items already inside this component skip merge verification. They
							// are rejected when they are the target namespace, one of its
							// ancestors, or already directly owned by it.
							if (item.IsDescendantOf(componentItemViewModel))
							{
								// If we are currently merging document(s) into component then
								// prevent the user from reordering files within the component.
								// The code above checks if the item being dragged is the same
								// as the target component or a child of the target component.
								// In this case, we will disallow dragging it.
								using (item.Envoy.AcquireModelReadLock())
								{
									// The item being dragged is the same as the target component or a child of the target component
									if (item.Envoy == parentNamespace || item.Envoy.IsAncestorOf(parentNamespace)
										// prevent applying merge twice
										|| item.Envoy.Owner == parentNamespace)
									{
										returnValue = false;
										break;
									}

									continue;
								}
							}
							// An exception from this check turns the result to false through the
							// catch blocks below.
							componentItemViewModel.ComponentDefinition.VerifyMergeIsAllowed(item.Envoy, item.FullPath, !item.IsDirty);
						}
					}
				}
			}
			catch (UserVisibleException)
			{
				returnValue = false;
			}
			catch (Exception e) when (e.ShouldExceptionBeCaught())
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// Only a CanAdd result is refined further. Any other result from earlier checks is
		/// returned unchanged. Folder names are checked for illegal characters before the extension
		/// check.
		/// </summary>
		internal static CanAddItemReturnValues CanAddItemToComponent(string fileName, bool isFolder, ComponentDefinition componentDefinition, CanAddItemReturnValues canAdd)
		{
			if (canAdd == CanAddItemReturnValues.CanAdd)
			{
				if (isFolder && NamespaceValidation.ContainsIllegalCharacters(fileName))
				{
					return CanAddItemReturnValues.NamespaceInvalidName;
				}

				if (!ComponentDefinitionExtensions.CanAddAsExistingFile(componentDefinition, LongPath.GetExtension(fileName)))
				{
					return CanAddItemReturnValues.DocumentMemberNotAllowed;
				}
			}

			return canAdd;
		}

		/// <summary> see base class </summary>
		protected override ProjectItemViewModel AddExcludedFile(FileStreamInfo file, ProjectItemViewModel incompleteProjectItemViewModel)
		{
			var returnViewModel = base.AddExcludedFile(file, incompleteProjectItemViewModel);

			if (returnViewModel?.Envoy != null)
			{
				// The envoy or a child envoy could already exist in the ComponentDefinition because
				// a drag and drop might pre-create it to set the offset binding target. The pre-existing
				// envoy must get an initialized "Item" property inside each configuration.
				ComponentDefinition.InitializeComponentItemPropertiesOnAllConfigurations(returnViewModel.Envoy.ToEnumerable());
			}

			return returnViewModel;
		}

		protected override CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
		{
			var result = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);
			// The base checks run first, so a refusal from them is kept as it is.
			result = CanAddItemToComponent(fileName, isFolder, ComponentDefinition, result);
			return result;
		}
		#endregion
		#region Icon Overlays
		/// <summary>
		/// The property name is matched exactly and case-sensitively. The icon is refreshed before
		/// the base handler runs.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Binding make it merged to a component, so update the icon overlays.
			if (propertyName.Equals("Bindings"))
			{
				RefreshIcon();
			}
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
		}
		#endregion
	}
}
