using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The firmware of one device as its configuration pane's firmware commands and the remote system dialogs use it
    /// (written new: declared in no part; worked out from FirmwareUpdateCommandContentService and
    /// RemoteSystemDialogLauncherWrapper). The device's state is read from its discovered content (the firmware
    /// symbols the discovery back end sets); updates, erases and status reads run the back end's
    /// <see cref="IFirmwareDeploymentOperations"/> through the deployment manager; the user's choices go through
    /// <see cref="FirmwareCommandDialogStrategy"/>; what the device offers beyond that comes from its
    /// <see cref="FirmwareSupportService"/> (the default one where the device registers none).
    /// </summary>
    public sealed class FirmwareCommandContentModel : IFirmwareUpdateModel
    {
        private readonly FirmwareCommandDialogStrategy _dialogStrategy;

        private FirmwareCommandContentModel(ISystemModelContent content, ISystemModelContent discoveryContent, DocumentEditSite site)
        {
            Content = content;
            DiscoveryContent = discoveryContent;
            _dialogStrategy = new FirmwareCommandDialogStrategy(site, new NetworkResourceConnector(content));
        }

        /// <summary>
        /// Makes the model of a content whose device supports firmware updates.
        /// </summary>
        /// <param name="content">The device (its diagram content or its discovered content); may be null.</param>
        /// <param name="site">The edit site of the commands; may be null.</param>
        /// <returns>The model, or null when there is no content or its device doesn't support firmware updates.</returns>
        public static FirmwareCommandContentModel CreateIfSupported(ISystemModelContent content, DocumentEditSite site)
        {
            var discoveryContent = content?.GetMatchingDiscoveryContentOrSelf();
            if (discoveryContent == null || !DeviceSupportsFirmwareUpdate(discoveryContent))
            {
                return null;
            }
            return new FirmwareCommandContentModel(content, discoveryContent, site);
        }

        /// <summary>
        /// Whether the firmware of a content's device can be updated now: it supports updates, and it is connected,
        /// ready and not busy with another operation.
        /// </summary>
        public static bool CanUpgradeFirmwareForContent(ISystemModelContent diagramContent)
        {
            var discoveryContent = diagramContent?.GetMatchingDiscoveryContentOrSelf();
            return discoveryContent != null
                && DeviceSupportsFirmwareUpdate(discoveryContent)
                && DiagramDiscoveryUtilities.CanPerformDeploymentOperationForDiscoveryContent(discoveryContent);
        }

        /// <summary>
        /// The content the commands were made for.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// The discovered content of the device (the content itself where it is one).
        /// </summary>
        public ISystemModelContent DiscoveryContent { get; }

        private FirmwareSupportService SupportService =>
            DiscoveryContent.QueryService<FirmwareSupportService>().FirstOrDefault()
            ?? Content.QueryService<FirmwareSupportService>().FirstOrDefault()
            ?? FirmwareSupportService.Default;

        /// <summary>
        /// Whether the device is ready and not busy, so an operation can run on it.
        /// </summary>
        public bool CanPerformOperations => DiagramDiscoveryUtilities.CanPerformDeploymentOperationForDiscoveryContent(DiscoveryContent);

        /// <summary>
        /// Whether the device has firmware update modes to choose from.
        /// </summary>
        public bool SupportsFirmwareUpdateMode =>
            DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.SupportedFirmwareUpdateModes) != FirmwareUpdateModes.None;

        /// <summary>
        /// Whether the firmware can be updated: by one of the versions the device lists, or from an image file.
        /// </summary>
        public bool SupportsFirmwareUpdate => AvailableVersions.Count > 0 || SupportService.SupportsFileUpgrade;

        /// <summary>
        /// Whether the device's firmware can be erased.
        /// </summary>
        public bool SupportsFirmwareErase => SupportService.SupportsErase;

        /// <summary>
        /// Whether a web page for finding firmware is known.
        /// </summary>
        public bool ShouldShowFindFirmware => FindFirmwareUrl != null;

        /// <summary>
        /// The web page for finding firmware of the device, or null.
        /// </summary>
        public Uri FindFirmwareUrl => SupportService.FindFirmwareUrl;

        /// <summary>
        /// The device's firmware update mode.
        /// </summary>
        public object CurrentUpdateMode => DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.FirmwareUpdateMode);

        /// <summary>
        /// One choice per update mode the device supports.
        /// </summary>
        public IEnumerable<ChoiceCommandParameterChoice> UpdateModeChoices
        {
            get
            {
                var supportedModes = DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.SupportedFirmwareUpdateModes);
                if (supportedModes.HasFlag(FirmwareUpdateModes.Manual))
                {
                    yield return new ChoiceCommandParameterChoice(FirmwareUpdateModes.Manual, LocalizedStrings.FirmwareCommands_UpdateModeManual);
                }
                if (supportedModes.HasFlag(FirmwareUpdateModes.DriverManaged))
                {
                    yield return new ChoiceCommandParameterChoice(FirmwareUpdateModes.DriverManaged, LocalizedStrings.FirmwareCommands_UpdateModeDriverManaged);
                }
            }
        }

        private IReadOnlyList<string> AvailableVersions =>
            DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.AvailableFirmwareVersions) ?? Array.Empty<string>();

        private string DeviceAlias =>
            DiscoveryContent.QueryService<HardwareAliasService>().FirstOrDefault()?.GetHardwareAliasValue(DiscoveryContent) ?? string.Empty;

        private ICompositionHost Host => DiscoveryContent.Curator.Host;

        /// <summary>
        /// Reads the state of the device's firmware again (the back end sets the device's firmware status from it).
        /// Nothing is read while the device is busy or not ready.
        /// </summary>
        public async Task UpdateFirmwareStatusAsync()
        {
            var operations = Host.GetSharedExportedValueOrDefault<IFirmwareDeploymentOperations>();
            if (operations == null || !CanPerformOperations)
            {
                return;
            }
            try
            {
                await Host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync(operations.UpdateFirmwareStatus, DiscoveryContent);
            }
            catch (InvalidStateException)
            {
                // The device left its curator or is not connected: its status stays as last read.
            }
        }

        /// <summary>
        /// Sets the device's firmware update mode and deploys it, showing its progress and result.
        /// </summary>
        public Task SetUpdateModeAsync(FirmwareUpdateModes mode)
        {
            if (Equals(CurrentUpdateMode, mode))
            {
                return Task.CompletedTask;
            }
            return SystemDiagramCommandHelpers.SetValueOnContentAsync(DiscoveryContent, DiscoverySymbols.FirmwareUpdateMode, mode, null, _dialogStrategy.EditSite);
        }

        /// <summary>
        /// Updates the device's firmware: the user picks one of the versions the device lists or an image file (or
        /// both choices where both are offered), logs in first where the device asks for it, and the update runs
        /// with its progress and result shown.
        /// </summary>
        public async Task UpgradeFirmwareAsync()
        {
            var operations = Host.GetSharedExportedValueOrDefault<IFirmwareDeploymentOperations>();
            if (operations == null || !CanPerformOperations || !await LoginIfNeededAsync())
            {
                return;
            }

            string versionOrFile;
            bool byVersion;
            var installedVersion = DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.FirmwareVersion);
            var versions = AvailableVersions;
            if (versions.Count > 0 && SupportService.SupportsFileUpgrade)
            {
                (versionOrFile, byVersion) = _dialogStrategy.ShowRadioButtonSelectionDialog(DeviceAlias, installedVersion, versions);
            }
            else if (versions.Count > 0)
            {
                versionOrFile = _dialogStrategy.ShowVersionSelectionDialog(DeviceAlias, installedVersion, versions);
                byVersion = true;
            }
            else if (SupportService.SupportsFileUpgrade)
            {
                versionOrFile = _dialogStrategy.GetFirmwareFilePath(DiscoveryContent, await GetFirmwareDirectoryAsync(operations), CreateFirmwareFileFilter());
                byVersion = false;
            }
            else
            {
                return;
            }
            if (string.IsNullOrEmpty(versionOrFile))
            {
                return;
            }

            var title = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareDialog_UpdateFirmwareTitle, DeviceAlias);
            // The user picked this image in the dialog (which marks a reinstall), so it is written even where it
            // is not newer than the device's.
            var input = new FirmwareUpgradeInput(versionOrFile, true, _dialogStrategy.ShowProgress(title));
            var result = await RunOperationAsync(byVersion ? operations.FirmwareVersionUpgrade : operations.FirmwareFileUpgrade, input);
            await _dialogStrategy.StopProgressAsync();
            _dialogStrategy.ShowResults(
                result,
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareCommands_UpdateFirmwareSuccessMessage, DeviceAlias),
                LocalizedStrings.FirmwareCommands_UpdateFirmwareMessageCaption);
        }

        /// <summary>
        /// Erases the device's firmware once the user confirms, with its progress and result shown.
        /// </summary>
        public async Task EraseFirmwareAsync()
        {
            var operations = Host.GetSharedExportedValueOrDefault<IFirmwareDeploymentOperations>();
            if (operations == null || !CanPerformOperations)
            {
                return;
            }
            var question = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareCommands_EraseFirmwarePrompt, DeviceAlias);
            if (!_dialogStrategy.ShowPrompt(question, LocalizedStrings.FirmwareCommands_EraseFirmwareTitle) || !await LoginIfNeededAsync())
            {
                return;
            }

            var progress = _dialogStrategy.ShowProgress(LocalizedStrings.FirmwareCommands_EraseFirmwareTitle);
            var result = await RunOperationAsync(operations.FirmwareErase, progress);
            await _dialogStrategy.StopProgressAsync();
            _dialogStrategy.ShowResults(
                result,
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareCommands_EraseFirmwareSuccessMessage, DeviceAlias),
                LocalizedStrings.FirmwareCommands_EraseFirmwareTitle);
        }

        private static bool DeviceSupportsFirmwareUpdate(ISystemModelContent discoveryContent)
        {
            return discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.SupportsFirmwareUpdate);
        }

        private Task<bool> LoginIfNeededAsync()
        {
            return SupportService.SupportsNetworkLogin ? _dialogStrategy.LoginWithCredentialsAsync() : Task.FromResult(true);
        }

        /// <summary>
        /// Runs a firmware operation on the device, marked busy meanwhile; a device that is gone or not connected gives
        /// a failed result.
        /// </summary>
        private async Task<FirmwareDeploymentResult> RunOperationAsync<TInput>(IDeploymentOperation<TInput, FirmwareDeploymentResult> operation, TInput input)
        {
            using (DeploymentOperationStatusTracker.Instance.BeginOperation(DiscoveryContent))
            {
                try
                {
                    return await Host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync(operation, DiscoveryContent, input);
                }
                catch (InvalidStateException)
                {
                    return new FirmwareDeploymentResult(-1, LocalizedStrings.SystemDiagramCommands_DeviceNotConnected, FirmwareUpdateState.DeviceNotFound, 0);
                }
            }
        }

        /// <summary>
        /// The folder the image file dialog opens in: the device's firmware folder under the common firmware directory.
        /// </summary>
        private async Task<string> GetFirmwareDirectoryAsync(IFirmwareDeploymentOperations operations)
        {
            var root = Host.GetSharedExportedValueOrDefault<ICommonDirectoryLookup>()?.FirmwareRootDirectory;
            if (string.IsNullOrEmpty(root))
            {
                return string.Empty;
            }
            try
            {
                var subDirectory = await Host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync(operations.GetFirmwareSubDirectory, DiscoveryContent);
                return string.IsNullOrEmpty(subDirectory) ? root : LongPath.Combine(root, subDirectory);
            }
            catch (InvalidStateException)
            {
                return root;
            }
        }

        /// <summary>
        /// The image files the device takes, from its firmware file pattern ("*.ext;*.ext"); all files where it gives none.
        /// </summary>
        private FileDialogFilter CreateFirmwareFileFilter()
        {
            var pattern = DiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.FirmwareFilePattern);
            var extensions = string.IsNullOrEmpty(pattern)
                ? new[] { ".*" }
                : pattern.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim().TrimStart('*')).ToArray();
            return new FileDialogFilter { Label = LocalizedStrings.FirmwareCommands_FirmwareImageFiles, Extensions = extensions };
        }
    }
}
