using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Deployment operations for the PXI Platform refresh commands
    /// </summary>
    internal static class PxiDeploymentOperations
    {
        /// <summary>
        /// Each operation is built once and shared, so IsInProgress can tell whether the same
        /// refresh is already running for a given discovery content.
        /// </summary>
        private static readonly IDeploymentOperation<bool> _readFanControlDataOperation = new DeploymentOperation<ISystemApiBackEnd, bool>
            (GetExecuteReadOperation(FanControlTags));

        private static readonly IDeploymentOperation<bool> _readSystemDetailsOperation = new DeploymentOperation<ISystemApiBackEnd, bool>
            (GetExecuteReadOperation(SystemDetailsTags));

        private static readonly IDeploymentOperation<bool> _readPowerSupplyDataOperation = new DeploymentOperation<ISystemApiBackEnd, bool>
            (GetExecuteReadPowerSupplyDataOperationAsync);

        private static readonly IDeploymentOperation<bool> _readNetworkInterfaceDataOperation = new DeploymentOperation<ISystemApiBackEnd, bool>
            (GetExecuteReadOperation(NetworkInterfaceTags));

        /// <summary>
        /// Each tag property returns a new array per access; callers may enumerate it freely.
        /// </summary>
        private static IEnumerable<AttributeTag> FanControlTags => new[]
        {
            PxiAttributeTag.SupportedFanModesUI,
            PxiAttributeTag.FanModeUI,
            PxiAttributeTag.FanUserRpm,
            PxiAttributeTag.FanManualRpmLowerBound,
            PxiAttributeTag.FanManualRpmUpperBound,
            PxiAttributeTag.SupportedCoolingProfilesUI,
            PxiAttributeTag.CoolingProfileUI
        };

        private static IEnumerable<AttributeTag> SystemDetailsTags => new[]
        {
            AttributeTag.FirmwareRevision,
            PxiAttributeTag.PxiClock10Source,
            PxiAttributeTag.PxiInternalOscillator
        };

        private static IEnumerable<AttributeTag> PowerSupplyTags => new[]
        {
            PxiAttributeTag.PowerSupplyBayCount,
            PxiAttributeTag.PowerSuppliesRedundant
        };

        /// <summary>
        /// The network interface's hostname, which its configuration pane shows (its alternate DNS server has no tag here).
        /// </summary>
        private static IEnumerable<AttributeTag> NetworkInterfaceTags => new[]
        {
            AttributeTag.TcpPrimaryHostname
        };

        /// <summary>
        /// These tags name bay 0; other bays are formed by adding the bay index to each tag.
        /// </summary>
        private static IEnumerable<AttributeTag> PowerSupplyIndexedTags => new[]
        {
            PxiAttributeTag.PowerSupplyState0,
            PxiAttributeTag.PowerSupplyMaximumPower0,
            PxiAttributeTag.PowerIntakeTemp0
        };

        private static Func<ISystemApiBackEnd, IDiscoveryResource, ISystemModelContent, Task<bool>> GetExecuteReadOperation(IEnumerable<AttributeTag> tagsToRead)
        {
            // The operation succeeds only when the refresh returns a bag; the model content
            // argument is ignored.
            return async (backEnd, resource, _) => await backEnd.ExecutePopulateRefreshAsync(resource, tagsToRead) != null;
        }

        /// <summary>
        /// Reads the power supply data in two passes: first the bay count, then the per-bay tags
        /// sized by that count.
        /// </summary>
        private static async Task<bool> GetExecuteReadPowerSupplyDataOperationAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent content)
        {
            var bag = await backEnd.ExecutePopulateRefreshAsync(resource, PowerSupplyTags);
            if (bag == null)
            {
                return false;
            }

            // A missing bay count reads as 0, which means there are no indexed tags to fetch.
            var bayCount = (int)bag.GetPropertyOrDefault(PxiAttributeTag.PowerSupplyBayCount, 0);

            // With no bays the first read counts as success and no second read is made.
            if (bayCount == 0)
            {
                return true;
            }

            IEnumerable<AttributeTag> indexedTags = PowerSupplyIndexedTags;
            // Bay 0 is already covered by the base tags, so the loop starts at 1. For example, 3
            // bays give 9 tags: the base three plus each tag offset by 1 and by 2.
            for (var i = 1; i < bayCount; i++)
            {
                // The index is copied so each deferred Select captures its own value and not the
                // final loop value.
                var index = i;
                indexedTags = indexedTags.Concat(PowerSupplyIndexedTags.Select(t => t + index));
            }
            bag = await backEnd.ExecutePopulateRefreshAsync(resource, indexedTags);

            return bag != null;
        }

        /// <summary>
        /// Refreshes all fields using the corresponding operations (Asynchronous)
        /// </summary>
        /// <param name="content">Content in the diagram</param>
        /// <remarks>
        /// Operation may be executed partially. If there is an error while fetching data
        /// it is reported via deployment manager
        /// </remarks>
        public static async Task RefreshAllDataAsync(ISystemModelContent content)
        {
            // The three refreshes run at the same time and are independent, so one failing does
            // not stop the others.
            await Task.WhenAll(new[]
            {
                RefreshFanControlDataAsync(content),
                RefreshSystemDetailsAsync(content),
                RefreshPowerSupplyDataAsync(content)
            });
        }

        /// <summary>
        /// Refreshes data related to cooling profiles and fan settings (Asynchronous)
        /// </summary>
        /// <param name="content">Content in the diagram</param>
        /// <remarks>Operation may be executed partially</remarks>
        public static Task RefreshFanControlDataAsync(ISystemModelContent content)
        {
            return RefreshDataAsync(_readFanControlDataOperation, content);
        }

        /// <summary>
        /// Refreshes data related to system details such as firmware and clocking (Asynchronous)
        /// </summary>
        /// <param name="content">Content in the diagram</param>
        /// <remarks>Operation may be executed partially</remarks>
        public static Task RefreshSystemDetailsAsync(ISystemModelContent content)
        {
            return RefreshDataAsync(_readSystemDetailsOperation, content);
        }

        /// <summary>
        /// Refreshes data related to power supplies (Asynchronous)
        /// </summary>
        /// <param name="content">Content in the diagram</param>
        /// <remarks>Operation may be executed partially</remarks>
        public static Task RefreshPowerSupplyDataAsync(ISystemModelContent content)
        {
            return RefreshDataAsync(_readPowerSupplyDataOperation, content);
        }

        /// <summary>
        /// Refreshes the data of a network interface, such as its hostname (Asynchronous)
        /// </summary>
        /// <param name="content">Content in the diagram or its discovery content</param>
        /// <remarks>Operation may be executed partially</remarks>
        public static Task RefreshNetworkInterfaceDataAsync(ISystemModelContent content)
        {
            return RefreshDataAsync(_readNetworkInterfaceDataOperation, content);
        }

        /// <summary>
        /// Runs the operation against the discovery content that matches the diagram content.
        /// </summary>
        private static async Task RefreshDataAsync(IDeploymentOperation<bool> operation, ISystemModelContent content)
        {
            ISystemModelContent discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

            // Does nothing when no matching discovery content exists or this operation is already
            // running for it, so overlapping refresh requests don't stack.
            if (discoveryContent == null || operation.IsInProgress(discoveryContent))
            {
                return;
            }

            try
            {
                // An InvalidStateException is swallowed, so the refresh ends quietly without data
                // and no exception reaches the caller.
                await content.Curator.Host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync(operation, discoveryContent);
            }
            catch (InvalidStateException)
            {
            }
        }
    }
}
