/*
 * Supplies the table that pairs each Salt message name with the two members that convert that
 * message to and from its Lv form. Each entry is built from one message class's own static Name,
 * ToLv and FromLv, so an entry's key and its converters come from the same class. The table is a
 * static list built once, and every instance of the exported class hands out that same list
 * through Conversions, in the order the entries are written. Callers get the pairs only as an
 * enumerable, so any lookup by name happens on their side.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

using NationalInstruments.Skyline.Salt.SaltMessages;
namespace NationalInstruments.Skyline.Salt.SaltMessages.LvConversion
{
    /// <summary>
    /// The Export attribute registers this class with a MEF composition container under the
    /// ILvConversion contract. Parts that import that contract, or import a collection of it,
    /// receive this object without referring to the concrete type. The attribute sets no creation
    /// policy, so the importing side decides whether one instance is shared or new ones are made.
    /// Either way, every instance reads the same static table and yields identical entries.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SaltLvConversion : ILvConversion
    {
        //List of kvp's that convert
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>(SaltCreateJobRequest.Name, new MessageConversion(SaltCreateJobRequest.ToLv, SaltCreateJobRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateJobResponse.Name, new MessageConversion(SaltCreateJobResponse.ToLv, SaltCreateJobResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsRequest.Name, new MessageConversion(SaltGetJobsRequest.ToLv, SaltGetJobsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsResponse.Name, new MessageConversion(SaltGetJobsResponse.ToLv, SaltGetJobsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsRequest.Name, new MessageConversion(SaltGetSystemsRequest.ToLv, SaltGetSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsResponse.Name, new MessageConversion(SaltGetSystemsResponse.ToLv, SaltGetSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRegisterSystemsRequest.Name, new MessageConversion(SaltRegisterSystemsRequest.ToLv, SaltRegisterSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRegisterSystemsResponse.Name, new MessageConversion(SaltRegisterSystemsResponse.ToLv, SaltRegisterSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUnregisterSystemsRequest.Name, new MessageConversion(SaltUnregisterSystemsRequest.ToLv, SaltUnregisterSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUnregisterSystemsResponse.Name, new MessageConversion(SaltUnregisterSystemsResponse.ToLv, SaltUnregisterSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCancelJobRequest.Name, new MessageConversion(SaltCancelJobRequest.ToLv, SaltCancelJobRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCancelJobResponse.Name, new MessageConversion(SaltCancelJobResponse.ToLv, SaltCancelJobResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltActivateSystemsRequest.Name, new MessageConversion(SaltActivateSystemsRequest.ToLv, SaltActivateSystemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltActivateSystemsResponse.Name, new MessageConversion(SaltActivateSystemsResponse.ToLv, SaltActivateSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetDiscoveredSystemsResponse.Name, new MessageConversion(SaltGetDiscoveredSystemsResponse.ToLv, SaltGetDiscoveredSystemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsSummaryResponse.Name, new MessageConversion(SaltGetSystemsSummaryResponse.ToLv, SaltGetSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsSummaryResponse.Name, new MessageConversion(SaltGetJobsSummaryResponse.ToLv, SaltGetJobsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetDiscoveredSystemsSummaryResponse.Name, new MessageConversion(SaltGetDiscoveredSystemsSummaryResponse.ToLv, SaltGetDiscoveredSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetPendingSystemsSummaryResponse.Name, new MessageConversion(SaltGetPendingSystemsSummaryResponse.ToLv, SaltGetPendingSystemsSummaryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltConfigureAndUpdateMultipleFeedsRequest.Name, new MessageConversion(SaltConfigureAndUpdateMultipleFeedsRequest.ToLv, SaltConfigureAndUpdateMultipleFeedsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltConfigureAndUpdateMultipleFeedsResponse.Name, new MessageConversion(SaltConfigureAndUpdateMultipleFeedsResponse.ToLv, SaltConfigureAndUpdateMultipleFeedsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsReportRequest.Name, new MessageConversion(SaltGetSystemsReportRequest.ToLv, SaltGetSystemsReportRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsReportResponse.Name, new MessageConversion(SaltGetSystemsReportResponse.ToLv, SaltGetSystemsReportResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateGroupsRequest.Name, new MessageConversion(SaltCreateGroupsRequest.ToLv, SaltCreateGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltCreateGroupsResponse.Name, new MessageConversion(SaltCreateGroupsResponse.ToLv, SaltCreateGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetGroupsRequest.Name, new MessageConversion(SaltGetGroupsRequest.ToLv, SaltGetGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetGroupsResponse.Name, new MessageConversion(SaltGetGroupsResponse.ToLv, SaltGetGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveGroupsRequest.Name, new MessageConversion(SaltRemoveGroupsRequest.ToLv, SaltRemoveGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveGroupsResponse.Name, new MessageConversion(SaltRemoveGroupsResponse.ToLv, SaltRemoveGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltAddSystemsToGroupsRequest.Name, new MessageConversion(SaltAddSystemsToGroupsRequest.ToLv, SaltAddSystemsToGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltAddSystemsToGroupsResponse.Name, new MessageConversion(SaltAddSystemsToGroupsResponse.ToLv, SaltAddSystemsToGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveSystemsFromGroupsRequest.Name, new MessageConversion(SaltRemoveSystemsFromGroupsRequest.ToLv, SaltRemoveSystemsFromGroupsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltRemoveSystemsFromGroupsResponse.Name, new MessageConversion(SaltRemoveSystemsFromGroupsResponse.ToLv, SaltRemoveSystemsFromGroupsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsInfoRequest.Name, new MessageConversion(SaltGetSystemsInfoRequest.ToLv, SaltGetSystemsInfoRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsInfoResponse.Name, new MessageConversion(SaltGetSystemsInfoResponse.ToLv, SaltGetSystemsInfoResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsKeysResponse.Name, new MessageConversion(SaltGetSystemsKeysResponse.ToLv, SaltGetSystemsKeysResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltManageSystemsKeysRequest.Name, new MessageConversion(SaltManageSystemsKeysRequest.ToLv, SaltManageSystemsKeysRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltManageSystemsKeysResponse.Name, new MessageConversion(SaltManageSystemsKeysResponse.ToLv, SaltManageSystemsKeysResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUpdateMetadataRequest.Name, new MessageConversion(SaltUpdateMetadataRequest.ToLv, SaltUpdateMetadataRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltUpdateMetadataResponse.Name, new MessageConversion(SaltUpdateMetadataResponse.ToLv, SaltUpdateMetadataResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetAvailablePackagesByQueryRequest.Name, new MessageConversion(SaltGetAvailablePackagesByQueryRequest.ToLv, SaltGetAvailablePackagesByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetAvailablePackagesByQueryResponse.Name, new MessageConversion(SaltGetAvailablePackagesByQueryResponse.ToLv, SaltGetAvailablePackagesByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsByQueryRequest.Name, new MessageConversion(SaltGetJobsByQueryRequest.ToLv, SaltGetJobsByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetJobsByQueryResponse.Name, new MessageConversion(SaltGetJobsByQueryResponse.ToLv, SaltGetJobsByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsByQueryRequest.Name, new MessageConversion(SaltGetSystemsByQueryRequest.ToLv, SaltGetSystemsByQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetSystemsByQueryResponse.Name, new MessageConversion(SaltGetSystemsByQueryResponse.ToLv, SaltGetSystemsByQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltGetVersionResponse.Name, new MessageConversion(SaltGetVersionResponse.ToLv, SaltGetVersionResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltPutSystemsReportRequest.Name, new MessageConversion(SaltPutSystemsReportRequest.ToLv, SaltPutSystemsReportRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(SaltPutSystemsReportResponse.Name, new MessageConversion(SaltPutSystemsReportResponse.ToLv, SaltPutSystemsReportResponse.FromLv)),
        };

        /// <summary>
        /// Exposes 49 name-to-conversion pairs. Twenty-one messages are listed as a request and
        /// response pair, and seven appear only as responses: the discovered systems response, the
        /// four summary responses, the systems keys response and the version response. The backing
        /// store is a List rather than a dictionary, so nothing rejects two entries with the same
        /// name or sorts them. To add a message, append a KeyValuePair built from its Name with a
        /// MessageConversion taking ToLv first and FromLv second, the order every existing entry
        /// uses; it then appears here with no other change to this class.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
        {
            // Returns the static list itself rather than a copy, so every call and every instance
            // sees the same entries in declaration order. The static initializer has finished
            // building the list before the field is first read. If reading any referenced Name,
            // ToLv or FromLv member throws during that initializer, the type fails to initialize
            // and this getter cannot return.
            get { return ConversionList; }
        }
    }
}
