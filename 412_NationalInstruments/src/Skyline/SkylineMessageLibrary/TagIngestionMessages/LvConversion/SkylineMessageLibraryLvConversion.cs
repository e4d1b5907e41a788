/*
 * Supplies a fixed table that pairs message type names with conversion objects for the tag
 * ingestion, current value, tag info, tag HTTP and tag subscription communicator messages, and
 * hands that table out through the ILvConversion contract. The table is built once, when the class
 * is first used, from the static ToLv and FromLv members of each message class, and every instance
 * shares it. The class is found through MEF composition, so a consumer reads Conversions without
 * building the table itself. Adding a message means adding one entry to the list; nothing else in
 * this file needs to change.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages.LvConversion;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagCurrentValueMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagIngestionMessages.LvConversion
{
    /// <summary>
    /// The Export attribute registers this class with the MEF container under the ILvConversion
    /// contract rather than under its own type, so importers that ask for ILvConversion receive it.
    /// Composition creates it through the implicit public parameterless constructor, which exists
    /// because the class declares no constructor of its own.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// Each key is a string literal spelled the same as the message class whose ToLv and FromLv
        /// method groups fill the paired MessageConversion; for example, the key
        /// "TagInfoQueryTagsRequest" pairs with TagInfoQueryTagsRequest.ToLv and
        /// TagInfoQueryTagsRequest.FromLv. Because the key is plain text, renaming a class leaves
        /// its key unchanged, and the compiler cannot catch a mismatch between a key and its
        /// methods. A List keeps declaration order and, unlike a dictionary, does not reject a
        /// repeated key, so any lookup rules belong to the code that reads Conversions.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
            new List<KeyValuePair<string, MessageConversion>>
            {
                new KeyValuePair<string, MessageConversion>("TagUpdateValuesRoutedMessage", new MessageConversion(TagUpdateValuesRoutedMessage.ToLv, TagUpdateValuesRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagNewTagsIngestedBroadcast", new MessageConversion(TagNewTagsIngestedBroadcast.ToLv, TagNewTagsIngestedBroadcast.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagCvResetAggregatesRoutedMessage", new MessageConversion(TagCvResetAggregatesRoutedMessage.ToLv, TagCvResetAggregatesRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagCvAggregatesResetBroadcast", new MessageConversion(TagCvAggregatesResetBroadcast.ToLv, TagCvAggregatesResetBroadcast.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagCvQueryCurrentValuesByPathRequest", new MessageConversion(TagCvQueryCurrentValuesByPathRequest.ToLv, TagCvQueryCurrentValuesByPathRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagCvQueryCurrentValuesByPathResponse", new MessageConversion(TagCvQueryCurrentValuesByPathResponse.ToLv, TagCvQueryCurrentValuesByPathResponse.FromLv)),      
                new KeyValuePair<string, MessageConversion>("TagInfoCreateTagRoutedMessage", new MessageConversion(TagInfoCreateTagRoutedMessage.ToLv, TagInfoCreateTagRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoCreateOrUpdateTagsRequest", new MessageConversion(TagInfoCreateOrUpdateTagsRequest.ToLv, TagInfoCreateOrUpdateTagsRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoCreateOrUpdateTagsResponse", new MessageConversion(TagInfoCreateOrUpdateTagsResponse.ToLv, TagInfoCreateOrUpdateTagsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoUpdateTagRoutedMessage", new MessageConversion(TagInfoUpdateTagRoutedMessage.ToLv, TagInfoUpdateTagRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoDeleteTagsRoutedMessage", new MessageConversion(TagInfoDeleteTagsRoutedMessage.ToLv, TagInfoDeleteTagsRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoQueryTagsRequest", new MessageConversion(TagInfoQueryTagsRequest.ToLv, TagInfoQueryTagsRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoQueryTagsResponse", new MessageConversion(TagInfoQueryTagsResponse.ToLv, TagInfoQueryTagsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoDeletedTagsBroadcast", new MessageConversion(TagInfoDeletedTagsBroadcast.ToLv, TagInfoDeletedTagsBroadcast.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagInfoTagMetadataUpdatedBroadcast", new MessageConversion(TagInfoTagMetadataUpdatedBroadcast.ToLv, TagInfoTagMetadataUpdatedBroadcast.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpGetSelectionsResponse", new MessageConversion(TagHttpGetSelectionsResponse.ToLv, TagHttpGetSelectionsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpGetSelectionRequest", new MessageConversion(TagHttpGetSelectionRequest.ToLv, TagHttpGetSelectionRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpGetSelectionResponse", new MessageConversion(TagHttpGetSelectionResponse.ToLv, TagHttpGetSelectionResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpCreateSelectionRequest", new MessageConversion(TagHttpCreateSelectionRequest.ToLv, TagHttpCreateSelectionRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpCreateSelectionResponse", new MessageConversion(TagHttpCreateSelectionResponse.ToLv, TagHttpCreateSelectionResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpUpdateSelectionRoutedMessage", new MessageConversion(TagHttpUpdateSelectionRoutedMessage.ToLv, TagHttpUpdateSelectionRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagHttpDeleteSelectionRoutedMessage", new MessageConversion(TagHttpDeleteSelectionRoutedMessage.ToLv, TagHttpDeleteSelectionRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorSubscribeRequest", new MessageConversion(TagSubscriptionCommunicatorSubscribeRequest.ToLv, TagSubscriptionCommunicatorSubscribeRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorSubscribeResponse", new MessageConversion(TagSubscriptionCommunicatorSubscribeResponse.ToLv, TagSubscriptionCommunicatorSubscribeResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorGetSubscriptionRequest", new MessageConversion(TagSubscriptionCommunicatorGetSubscriptionRequest.ToLv, TagSubscriptionCommunicatorGetSubscriptionRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorGetSubscriptionResponse", new MessageConversion(TagSubscriptionCommunicatorGetSubscriptionResponse.ToLv, TagSubscriptionCommunicatorGetSubscriptionResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorGetSubscriptionsResponse", new MessageConversion(TagSubscriptionCommunicatorGetSubscriptionsResponse.ToLv, TagSubscriptionCommunicatorGetSubscriptionsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorUnsubscribeRequest", new MessageConversion(TagSubscriptionCommunicatorUnsubscribeRequest.ToLv, TagSubscriptionCommunicatorUnsubscribeRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorUnsubscribeResponse", new MessageConversion(TagSubscriptionCommunicatorUnsubscribeResponse.ToLv, TagSubscriptionCommunicatorUnsubscribeResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorSubscriptionHeartbeatRequest", new MessageConversion(TagSubscriptionCommunicatorSubscriptionHeartbeatRequest.ToLv, TagSubscriptionCommunicatorSubscriptionHeartbeatRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorSubscriptionHeartbeatResponse", new MessageConversion(TagSubscriptionCommunicatorSubscriptionHeartbeatResponse.ToLv, TagSubscriptionCommunicatorSubscriptionHeartbeatResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorGetUpdatesRequest", new MessageConversion(TagSubscriptionCommunicatorGetUpdatesRequest.ToLv, TagSubscriptionCommunicatorGetUpdatesRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorGetUpdatesResponse", new MessageConversion(TagSubscriptionCommunicatorGetUpdatesResponse.ToLv, TagSubscriptionCommunicatorGetUpdatesResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>("TagSubscriptionCommunicatorPushedUpdateRoutedMessage", new MessageConversion(TagSubscriptionCommunicatorPushedUpdateRoutedMessage.ToLv, TagSubscriptionCommunicatorPushedUpdateRoutedMessage.FromLv)),
            };

        /// <summary>
        /// The table is typed as IEnumerable, so callers using this property can only enumerate it
        /// without a cast. The instance member simply reads the static list, so every exported
        /// instance yields the same entries in the same order.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
        {
            // Returns the shared list object itself rather than a copy, so enumeration costs no
            // extra allocation. Any change made to that object through a cast would be seen by
            // every other consumer, since static readonly fixes only the reference and not the
            // contents.
            get { return ConversionList; }
        }
    }

}
