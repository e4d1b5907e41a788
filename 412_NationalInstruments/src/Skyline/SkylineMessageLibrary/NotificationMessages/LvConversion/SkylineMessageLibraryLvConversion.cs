/*
 * Exports, through MEF under the ILvConversion contract, a fixed table that pairs each
 * notification message name with a MessageConversion. Each MessageConversion is built from that
 * message type's static ToLv and FromLv methods. The Conversions property exposes the one static
 * list as an IEnumerable, so every instance, and every consumer that enumerates it, sees the same
 * 37 entries in the order written. The table is built once, when the type is first used, and is
 * not changed afterward. Each key string is the same as the name of the type whose methods it
 * wraps. Most operations appear as a Request entry followed by its Response entry. The last entry,
 * SendNotification, has only a Request.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.LvConversion
{
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using MessageBus;
  using MessageBus.Interfaces;

  /// <summary>
  /// Lv conversion for message library messages (auto-generated)
  /// </summary>
  [Export(typeof(ILvConversion))]
  public class SkylineMessageLibraryLvConversion : ILvConversion
  {
    /// <inheritdoc/>
    public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;

    /// <summary>
    /// When adding a message, append a KeyValuePair whose key is exactly the message type's name
    /// and whose MessageConversion wraps that same type's ToLv and FromLv. A mismatched key would
    /// pair the name with another type's converters. Because this is a List rather than a
    /// Dictionary, nothing rejects a repeated key, and a second entry with the same name would
    /// simply be yielded as well. The list is a static readonly initializer, so an exception thrown
    /// while building any entry surfaces as a TypeInitializationException the first time the class
    /// is used. After that, the type stays unusable for the rest of the process.
    /// </summary>
    private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>> 
      {
        new KeyValuePair<string, MessageConversion>("NotificationCreateAddressGroupRequest", new MessageConversion(NotificationCreateAddressGroupRequest.ToLv, NotificationCreateAddressGroupRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationCreateAddressGroupResponse", new MessageConversion(NotificationCreateAddressGroupResponse.ToLv, NotificationCreateAddressGroupResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetAddressGroupRequest", new MessageConversion(NotificationGetAddressGroupRequest.ToLv, NotificationGetAddressGroupRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetAddressGroupResponse", new MessageConversion(NotificationGetAddressGroupResponse.ToLv, NotificationGetAddressGroupResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateAddressGroupRequest", new MessageConversion(NotificationUpdateAddressGroupRequest.ToLv, NotificationUpdateAddressGroupRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateAddressGroupResponse", new MessageConversion(NotificationUpdateAddressGroupResponse.ToLv, NotificationUpdateAddressGroupResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteAddressGroupsRequest", new MessageConversion(NotificationDeleteAddressGroupsRequest.ToLv, NotificationDeleteAddressGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteAddressGroupsResponse", new MessageConversion(NotificationDeleteAddressGroupsResponse.ToLv, NotificationDeleteAddressGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetAddressGroupsRequest", new MessageConversion(NotificationGetAddressGroupsRequest.ToLv, NotificationGetAddressGroupsRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetAddressGroupsResponse", new MessageConversion(NotificationGetAddressGroupsResponse.ToLv, NotificationGetAddressGroupsResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationCreateMessageTemplateRequest", new MessageConversion(NotificationCreateMessageTemplateRequest.ToLv, NotificationCreateMessageTemplateRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationCreateMessageTemplateResponse", new MessageConversion(NotificationCreateMessageTemplateResponse.ToLv, NotificationCreateMessageTemplateResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetMessageTemplateRequest", new MessageConversion(NotificationGetMessageTemplateRequest.ToLv, NotificationGetMessageTemplateRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetMessageTemplateResponse", new MessageConversion(NotificationGetMessageTemplateResponse.ToLv, NotificationGetMessageTemplateResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateMessageTemplateRequest", new MessageConversion(NotificationUpdateMessageTemplateRequest.ToLv, NotificationUpdateMessageTemplateRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateMessageTemplateResponse", new MessageConversion(NotificationUpdateMessageTemplateResponse.ToLv, NotificationUpdateMessageTemplateResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteMessageTemplatesRequest", new MessageConversion(NotificationDeleteMessageTemplatesRequest.ToLv, NotificationDeleteMessageTemplatesRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteMessageTemplatesResponse", new MessageConversion(NotificationDeleteMessageTemplatesResponse.ToLv, NotificationDeleteMessageTemplatesResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetMessageTemplatesRequest", new MessageConversion(NotificationGetMessageTemplatesRequest.ToLv, NotificationGetMessageTemplatesRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetMessageTemplatesResponse", new MessageConversion(NotificationGetMessageTemplatesResponse.ToLv, NotificationGetMessageTemplatesResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationCreateNotificationStrategyRequest", new MessageConversion(NotificationCreateNotificationStrategyRequest.ToLv, NotificationCreateNotificationStrategyRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationCreateNotificationStrategyResponse", new MessageConversion(NotificationCreateNotificationStrategyResponse.ToLv, NotificationCreateNotificationStrategyResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetNotificationStrategyRequest", new MessageConversion(NotificationGetNotificationStrategyRequest.ToLv, NotificationGetNotificationStrategyRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetNotificationStrategyResponse", new MessageConversion(NotificationGetNotificationStrategyResponse.ToLv, NotificationGetNotificationStrategyResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateNotificationStrategyRequest", new MessageConversion(NotificationUpdateNotificationStrategyRequest.ToLv, NotificationUpdateNotificationStrategyRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationUpdateNotificationStrategyResponse", new MessageConversion(NotificationUpdateNotificationStrategyResponse.ToLv, NotificationUpdateNotificationStrategyResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteNotificationStrategiesRequest", new MessageConversion(NotificationDeleteNotificationStrategiesRequest.ToLv, NotificationDeleteNotificationStrategiesRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationDeleteNotificationStrategiesResponse", new MessageConversion(NotificationDeleteNotificationStrategiesResponse.ToLv, NotificationDeleteNotificationStrategiesResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetNotificationStrategiesRequest", new MessageConversion(NotificationGetNotificationStrategiesRequest.ToLv, NotificationGetNotificationStrategiesRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationGetNotificationStrategiesResponse", new MessageConversion(NotificationGetNotificationStrategiesResponse.ToLv, NotificationGetNotificationStrategiesResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationApplyNotificationStrategiesRequest", new MessageConversion(NotificationApplyNotificationStrategiesRequest.ToLv, NotificationApplyNotificationStrategiesRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationApplyNotificationStrategiesResponse", new MessageConversion(NotificationApplyNotificationStrategiesResponse.ToLv, NotificationApplyNotificationStrategiesResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationValidateAddressGroupRequest", new MessageConversion(NotificationValidateAddressGroupRequest.ToLv, NotificationValidateAddressGroupRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationValidateAddressGroupResponse", new MessageConversion(NotificationValidateAddressGroupResponse.ToLv, NotificationValidateAddressGroupResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationValidateMessageTemplateRequest", new MessageConversion(NotificationValidateMessageTemplateRequest.ToLv, NotificationValidateMessageTemplateRequest.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationValidateMessageTemplateResponse", new MessageConversion(NotificationValidateMessageTemplateResponse.ToLv, NotificationValidateMessageTemplateResponse.FromLv)),
        new KeyValuePair<string, MessageConversion>("NotificationSendNotificationRequest", new MessageConversion(NotificationSendNotificationRequest.ToLv, NotificationSendNotificationRequest.FromLv))      };
  }
}
