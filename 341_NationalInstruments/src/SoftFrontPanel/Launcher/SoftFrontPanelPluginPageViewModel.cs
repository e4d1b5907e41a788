/*
 * Builds one tile per soft front panel, keeps every tile's device list in step with hardware
 * discovery, and opens a chosen panel in a project. OnImportsSatisfied creates the tiles, sets
 * Model to the page, then hooks discovery batch updates and replays the hardware already known.
 * CreateProjectFromSoftFrontPanelTemplateAsync either opens the panel in the active project, or in
 * a new empty project when there is none, or copies the template project (first leaf of Model) to
 * a temp folder. In the template case it opens the copy in memory, clears its title, description
 * and author, saves it and opens the panel there. After a project is created, the panel is looked
 * up again by name in the new project's host.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;
using PlatformResources = NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
	internal sealed class SoftFrontPanelPluginPageViewModel : BaseLauncherComponentizedPageViewModel
    {
        public SoftFrontPanelPluginPageViewModel()
            : base(LocalizedStrings.LauncherSoftFrontPanelTabHeader)
        {
        }

        /// <summary>
        /// Null until OnImportsSatisfied runs, so the discovery handlers can only be hooked after
        /// the tiles are created.
        /// </summary>
        public ObservableCollection<SoftFrontPanelTile> SoftFrontPanelTiles { get; private set; }

        public Task CreateProjectFromSoftFrontPanelTemplateAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices, IEnumerable<ISystemModelContent> selectedDevices, bool addToCurrent)
        {
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            var featureSet = Host.GetSharedExportedValue<IApplicationFeatureSet>();

            var newTemplatePath = GetSoftFrontPanelTemplateProjectPath();
            // With addToCurrent, the panel opens in the current project, and a new empty project
            // is created first when there is no active project or the active one is the default
            // project.
            if (addToCurrent)
            {
                return OpenSoftFrontPanelInProjectAsync(softFrontPanel, compatibleDevices, selectedDevices, documentManager,
                    documentManager.ActiveProject == null || documentManager.ActiveProject.IsDefault);
            }

            // Otherwise the template copy and open run as a scheduled UI-thread activity, guarded
            // by a check that Host is not disposed.
            return Host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(ActivityResourceAffinities.UIThread, AsyncTaskPriorityToken.WorkerNormal, "Create SFP template project and drop discovered hardware.", () => !Host.IsDisposed,
                () => CopyTemplateAndOpenSoftFrontPanelAsync(softFrontPanel, compatibleDevices, selectedDevices, documentManager, featureSet, newTemplatePath));
        }

        private string GetSoftFrontPanelTemplateProjectPath()
        {
            // Gives an empty string when Model is null or has no leaves, which makes
            // CopyTemplateAndOpenSoftFrontPanelAsync fall back to a new empty project.
            return Model?.Leaves.FirstOrDefault()?.FilePath ?? string.Empty;
        }

        private async Task OpenSoftFrontPanelInProjectAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices, IEnumerable<ISystemModelContent> selectedDevices, IDocumentManager documentManager, bool createNew)
        {
            if (createNew)
            {
                var projectCreateInfo = new ProjectCreateInfo(strictSave: true, string.Empty);
                var newHost = await documentManager.NewProjectAsync(projectCreateInfo);
                // Waits for the first discovery of the local machine in the new host before the
                // panel is opened with devices.
                await newHost.GetSharedExportedValue<IDiscoveryManager>().EnsureFirstDiscoveryAsync("localhost");
                // The panel passed in comes from this page's host, so the same-named instance is
                // fetched from the new project's host.
                softFrontPanel = GetSoftFrontPanelInCompositionHost(softFrontPanel, newHost);
            }

            await softFrontPanel.OpenAsync(compatibleDevices, selectedDevices, null);
        }

        private static ISoftFrontPanel GetSoftFrontPanelInCompositionHost(ISoftFrontPanel softFrontPanel, ICompositionHost host)
        {
            // Names are compared ordinally and case-sensitively, and First throws
            // InvalidOperationException when no panel in the host has that name.
            return host.GetSharedExportedValue<ISoftFrontPanelProvider>().SoftFrontPanels.First(s => s.Value.Name.Equals(softFrontPanel.Name)).Value;
        }

        private async Task CopyTemplateAndOpenSoftFrontPanelAsync(ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices, IEnumerable<ISystemModelContent> selectedDevices, IDocumentManager documentManager, IApplicationFeatureSet featureSet, string templatePath)
        {
            // The copy runs before the template check, and with an empty template path it only
            // builds the temp path without copying anything.
            var newProjectPath = CopyProjectToTempDirectory(featureSet, templatePath);
            if (string.IsNullOrEmpty(templatePath) || !LongPathFile.Exists(templatePath))
            {
                await OpenSoftFrontPanelInProjectAsync(softFrontPanel, compatibleDevices, selectedDevices, documentManager, true);
            }
            else if (!string.IsNullOrEmpty(newProjectPath))
            {
                var openProject = await documentManager.OpenProjectAsync(openInMemory:true, filePath:newProjectPath);
                var newDocumentManager = openProject.Host.GetSharedExportedValue<IDocumentManager>();
                var newSoftFrontPanel = GetSoftFrontPanelInCompositionHost(softFrontPanel, openProject.Host);
                UpdateProjectInformation(openProject);
                EnvoyManagementUtilities.RemoveSystemDiagramScrollAndZoomSettings(EnvoyManagementUtilities.FindSystemDiagramDefinition(openProject));
                // The save and panel open are queued as a separate UI activity, using the document
                // manager of the opened project rather than this page's.
                await Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Save Project post load", () => SaveProjectAndOpenSoftFrontPanelAsync(newDocumentManager, openProject, newSoftFrontPanel, compatibleDevices, selectedDevices));
            }
        }

        private string CopyProjectToTempDirectory(IApplicationFeatureSet featureSet, string sourceProjectPath)
        {
            var tempDirectory = featureSet.CreateApplicationTempDirectory();
            // The GUID gives each call its own folder, so repeated copies of the same template
            // never share a directory.
            var tempProjectDirectory = "UnsavedProject_" + Guid.NewGuid();
            // The untitled name is numbered when needed and takes the template's file extension.
            var tempProjectName = Project.IncrementProjectNameIfNeeded(Host, Project.UntitledProjectName, StringUtilities.GetFileNameExtension(sourceProjectPath));
            var tempProjectPath = LongPath.Combine(tempDirectory, tempProjectDirectory, tempProjectName);

            try
            {
                if (!string.IsNullOrEmpty(sourceProjectPath))
                {
                    // The path returned by the copy replaces the one built above.
                    tempProjectPath = Host.CopyAndRenameDiskProject(sourceProjectPath, tempProjectName, tempProjectPath, tempDirectory, true);
                }
            }
            catch (System.IO.IOException exception)
            {
                NIMessageBox.Show(LocalizedStrings.LobbyControl_CreateNewProjectFailure + Environment.NewLine + Environment.NewLine + exception.Message);
                return string.Empty;
            }
            catch (UnauthorizedAccessException exception)
            {
                NIMessageBox.Show(LocalizedStrings.LobbyControl_CreateNewProjectFailure + Environment.NewLine + Environment.NewLine + exception.Message);
                return string.Empty;
            }

            return tempProjectPath;
        }

        private void UpdateProjectInformation(Project project)
        {
            // Clears the copied project's title, description and author inside one transaction, so
            // the new project does not carry the template's metadata.
            using (var transaction = project.TransactionManager.BeginTransaction("Update created project.", TransactionPurpose.User))
            {
                var projectInformation = project.GetProjectInfo();
                projectInformation.CustomTitle = null;
                projectInformation.Description = string.Empty;
                projectInformation.Author = string.Empty;
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private async Task SaveProjectAndOpenSoftFrontPanelAsync(IDocumentManager documentManager, Project project, ISoftFrontPanel softFrontPanel, IEnumerable<ISystemModelContent> compatibleDevices, IEnumerable<ISystemModelContent> selectedDevices)
        {
            // The project may have started closing before this queued activity runs, in which case
            // nothing is saved or opened.
            if (!project.IsClosing)
            {
                await documentManager.SaveAllAsync();

                // After saving, the project is still flagged as unsaved, so it keeps being treated
                // as a project the user has not saved yet.
                project.MarkAsConsiderUnsaved();
                await softFrontPanel.OpenAsync(compatibleDevices, selectedDevices, null);
                // Discards every recorded transaction, including those from the setup above and
                // from opening the panel.
                project.TransactionManager.DiscardAllTransactions();
            }
        }

        /// <summary>
        /// True only when the host, its document manager and an active project all exist, and that
        /// project is not the default one.
        /// </summary>
        public bool IsProjectActive => Host?.GetSharedExportedValue<IDocumentManager>()?.ActiveProject != null && !Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.IsDefault;

        /// <summary>
        /// The tiles must exist before Initialize, because Initialize at once replays known
        /// hardware into SoftFrontPanelTiles.
        /// </summary>
        public override void OnImportsSatisfied()
        {
            var softFrontPanels = Host.GetSharedExportedValue<ISoftFrontPanelProvider>().OrderedSoftFrontPanels;
            SoftFrontPanelTiles = new ObservableCollection<SoftFrontPanelTile>();

            foreach (var sfp in softFrontPanels)
            {
                var sfpTile = new SoftFrontPanelTile();
                sfpTile.Initialize(sfp.Value, this);
                SoftFrontPanelTiles.Add(sfpTile);
            }

            Model = Host.GetSharedExportedValue<SoftFrontPanelPage>();
            Initialize(Host.GetSharedExportedValue<IDiscoveryCatalog>());
        }

        private void Initialize(IDiscoveryCatalog discoveryCatalog)
        {
            // The event is hooked first and the current Hardware is then replayed, so tiles
            // receive both devices already found and later additions.
            discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdates;

            foreach (ISystemModelContent systemModelContent in discoveryCatalog.Hardware)
            {
                OnDeviceDiscovered(systemModelContent);
            }
		}

        private void OnBatchHardwareUpdates(object sender, BatchHardwareUpdateEventArgs args)
        {
            foreach (HardwareAddedEventArgs hardwareAddedEventArgs in args.Additions)
            {
                OnDeviceDiscovered(hardwareAddedEventArgs.Hardware);
            }

            foreach (HardwareRemovedEventArgs hardwareRemovedEventArgs in args.Removals)
            {
                // The removed children are gathered into a list once, because they are walked
                // again for every tile.
                var children = hardwareRemovedEventArgs.RemovedChildren.ToList();
                foreach (var tile in SoftFrontPanelTiles)
                {
                    // Each tile is told about the removed device and each of its removed children.
                    tile.DeviceRemoved(hardwareRemovedEventArgs.Hardware);
                    foreach (var child in children)
                    {
                        tile.DeviceRemoved(child);
                    }
                }
            }
        }

        /// <summary>
        /// Every discovered device is passed to every tile.
        /// </summary>
        private void OnDeviceDiscovered(ISystemModelContent systemModelContent)
        {
            foreach (SoftFrontPanelTile tile in SoftFrontPanelTiles)
            {
                tile.DeviceAdded(systemModelContent);
            }
        }
    }
}
