#define CODE_ANALYSIS
#pragma warning disable 0169, 0618, 1591, 1573, CS1574

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages;

/// <summary>
/// These classes sit in the global namespace, so the conversions are visible wherever the message
/// bus types are, without an extra using directive. CA1050 is suppressed because it would otherwise
/// flag that placement.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryWebServicesMessagesMessageExtensions
{
    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestRequest ToHttpRequestRequest(this GenericMessage generic)
    {
        // The comparison is ordinal and case-sensitive. "httprequestrequest" or a name with
        // trailing spaces does not match and gives null. If generic itself is null, reading
        // MessageName throws a NullReferenceException, because an extension method gets no null
        // guard from the language. A null MessageName simply fails the match.
        if (generic.MessageName != "HttpRequestRequest")
        {
            // A mismatch returns null rather than throwing. A caller can therefore try several
            // To... conversions in turn and take the first non-null result, but it must check for
            // null before using the value.
            return null;
        }
        // The wrapper is only built once the name has matched, so its constructor always sees a
        // message of its own kind.
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResponse ToHttpRequestResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpRequestResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpMultipartRequestRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpMultipartRequestRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpMultipartRequestRequest ToHttpMultipartRequestRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpMultipartRequestRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpMultipartRequestRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpMultipartRequestResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpMultipartRequestResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpMultipartRequestResponse ToHttpMultipartRequestResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpMultipartRequestResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpMultipartRequestResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpBodyRequestRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpBodyRequestRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpBodyRequestRoutedMessage ToHttpBodyRequestRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpBodyRequestRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpBodyRequestRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpPartRequestRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpPartRequestRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpPartRequestRoutedMessage ToHttpPartRequestRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpPartRequestRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpPartRequestRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpAcknowledgePacketRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpAcknowledgePacketRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpAcknowledgePacketRoutedMessage ToHttpAcknowledgePacketRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpAcknowledgePacketRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpAcknowledgePacketRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestPacketRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestPacketRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestPacketRoutedMessage ToHttpRequestPacketRoutedMessage(this GenericMessage generic)
    {
        // "HttpRequestPacketRoutedMessage" and "HttpRequestPartPacketRoutedMessage" at 135 differ
        // only by "Part". Each check matches its own full name alone.
        if (generic.MessageName != "HttpRequestPacketRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestPacketRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestPartPacketRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestPartPacketRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestPartPacketRoutedMessage ToHttpRequestPartPacketRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpRequestPartPacketRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestPartPacketRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpAbortRequestRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpAbortRequestRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpAbortRequestRoutedMessage ToHttpAbortRequestRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpAbortRequestRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpAbortRequestRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestResetTimeoutRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestResetTimeoutRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResetTimeoutRequest ToHttpRequestResetTimeoutRequest(this GenericMessage generic)
    {
        // The reset-timeout request and response are separate names, so each one converts only
        // through its own method.
        if (generic.MessageName != "HttpRequestResetTimeoutRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResetTimeoutRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequestResetTimeoutResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequestResetTimeoutResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResetTimeoutResponse ToHttpRequestResetTimeoutResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpRequestResetTimeoutResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpRequestResetTimeoutResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpResponseRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpResponseRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponseRoutedMessage ToHttpResponseRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpResponseRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponseRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpResponsePacketRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpResponsePacketRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponsePacketRoutedMessage ToHttpResponsePacketRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpResponsePacketRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponsePacketRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpResponseOutputRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpResponseOutputRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponseOutputRoutedMessage ToHttpResponseOutputRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "HttpResponseOutputRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.HttpResponseOutputRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketConnectRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketConnectRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketConnectRequest ToWebSocketConnectRequest(this GenericMessage generic)
    {
        // This is the web-socket connect request. The connect response at 247 gives null here.
        if (generic.MessageName != "WebSocketConnectRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketConnectRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketConnectResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketConnectResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketConnectResponse ToWebSocketConnectResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "WebSocketConnectResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketConnectResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketReceiveMessageRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketReceiveMessageRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketReceiveMessageRoutedMessage ToWebSocketReceiveMessageRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "WebSocketReceiveMessageRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketReceiveMessageRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketSendMessageRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketSendMessageRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketSendMessageRoutedMessage ToWebSocketSendMessageRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "WebSocketSendMessageRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketSendMessageRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketSendCloseRoutedMessage"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketSendCloseRoutedMessage"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketSendCloseRoutedMessage ToWebSocketSendCloseRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "WebSocketSendCloseRoutedMessage")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketSendCloseRoutedMessage(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketClosedRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketClosedRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketClosedRequest ToWebSocketClosedRequest(this GenericMessage generic)
    {
        // "WebSocketClosedRequest" is not the same as "WebSocketSendCloseRoutedMessage" at 289, so
        // the two never convert into each other.
        if (generic.MessageName != "WebSocketClosedRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketClosedRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="WebSocketClosedResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="WebSocketClosedResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketClosedResponse ToWebSocketClosedResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "WebSocketClosedResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.WebSocketClosedResponse(generic);
    }
}

/// <summary>
/// This class follows the same rule as the web-services conversions: match on the exact name or
/// return null. It is kept separate because its targets live in the HttpMessages namespace.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryHttpMessagesMessageExtensions
{
    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpRequest ToHttpRequest(this GenericMessage generic)
    {
        // The name must equal the string exactly. "HttpRequest" does not match
        // "HttpRequestRequest", so these two conversions never accept the same message.
        if (generic.MessageName != "HttpRequest")
        {
            return null;
        }
        // This creates the HttpMessages type, not the web-services HttpRequestRequest. The fully
        // qualified name keeps the two namespaces from clashing.
        return new NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="HttpResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="HttpResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpResponse ToHttpResponse(this GenericMessage generic)
    {
        // As with every conversion here, the literal has to stay in step with the target type's
        // name. Renaming the type alone leaves this check comparing against the old name.
        if (generic.MessageName != "HttpResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpResponse(generic);
    }
}

/// <summary>
/// This class holds the notification conversions. Each request and response is its own message
/// name, so a response never converts through the request method, or the other way round.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryNotificationMessagesMessageExtensions
{
    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateAddressGroupRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateAddressGroupRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateAddressGroupRequest ToNotificationCreateAddressGroupRequest(this GenericMessage generic)
    {
        // The check uses the exact request name. The matching response,
        // "NotificationCreateAddressGroupResponse", gives null here.
        if (generic.MessageName != "NotificationCreateAddressGroupRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateAddressGroupRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateAddressGroupResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateAddressGroupResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateAddressGroupResponse ToNotificationCreateAddressGroupResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationCreateAddressGroupResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateAddressGroupResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetAddressGroupRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetAddressGroupRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupRequest ToNotificationGetAddressGroupRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetAddressGroupRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetAddressGroupResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetAddressGroupResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupResponse ToNotificationGetAddressGroupResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetAddressGroupResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateAddressGroupRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateAddressGroupRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateAddressGroupRequest ToNotificationUpdateAddressGroupRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateAddressGroupRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateAddressGroupRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateAddressGroupResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateAddressGroupResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateAddressGroupResponse ToNotificationUpdateAddressGroupResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateAddressGroupResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateAddressGroupResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteAddressGroupsRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteAddressGroupsRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteAddressGroupsRequest ToNotificationDeleteAddressGroupsRequest(this GenericMessage generic)
    {
        // The plural "Groups" is part of the name. A message named
        // "NotificationDeleteAddressGroupRequest" would not match.
        if (generic.MessageName != "NotificationDeleteAddressGroupsRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteAddressGroupsRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteAddressGroupsResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteAddressGroupsResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteAddressGroupsResponse ToNotificationDeleteAddressGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationDeleteAddressGroupsResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteAddressGroupsResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetAddressGroupsRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetAddressGroupsRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupsRequest ToNotificationGetAddressGroupsRequest(this GenericMessage generic)
    {
        // "GetAddressGroups" and "GetAddressGroup" at 395 are different names, and each method
        // accepts only its own.
        if (generic.MessageName != "NotificationGetAddressGroupsRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupsRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetAddressGroupsResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetAddressGroupsResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupsResponse ToNotificationGetAddressGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetAddressGroupsResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetAddressGroupsResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateMessageTemplateRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateMessageTemplateRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateMessageTemplateRequest ToNotificationCreateMessageTemplateRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationCreateMessageTemplateRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateMessageTemplateRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateMessageTemplateResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateMessageTemplateResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateMessageTemplateResponse ToNotificationCreateMessageTemplateResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationCreateMessageTemplateResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateMessageTemplateResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetMessageTemplateRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetMessageTemplateRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplateRequest ToNotificationGetMessageTemplateRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetMessageTemplateRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplateRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetMessageTemplateResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetMessageTemplateResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplateResponse ToNotificationGetMessageTemplateResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetMessageTemplateResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplateResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateMessageTemplateRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateMessageTemplateRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateMessageTemplateRequest ToNotificationUpdateMessageTemplateRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateMessageTemplateRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateMessageTemplateRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateMessageTemplateResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateMessageTemplateResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateMessageTemplateResponse ToNotificationUpdateMessageTemplateResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateMessageTemplateResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateMessageTemplateResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteMessageTemplatesRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteMessageTemplatesRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteMessageTemplatesRequest ToNotificationDeleteMessageTemplatesRequest(this GenericMessage generic)
    {
        // The plural "Templates" must match exactly, as with the other delete and list-all names.
        if (generic.MessageName != "NotificationDeleteMessageTemplatesRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteMessageTemplatesRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteMessageTemplatesResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteMessageTemplatesResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteMessageTemplatesResponse ToNotificationDeleteMessageTemplatesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationDeleteMessageTemplatesResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteMessageTemplatesResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetMessageTemplatesRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetMessageTemplatesRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplatesRequest ToNotificationGetMessageTemplatesRequest(this GenericMessage generic)
    {
        // This accepts only the plural list name. The singular get is handled at 535.
        if (generic.MessageName != "NotificationGetMessageTemplatesRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplatesRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetMessageTemplatesResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetMessageTemplatesResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplatesResponse ToNotificationGetMessageTemplatesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetMessageTemplatesResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetMessageTemplatesResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateNotificationStrategyRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateNotificationStrategyRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateNotificationStrategyRequest ToNotificationCreateNotificationStrategyRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationCreateNotificationStrategyRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateNotificationStrategyRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationCreateNotificationStrategyResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationCreateNotificationStrategyResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateNotificationStrategyResponse ToNotificationCreateNotificationStrategyResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationCreateNotificationStrategyResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationCreateNotificationStrategyResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetNotificationStrategyRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetNotificationStrategyRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategyRequest ToNotificationGetNotificationStrategyRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetNotificationStrategyRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategyRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetNotificationStrategyResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetNotificationStrategyResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategyResponse ToNotificationGetNotificationStrategyResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetNotificationStrategyResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategyResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateNotificationStrategyRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateNotificationStrategyRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateNotificationStrategyRequest ToNotificationUpdateNotificationStrategyRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateNotificationStrategyRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateNotificationStrategyRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationUpdateNotificationStrategyResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationUpdateNotificationStrategyResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateNotificationStrategyResponse ToNotificationUpdateNotificationStrategyResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationUpdateNotificationStrategyResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationUpdateNotificationStrategyResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteNotificationStrategiesRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteNotificationStrategiesRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteNotificationStrategiesRequest ToNotificationDeleteNotificationStrategiesRequest(this GenericMessage generic)
    {
        // "Strategies" is plural in this name, while create, get and update use the singular
        // "Strategy".
        if (generic.MessageName != "NotificationDeleteNotificationStrategiesRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteNotificationStrategiesRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationDeleteNotificationStrategiesResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationDeleteNotificationStrategiesResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteNotificationStrategiesResponse ToNotificationDeleteNotificationStrategiesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationDeleteNotificationStrategiesResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationDeleteNotificationStrategiesResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetNotificationStrategiesRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetNotificationStrategiesRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategiesRequest ToNotificationGetNotificationStrategiesRequest(this GenericMessage generic)
    {
        // This accepts only the plural name. The singular form at 675 is a different message.
        if (generic.MessageName != "NotificationGetNotificationStrategiesRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategiesRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationGetNotificationStrategiesResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationGetNotificationStrategiesResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategiesResponse ToNotificationGetNotificationStrategiesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationGetNotificationStrategiesResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationGetNotificationStrategiesResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationApplyNotificationStrategiesRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationApplyNotificationStrategiesRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationApplyNotificationStrategiesRequest ToNotificationApplyNotificationStrategiesRequest(this GenericMessage generic)
    {
        // Only the plural "ApplyNotificationStrategies" name matches. There is no singular apply
        // conversion.
        if (generic.MessageName != "NotificationApplyNotificationStrategiesRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationApplyNotificationStrategiesRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationApplyNotificationStrategiesResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationApplyNotificationStrategiesResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationApplyNotificationStrategiesResponse ToNotificationApplyNotificationStrategiesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationApplyNotificationStrategiesResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationApplyNotificationStrategiesResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationValidateAddressGroupRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationValidateAddressGroupRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateAddressGroupRequest ToNotificationValidateAddressGroupRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationValidateAddressGroupRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateAddressGroupRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationValidateAddressGroupResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationValidateAddressGroupResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateAddressGroupResponse ToNotificationValidateAddressGroupResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationValidateAddressGroupResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateAddressGroupResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationValidateMessageTemplateRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationValidateMessageTemplateRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateMessageTemplateRequest ToNotificationValidateMessageTemplateRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationValidateMessageTemplateRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateMessageTemplateRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationValidateMessageTemplateResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationValidateMessageTemplateResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateMessageTemplateResponse ToNotificationValidateMessageTemplateResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationValidateMessageTemplateResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationValidateMessageTemplateResponse(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationSendNotificationRequest"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationSendNotificationRequest"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationSendNotificationRequest ToNotificationSendNotificationRequest(this GenericMessage generic)
    {
        // A send request is recognised only by this exact name. Any other notification message
        // returns null.
        if (generic.MessageName != "NotificationSendNotificationRequest")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationSendNotificationRequest(generic);
    }

    /// <summary>
    /// Makes the given <see cref="GenericMessage"/> a <see cref="NotificationSendNotificationResponse"/>.
    /// </summary>
    /// <param name="generic">The generic message.</param>
    /// <returns>The given <see cref="GenericMessage"/> as a <see cref="NotificationSendNotificationResponse"/>.</returns>
    public static NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationSendNotificationResponse ToNotificationSendNotificationResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "NotificationSendNotificationResponse")
        {
            return null;
        }
        return new NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages.NotificationSendNotificationResponse(generic);
    }
}
