/*
 * Publishes a fixed table that pairs message type names with MessageConversion objects, each built
 * from that message class's static ToLv and FromLv methods. The table is a static list filled once
 * by its initializer when the type is first used, and every instance of the class shares it. The
 * Conversions property hands that list out unchanged, and the class is exported through MEF under
 * the ILvConversion contract, so whatever imports that contract reaches the table only through
 * Conversions. The entries come from two imported namespaces: 56 SystemsManagement message types
 * followed by 7 SystemsDiscovery message types. Nothing in the class changes the table after
 * initialization.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using NationalInstruments.SystemsManagement.SystemsDiscoveryMessages;


namespace NationalInstruments.SystemsManagement.SMSMessageLibraryMessages.LvConversion
{
    /// <summary>
    /// The MEF Export attribute registers this class as an ILvConversion part under that interface
    /// type rather than under its own class type, so importers must ask for ILvConversion to find
    /// it. The class declares no constructor, so composition uses the implicit parameterless one,
    /// and building an instance does no work of its own. Each instance exposes the same static
    /// table, so creating several instances does not duplicate the entries.
    /// </summary>
    [Export(typeof(Skyline.MessageBus.Interfaces.ILvConversion))]
    public class SystemsManagementLvConversion : ILvConversion
    {
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List
            <KeyValuePair<string, MessageConversion>>()

        {
        new KeyValuePair<string, MessageConversion>("SystemsManagementRegisterMinionRequest", 
        new MessageConversion(SystemsManagementRegisterMinionRequest.ToLv, SystemsManagementRegisterMinionRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRegisterMinionResponse", 
        new MessageConversion(SystemsManagementRegisterMinionResponse.ToLv, SystemsManagementRegisterMinionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementUnregisterMinionRequest", 
        new MessageConversion(SystemsManagementUnregisterMinionRequest.ToLv, SystemsManagementUnregisterMinionRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementUnregisterMinionResponse", 
        new MessageConversion(SystemsManagementUnregisterMinionResponse.ToLv, SystemsManagementUnregisterMinionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetDiscoveredSystemsResponse", 
        new MessageConversion(SystemsManagementGetDiscoveredSystemsResponse.ToLv, SystemsManagementGetDiscoveredSystemsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementDiscoveredSystemsChangedBroadcast", 
        new MessageConversion(SystemsManagementDiscoveredSystemsChangedBroadcast.ToLv, SystemsManagementDiscoveredSystemsChangedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRegistrationSucceededBroadcast", 
        new MessageConversion(SystemsManagementRegistrationSucceededBroadcast.ToLv, SystemsManagementRegistrationSucceededBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRegistrationProgressBroadcast", 
        new MessageConversion(SystemsManagementRegistrationProgressBroadcast.ToLv, SystemsManagementRegistrationProgressBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRegistrationFailedBroadcast", 
        new MessageConversion(SystemsManagementRegistrationFailedBroadcast.ToLv, SystemsManagementRegistrationFailedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementJobCompletedBroadcast", 
        new MessageConversion(SystemsManagementJobCompletedBroadcast.ToLv, SystemsManagementJobCompletedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementUnregistrationCompletedBroadcast", 
        new MessageConversion(SystemsManagementUnregistrationCompletedBroadcast.ToLv, SystemsManagementUnregistrationCompletedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionConnectedBroadcast", 
        new MessageConversion(SystemsManagementMinionConnectedBroadcast.ToLv, SystemsManagementMinionConnectedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionDisconnectedBroadcast", 
        new MessageConversion(SystemsManagementMinionDisconnectedBroadcast.ToLv, SystemsManagementMinionDisconnectedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionUpdatedBroadcast", 
        new MessageConversion(SystemsManagementMinionUpdatedBroadcast.ToLv, SystemsManagementMinionUpdatedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetMinionsRequest", 
        new MessageConversion(SystemsManagementGetMinionsRequest.ToLv, SystemsManagementGetMinionsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionKeyActionRequest", 
        new MessageConversion(SystemsManagementMinionKeyActionRequest.ToLv, SystemsManagementMinionKeyActionRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionKeyActionResponse", 
        new MessageConversion(SystemsManagementMinionKeyActionResponse.ToLv, SystemsManagementMinionKeyActionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetVersionResponse", 
        new MessageConversion(SystemsManagementGetVersionResponse.ToLv, SystemsManagementGetVersionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetJobsRequest", 
        new MessageConversion(SystemsManagementGetJobsRequest.ToLv, SystemsManagementGetJobsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementCancelJobRequest", 
        new MessageConversion(SystemsManagementCancelJobRequest.ToLv, SystemsManagementCancelJobRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementCancelJobResponse", 
        new MessageConversion(SystemsManagementCancelJobResponse.ToLv, SystemsManagementCancelJobResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMinionPackageRequest", 
        new MessageConversion(SystemsManagementMinionPackageRequest.ToLv, SystemsManagementMinionPackageRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementConfigureAndUpdateFeedRequest", 
        new MessageConversion(SystemsManagementConfigureAndUpdateFeedRequest.ToLv, SystemsManagementConfigureAndUpdateFeedRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementConfigureAndUpdateFeedResponse", 
        new MessageConversion(SystemsManagementConfigureAndUpdateFeedResponse.ToLv, SystemsManagementConfigureAndUpdateFeedResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementConfigureAndUpdateMultipleFeedsRequest", 
        new MessageConversion(SystemsManagementConfigureAndUpdateMultipleFeedsRequest.ToLv, SystemsManagementConfigureAndUpdateMultipleFeedsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementConfigureAndUpdateMultipleFeedsResponse", 
        new MessageConversion(SystemsManagementConfigureAndUpdateMultipleFeedsResponse.ToLv, SystemsManagementConfigureAndUpdateMultipleFeedsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementBackupRequest", 
        new MessageConversion(SystemsManagementBackupRequest.ToLv, SystemsManagementBackupRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementBackupResponse", 
        new MessageConversion(SystemsManagementBackupResponse.ToLv, SystemsManagementBackupResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRestoreRequest", 
        new MessageConversion(SystemsManagementRestoreRequest.ToLv, SystemsManagementRestoreRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRestoreResponse", 
        new MessageConversion(SystemsManagementRestoreResponse.ToLv, SystemsManagementRestoreResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemInfoRequest", 
        new MessageConversion(SystemsManagementGetSystemInfoRequest.ToLv, SystemsManagementGetSystemInfoRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemInfoResponse", 
        new MessageConversion(SystemsManagementGetSystemInfoResponse.ToLv, SystemsManagementGetSystemInfoResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementCreateGroupsRequest", 
        new MessageConversion(SystemsManagementCreateGroupsRequest.ToLv, SystemsManagementCreateGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementCreateGroupsResponse", 
        new MessageConversion(SystemsManagementCreateGroupsResponse.ToLv, SystemsManagementCreateGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRemoveGroupsRequest", 
        new MessageConversion(SystemsManagementRemoveGroupsRequest.ToLv, SystemsManagementRemoveGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRemoveGroupsResponse", 
        new MessageConversion(SystemsManagementRemoveGroupsResponse.ToLv, SystemsManagementRemoveGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementAddMinionsToGroupsRequest", 
        new MessageConversion(SystemsManagementAddMinionsToGroupsRequest.ToLv, SystemsManagementAddMinionsToGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementAddMinionsToGroupsResponse", 
        new MessageConversion(SystemsManagementAddMinionsToGroupsResponse.ToLv, SystemsManagementAddMinionsToGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRemoveMinionsFromGroupsRequest", 
        new MessageConversion(SystemsManagementRemoveMinionsFromGroupsRequest.ToLv, SystemsManagementRemoveMinionsFromGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementRemoveMinionsFromGroupsResponse", 
        new MessageConversion(SystemsManagementRemoveMinionsFromGroupsResponse.ToLv, SystemsManagementRemoveMinionsFromGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetGroupsRequest", 
        new MessageConversion(SystemsManagementGetGroupsRequest.ToLv, SystemsManagementGetGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemsHardwareReportRequest", 
        new MessageConversion(SystemsManagementGetSystemsHardwareReportRequest.ToLv, SystemsManagementGetSystemsHardwareReportRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemsHardwareReportResponse", 
        new MessageConversion(SystemsManagementGetSystemsHardwareReportResponse.ToLv, SystemsManagementGetSystemsHardwareReportResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemsSoftwareReportRequest", 
        new MessageConversion(SystemsManagementGetSystemsSoftwareReportRequest.ToLv, SystemsManagementGetSystemsSoftwareReportRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetSystemsSoftwareReportResponse", 
        new MessageConversion(SystemsManagementGetSystemsSoftwareReportResponse.ToLv, SystemsManagementGetSystemsSoftwareReportResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementPutSystemsHardwareReportRequest", 
        new MessageConversion(SystemsManagementPutSystemsHardwareReportRequest.ToLv, SystemsManagementPutSystemsHardwareReportRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementPutSystemsHardwareReportResponse", 
        new MessageConversion(SystemsManagementPutSystemsHardwareReportResponse.ToLv, SystemsManagementPutSystemsHardwareReportResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementPutSystemsSoftwareReportRequest", 
        new MessageConversion(SystemsManagementPutSystemsSoftwareReportRequest.ToLv, SystemsManagementPutSystemsSoftwareReportRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementPutSystemsSoftwareReportResponse", 
        new MessageConversion(SystemsManagementPutSystemsSoftwareReportResponse.ToLv, SystemsManagementPutSystemsSoftwareReportResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementActivateMinionsRequest", 
        new MessageConversion(SystemsManagementActivateMinionsRequest.ToLv, SystemsManagementActivateMinionsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementActivateMinionsResponse", 
        new MessageConversion(SystemsManagementActivateMinionsResponse.ToLv, SystemsManagementActivateMinionsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetMinionsSummaryResponse", 
        new MessageConversion(SystemsManagementGetMinionsSummaryResponse.ToLv, SystemsManagementGetMinionsSummaryResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetJobsSummaryResponse", 
        new MessageConversion(SystemsManagementGetJobsSummaryResponse.ToLv, SystemsManagementGetJobsSummaryResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetDiscoveredSystemsSummaryResponse", 
        new MessageConversion(SystemsManagementGetDiscoveredSystemsSummaryResponse.ToLv, SystemsManagementGetDiscoveredSystemsSummaryResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementGetPendingMinionsSummaryResponse", 
        new MessageConversion(SystemsManagementGetPendingMinionsSummaryResponse.ToLv, SystemsManagementGetPendingMinionsSummaryResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsManagementMetadataUpdatedBroadcast", 
        new MessageConversion(SystemsManagementMetadataUpdatedBroadcast.ToLv, SystemsManagementMetadataUpdatedBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryRegisterMinionRequest", 
        new MessageConversion(SystemsDiscoveryRegisterMinionRequest.ToLv, SystemsDiscoveryRegisterMinionRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryRegisterMinionResponse", 
        new MessageConversion(SystemsDiscoveryRegisterMinionResponse.ToLv, SystemsDiscoveryRegisterMinionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryDiscoveredSystemsResponse", 
        new MessageConversion(SystemsDiscoveryDiscoveredSystemsResponse.ToLv, SystemsDiscoveryDiscoveredSystemsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryGetVersionResponse", 
        new MessageConversion(SystemsDiscoveryGetVersionResponse.ToLv, SystemsDiscoveryGetVersionResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryDiscoveredSystemsBroadcast", 
        new MessageConversion(SystemsDiscoveryDiscoveredSystemsBroadcast.ToLv, SystemsDiscoveryDiscoveredSystemsBroadcast.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryGetSystemInfoRequest", 
        new MessageConversion(SystemsDiscoveryGetSystemInfoRequest.ToLv, SystemsDiscoveryGetSystemInfoRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("SystemsDiscoveryGetSystemInfoResponse", 
        new MessageConversion(SystemsDiscoveryGetSystemInfoResponse.ToLv, SystemsDiscoveryGetSystemInfoResponse.FromLv))
};
        /// <summary>
        /// The expression-bodied property returns the shared static list itself, typed as
        /// IEnumerable, so callers see the pairs in the order the initializer wrote them and no new
        /// collection is built per call. Since nothing in this class adds to or removes from the
        /// list after initialization, repeated enumerations yield the same 63 pairs in the same
        /// order. A consumer that stops at the first matching key would see the earlier entry if a
        /// key were ever written twice.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
