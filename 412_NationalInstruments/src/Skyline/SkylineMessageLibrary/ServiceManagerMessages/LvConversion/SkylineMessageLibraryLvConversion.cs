/*
 * Publishes a fixed table that pairs message names with the two body converters for each message
 * type, so whatever imports ILvConversion can switch a GenericMessage body between the default
 * JSON form and the LabVIEW JSON form. Each entry wraps a type's static ToLv and FromLv methods.
 * In the shown types, ToLv decodes BodyBytes as UTF-8 and deserializes it with
 * MessageBase.DefaultConverters. It then reserializes the result with
 * LabviewJsonConverter.Instance and overwrites BodyBytes in place; FromLv does the same in the
 * opposite direction. The table is static, so it is built once when the type initializes and is
 * shared by every instance. Types that define no ToLv/FromLv pair, such as
 * ServiceMakeIdleRoutedMessage and SvcMgrUpdateServiceGroupResponse, have no entry.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.LvConversion
{
    /// <summary>
    /// The MEF Export attribute registers this class under the ILvConversion contract, so a
    /// composition container resolving imports of ILvConversion can supply it without a direct
    /// reference to this type.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// A List of pairs rather than a dictionary, so entries keep their declaration order and a
        /// duplicate key would not be rejected here. Each key shown is a string literal equal to
        /// the Name constant of the type whose methods it wraps; renaming a type's Name does not
        /// update its key. The method groups convert to the MessageConversion constructor's
        /// delegate parameters. As an example, take SvcMgrUpdateServiceGroupRequest: ToLv parses a
        /// body such as {"serviceName":"A","group":{...}} with the default converters, writes it
        /// back out through the LabVIEW converter, and FromLv reverses that. Extending the table
        /// means adding one more pair with a matching key and both methods.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>()
        {
            new KeyValuePair<string,MessageConversion>("ServiceGoLiveRoutedMessage", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceGoLiveRoutedMessage.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceGoLiveRoutedMessage.FromLv)),
            new KeyValuePair<string,MessageConversion>("ServiceStartedBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceStartedBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceStartedBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("ServiceStatusBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceStatusBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages.ServiceStatusBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrHeartbeatBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrHeartbeatBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrHeartbeatBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrRunningServiceManagersResponse", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrRunningServiceManagersResponse.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrRunningServiceManagersResponse.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrRegisterLocalServiceRoutedMessage", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrRegisterLocalServiceRoutedMessage.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrRegisterLocalServiceRoutedMessage.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrUnavailableLocalServiceRequest", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrUnavailableLocalServiceRequest.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrUnavailableLocalServiceRequest.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrGetServiceInfoSnapshotResponse", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceInfoSnapshotResponse.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceInfoSnapshotResponse.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrGetActorTreeResponse", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetActorTreeResponse.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetActorTreeResponse.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrStopOneServiceRoutedMessage", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStopOneServiceRoutedMessage.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStopOneServiceRoutedMessage.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrStopMultipleServicesBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStopMultipleServicesBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStopMultipleServicesBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrServiceHasShutdownBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrServiceHasShutdownBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrServiceHasShutdownBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrConsoleWriteLineBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrConsoleWriteLineBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrConsoleWriteLineBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrReportServicesRequestBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrReportServicesRequestBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrReportServicesRequestBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrReportServicesResponseBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrReportServicesResponseBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrReportServicesResponseBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrStartServicesBroadcast", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStartServicesBroadcast.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrStartServicesBroadcast.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrGetServiceGroupsRequest", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceGroupsRequest.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceGroupsRequest.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrGetServiceGroupsResponse", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceGroupsResponse.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrGetServiceGroupsResponse.FromLv)),
            new KeyValuePair<string,MessageConversion>("SvcMgrUpdateServiceGroupRequest", new MessageConversion(NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrUpdateServiceGroupRequest.ToLv, NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages.SvcMgrUpdateServiceGroupRequest.FromLv)),
        };

        /// <summary>
        /// Returns the shared static list itself, with no copy. Every instance and every call
        /// therefore yields the same 19 entries in declaration order.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
