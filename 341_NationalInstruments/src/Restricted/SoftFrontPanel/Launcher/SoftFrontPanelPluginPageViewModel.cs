using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
	/// <summary>
	/// View model for the launcher SoftFrontPanel plugin page.
	/// </summary>
	internal class SoftFrontPanelPluginPageViewModel : BaseLauncherComponentizedPageViewModel
	{
		/// <summary>
		/// Initializes new instance of <see cref="SoftFrontPanelPluginPageViewModel"/>.
		/// </summary>
		public SoftFrontPanelPluginPageViewModel() : base(LocalizedStrings.LauncherSoftFrontPanelTabHeader)
		{
		}

		/// <summary>
		/// Asynchronously Creates a SoftFrontPanel project. Opens in current project if addToCurrent is true.
		/// </summary>
		/// <param name="softFrontPanel">SoftFrontPanel to open.</param>
		/// <param name="compatibleDevices">Compatible devices to drop.</param>
		/// <param name="selectedDevices">Selected devices to drop.</param>
		/// <param name="addToCurrent">Add SoftFrontPanel to current project.</param>
		public async Task CreateProjectFromSoftFrontPanelTemplateAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices, IEnumerable<ISystemModelContent> selectedDevices, bool addToCurrent)
		{
			// The template path is read here, on the calling thread, before any background
			// activity runs.
			var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
			var featureSet = Host.GetSharedExportedValue<IApplicationFeatureSet>();
			var newTemplatePath = GetSfpTemplateProjectPath();

			// When adding to the current project, a new project is still created if none is open
			// or only the default one is.
			if (addToCurrent)
			{
				await OpenSoftFrontPanelInProjectAsync(softFrontPanel, compatibleDevices, selectedDevices, documentManager, (documentManager.ActiveProject == null || documentManager.ActiveProject.IsDefault));
			}
			else
			{
				// The copy and open run as a background activity that is not awaited, so this
				// method returns before the panel opens; the activity is skipped once the host is
				// disposed.
				AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(
				new BasicActivity(ActivityResourceAffinities.NonInteractive, AsyncTaskPriorityToken.WorkerNormal,
					"Create SFP template project and drop discovered hardware.", () => !Host.IsDisposed, async () =>
					{
						await CopyTemplateAndOpenSoftFrontPanelAsync((softFrontPanel), compatibleDevices, selectedDevices, documentManager, featureSet, newTemplatePath);
					})));
			}
		}

		/// <summary>
		/// Tiles must already exist, because every device already in the catalog is passed to each
		/// tile; later changes arrive through the batch event.
		/// </summary>
		private void Init(IDiscoveryCatalog discoveryCatalog)
		{
			// Hook up events.
			discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdates;

			// Populate initial lists.
			foreach (var device in discoveryCatalog.Hardware)
			{
				OnDeviceDiscovered(device);
			}
		}

		private async Task CopyTemplateAndOpenSoftFrontPanelAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices,
			IEnumerable<ISystemModelContent> selectedDevices, IDocumentManager documentManager, IApplicationFeatureSet featureSet, string templatePath)
		{
			// The copy is attempted before the path check below, so a failed copy can still show
			// its error box even when the code then falls back to a blank project.
			var newProjectPath = CopyProjectToTempDirectory(featureSet, templatePath);

			// With no template file, a new blank project is created and the panel opens there.
			if (string.IsNullOrEmpty(templatePath) || !LongPathFile.Exists((templatePath)))
			{
				//Fall back to new project template if SFP template is not found
				await OpenSoftFrontPanelInProjectAsync(softFrontPanel, compatibleDevices, selectedDevices, documentManager, true);
				return;
			}

			// An empty path means the copy failed and the user has already been told, so nothing
			// opens.
			if (!string.IsNullOrEmpty(newProjectPath))
			{
				documentManager.OpenProject(true, null, newProjectPath, (success, exception, host) =>
				{
					// If opening the project failed or the host has been disposed since we last 
					// checked, do nothing.
					if (!success || host.IsDisposed)
					{
						return;
					}

					// The panel must be looked up again by name in the new project's host; the
					// passed instance belongs to the launcher's host.
					var newsfp = GetSoftFrontPanelInCompositionHost(softFrontPanel, host);

					//Get project
					var newDocumentManager = host.GetSharedExportedValue<IDocumentManager>();

					//Update project - remove SystemDiagram scroll and Zoom info
					UpdateProjectInformation(newDocumentManager.ActiveProject);

					//Remove system document scroll and zoom
					EnvoyManagementUtilities.RemoveSystemDiagramScrollAndZoomSettings(EnvoyManagementUtilities.FindSystemDiagramDefinition(newDocumentManager.ActiveProject));

					// New projects are always created with certain design time settings, reflect these in the 
					// model state.

					Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Save Project post load", () => newDocumentManager.SaveAll(
						async saveSuccessful =>
						{
							// Need to flag the project as unsaved after save for the project explorer to notice any changes made to the project.
							newDocumentManager.ActiveProject.MarkAsConsiderUnsaved();

							//Open SFP with all hardware connected
							await newsfp.OpenAsync(compatibleDevices, selectedDevices, null);
							// Discarding transactions after the open stops the template clean-up
							// and the device drop from being undone.
							newDocumentManager.ActiveProject.TransactionManager.DiscardAllTransactions();
						}));
				});
			}
		}

		private async Task OpenSoftFrontPanelInProjectAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices,
			IEnumerable<ISystemModelContent> selectedDevices, IDocumentManager documentManager, bool createNew)
		{
			if (createNew)
			{
				// The new project is discovered on localhost first, so its hardware is known
				// before the panel opens with the devices.
				var projInfo = new ProjectCreateInfo(true, string.Empty, null);
				var newHost = await documentManager.NewProjectAsync(projInfo);
				await newHost.GetSharedExportedValue<IDiscoveryManager>().EnsureFirstDiscoveryAsync("localhost");
				softFrontPanel = GetSoftFrontPanelInCompositionHost(softFrontPanel, newHost);
			}
			await softFrontPanel.OpenAsync(compatibleDevices, selectedDevices, null);
		}

		private static ISoftFrontPanel GetSoftFrontPanelInCompositionHost(ISoftFrontPanel softFrontPanel, ICompositionHost host)
		{
			// First throws if the new host has no panel with the same name.
			return host.GetSharedExportedValue<ISoftFrontPanelProvider>().SoftFrontPanels.First((s) => s.Value.Name.Equals(softFrontPanel.Name)).Value;
		}

		private string CopyProjectToTempDirectory(IApplicationFeatureSet featureSet, string sourceProjectPath)
		{
			//Create root temp directory
			var newProjectTempRootPath = featureSet.CreateApplicationTempDirectory();

			// A GUID folder name keeps each unsaved copy separate inside the shared temp root.
			var directoryName = LocalizationHelpers.NotLocalized("UnsavedProject_") + Guid.NewGuid();
			// This reads the extension before the empty-path check below, so it runs on an empty
			// template path too.
			var projectFileName = Project.IncrementProjectNameIfNeeded(Host, Project.UntitledProjectName, sourceProjectPath.GetFileNameExtension());

			var newProjectFilePath = LongPath.Combine(newProjectTempRootPath, directoryName, (projectFileName));

			try
			{
				if (!string.IsNullOrEmpty(sourceProjectPath))
				{
					//Copy all files in template directory to new project temp directory Path
					newProjectFilePath = Host.CopyAndRenameDiskProject(sourceProjectPath, projectFileName, newProjectFilePath, newProjectTempRootPath, true);
				}
			}
			catch (IOException ex)
			{
				// Only IO and access errors are caught; they show a message and give an empty
				// path, which callers treat as "do not open".
				NIMessageBox.Show(NationalInstruments.PlatformFramework.Resources.LocalizedStrings.LobbyControl_CreateNewProjectFailure + Environment.NewLine + Environment.NewLine + ex.Message);
				return string.Empty;
			}
			catch (UnauthorizedAccessException ex)
			{
				NIMessageBox.Show(NationalInstruments.PlatformFramework.Resources.LocalizedStrings.LobbyControl_CreateNewProjectFailure + Environment.NewLine + Environment.NewLine + ex.Message);
				return string.Empty;
			}
			return newProjectFilePath;
		}

		/// <summary>
		/// This returns an empty string when there is no model or no leaf, and the fallback path
		/// handles that.
		/// </summary>
		private string GetSfpTemplateProjectPath()
		{
			// We know the model already contains one leaf.
			return Model?.Leaves.FirstOrDefault()?.FilePath ?? string.Empty;
		}

		/// <summary>
		/// Update project information - remove the project description and author
		/// </summary>
		/// <param name="project"></param>
		private void UpdateProjectInformation(Project project)
		{
			// The template's author, description and title are cleared so they do not carry into
			// the user's project.
			using (var transaction = project.TransactionManager.BeginTransaction("Update created project."))
			{
				// It was cloned from the template, so we need to remove the author and description values.
				var info = project.GetProjectInfo();
				info.CustomTitle = null;
				info.Description = string.Empty;
				info.Author = string.Empty;
				// This is committed without undo history, so the user cannot undo back to the
				// template's values.
				transaction.CommitAndDiscardUnsafely();
			}
		}

		/// <summary>
		/// Is there an active projct open.
		/// </summary>
		public bool IsProjectActive
		{
			get
			{
				var docManager = Host?.GetSharedExportedValue<IDocumentManager>();
				// The default placeholder project does not count as active.
				return docManager?.ActiveProject != null && !docManager.ActiveProject.IsDefault;
			}
		}

		/// <summary>
		/// Collection of SoftFrontPanel tiles to be displayed on the Launcher.
		/// </summary>
		public ObservableCollection<SoftFrontPanelTile> SoftFrontPanelTiles { get; private set; }

		/// <summary>
		/// Notify <see cref="SoftFrontPanelTiles"/> that a device has been discovered.
		/// </summary>
		/// <param name="systemModelContent">Device discovered.</param>
		private void OnDeviceDiscovered(ISystemModelContent systemModelContent)
		{
			//Check if the device is compatible
			foreach (var tile in SoftFrontPanelTiles)
			{
				tile.DeviceAdded(systemModelContent);
			}
		}

		/// <summary>
		/// Notify <see cref="SoftFrontPanelTiles"/> that hardware has been discovered or removed.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Event arguments.</param>
		private void OnBatchHardwareUpdates(object sender, BatchHardwareUpdateEventArgs args)
		{
			// Check all the additions
			foreach (var hardwareAdded in args.Additions)
			{
				OnDeviceDiscovered(hardwareAdded.Hardware);
			}

			// Check all the removals
			foreach (var hardwareRemoved in args.Removals)
			{
				// The children are listed once, before the tile loop, so every tile sees the same
				// set.
				var removedChildren = hardwareRemoved.RemovedChildren.ToList();
				foreach (var tile in SoftFrontPanelTiles)
				{
					//Check if the device is removed.
					tile.DeviceRemoved(hardwareRemoved.Hardware);
					foreach (var device in removedChildren)
					{
						tile.DeviceRemoved(device);
					}
				}
			}
		}

		/// <summary>
		/// Performs additional finalization after import.
		/// </summary>
		/// <remarks>
		/// This is override thread-safe.
		/// </remarks>
		public override void OnImportsSatisfied()
		{
			var softFrontPanels = Host.GetSharedExportedValue<ISoftFrontPanelProvider>().OrderedSoftFrontPanels;
			// Tiles are built before the discovery catalog is hooked up, because Init passes
			// devices to them.
			SoftFrontPanelTiles = new ObservableCollection<SoftFrontPanelTile>();

			//Initialize to empty
			foreach (var sfp in softFrontPanels)
			{
				var tile = new SoftFrontPanelTile();
				tile.Init(sfp.Value, this);
				SoftFrontPanelTiles.Add(tile);
			}

			// The model must be set before GetSfpTemplateProjectPath runs, or the template path is
			// empty.
			Model = Host.GetSharedExportedValue<SoftFrontPanelPage>();

			// Update Hardware on initial creation.
			Init(Host.GetSharedExportedValue<IDiscoveryCatalog>());
		}
	}
}
