/*
 * Builds the switch plugin's context-menu commands for viewing and changing a device's topology
 * and for configuring its channels. DisplayTopology and ConfigureTopology do their real work in
 * their can-execute callbacks. UpdateTopology keeps a text label in step with the configured
 * topology. CanChangeTopology rebuilds the drop-down choices and flags an invalid stored topology.
 * ChangeTopology writes the chosen value back to the content. Whenever the topology changes,
 * RefreshChannelTagsAsync re-reads the three per-topology channel tags, with or without a progress
 * spinner, and ConfigureChannels does the same refresh before it opens the channel dialog.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Defines the switch plugin's system explorer commands
    /// </summary>
    internal static class TopologyCommands
    {
        /// <summary>
        /// Prefix used to build the help ID of every command in this class.
        /// </summary>
        private const string DomainId = "TopologyCommands";
        private const string LaunchHelpUrl = "https://docs.example/switch/fundamentals.html";

        #region Create AttributeTags
        /// <summary>
        /// The array of per topology attribute tags to be refreshed using a task.
        /// </summary>
        private static readonly AttributeTag[] _perTopologyAsyncAttributeTags = new[]
            {
                SwitchCustomTags.LoadChannel0Tag,
                SwitchCustomTags.ConfigurationChannel0Tag,
                SwitchCustomTags.SourceChannel0Tag
            };

        #endregion

        #region Commands
        /// <summary>
        /// Command to group topology commands on the context menu
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group)),
            LabelTitle = LocalizedStrings.TopologyGroup,
            Weight = IdentityCommands.Group.Weight + 0.001,
        };

        /// <summary>
        /// Command to display the configured topology
        /// </summary>
        public static readonly ICommandEx DisplayTopology = new ShellSelectionRelayCommand(null, UpdateTopology)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(DisplayTopology)),
            LabelTitle = LocalizedStrings.TopologyConfigurationCommand,
            Weight = 0.5,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled
        };

        /// <summary>
        /// Command to configure the topology
        /// </summary>
        public static readonly ICommandEx ConfigureTopology = new ShellSelectionRelayCommand(ChangeTopology, CanChangeTopology)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ConfigureTopology)),
            LabelTitle = LocalizedStrings.TopologyConfigurationCommand,
            Weight = 0.5,
            UIType = "choice",
            MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual
        };

        /// <summary>
        /// Command to configure the channels
        /// </summary>
        public static ICommandEx ConfigureChannels = new ContentActionCommandBuilder()
            .WithLabelTitle(LocalizedStrings.ConfigureChannelsCommand)
            .WithUniqueId(DomainId, nameof(ConfigureChannels))
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithWeight(0.5)
            .WithDiscoveryContentRequired()
            .WithCommandAction((content, site) =>
            {
                // The command action is synchronous, so the refresh-then-dialog sequence is
                // started and not awaited; the command name labels the ignored task.
                AsyncHelpers.IgnoreAwait(RefreshPropertiesAndShowConfigurationDialogAsync(content, site), nameof(ConfigureChannels));
            })
            .ToCommand();

        /// <summary>
        /// Command to launch the channel configuration help link
        /// </summary>
        public static readonly ICommandEx ChannelConfigurationHelp = new ShellRelayCommand(OnLaunchChannelConfigurationHelpLink)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ChannelConfigurationHelp)),
        };
        #endregion

        #region Command Execute and CanExecute Handlers

        /// <summary>
        /// Serves as the can-execute callback of DisplayTopology. It maps the stored topology value
        /// to its user-visible name and writes that name into the parameter's text. For example, a
        /// configured value "A" with an option ("A", "Topology A") shows "Topology A".
        /// </summary>
        private static bool UpdateTopology(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);

            content.TryGetValue(SwitchSymbols.TopologyOptions, out IReadOnlyList<TopologyOption> topologyOptions);
            var configuredTopology = content.GetValue(SwitchSymbols.ConfiguredTopology);
            // If the content has no options, or none matches, the raw configured value is shown
            // instead.
            var updatedTopology = topologyOptions?.FirstOrDefault(o => o.Value == configuredTopology)?.UserVisibleName ?? configuredTopology;

            var storedTopology = TextCommandParameter.GetText(parameter);
            if (updatedTopology != storedTopology)
            {
                TextCommandParameter.SetText(parameter, updatedTopology);

                // Refresh other attribute tags after the first display of the configured topology
                if (!string.IsNullOrEmpty(storedTopology))
                {
                    AsyncHelpers.IgnoreAwait(RefreshChannelTagsAsync(content), nameof(UpdateTopology));
                }
            }

            // Always true, so the display command is always enabled.
            return true;
        }

        private static void ChangeTopology(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only choice parameters carry a selected value; anything else is ignored.
            if (!(parameter is ChoiceCommandParameter command))
            {
                return;
            }

            // The parameter's payload is expected to be the device content; any other type makes
            // this cast throw.
            var content = (ISystemModelContent)parameter.Parameter;
            var chosen = (string)command.Value;

            var topologyOptions = SwitchTopologyUtilities.GetTopologyOptions(content);

            // If the selected option is valid, remove all topology options in the drop down with the error format
            if (topologyOptions.Any(o => o.Value == chosen))
            {
                var cmdsToRemove = command.Choices.Where(c => !topologyOptions.Any(o => o.Value == (string)c.Value));
                if (cmdsToRemove.Any())
                {
                    command.Choices = command.Choices.Except(cmdsToRemove);
                    BorderedChoiceComboBoxFactory.SetErrorState((ComboBox)command.AssociatedVisual, false);
                }
            }

            // Writes the new topology, then refreshes the channel tags through the callback,
            // without a spinner.
            AsyncHelpers.IgnoreAwait(SystemDiagramCommandHelpers.SetValueOnContentAsync(content, SwitchSymbols.ConfiguredTopology, chosen,
                () => RefreshChannelTagsWithoutProgressSpinnerAsync(content), site), nameof(ChangeTopology));
        }

        /// <summary>
        /// Besides deciding enablement, this callback keeps the drop-down in step with the stored
        /// topology and marks an unsupported stored value as an error.
        /// </summary>
        private static bool CanChangeTopology(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter is ChoiceCommandParameter command))
            {
                return false;
            }

            var content = (ISystemModelContent)command.Parameter;
            var storedTopology = content.GetValue(SwitchSymbols.ConfiguredTopology);
            IEnumerable<TopologyOption> topologyOptions = SwitchTopologyUtilities.GetTopologyOptions(content);

            var storedTopologyIsValid = topologyOptions.Any(o => o.Value == storedTopology);

            if (!storedTopologyIsValid)
            {
                // An invalid stored value stays visible as a specially formatted first entry
                // instead of disappearing from the list.
                topologyOptions = PrependInvalidTopology(storedTopology, topologyOptions, content);
            }

            var choicesAreNull = command.Choices == null;
            var chosenTopologyDiffersFromStored = (string)command.Chosen != storedTopology && !choicesAreNull;
            // This is true only when the choices exist and their values differ from the options in
            // content or order; with null choices the comparison yields null, so it stays false
            // and choicesAreNull handles that case.
            var menuItemsNeedToBeSet = command.Choices?.Select(c => (string)c.Value).SequenceEqual(topologyOptions.Select(o => o.Value)) == false;
            // The choices are rebuilt on the first call, when the stored value was changed outside
            // the drop-down, or when the option list changed.
            if (choicesAreNull || chosenTopologyDiffersFromStored || menuItemsNeedToBeSet)
            {
                command.Chosen = storedTopology;
                command.Choices = topologyOptions.Select(o => new ChoiceCommandParameterChoice(o.Value, PlatformImage.NullImage, o.UserVisibleName));
                BorderedChoiceComboBoxFactory.SetErrorState((ComboBox)command.AssociatedVisual, !storedTopologyIsValid);
            }

            // A stored value that differs from the shown one while no execution is running means
            // it changed elsewhere, so the channel tags are refreshed with a spinner; during
            // ChangeTopology, its own callback does the refresh.
            if (chosenTopologyDiffersFromStored && !command.Executing)
            {
                AsyncHelpers.IgnoreAwait(RefreshChannelTagsAsync(content), nameof(CanChangeTopology));
            }

            // Enablement depends only on whether deployment operations are allowed for the
            // content.
            return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content);
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Looks up the invalid value in the content's full TopologyOptions list, not in the
        /// filtered list passed in, and formats its name with the InvalidTopology string. If it is
        /// not found there, nothing is prepended and the options come back unchanged. The result is
        /// lazily evaluated, so the lookup runs each time it is enumerated.
        /// </summary>
        private static IEnumerable<TopologyOption> PrependInvalidTopology(
            string invalidTopology,
            IEnumerable<TopologyOption> topologyOptions,
            ISystemModelContent device)
        {
            var invalidTopologyOption = device.GetValue(SwitchSymbols.TopologyOptions).Where(o => o.Value == invalidTopology)
                .Select(o => new TopologyOption(o.Value, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.InvalidTopology, o.UserVisibleName)));

            return invalidTopologyOption.Concat(topologyOptions);
        }
        /// <summary>
        /// Refreshes only the three per-topology channel tags listed above.
        /// </summary>
        private static Task RefreshChannelTagsWithoutProgressSpinnerAsync(ISystemModelContent content) =>
            SystemApiDiscoveryUtilities.RefreshPropertiesAsync(content, _perTopologyAsyncAttributeTags);

        /// <summary>
        /// Refreshes tags after topology has changed
        /// </summary>
        public static async Task RefreshChannelTagsAsync(ISystemModelContent content)
        {
            // The refresh starts before the progress info exists; the spinner only tracks the
            // already-running task.
            var task = RefreshChannelTagsWithoutProgressSpinnerAsync(content);
            var trackingInfo = new OperationTrackingInfo(content, task, null);
            using (var progressInfo = new OperationProgressInfo(trackingInfo))
            {
                progressInfo.ShowProgressImmediately = false;
                progressInfo.ProgressCaption = LocalizedStrings.ChannelConfigurationDialog_RefreshingChannelsProgress_Caption;
                progressInfo.ProgressMessage = LocalizedStrings.ChannelConfigurationDialog_RefreshingChannelsProgress_Message;
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo).ConfigureAwait(continueOnCapturedContext: true);
            }
        }

        /// <summary>
        /// Refreshes and shows channel configuration dialog
        /// </summary>
        /// <param name="content">system model content</param>
        /// <param name="site">document edit site</param>
        private static async Task RefreshPropertiesAndShowConfigurationDialogAsync(ISystemModelContent content, DocumentEditSite site)
        {
            // The refresh completes before the view model is created, so the dialog reads the
            // updated channel tags.
            await RefreshChannelTagsAsync(content).ConfigureAwait(continueOnCapturedContext: true);
            var channelConfigurationViewModel = new SwitchChannelConfigurationViewModel(content);
            channelConfigurationViewModel.CreateView().ShowModal(null);
            // Channel types are written back only when the modal dialog was accepted.
            if (channelConfigurationViewModel.DialogResult)
            {
                await TopologyChannelsUtilities.SetChannelTypesAsync(content, channelConfigurationViewModel.LoadChannels, site).ConfigureAwait(continueOnCapturedContext: true);
            }
        }

        private static void OnLaunchChannelConfigurationHelpLink(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Opens the fixed channel configuration help page, whatever the parameter.
            HelpCommonHelpers.LaunchHelpLink(host, LaunchHelpUrl);
        }
        #endregion
    }
}
