using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the hardware configuration pane's advanced group, the live system document's
    /// toolbar, the accessory model choice, the system controller's removal service, the restart prompt after a
    /// deployment) and the pieces the tree holds for them (the content removal services and their resource change
    /// descriptors, the deployment of resource changes, the system restart prompt): the advanced commands of a device.
    /// Removing a device asks first (unless its caller already decided), lets the device's removal service make the
    /// change (a service that removes the device itself gives none) and deploys it, showing progress and result.
    /// Restarting network hardware restarts the network controller of the device through the system restart prompt.
    /// Finding a device in the live system (the system explorer, its older name) shows its match on the live system
    /// document; refreshing a device has the discovery manager read it again. Launching the configuration utility and the
    /// IVI configuration button open the outside device configuration program on the device (<see cref="NiMaxLauncherUtilities"/>). Its other members
    /// (refreshing systems, removing a remote controller) are not written: the tree holds neither them nor the
    /// operations they would run.
    /// </summary>
    public static class AdvancedCommands
    {
        private const string DomainId = nameof(AdvancedCommands);

        /// <summary>
        /// Configuration pane group of the advanced commands.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.AdvancedCommands_GroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group))
        };

        /// <summary>
        /// Shows the selected device in the live system: the live system document opens with the matching content
        /// selected and flashed.
        /// </summary>
        public static readonly ICommandEx FindInLiveSystem = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(FindInLiveSystem))
            .WithLabelTitle(LocalizedStrings.AdvancedCommands_FindInLiveSystemLabel)
            .WithLargeImageSource(SystemDiagramCommandImages.FindInLiveSystemLarge.Value)
            .AsDisabledWhen(content => DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content) == null)
            .AsDisabledWhenOperationInProgress(false)
            .WithCommandAction((content, host, site) => FindInLiveSystemAsync(content, host).IgnoreAwait())
            .ToCommand();

        /// <summary>
        /// The same command under the older name of the live system (the system explorer).
        /// </summary>
        public static readonly ICommandEx FindInSystemExplorer = FindInLiveSystem;

        /// <summary>
        /// Reads the selected discovered device (and the subsystem it hosts) again from its system.
        /// </summary>
        public static readonly ICommandEx RefreshContent = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(RefreshContent))
            .WithLabelTitle(LocalizedStrings.AdvancedCommands_RefreshContentLabel)
            .WithDiscoveryContentRequired()
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction((device, host, site) => RefreshContentAsync(device, host, site).IgnoreAwait())
            .ToCommand();

        /// <summary>
        /// Removes the selected device from its system.
        /// </summary>
        public static readonly ICommandEx RemoveHardware = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(RemoveHardware))
            .WithLabelTitle(LocalizedStrings.AdvancedCommands_RemoveHardwareLabel)
            .WithSmallImageSource(SystemDiagramCommandImages.RemoveHardwareSmall.Value)
            .WithLargeImageSource(SystemDiagramCommandImages.RemoveHardwareLarge.Value)
            .AsDisabledWhen(content => !CanRemoveHardware(content))
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction((content, host, site) => RemoveHardwareAsync(content, host, site).IgnoreAwait())
            .ToCommand();

        /// <summary>
        /// Restarts the network controller of the selected device.
        /// </summary>
        public static readonly ICommandEx RestartNetworkHardware = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(RestartNetworkHardware))
            .WithLabelTitle(LocalizedStrings.AdvancedCommands_RestartNetworkHardwareLabel)
            .AsDisabledWhen(content => FindNetworkController(content) == null)
            .AsDisabledWhenOperationInProgress(true)
            .WithCommandAction((content, site) => PromptRestartNetworkHardwareAsync(content, null, LocalizedStrings.SystemDiagramCommands_RestartPrompt, site).IgnoreAwait())
            .ToCommand();

        /// <summary>
        /// Adds the IVI configuration button of a device (a driver plug-in's configuration pane) to the advanced group:
        /// it opens the outside device configuration program on the device, and is enabled while that program is
        /// installed and no earlier launch is pending.
        /// </summary>
        /// <param name="context">The configuration pane's presentation context.</param>
        /// <param name="content">The device.</param>
        /// <param name="uniqueId">The button's help id (each driver plug-in names its own).</param>
        public static void AddIviConfigurationContent(this ICommandPresentationContext context, ISystemModelContent content, string uniqueId)
        {
            using (context.AddGroup(Group, NationalInstruments.Design.WrapPanelLayoutFactory.ForConfigurationPane))
            {
                context.Add(new ShellSelectionRelayCommand(
                    (parameter, selection, host, site) => LaunchConfigurationProgramAsync(host, content).IgnoreAwait(),
                    (parameter, selection, host, site) => NiMaxLauncherUtilities.IsInstalled && NiMaxLauncherUtilities.LastLaunch.IsCompleted)
                {
                    LabelTitle = LocalizedStrings.AdvancedCommands_IviConfigurationLabel,
                    UniqueId = uniqueId,
                    LargeImageSource = _iviConfigurationLarge.Value,
                    RequiredKeywords = OSInformation.WindowsKeyword.ToEnumerable(),
                    MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
                });
            }
        }

        // The IVI configuration icon (SystemDiagramCommandImages.IviConfigurationLarge's file) rasterized for the button.
        private static readonly MetaDiagram.Design.LazyRasterImage _iviConfigurationLarge = new MetaDiagram.Design.LazyRasterImage(
            typeof(SystemDiagramCommandImages), SystemDiagramCommandImages.ResourceInfo.Prefix, "ConfigureIVI_32x32.xml", MetaDiagram.Design.NineGridRasterizationSize.Large);

        private static async Task LaunchConfigurationProgramAsync(ICompositionHost host, ISystemModelContent content)
        {
            // The discovered device, where there is one, gives the program the item to open.
            var device = content.FindMatchingDiscoveryContent() ?? content;
            await NiMaxLauncherUtilities.LaunchApplicationAsync(await NiMaxLauncherUtilities.FormatMaxArgumentAsync(host, device).ConfigureAwait(true), 5000).ConfigureAwait(true);
        }

        /// <summary>
        /// Opens the outside device configuration program on the selected device; disabled while that program is not
        /// installed or an earlier launch is pending.
        /// </summary>
        public static readonly ICommandEx LaunchMax = new ContentActionCommandBuilder()
            .WithUniqueId(DomainId, nameof(LaunchMax))
            .WithLabelTitle(LocalizedStrings.AdvancedCommands_LaunchMaxLabel)
            .WithSmallImageSource(SystemDiagramCommandImages.LaunchMaxSmall.Value)
            .WithLargeImageSource(SystemDiagramCommandImages.LaunchMaxLarge.Value)
            .AsDisabledWhen(content => !NiMaxLauncherUtilities.IsInstalled || !NiMaxLauncherUtilities.LastLaunch.IsCompleted)
            .WithCommandAction((content, host, site) => LaunchConfigurationProgramAsync(host, content).IgnoreAwait())
            .ToCommand();

        /// <summary>
        /// Removes each of the devices from its system, one after another (see the single device's form).
        /// </summary>
        /// <param name="contents">The devices.</param>
        /// <param name="host">The composition host of the contents.</param>
        /// <param name="site">The edit site.</param>
        /// <param name="promptMessage">Whether the user is asked first, for each device.</param>
        /// <returns>The removals.</returns>
        public static async Task RemoveHardwareAsync(IEnumerable<ISystemModelContent> contents, ICompositionHost host, DocumentEditSite site, bool promptMessage = true)
        {
            foreach (var content in contents.ToList())
            {
                await RemoveHardwareAsync(content, host, site, promptMessage).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Removes a device from its system: its removal service makes the change and it is deployed.
        /// </summary>
        /// <param name="content">The device (diagram or discovered content).</param>
        /// <param name="host">The composition host of the content.</param>
        /// <param name="site">The edit site.</param>
        /// <param name="promptMessage">Whether the user is asked first.</param>
        /// <returns>The removal.</returns>
        public static async Task RemoveHardwareAsync(ISystemModelContent content, ICompositionHost host, DocumentEditSite site, bool promptMessage = true)
        {
            if (content == null)
            {
                return;
            }
            if (promptMessage)
            {
                var alias = content.GetHardwareAlias();
                var messageBox = new NIMessageBox()
                {
                    Caption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AdvancedCommands_RemoveHardwarePromptCaptionFormat, alias),
                    Button = NIMessageBoxButton.OKCancel,
                    MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AdvancedCommands_RemoveHardwarePromptMessageFormat, alias),
                };
                if ((NIMessageBoxResult)messageBox.Show() != NIMessageBoxResult.OK)
                {
                    return;
                }
            }

            var descriptor = await ContentRemovalService.CreateRemoveResourceChangeDescriptorAsync(content, site).ConfigureAwait(true);
            if (descriptor == null)
            {
                // The removal is not supported, or the removal service removed the device itself.
                return;
            }
            var trackingInfo = DeploymentManagerUtilities.BeginDeployResourceChanges(descriptor.Content, descriptor, ResourceDependencyMode.IncludeDependencies);
            using (var progressInfo = CreateProgressInfoForRemoval(trackingInfo, site))
            {
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo).ConfigureAwait(true);
                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        /// <summary>
        /// Creates the progress and result texts of a device's removal.
        /// </summary>
        /// <param name="trackingInfo">The removal operation.</param>
        /// <param name="site">The edit site.</param>
        /// <returns>The progress information.</returns>
        public static OperationProgressInfo CreateProgressInfoForRemoval(OperationTrackingInfo trackingInfo, DocumentEditSite site)
        {
            var alias = trackingInfo.Content?.GetHardwareAlias();
            return new ResourceChangeDeploymentProgressInfo(trackingInfo)
            {
                ProgressCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AdvancedCommands_RemovingProgressCaptionFormat, alias),
                ProgressMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.OperationInProgressMessage, LocalizedStrings.SystemDiagramCommands_RemovingInProgressMessage),
                SuccessCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AdvancedCommands_RemovingSuccessCaptionFormat, alias),
                SuccessMessage = LocalizedStrings.SystemDiagramCommands_RemovingSuccessMessage,
                FailureCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AdvancedCommands_RemovingFailureCaptionFormat, alias),
                FailureMessage = LocalizedStrings.SystemDiagramCommands_RemovingFailureMessage,
                EditSite = site
            };
        }

        /// <summary>
        /// Asks whether to restart the network controller of a device (the content or one in it) and restarts it.
        /// </summary>
        /// <param name="content">The device.</param>
        /// <param name="caption">The caption of the prompt, or null for the standard one.</param>
        /// <param name="messageFormatString">The prompt (its {0} is the controller's name).</param>
        /// <param name="site">The edit site.</param>
        /// <returns>The prompt and restart.</returns>
        public static Task PromptRestartNetworkHardwareAsync(ISystemModelContent content, string caption, string messageFormatString, DocumentEditSite site)
        {
            // The lock status is the device's, as for the other restart prompts after a deployment.
            return RemoteSystemManagementCommands.PromptRestartSystemAsync(FindNetworkController(content), caption, messageFormatString, LockStatus.Query(content), site);
        }

        private static async Task RefreshContentAsync(ISystemModelContent device, ICompositionHost host, DocumentEditSite site)
        {
            await host.GetSharedExportedValue<IDiscoveryManager>().RefreshContentAsync(device).ConfigureAwait(true);
            site?.RefreshCommandContent();
        }

        private static Task FindInLiveSystemAsync(ISystemModelContent content, ICompositionHost host)
        {
            var liveSystemEnvoy = LiveSystemUtilities.FindLiveSystemDefinition(host)?.ReferencingEnvoy;
            return liveSystemEnvoy == null
                ? Task.CompletedTask
                : SystemDiagramViewModelUtilities.FlashMatchingContentsOnDocumentAsync(new[] { content }, liveSystemEnvoy);
        }

        private static ISystemModelContent FindNetworkController(ISystemModelContent content)
        {
            return DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content)?.SelfAndDescendantContent.OfKind<NetworkControllerKind>().FirstOrDefault();
        }

        private static bool CanRemoveHardware(ISystemModelContent content)
        {
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            if (discoveryContent == null)
            {
                return false;
            }
            var service = content.QueryService<ContentRemovalService>().FirstOrDefault();
            return service?.CanRemove(discoveryContent) ?? discoveryContent.CanPerformDeploymentOperationForContent();
        }
    }
}
