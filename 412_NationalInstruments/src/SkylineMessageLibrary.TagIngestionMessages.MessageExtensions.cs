/*
 * Maps a GenericMessage from the message bus onto one typed tag message. It tests the message's
 * MessageName against a fixed literal and, when it matches, passes the generic message to that
 * type's constructor. The target types come from five imported namespaces, yet all converters sit
 * in one static class, so callers reach them as extension methods on GenericMessage. Each literal
 * appears once, so a given message converts through at most one method and every other method
 * returns null. The methods keep no state and can be called in any order.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagIngestionMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagCurrentValueMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages;

#pragma warning disable CA1050 // Declare types in namespaces
/// <summary>
/// Both the compiler warning and the code-analysis rule are switched off for this declaration. With
/// no namespace, the class needs no using directive, and its extension methods apply wherever
/// GenericMessage is in scope.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryTagIngestionMessagesMessageExtensions
{
    /// <summary>
    /// String equality in C# is ordinal and case-sensitive, with no trimming.
    /// "TagUpdateValuesRoutedMessage" converts, while "tagupdatevaluesroutedmessage" or the same
    /// name with a trailing space returns null. A null generic throws NullReferenceException when
    /// MessageName is read.
    /// </summary>
    public static TagUpdateValuesRoutedMessage ToTagUpdateValuesRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagUpdateValuesRoutedMessage"
            ? null
            : new TagUpdateValuesRoutedMessage(generic);

    /// <summary>
    /// Only the name is tested here. Whatever the message carries reaches the constructor inside
    /// generic without any check in this method.
    /// </summary>
    public static TagNewTagsIngestedBroadcast ToTagNewTagsIngestedBroadcast(this GenericMessage generic) => 
        generic.MessageName != "TagNewTagsIngestedBroadcast"
            ? null
            : new TagNewTagsIngestedBroadcast(generic);

    /// <summary>
    /// Routed messages, broadcasts, requests and responses are not told apart by any flag, only by
    /// the full name. The suffix in each literal therefore decides which method accepts the
    /// message.
    /// </summary>
    public static TagCvResetAggregatesRoutedMessage ToTagCvResetAggregatesRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagCvResetAggregatesRoutedMessage"
            ? null
            : new TagCvResetAggregatesRoutedMessage(generic);

    public static TagCvAggregatesResetBroadcast ToTagCvAggregatesResetBroadcast(this GenericMessage generic) => 
        generic.MessageName != "TagCvAggregatesResetBroadcast"
            ? null
            : new TagCvAggregatesResetBroadcast(generic);

    /// <summary>
    /// Requests and their responses use different literals. A message named
    /// "TagCvQueryCurrentValuesByPathResponse" gives null here and converts only through the next
    /// method, so a handler must pick the converter for the direction it expects.
    /// </summary>
    public static TagCvQueryCurrentValuesByPathRequest ToTagCvQueryCurrentValuesByPathRequest(this GenericMessage generic) => 
        generic.MessageName != "TagCvQueryCurrentValuesByPathRequest"
            ? null
            : new TagCvQueryCurrentValuesByPathRequest(generic);

    public static TagCvQueryCurrentValuesByPathResponse ToTagCvQueryCurrentValuesByPathResponse(this GenericMessage generic) => 
        generic.MessageName != "TagCvQueryCurrentValuesByPathResponse"
            ? null
            : new TagCvQueryCurrentValuesByPathResponse(generic);

    /// <summary>
    /// The whole string must be equal, not just a prefix. "TagInfoCreateTagRoutedMessage" matches
    /// only this method, even though "TagInfoCreateOrUpdateTagsRequest" below starts with the same
    /// characters.
    /// </summary>
    public static TagInfoCreateTagRoutedMessage ToTagInfoCreateTagRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagInfoCreateTagRoutedMessage"
            ? null
            : new TagInfoCreateTagRoutedMessage(generic);

    public static TagInfoCreateOrUpdateTagsRequest ToTagInfoCreateOrUpdateTagsRequest(this GenericMessage generic) => 
        generic.MessageName != "TagInfoCreateOrUpdateTagsRequest"
            ? null
            : new TagInfoCreateOrUpdateTagsRequest(generic);

    public static TagInfoCreateOrUpdateTagsResponse ToTagInfoCreateOrUpdateTagsResponse(this GenericMessage generic) => 
        generic.MessageName != "TagInfoCreateOrUpdateTagsResponse"
            ? null
            : new TagInfoCreateOrUpdateTagsResponse(generic);

    public static TagInfoUpdateTagRoutedMessage ToTagInfoUpdateTagRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagInfoUpdateTagRoutedMessage"
            ? null
            : new TagInfoUpdateTagRoutedMessage(generic);

    public static TagInfoDeleteTagsRoutedMessage ToTagInfoDeleteTagsRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagInfoDeleteTagsRoutedMessage"
            ? null
            : new TagInfoDeleteTagsRoutedMessage(generic);

    /// <summary>
    /// Each call builds a new object, so converting the same GenericMessage twice yields two
    /// distinct instances.
    /// </summary>
    public static TagInfoQueryTagsRequest ToTagInfoQueryTagsRequest(this GenericMessage generic) => 
        generic.MessageName != "TagInfoQueryTagsRequest"
            ? null
            : new TagInfoQueryTagsRequest(generic);

    public static TagInfoQueryTagsResponse ToTagInfoQueryTagsResponse(this GenericMessage generic) => 
        generic.MessageName != "TagInfoQueryTagsResponse"
            ? null
            : new TagInfoQueryTagsResponse(generic);

    /// <summary>
    /// A null return is the only sign of a mismatch and nothing is thrown, so callers must test the
    /// result before using it.
    /// </summary>
    public static TagInfoDeletedTagsBroadcast ToTagInfoDeletedTagsBroadcast(this GenericMessage generic) => 
        generic.MessageName != "TagInfoDeletedTagsBroadcast"
            ? null
            : new TagInfoDeletedTagsBroadcast(generic);

    public static TagInfoTagMetadataUpdatedBroadcast ToTagInfoTagMetadataUpdatedBroadcast(this GenericMessage generic) => 
        generic.MessageName != "TagInfoTagMetadataUpdatedBroadcast"
            ? null
            : new TagInfoTagMetadataUpdatedBroadcast(generic);

    public static TagHttpGetSelectionsRequest ToTagHttpGetSelectionsRequest(this GenericMessage generic) => 
        generic.MessageName != "TagHttpGetSelectionsRequest"
            ? null
            : new TagHttpGetSelectionsRequest(generic);

    public static TagHttpGetSelectionsResponse ToTagHttpGetSelectionsResponse(this GenericMessage generic) => 
        generic.MessageName != "TagHttpGetSelectionsResponse"
            ? null
            : new TagHttpGetSelectionsResponse(generic);

    /// <summary>
    /// This name differs from the one above by a single letter. "TagHttpGetSelectionRequest"
    /// converts only here, while "TagHttpGetSelectionsRequest" gives null here and converts only
    /// through ToTagHttpGetSelectionsRequest.
    /// </summary>
    public static TagHttpGetSelectionRequest ToTagHttpGetSelectionRequest(this GenericMessage generic) => 
        generic.MessageName != "TagHttpGetSelectionRequest"
            ? null
            : new TagHttpGetSelectionRequest(generic);

    public static TagHttpGetSelectionResponse ToTagHttpGetSelectionResponse(this GenericMessage generic) => 
        generic.MessageName != "TagHttpGetSelectionResponse"
            ? null
            : new TagHttpGetSelectionResponse(generic);

    public static TagHttpCreateSelectionRequest ToTagHttpCreateSelectionRequest(this GenericMessage generic) => 
        generic.MessageName != "TagHttpCreateSelectionRequest"
            ? null
            : new TagHttpCreateSelectionRequest(generic);

    public static TagHttpCreateSelectionResponse ToTagHttpCreateSelectionResponse(this GenericMessage generic) => 
        generic.MessageName != "TagHttpCreateSelectionResponse"
            ? null
            : new TagHttpCreateSelectionResponse(generic);

    /// <summary>
    /// Selection updates and deletes are routed messages with no response type in this class, so no
    /// converter exists for a reply to them.
    /// </summary>
    public static TagHttpUpdateSelectionRoutedMessage ToTagHttpUpdateSelectionRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagHttpUpdateSelectionRoutedMessage"
            ? null
            : new TagHttpUpdateSelectionRoutedMessage(generic);

    public static TagHttpDeleteSelectionRoutedMessage ToTagHttpDeleteSelectionRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagHttpDeleteSelectionRoutedMessage"
            ? null
            : new TagHttpDeleteSelectionRoutedMessage(generic);

    /// <summary>
    /// Subscription messages follow the same request/response pairing. A handler on the bus can try
    /// these converters in sequence and stop at the first non-null result.
    /// </summary>
    public static TagSubscriptionCommunicatorSubscribeRequest ToTagSubscriptionCommunicatorSubscribeRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorSubscribeRequest"
            ? null
            : new TagSubscriptionCommunicatorSubscribeRequest(generic);

    public static TagSubscriptionCommunicatorSubscribeResponse ToTagSubscriptionCommunicatorSubscribeResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorSubscribeResponse"
            ? null
            : new TagSubscriptionCommunicatorSubscribeResponse(generic);

    public static TagSubscriptionCommunicatorGetSubscriptionRequest ToTagSubscriptionCommunicatorGetSubscriptionRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetSubscriptionRequest"
            ? null
            : new TagSubscriptionCommunicatorGetSubscriptionRequest(generic);

    public static TagSubscriptionCommunicatorGetSubscriptionResponse ToTagSubscriptionCommunicatorGetSubscriptionResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetSubscriptionResponse"
            ? null
            : new TagSubscriptionCommunicatorGetSubscriptionResponse(generic);

    public static TagSubscriptionCommunicatorGetSubscriptionsRequest ToTagSubscriptionCommunicatorGetSubscriptionsRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetSubscriptionsRequest"
            ? null
            : new TagSubscriptionCommunicatorGetSubscriptionsRequest(generic);

    public static TagSubscriptionCommunicatorGetSubscriptionsResponse ToTagSubscriptionCommunicatorGetSubscriptionsResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetSubscriptionsResponse"
            ? null
            : new TagSubscriptionCommunicatorGetSubscriptionsResponse(generic);

    public static TagSubscriptionCommunicatorUnsubscribeRequest ToTagSubscriptionCommunicatorUnsubscribeRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorUnsubscribeRequest"
            ? null
            : new TagSubscriptionCommunicatorUnsubscribeRequest(generic);

    public static TagSubscriptionCommunicatorUnsubscribeResponse ToTagSubscriptionCommunicatorUnsubscribeResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorUnsubscribeResponse"
            ? null
            : new TagSubscriptionCommunicatorUnsubscribeResponse(generic);

    /// <summary>
    /// Heartbeat requests and responses convert like any other pair. The method neither reads nor
    /// changes any subscription state; it only wraps the message.
    /// </summary>
    public static TagSubscriptionCommunicatorSubscriptionHeartbeatRequest ToTagSubscriptionCommunicatorSubscriptionHeartbeatRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorSubscriptionHeartbeatRequest"
            ? null
            : new TagSubscriptionCommunicatorSubscriptionHeartbeatRequest(generic);

    public static TagSubscriptionCommunicatorSubscriptionHeartbeatResponse ToTagSubscriptionCommunicatorSubscriptionHeartbeatResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorSubscriptionHeartbeatResponse"
            ? null
            : new TagSubscriptionCommunicatorSubscriptionHeartbeatResponse(generic);

    public static TagSubscriptionCommunicatorGetUpdatesRequest ToTagSubscriptionCommunicatorGetUpdatesRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetUpdatesRequest"
            ? null
            : new TagSubscriptionCommunicatorGetUpdatesRequest(generic);

    public static TagSubscriptionCommunicatorGetUpdatesResponse ToTagSubscriptionCommunicatorGetUpdatesResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorGetUpdatesResponse"
            ? null
            : new TagSubscriptionCommunicatorGetUpdatesResponse(generic);

    /// <summary>
    /// Wrapper messages are matched by name alone, like the rest. Whatever the wrapper carries is
    /// left to the constructed type, and this method does not unpack it.
    /// </summary>
    public static TagSubscriptionCommunicatorMessageWrapperRequest ToTagSubscriptionCommunicatorMessageWrapperRequest(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorMessageWrapperRequest"
            ? null
            : new TagSubscriptionCommunicatorMessageWrapperRequest(generic);

    public static TagSubscriptionCommunicatorMessageWrapperResponse ToTagSubscriptionCommunicatorMessageWrapperResponse(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorMessageWrapperResponse"
            ? null
            : new TagSubscriptionCommunicatorMessageWrapperResponse(generic);

    /// <summary>
    /// The literal and the return type are tied together only by hand. A new message type needs its
    /// own method with a literal spelled exactly like its name; a typo still compiles and makes the
    /// method return null for every message.
    /// </summary>
    public static TagSubscriptionCommunicatorPushedUpdateRoutedMessage ToTagSubscriptionCommunicatorPushedUpdateRoutedMessage(this GenericMessage generic) => 
        generic.MessageName != "TagSubscriptionCommunicatorPushedUpdateRoutedMessage"
            ? null
            : new TagSubscriptionCommunicatorPushedUpdateRoutedMessage(generic);
}
#pragma warning restore CA1050 // Declare types in namespaces
