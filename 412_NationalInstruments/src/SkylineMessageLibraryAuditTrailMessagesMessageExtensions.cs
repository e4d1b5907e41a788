using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages;

/// <summary>
/// A set of extension methods on MessageBus generic messages for converting them into strongly typed messages defined here.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryAuditTrailMessagesMessageExtensions
{
    /// <summary>
    /// Converts a MessageBus generic message into a AuditTypeListRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditTypeListRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditTypeListRequest or null.</returns>
    public static AuditTypeListRequest ToAuditTypeListRequest(this GenericMessage generic)
    {
        // The comparison is ordinal and case-sensitive, so "audittypelistrequest", or the same
        // name with a trailing space, returns null instead of converting.
        if (generic.MessageName != "AuditTypeListRequest") { return null; }
        // The name check runs first, so the constructor only ever receives a message of this name.
        // Anything it throws is not caught here and reaches the caller.
        return new AuditTypeListRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditTypeListResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditTypeListResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditTypeListResponse or null.</returns>
    public static AuditTypeListResponse ToAuditTypeListResponse(this GenericMessage generic)
    {
        // A null generic does not yield null. Reading MessageName on a null reference throws
        // NullReferenceException before any comparison happens.
        if (generic.MessageName != "AuditTypeListResponse") { return null; }
        return new AuditTypeListResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditTypeAddRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditTypeAddRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditTypeAddRoutedMessage or null.</returns>
    public static AuditTypeAddRoutedMessage ToAuditTypeAddRoutedMessage(this GenericMessage generic)
    {
        // A message whose MessageName is null fails this test and returns null, the same as a
        // mismatched name.
        if (generic.MessageName != "AuditTypeAddRoutedMessage") { return null; }
        return new AuditTypeAddRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditTypeDeleteRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditTypeDeleteRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditTypeDeleteRequest or null.</returns>
    public static AuditTypeDeleteRequest ToAuditTypeDeleteRequest(this GenericMessage generic)
    {
        // The literal is the name carried on the bus and is not derived from the type. Renaming
        // the class leaves this check looking for the old name.
        if (generic.MessageName != "AuditTypeDeleteRequest") { return null; }
        return new AuditTypeDeleteRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditTypeDeleteResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditTypeDeleteResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditTypeDeleteResponse or null.</returns>
    public static AuditTypeDeleteResponse ToAuditTypeDeleteResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "AuditTypeDeleteResponse") { return null; }
        return new AuditTypeDeleteResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditQueryRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditQueryRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditQueryRequest or null.</returns>
    public static AuditQueryRequest ToAuditQueryRequest(this GenericMessage generic)
    {
        // Request and response carry distinct names, so an AuditQueryResponse passed here returns
        // null. Callers must test the result before using it.
        if (generic.MessageName != "AuditQueryRequest") { return null; }
        return new AuditQueryRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditQueryResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditQueryResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditQueryResponse or null.</returns>
    public static AuditQueryResponse ToAuditQueryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "AuditQueryResponse") { return null; }
        return new AuditQueryResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditAddRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditAddRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditAddRoutedMessage or null.</returns>
    public static AuditAddRoutedMessage ToAuditAddRoutedMessage(this GenericMessage generic)
    {
        // Returning null rather than throwing lets a handler try each conversion in turn until one
        // matches.
        if (generic.MessageName != "AuditAddRoutedMessage") { return null; }
        return new AuditAddRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a AuditDeleteRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a AuditDeleteRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible AuditDeleteRoutedMessage or null.</returns>
    public static AuditDeleteRoutedMessage ToAuditDeleteRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "AuditDeleteRoutedMessage") { return null; }
        return new AuditDeleteRoutedMessage(generic);
    }
}
