/*
 * Gathers the LabVIEW/.NET body conversions for the asset performance management messages into one
 * list that the message bus finds through MEF, since the class is exported as ILvConversion. Each
 * entry pairs a message's Name constant with a MessageConversion built from that message type's
 * static ToLv and FromLv methods. The Conversions property hands out that list. For the
 * utilization history request and response, ToLv reads BodyBytes as UTF-8 JSON with the type's
 * default converters and writes it back with LabviewJsonConverter.Instance, and FromLv does the
 * reverse. Both rewrite the GenericMessage's BodyBytes in place rather than returning a new
 * message. The body object passed in must carry UTF-8 JSON of the matching body shape for these
 * round trips to work.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages.LvConversion
{
    ///<summary>
    /// MessageBus Lv <-> .Net conversions.
    /// Generated automatically. Do not manually edit.
    ///</summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// The list is built once, when the type is first initialized, and Conversions returns this
        /// same list each time. Each key is a type's Name constant, which also names the type in
        /// its Message attribute. Keys should therefore match the names carried on bus messages.
        /// Because this is a plain List and not a dictionary, a repeated key would not be rejected
        /// here. After four broadcasts, the entries come in request-then-response pairs for each
        /// query or record operation. A new message type gets LabVIEW conversion only once a pair
        /// with its Name, ToLv and FromLv is added here.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementMinionCalibrationUpdatedBroadcast.Name, new MessageConversion(AssetPerformanceManagementMinionCalibrationUpdatedBroadcast.ToLv, AssetPerformanceManagementMinionCalibrationUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementMinionAssetsUpdatedBroadcast.Name, new MessageConversion(AssetPerformanceManagementMinionAssetsUpdatedBroadcast.ToLv, AssetPerformanceManagementMinionAssetsUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast.Name, new MessageConversion(AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast.ToLv, AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast.Name, new MessageConversion(AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast.ToLv, AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsRequest.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsRequest.ToLv, AssetPerformanceManagementQueryAssetsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsResponse.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsResponse.ToLv, AssetPerformanceManagementQueryAssetsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsForFileIngestionRequest.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsForFileIngestionRequest.ToLv, AssetPerformanceManagementQueryAssetsForFileIngestionRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsForFileIngestionResponse.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsForFileIngestionResponse.ToLv, AssetPerformanceManagementQueryAssetsForFileIngestionResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsV2Request.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsV2Request.ToLv, AssetPerformanceManagementQueryAssetsV2Request.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsV2Response.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsV2Response.ToLv, AssetPerformanceManagementQueryAssetsV2Response.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsForFileIngestionV2Request.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsForFileIngestionV2Request.ToLv, AssetPerformanceManagementQueryAssetsForFileIngestionV2Request.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsForFileIngestionV2Response.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsForFileIngestionV2Response.ToLv, AssetPerformanceManagementQueryAssetsForFileIngestionV2Response.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsAvailabilityRequest.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsAvailabilityRequest.ToLv, AssetPerformanceManagementQueryAssetsAvailabilityRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetsAvailabilityResponse.Name, new MessageConversion(AssetPerformanceManagementQueryAssetsAvailabilityResponse.ToLv, AssetPerformanceManagementQueryAssetsAvailabilityResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationStartRequest.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationStartRequest.ToLv, AssetPerformanceManagementRecordAssetUtilizationStartRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationStartResponse.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationStartResponse.ToLv, AssetPerformanceManagementRecordAssetUtilizationStartResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationEndRequest.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationEndRequest.ToLv, AssetPerformanceManagementRecordAssetUtilizationEndRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationEndResponse.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationEndResponse.ToLv, AssetPerformanceManagementRecordAssetUtilizationEndResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest.ToLv, AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse.Name, new MessageConversion(AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse.ToLv, AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetUtilizationRequest.Name, new MessageConversion(AssetPerformanceManagementQueryAssetUtilizationRequest.ToLv, AssetPerformanceManagementQueryAssetUtilizationRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetUtilizationResponse.Name, new MessageConversion(AssetPerformanceManagementQueryAssetUtilizationResponse.ToLv, AssetPerformanceManagementQueryAssetUtilizationResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQuerySystemUtilizationRequest.Name, new MessageConversion(AssetPerformanceManagementQuerySystemUtilizationRequest.ToLv, AssetPerformanceManagementQuerySystemUtilizationRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQuerySystemUtilizationResponse.Name, new MessageConversion(AssetPerformanceManagementQuerySystemUtilizationResponse.ToLv, AssetPerformanceManagementQuerySystemUtilizationResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetUtilizationHistoryRequest.Name, new MessageConversion(AssetPerformanceManagementQueryAssetUtilizationHistoryRequest.ToLv, AssetPerformanceManagementQueryAssetUtilizationHistoryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(AssetPerformanceManagementQueryAssetUtilizationHistoryResponse.Name, new MessageConversion(AssetPerformanceManagementQueryAssetUtilizationHistoryResponse.ToLv, AssetPerformanceManagementQueryAssetUtilizationHistoryResponse.FromLv)),
        };

        /// <summary>
        /// List of conversions
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
