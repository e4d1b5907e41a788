/*
 * Turns a GenericMessage received from the message bus into one of 28 request/response pairs of
 * typed Salt message objects, with one extension method for each of the 56 types. Every method
 * takes the same two steps: it compares the message's MessageName with a fixed string that equals
 * the target type's name, then either returns null on a mismatch or passes the whole
 * GenericMessage to that type's constructor. The methods share no state and need no call order, so
 * a caller that does not know the message kind can try them in turn and keep the first non-null
 * result.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltMessages;

/// <summary>
/// CA1050 is suppressed because the class sits in the global namespace, so these extension methods
/// show up on any GenericMessage without a using directive for a Salt namespace.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SaltSaltMessagesMessageExtensions
{
    /// <summary>
    /// Called as message.ToSaltCreateJobRequest(). An extension method is a plain static call, so
    /// nothing stops a null message here: reading MessageName on the next line throws
    /// NullReferenceException instead of returning null.
    /// </summary>
    public static SaltCreateJobRequest ToSaltCreateJobRequest(this GenericMessage generic)
    {
        // The string != operator compares ordinally and case-sensitively, so only an exact match
        // passes. A MessageName of "saltcreatejobrequest", or one with a trailing space, yields
        // null. A null MessageName also differs from the literal and yields null.
        if (generic.MessageName != "SaltCreateJobRequest")
        {
            // Null here means the message is of another kind. No exception reports the mismatch,
            // so callers must check the result before using it.
            return null;
        }

        // This method checks only the name. Reading or validating the payload is left to the
        // target type's constructor, and anything that constructor throws reaches the caller
        // unchanged, because nothing here catches it.
        return new SaltCreateJobRequest(generic);
    }

    /// <summary>
    /// Each response method mirrors its request. A response message passed to
    /// ToSaltCreateJobRequest gives null, and a request passed here gives null, because the two
    /// literals differ in their suffix.
    /// </summary>
    public static SaltCreateJobResponse ToSaltCreateJobResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltCreateJobResponse")
        {
            return null;
        }

        return new SaltCreateJobResponse(generic);
    }

    /// <summary>
    /// When a pair is added, the literal and the constructed type must change together. A typo in
    /// the literal makes the method return null for every input, and the compiler cannot catch it
    /// because the literal is an ordinary string.
    /// </summary>
    public static SaltGetJobsRequest ToSaltGetJobsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsRequest")
        {
            return null;
        }

        return new SaltGetJobsRequest(generic);
    }

    /// <summary>
    /// Each successful call builds a new object with new. Calling this twice on the same message
    /// gives two distinct instances, not a shared or cached one.
    /// </summary>
    public static SaltGetJobsResponse ToSaltGetJobsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsResponse")
        {
            return null;
        }

        return new SaltGetJobsResponse(generic);
    }

    /// <summary>
    /// All 56 literals are distinct, so for any one message at most one of these methods returns
    /// non-null. A message whose name matches none of them makes every method return null.
    /// </summary>
    public static SaltGetSystemsRequest ToSaltGetSystemsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsRequest")
        {
            return null;
        }

        return new SaltGetSystemsRequest(generic);
    }

    /// <summary>
    /// Because the match is exact rather than a prefix test, a message named
    /// "SaltGetSystemsSummaryResponse" returns null here even though it begins with
    /// "SaltGetSystems", and only ToSaltGetSystemsSummaryResponse accepts it.
    /// </summary>
    public static SaltGetSystemsResponse ToSaltGetSystemsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsResponse")
        {
            return null;
        }

        return new SaltGetSystemsResponse(generic);
    }

    public static SaltRegisterSystemsRequest ToSaltRegisterSystemsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRegisterSystemsRequest")
        {
            return null;
        }

        return new SaltRegisterSystemsRequest(generic);
    }

    /// <summary>
    /// The response type is chosen only from MessageName. A message carrying the right name but an
    /// unrelated body still reaches the SaltRegisterSystemsResponse constructor.
    /// </summary>
    public static SaltRegisterSystemsResponse ToSaltRegisterSystemsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRegisterSystemsResponse")
        {
            return null;
        }

        return new SaltRegisterSystemsResponse(generic);
    }

    public static SaltUnregisterSystemsRequest ToSaltUnregisterSystemsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltUnregisterSystemsRequest")
        {
            return null;
        }

        return new SaltUnregisterSystemsRequest(generic);
    }

    public static SaltUnregisterSystemsResponse ToSaltUnregisterSystemsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltUnregisterSystemsResponse")
        {
            return null;
        }

        return new SaltUnregisterSystemsResponse(generic);
    }

    /// <summary>
    /// The cancel pair follows the same pattern. No method here links a response to the request
    /// that caused it, so any pairing of the two is left to the caller.
    /// </summary>
    public static SaltCancelJobRequest ToSaltCancelJobRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltCancelJobRequest")
        {
            return null;
        }

        return new SaltCancelJobRequest(generic);
    }

    public static SaltCancelJobResponse ToSaltCancelJobResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltCancelJobResponse")
        {
            return null;
        }

        return new SaltCancelJobResponse(generic);
    }

    public static SaltActivateSystemsRequest ToSaltActivateSystemsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltActivateSystemsRequest")
        {
            return null;
        }

        return new SaltActivateSystemsRequest(generic);
    }

    public static SaltActivateSystemsResponse ToSaltActivateSystemsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltActivateSystemsResponse")
        {
            return null;
        }

        return new SaltActivateSystemsResponse(generic);
    }

    /// <summary>
    /// "SaltGetDiscoveredSystemsRequest" and "SaltGetDiscoveredSystemsSummaryRequest" share a
    /// prefix, but the exact comparison keeps them apart. Each is accepted only by its own method.
    /// </summary>
    public static SaltGetDiscoveredSystemsRequest ToSaltGetDiscoveredSystemsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetDiscoveredSystemsRequest")
        {
            return null;
        }

        return new SaltGetDiscoveredSystemsRequest(generic);
    }

    public static SaltGetDiscoveredSystemsResponse ToSaltGetDiscoveredSystemsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetDiscoveredSystemsResponse")
        {
            return null;
        }

        return new SaltGetDiscoveredSystemsResponse(generic);
    }

    public static SaltGetSystemsSummaryRequest ToSaltGetSystemsSummaryRequest(this GenericMessage generic)
    {
        // The summary and non-summary names differ only in the inserted word "Summary". The
        // literal must keep that word, or this method would accept plain SaltGetSystemsRequest
        // messages and build the wrong type from them.
        if (generic.MessageName != "SaltGetSystemsSummaryRequest")
        {
            return null;
        }

        return new SaltGetSystemsSummaryRequest(generic);
    }

    public static SaltGetSystemsSummaryResponse ToSaltGetSystemsSummaryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsSummaryResponse")
        {
            return null;
        }

        return new SaltGetSystemsSummaryResponse(generic);
    }

    public static SaltGetJobsSummaryRequest ToSaltGetJobsSummaryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsSummaryRequest")
        {
            return null;
        }

        return new SaltGetJobsSummaryRequest(generic);
    }

    public static SaltGetJobsSummaryResponse ToSaltGetJobsSummaryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsSummaryResponse")
        {
            return null;
        }

        return new SaltGetJobsSummaryResponse(generic);
    }

    public static SaltGetDiscoveredSystemsSummaryRequest ToSaltGetDiscoveredSystemsSummaryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetDiscoveredSystemsSummaryRequest")
        {
            return null;
        }

        return new SaltGetDiscoveredSystemsSummaryRequest(generic);
    }

    public static SaltGetDiscoveredSystemsSummaryResponse ToSaltGetDiscoveredSystemsSummaryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetDiscoveredSystemsSummaryResponse")
        {
            return null;
        }

        return new SaltGetDiscoveredSystemsSummaryResponse(generic);
    }

    /// <summary>
    /// The pending-systems summary pair has no non-summary counterpart in this class, so a message
    /// named "SaltGetPendingSystemsRequest" matches nothing here and every method returns null for
    /// it.
    /// </summary>
    public static SaltGetPendingSystemsSummaryRequest ToSaltGetPendingSystemsSummaryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetPendingSystemsSummaryRequest")
        {
            return null;
        }

        return new SaltGetPendingSystemsSummaryRequest(generic);
    }

    public static SaltGetPendingSystemsSummaryResponse ToSaltGetPendingSystemsSummaryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetPendingSystemsSummaryResponse")
        {
            return null;
        }

        return new SaltGetPendingSystemsSummaryResponse(generic);
    }

    /// <summary>
    /// The constructed type is always the one named in the literal one line below. The two must
    /// stay in step because nothing checks that they agree.
    /// </summary>
    public static SaltConfigureAndUpdateMultipleFeedsRequest ToSaltConfigureAndUpdateMultipleFeedsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltConfigureAndUpdateMultipleFeedsRequest")
        {
            return null;
        }

        return new SaltConfigureAndUpdateMultipleFeedsRequest(generic);
    }

    public static SaltConfigureAndUpdateMultipleFeedsResponse ToSaltConfigureAndUpdateMultipleFeedsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltConfigureAndUpdateMultipleFeedsResponse")
        {
            return null;
        }

        return new SaltConfigureAndUpdateMultipleFeedsResponse(generic);
    }

    /// <summary>
    /// "SaltGetSystemsReportRequest" and "SaltPutSystemsReportRequest" differ only in the verb, so
    /// each one is accepted only by its own method.
    /// </summary>
    public static SaltGetSystemsReportRequest ToSaltGetSystemsReportRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsReportRequest")
        {
            return null;
        }

        return new SaltGetSystemsReportRequest(generic);
    }

    public static SaltGetSystemsReportResponse ToSaltGetSystemsReportResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsReportResponse")
        {
            return null;
        }

        return new SaltGetSystemsReportResponse(generic);
    }

    /// <summary>
    /// The group pairs follow the same two-step pattern. Creating, getting and removing groups each
    /// have their own literal, so a message for one operation is never turned into the type for
    /// another.
    /// </summary>
    public static SaltCreateGroupsRequest ToSaltCreateGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltCreateGroupsRequest")
        {
            return null;
        }

        return new SaltCreateGroupsRequest(generic);
    }

    public static SaltCreateGroupsResponse ToSaltCreateGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltCreateGroupsResponse")
        {
            return null;
        }

        return new SaltCreateGroupsResponse(generic);
    }

    public static SaltGetGroupsRequest ToSaltGetGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetGroupsRequest")
        {
            return null;
        }

        return new SaltGetGroupsRequest(generic);
    }

    public static SaltGetGroupsResponse ToSaltGetGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetGroupsResponse")
        {
            return null;
        }

        return new SaltGetGroupsResponse(generic);
    }

    public static SaltRemoveGroupsRequest ToSaltRemoveGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRemoveGroupsRequest")
        {
            return null;
        }

        return new SaltRemoveGroupsRequest(generic);
    }

    public static SaltRemoveGroupsResponse ToSaltRemoveGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRemoveGroupsResponse")
        {
            return null;
        }

        return new SaltRemoveGroupsResponse(generic);
    }

    /// <summary>
    /// The methods for adding systems to groups and removing them from groups mirror each other.
    /// Their names differ in both the verb and the preposition, so the two pairs are never
    /// confused.
    /// </summary>
    public static SaltAddSystemsToGroupsRequest ToSaltAddSystemsToGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltAddSystemsToGroupsRequest")
        {
            return null;
        }

        return new SaltAddSystemsToGroupsRequest(generic);
    }

    public static SaltAddSystemsToGroupsResponse ToSaltAddSystemsToGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltAddSystemsToGroupsResponse")
        {
            return null;
        }

        return new SaltAddSystemsToGroupsResponse(generic);
    }

    public static SaltRemoveSystemsFromGroupsRequest ToSaltRemoveSystemsFromGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRemoveSystemsFromGroupsRequest")
        {
            return null;
        }

        return new SaltRemoveSystemsFromGroupsRequest(generic);
    }

    public static SaltRemoveSystemsFromGroupsResponse ToSaltRemoveSystemsFromGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltRemoveSystemsFromGroupsResponse")
        {
            return null;
        }

        return new SaltRemoveSystemsFromGroupsResponse(generic);
    }

    /// <summary>
    /// A message named "SaltGetSystemsInfoRequest" is refused by ToSaltGetSystemsRequest and
    /// ToSaltGetSystemsKeysRequest alike. It only ever becomes a SaltGetSystemsInfoRequest.
    /// </summary>
    public static SaltGetSystemsInfoRequest ToSaltGetSystemsInfoRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsInfoRequest")
        {
            return null;
        }

        return new SaltGetSystemsInfoRequest(generic);
    }

    public static SaltGetSystemsInfoResponse ToSaltGetSystemsInfoResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsInfoResponse")
        {
            return null;
        }

        return new SaltGetSystemsInfoResponse(generic);
    }

    public static SaltGetSystemsKeysRequest ToSaltGetSystemsKeysRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsKeysRequest")
        {
            return null;
        }

        return new SaltGetSystemsKeysRequest(generic);
    }

    public static SaltGetSystemsKeysResponse ToSaltGetSystemsKeysResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsKeysResponse")
        {
            return null;
        }

        return new SaltGetSystemsKeysResponse(generic);
    }

    /// <summary>
    /// The keys pairs come in two kinds, get and manage. Like every other method, this one reads
    /// only MessageName before it constructs the object.
    /// </summary>
    public static SaltManageSystemsKeysRequest ToSaltManageSystemsKeysRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltManageSystemsKeysRequest")
        {
            return null;
        }

        return new SaltManageSystemsKeysRequest(generic);
    }

    public static SaltManageSystemsKeysResponse ToSaltManageSystemsKeysResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltManageSystemsKeysResponse")
        {
            return null;
        }

        return new SaltManageSystemsKeysResponse(generic);
    }

    public static SaltUpdateMetadataRequest ToSaltUpdateMetadataRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltUpdateMetadataRequest")
        {
            return null;
        }

        return new SaltUpdateMetadataRequest(generic);
    }

    public static SaltUpdateMetadataResponse ToSaltUpdateMetadataResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltUpdateMetadataResponse")
        {
            return null;
        }

        return new SaltUpdateMetadataResponse(generic);
    }

    /// <summary>
    /// The by-query names also run on past shorter names. ToSaltGetJobsRequest returns null for
    /// "SaltGetJobsByQueryRequest", and only the matching ByQuery method accepts it.
    /// </summary>
    public static SaltGetAvailablePackagesByQueryRequest ToSaltGetAvailablePackagesByQueryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetAvailablePackagesByQueryRequest")
        {
            return null;
        }

        return new SaltGetAvailablePackagesByQueryRequest(generic);
    }

    public static SaltGetAvailablePackagesByQueryResponse ToSaltGetAvailablePackagesByQueryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetAvailablePackagesByQueryResponse")
        {
            return null;
        }

        return new SaltGetAvailablePackagesByQueryResponse(generic);
    }

    public static SaltGetJobsByQueryRequest ToSaltGetJobsByQueryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsByQueryRequest")
        {
            return null;
        }

        return new SaltGetJobsByQueryRequest(generic);
    }

    public static SaltGetJobsByQueryResponse ToSaltGetJobsByQueryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetJobsByQueryResponse")
        {
            return null;
        }

        return new SaltGetJobsByQueryResponse(generic);
    }

    /// <summary>
    /// The comparison cost grows with the length of the name and nothing else, and each method
    /// makes exactly one comparison, so trying several methods in sequence stays cheap.
    /// </summary>
    public static SaltGetSystemsByQueryRequest ToSaltGetSystemsByQueryRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsByQueryRequest")
        {
            return null;
        }

        return new SaltGetSystemsByQueryRequest(generic);
    }

    public static SaltGetSystemsByQueryResponse ToSaltGetSystemsByQueryResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetSystemsByQueryResponse")
        {
            return null;
        }

        return new SaltGetSystemsByQueryResponse(generic);
    }

    /// <summary>
    /// The version pair takes the same path as the others: an exact name check, null on a mismatch,
    /// and a new typed object otherwise.
    /// </summary>
    public static SaltGetVersionRequest ToSaltGetVersionRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetVersionRequest")
        {
            return null;
        }

        return new SaltGetVersionRequest(generic);
    }

    public static SaltGetVersionResponse ToSaltGetVersionResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltGetVersionResponse")
        {
            return null;
        }

        return new SaltGetVersionResponse(generic);
    }

    public static SaltPutSystemsReportRequest ToSaltPutSystemsReportRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltPutSystemsReportRequest")
        {
            return null;
        }

        return new SaltPutSystemsReportRequest(generic);
    }

    /// <summary>
    /// The last pair in the class. To add a new message kind, add a request and a response method
    /// in the same form, each with its own literal that no other method uses.
    /// </summary>
    public static SaltPutSystemsReportResponse ToSaltPutSystemsReportResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "SaltPutSystemsReportResponse")
        {
            return null;
        }

        return new SaltPutSystemsReportResponse(generic);
    }
}
