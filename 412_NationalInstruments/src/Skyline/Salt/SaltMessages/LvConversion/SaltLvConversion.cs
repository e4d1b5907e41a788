using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

using NationalInstruments.Skyline.Salt.SaltMessages;
namespace NationalInstruments.Skyline.Salt.SaltMessages.LvConversion
{
    /// <summary>
    /// MEF discovers this class through the ILvConversion export, so it is never constructed by
    /// name. Removing the attribute silently drops every Salt conversion from the bus, with no
    /// build error.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SaltLvConversion : ILvConversion
    {
        //List of kvp's that convert
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>(SaltCreateJobRequest.MessageType, new MessageConversion(SaltCreateJobRequest.ToLv, SaltCreateJobRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateJobResponse.MessageType, new MessageConversion(SaltCreateJobResponse.ToLv, SaltCreateJobResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsRequest.MessageType, new MessageConversion(SaltGetJobsRequest.ToLv, SaltGetJobsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsResponse.MessageType, new MessageConversion(SaltGetJobsResponse.ToLv, SaltGetJobsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsRequest.MessageType, new MessageConversion(SaltGetSystemsRequest.ToLv, SaltGetSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsResponse.MessageType, new MessageConversion(SaltGetSystemsResponse.ToLv, SaltGetSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRegisterSystemsRequest.MessageType, new MessageConversion(SaltRegisterSystemsRequest.ToLv, SaltRegisterSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRegisterSystemsResponse.MessageType, new MessageConversion(SaltRegisterSystemsResponse.ToLv, SaltRegisterSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUnregisterSystemsRequest.MessageType, new MessageConversion(SaltUnregisterSystemsRequest.ToLv, SaltUnregisterSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUnregisterSystemsResponse.MessageType, new MessageConversion(SaltUnregisterSystemsResponse.ToLv, SaltUnregisterSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCancelJobRequest.MessageType, new MessageConversion(SaltCancelJobRequest.ToLv, SaltCancelJobRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCancelJobResponse.MessageType, new MessageConversion(SaltCancelJobResponse.ToLv, SaltCancelJobResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltActivateSystemsRequest.MessageType, new MessageConversion(SaltActivateSystemsRequest.ToLv, SaltActivateSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltActivateSystemsResponse.MessageType, new MessageConversion(SaltActivateSystemsResponse.ToLv, SaltActivateSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetDiscoveredSystemsResponse.MessageType, new MessageConversion(SaltGetDiscoveredSystemsResponse.ToLv, SaltGetDiscoveredSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsSummaryResponse.MessageType, new MessageConversion(SaltGetSystemsSummaryResponse.ToLv, SaltGetSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsSummaryResponse.MessageType, new MessageConversion(SaltGetJobsSummaryResponse.ToLv, SaltGetJobsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetDiscoveredSystemsSummaryResponse.MessageType, new MessageConversion(SaltGetDiscoveredSystemsSummaryResponse.ToLv, SaltGetDiscoveredSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetPendingSystemsSummaryResponse.MessageType, new MessageConversion(SaltGetPendingSystemsSummaryResponse.ToLv, SaltGetPendingSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltConfigureAndUpdateMultipleFeedsRequest.MessageType, new MessageConversion(SaltConfigureAndUpdateMultipleFeedsRequest.ToLv, SaltConfigureAndUpdateMultipleFeedsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltConfigureAndUpdateMultipleFeedsResponse.MessageType, new MessageConversion(SaltConfigureAndUpdateMultipleFeedsResponse.ToLv, SaltConfigureAndUpdateMultipleFeedsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsReportRequest.MessageType, new MessageConversion(SaltGetSystemsReportRequest.ToLv, SaltGetSystemsReportRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsReportResponse.MessageType, new MessageConversion(SaltGetSystemsReportResponse.ToLv, SaltGetSystemsReportResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateGroupsRequest.MessageType, new MessageConversion(SaltCreateGroupsRequest.ToLv, SaltCreateGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateGroupsResponse.MessageType, new MessageConversion(SaltCreateGroupsResponse.ToLv, SaltCreateGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetGroupsRequest.MessageType, new MessageConversion(SaltGetGroupsRequest.ToLv, SaltGetGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetGroupsResponse.MessageType, new MessageConversion(SaltGetGroupsResponse.ToLv, SaltGetGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveGroupsRequest.MessageType, new MessageConversion(SaltRemoveGroupsRequest.ToLv, SaltRemoveGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveGroupsResponse.MessageType, new MessageConversion(SaltRemoveGroupsResponse.ToLv, SaltRemoveGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltAddSystemsToGroupsRequest.MessageType, new MessageConversion(SaltAddSystemsToGroupsRequest.ToLv, SaltAddSystemsToGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltAddSystemsToGroupsResponse.MessageType, new MessageConversion(SaltAddSystemsToGroupsResponse.ToLv, SaltAddSystemsToGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveSystemsFromGroupsRequest.MessageType, new MessageConversion(SaltRemoveSystemsFromGroupsRequest.ToLv, SaltRemoveSystemsFromGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveSystemsFromGroupsResponse.MessageType, new MessageConversion(SaltRemoveSystemsFromGroupsResponse.ToLv, SaltRemoveSystemsFromGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsInfoRequest.MessageType, new MessageConversion(SaltGetSystemsInfoRequest.ToLv, SaltGetSystemsInfoRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsInfoResponse.MessageType, new MessageConversion(SaltGetSystemsInfoResponse.ToLv, SaltGetSystemsInfoResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsKeysResponse.MessageType, new MessageConversion(SaltGetSystemsKeysResponse.ToLv, SaltGetSystemsKeysResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltManageSystemsKeysRequest.MessageType, new MessageConversion(SaltManageSystemsKeysRequest.ToLv, SaltManageSystemsKeysRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltManageSystemsKeysResponse.MessageType, new MessageConversion(SaltManageSystemsKeysResponse.ToLv, SaltManageSystemsKeysResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUpdateMetadataRequest.MessageType, new MessageConversion(SaltUpdateMetadataRequest.ToLv, SaltUpdateMetadataRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUpdateMetadataResponse.MessageType, new MessageConversion(SaltUpdateMetadataResponse.ToLv, SaltUpdateMetadataResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetAvailablePackagesByQueryRequest.MessageType, new MessageConversion(SaltGetAvailablePackagesByQueryRequest.ToLv, SaltGetAvailablePackagesByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetAvailablePackagesByQueryResponse.MessageType, new MessageConversion(SaltGetAvailablePackagesByQueryResponse.ToLv, SaltGetAvailablePackagesByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsByQueryRequest.MessageType, new MessageConversion(SaltGetJobsByQueryRequest.ToLv, SaltGetJobsByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsByQueryResponse.MessageType, new MessageConversion(SaltGetJobsByQueryResponse.ToLv, SaltGetJobsByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsByQueryRequest.MessageType, new MessageConversion(SaltGetSystemsByQueryRequest.ToLv, SaltGetSystemsByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsByQueryResponse.MessageType, new MessageConversion(SaltGetSystemsByQueryResponse.ToLv, SaltGetSystemsByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetVersionResponse.MessageType, new MessageConversion(SaltGetVersionResponse.ToLv, SaltGetVersionResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltPutSystemsReportRequest.MessageType, new MessageConversion(SaltPutSystemsReportRequest.ToLv, SaltPutSystemsReportRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltPutSystemsReportResponse.MessageType, new MessageConversion(SaltPutSystemsReportResponse.ToLv, SaltPutSystemsReportResponse.FromLv)),
        };

        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
        {
            // Exposed as IEnumerable, but the underlying object is still the mutable List.
            get { return ConversionList; }
        }
    }
}
