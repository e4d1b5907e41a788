/*
 * Reads and writes how a switch device's channels are classified. GetAllChannelsWithType merges
 * the load, source and configuration channel lists into one sorted list tagged None, Source and
 * Routing. SetChannelTypesAsync takes an edited list with the same names, checks that it matches
 * the discovered device's current names in order, and splits it back into the three lists by type.
 * It then deploys that change to the device's system while showing progress, and the result is
 * true when the deployment does not report failure.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The TopologyChannelsUtilities helps to get and set the channels with types for the switch device.
    /// </summary>
    public static class TopologyChannelsUtilities
    {
        /// <summary>
        /// Get all channels with types of the switch device.
        /// </summary>
        /// <param name="switchDevice">Switch device.</param>
        public static IReadOnlyList<LoadChannelTypeWithName> GetAllChannelsWithType(ISystemModelContent switchDevice)
        {
            // A new list is built on each call, and absent symbols add nothing, so a device with
            // none of the three lists yields an empty list and the load channels button stays
            // hidden.
            List<LoadChannelTypeWithName> loadChannelsWithType = new List<LoadChannelTypeWithName>();

            IReadOnlyList<string> loadChannels;
            if (switchDevice.TryGetValue(SwitchSymbols.LoadChannels, out loadChannels))
            {
                // Plain load channels are tagged None, and the next two lists are tagged Source
                // and Routing.
                loadChannelsWithType.AddRange(loadChannels.Select(x => new LoadChannelTypeWithName(x, LoadChannelType.None)));
            }

            IReadOnlyList<string> sourceChannels;
            if (switchDevice.TryGetValue(SwitchSymbols.SourceChannels, out sourceChannels))
            {
                loadChannelsWithType.AddRange(sourceChannels.Select(x => new LoadChannelTypeWithName(x, LoadChannelType.Source)));
            }

            IReadOnlyList<string> configurationChannels;
            if (switchDevice.TryGetValue(SwitchSymbols.ConfigurationChannels, out configurationChannels))
            {
                loadChannelsWithType.AddRange(configurationChannels.Select(x => new LoadChannelTypeWithName(x, LoadChannelType.Routing)));
            }

            // The merged list is naturally sorted by name, so ch2 comes before ch10. A name
            // present in two lists appears twice.
            loadChannelsWithType.Sort((x, y) => NaturalSort.Compare(x.Name, y.Name, StringComparison.CurrentCulture));

            return loadChannelsWithType;
        }

        /// <summary>
        /// Set the channels with types to the switch device.
        /// </summary>
        /// <param name="switchDevice">Switch device.</param>
        /// <param name="channelsWithType">Channels with types.</param>
        /// <param name="site">DocumentEditSite instance.</param>
        public static Task<bool> SetChannelTypesAsync(ISystemModelContent switchDevice, IReadOnlyList<LoadChannelTypeWithName> channelsWithType, DocumentEditSite site)
        {
            // Changes are applied to the matching discovery content, not to the diagram element
            // that was passed in.
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(switchDevice);
            var existingChannels = GetAllChannelsWithType(discoveryContent).Select(x => x.Name);
            var newChannels = channelsWithType.Select(x => x.Name);

            // The check is order-sensitive. Because existing names come back sorted, the input
            // must use that same sorted order, and any renamed, added, removed or reordered name
            // throws.
            if (!existingChannels.SequenceEqual(newChannels))
            {
                throw new ArgumentException("New channel names do not match existing channel names.", nameof(channelsWithType));
            }

            // Types are compared against each enum value's localized string, so a channel whose
            // Type matches none of the three strings ends up in no list.
            var loadChannels = GetChannelNamesOfType(LoadChannelTypeExtensions.ToLocalizedString(LoadChannelType.None));
            var sourceChannels = GetChannelNamesOfType(LoadChannelTypeExtensions.ToLocalizedString(LoadChannelType.Source));
            var configurationChannels = GetChannelNamesOfType(LoadChannelTypeExtensions.ToLocalizedString(LoadChannelType.Routing));

            // ReplaceAll with all three symbols replaces each list wholesale, so a list left with
            // no channels is written as empty.
            ResourceChangeDescriptorBuilder builder = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.ReplaceAll)
                .WithContent(discoveryContent)
                .WithSymbolValueChange(SwitchSymbols.LoadChannels, loadChannels)
                .WithSymbolValueChange(SwitchSymbols.SourceChannels, sourceChannels)
                .WithSymbolValueChange(SwitchSymbols.ConfigurationChannels, configurationChannels);

            // This local function captures channelsWithType. Calling it before its declaration is
            // valid in C#.
            IReadOnlyList<string> GetChannelNamesOfType(string channelType) =>
                channelsWithType.Where(t => t.Type == channelType)
                .Select(@as => @as.Name).ToList();

            return SetChannelsWithProgressAsync(
                discoveryContent,
                builder.Build(),
                site);
        }

        private static async Task<bool> SetChannelsWithProgressAsync(
            ISystemModelContent switchDevice,
            ResourceChangeDescriptor changeDescriptor,
            DocumentEditSite site)
        {
            // The deployment manager comes from the device's composition host, and the change is
            // deployed to the system that holds the device.
            IDeploymentManager deploymentManager = switchDevice.Curator.Host.GetSharedExportedValue<IDeploymentManager>();
            string persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(switchDevice);

            var resourceChangeTask = deploymentManager.DeployResourceChangesAsync(
                persistentSystemId,
                changeDescriptor,
                ResourceDependencyMode.IgnoreDependencies);

            // Progress and the result are shown while the deployment task runs, so awaiting it
            // again afterwards just reads the finished result.
            await SystemDiagramCommandHelpers.ShowProgressAndResultWithRestartIfNeededAsync(
                switchDevice,
                switchDevice.AliasName,
                resourceChangeTask,
                site);

            // The method returns false only when the result reports failure. An exception from the
            // task propagates to the caller instead.
            return !(await resourceChangeTask).Failed;
        }
    }
}
