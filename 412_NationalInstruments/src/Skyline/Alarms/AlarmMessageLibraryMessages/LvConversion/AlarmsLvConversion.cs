/*
 * Pairs each alarm message name with two conversion functions that reshape a message body between
 * the bus's usual JSON form and the LabVIEW JSON form. For AlarmInstanceQueryServiceStatsResponse,
 * ToLv parses the body bytes with the default converters and writes them back with
 * LabviewJsonConverter, and FromLv does the reverse. Both rewrite the GenericMessage's BodyBytes
 * in place rather than returning a new message. The class holds no per-instance state. It hands
 * out one static table through Conversions, so whatever discovers this export can look up a
 * message's converters by the name the message carries.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Alarms.AlarmInstanceMessages;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Alarms.AlarmMessageLibraryMessages.LvConversion
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the ILvConversion contract. Without it,
    /// a composition container importing ILvConversion would never pick up these alarm conversions,
    /// and alarm messages would pass through without being reshaped for LabVIEW.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class AlarmsLvConversion : ILvConversion
    {
        /// <summary>
        /// Each key is the message class's Name constant, the same string given to its Message
        /// attribute, so lookups by message name land on the matching entry. Each MessageConversion
        /// takes the ToLv delegate first and the FromLv delegate second. Swapping them would run
        /// each body through the opposite direction. When a new alarm message type gains ToLv and
        /// FromLv methods, it needs an entry here in the same form, or it will not be converted.
        /// The table is built once, when the class is first used, from static method groups.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>>
            ConversionList =
                new List<KeyValuePair<string, MessageConversion>>
                {

                   new KeyValuePair<string, MessageConversion>(AlarmInstanceQueryServiceStatsResponse.Name,
                        new MessageConversion(
                            AlarmInstanceQueryServiceStatsResponse.ToLv,
                            AlarmInstanceQueryServiceStatsResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceCreateOrUpdateRequest.Name,
                        new MessageConversion(
                            AlarmInstanceCreateOrUpdateRequest.ToLv,
                            AlarmInstanceCreateOrUpdateRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceCreateOrUpdateResponse.Name,
                        new MessageConversion(
                            AlarmInstanceCreateOrUpdateResponse.ToLv,
                            AlarmInstanceCreateOrUpdateResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceGetRequest.Name,
                        new MessageConversion(
                            AlarmInstanceGetRequest.ToLv,
                            AlarmInstanceGetRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceGetResponse.Name,
                        new MessageConversion(
                            AlarmInstanceGetResponse.ToLv,
                            AlarmInstanceGetResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceAcknowledgeRequest.Name,
                        new MessageConversion(
                            AlarmInstanceAcknowledgeRequest.ToLv,
                            AlarmInstanceAcknowledgeRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceAcknowledgeResponse.Name,
                        new MessageConversion(
                            AlarmInstanceAcknowledgeResponse.ToLv,
                            AlarmInstanceAcknowledgeResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceAddNotesRequest.Name,
                        new MessageConversion(
                            AlarmInstanceAddNotesRequest.ToLv,
                            AlarmInstanceAddNotesRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceQueryRequest.Name,
                        new MessageConversion(
                            AlarmInstanceQueryRequest.ToLv,
                            AlarmInstanceQueryRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceQueryResponse.Name,
                        new MessageConversion(
                            AlarmInstanceQueryResponse.ToLv,
                            AlarmInstanceQueryResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceDeleteRequest.Name,
                        new MessageConversion(
                            AlarmInstanceDeleteRequest.ToLv,
                            AlarmInstanceDeleteRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceDeleteBeforeRequest.Name,
                        new MessageConversion(
                            AlarmInstanceDeleteBeforeRequest.ToLv,
                            AlarmInstanceDeleteBeforeRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceDeleteByInstanceIdRequest.Name,
                        new MessageConversion(
                            AlarmInstanceDeleteByInstanceIdRequest.ToLv,
                            AlarmInstanceDeleteByInstanceIdRequest.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceDeleteByInstanceIdResponse.Name,
                        new MessageConversion(
                            AlarmInstanceDeleteByInstanceIdResponse.ToLv,
                            AlarmInstanceDeleteByInstanceIdResponse.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceActiveInstanceCreatedBroadcast.Name,
                        new MessageConversion(
                            AlarmInstanceActiveInstanceCreatedBroadcast.ToLv,
                            AlarmInstanceActiveInstanceCreatedBroadcast.FromLv)),
                   new KeyValuePair<string, MessageConversion>(AlarmInstanceInstanceTransitionedToInactiveBroadcast.Name,
                        new MessageConversion(
                            AlarmInstanceInstanceTransitionedToInactiveBroadcast.ToLv,
                            AlarmInstanceInstanceTransitionedToInactiveBroadcast.FromLv)),
                };

        /// <summary>
        /// Every instance and every call returns the same static list, typed as IEnumerable so
        /// callers enumerate it instead of being handed a list type to edit.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
