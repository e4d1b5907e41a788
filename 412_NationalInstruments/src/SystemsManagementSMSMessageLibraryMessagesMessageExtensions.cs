#define CODE_ANALYSIS

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.SystemsDiscoveryMessages;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System.Diagnostics.CodeAnalysis;

/// <summary>
///  Extension methods to pull the data messages out of the generic messages.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SystemsManagementSMSMessageLibraryMessagesMessageExtensions
{
    /// <summary>
    /// Fetch a <see cref="SystemsManagementRegisterMinionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRegisterMinionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRegisterMinionRequest ToSystemsManagementRegisterMinionRequest(this GenericMessage generic)
    {
        // The name is compared with C# string inequality, which is ordinal and case-sensitive, so
        // a message named with different casing or extra whitespace yields null rather than a
        // request. The constructor runs only when the name matches, so a mismatched message is
        // never parsed.
        return generic.MessageName != "SystemsManagementRegisterMinionRequest" ? null : new SystemsManagementRegisterMinionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementRegisterMinionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRegisterMinionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRegisterMinionResponse ToSystemsManagementRegisterMinionResponse(this GenericMessage generic)
    {
        // Calling this on a null reference throws a NullReferenceException when MessageName is
        // read, because an extension method does not guard its receiver. A message whose
        // MessageName is null returns null, since null never equals the literal.
        return generic.MessageName != "SystemsManagementRegisterMinionResponse" ? null : new SystemsManagementRegisterMinionResponse(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementUnregisterMinionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementUnregisterMinionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementUnregisterMinionRequest ToSystemsManagementUnregisterMinionRequest(this GenericMessage generic)
    {
        // The literal must stay identical to the type name. Renaming the class without also
        // changing this string still compiles, but every lookup then returns null.
        return generic.MessageName != "SystemsManagementUnregisterMinionRequest" ? null : new SystemsManagementUnregisterMinionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementUnregisterMinionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementUnregisterMinionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementUnregisterMinionResponse ToSystemsManagementUnregisterMinionResponse(this GenericMessage generic)
    {
        // A null result means only that the name did not match. It carries no information about
        // whether the payload is valid. Any parse failure happens inside the constructor, after
        // the name check.
        return generic.MessageName != "SystemsManagementUnregisterMinionResponse" ? null : new SystemsManagementUnregisterMinionResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetDiscoveredSystemsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetDiscoveredSystemsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetDiscoveredSystemsRequest ToSystemsManagementGetDiscoveredSystemsRequest(this GenericMessage generic)
    {
        // Because every translator returns null on a mismatch, a caller can try several in turn
        // and use the first non-null result. Two translators in this class never share a literal,
        // so at most one of them matches a given message.
        return generic.MessageName != "SystemsManagementGetDiscoveredSystemsRequest" ? null : new SystemsManagementGetDiscoveredSystemsRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetDiscoveredSystemsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetDiscoveredSystemsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetDiscoveredSystemsResponse ToSystemsManagementGetDiscoveredSystemsResponse(this GenericMessage generic)
    {
        // The response type is chosen only by name, so a response can be built from a message that
        // arrived on any channel. Pairing it with its request is left to the caller.
        return generic.MessageName != "SystemsManagementGetDiscoveredSystemsResponse" ? null : new SystemsManagementGetDiscoveredSystemsResponse(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementDiscoveredSystemsChangedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementDiscoveredSystemsChangedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementDiscoveredSystemsChangedBroadcast ToSystemsManagementDiscoveredSystemsChangedBroadcast(this GenericMessage generic)
    {
        // Broadcasts go through the same name check as requests and responses. This class gives
        // them no separate handling.
        return generic.MessageName != "SystemsManagementDiscoveredSystemsChangedBroadcast" ? null : new SystemsManagementDiscoveredSystemsChangedBroadcast(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRegistrationSucceededBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRegistrationSucceededBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRegistrationSucceededBroadcast ToSystemsManagementRegistrationSucceededBroadcast(this GenericMessage generic)
    {
        // A new object is created on every successful call. Calling the method twice on the same
        // message yields two distinct instances.
        return generic.MessageName != "SystemsManagementRegistrationSucceededBroadcast" ? null : new SystemsManagementRegistrationSucceededBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementRegistrationProgressBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRegistrationProgressBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRegistrationProgressBroadcast ToSystemsManagementRegistrationProgressBroadcast(this GenericMessage generic)
    {
        // The generic message is handed to the constructor whole. What that constructor reads from
        // it is not decided here.
        return generic.MessageName != "SystemsManagementRegistrationProgressBroadcast" ? null : new SystemsManagementRegistrationProgressBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementRegistrationFailedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRegistrationFailedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRegistrationFailedBroadcast ToSystemsManagementRegistrationFailedBroadcast(this GenericMessage generic)
    {
        // This is the same ordinal test as the other translators.
        // "SystemsManagementRegistrationFailedBroadcast" matches only that exact spelling.
        return generic.MessageName != "SystemsManagementRegistrationFailedBroadcast" ? null : new SystemsManagementRegistrationFailedBroadcast(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementJobCompletedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementJobCompletedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementJobCompletedBroadcast ToSystemsManagementJobCompletedBroadcast(this GenericMessage generic)
    {
        // A null return is the only signal that the message named another type. No exception is
        // raised for a mismatch.
        return generic.MessageName != "SystemsManagementJobCompletedBroadcast" ? null : new SystemsManagementJobCompletedBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementUnregistrationCompletedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementUnregistrationCompletedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementUnregistrationCompletedBroadcast ToSystemsManagementUnregistrationCompletedBroadcast(this GenericMessage generic)
    {
        // The literal differs from the unregister request and response names only by its suffix,
        // so the whole string has to be compared exactly.
        return generic.MessageName != "SystemsManagementUnregistrationCompletedBroadcast" ? null : new SystemsManagementUnregistrationCompletedBroadcast(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionConnectedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionConnectedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionConnectedBroadcast ToSystemsManagementMinionConnectedBroadcast(this GenericMessage generic)
    {
        // The connected and disconnected broadcasts share a prefix. An exact match keeps one from
        // being read as the other.
        return generic.MessageName != "SystemsManagementMinionConnectedBroadcast" ? null : new SystemsManagementMinionConnectedBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionDisconnectedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionDisconnectedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionDisconnectedBroadcast ToSystemsManagementMinionDisconnectedBroadcast(this GenericMessage generic)
    {
        // The string check runs before construction, so a wrong-typed message never reaches this
        // constructor.
        return generic.MessageName != "SystemsManagementMinionDisconnectedBroadcast" ? null : new SystemsManagementMinionDisconnectedBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionUpdatedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionUpdatedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionUpdatedBroadcast ToSystemsManagementMinionUpdatedBroadcast(this GenericMessage generic)
    {
        // The name must match the literal exactly for the broadcast to be built. Otherwise the
        // result is null.
        return generic.MessageName != "SystemsManagementMinionUpdatedBroadcast" ? null : new SystemsManagementMinionUpdatedBroadcast(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsRequest ToSystemsManagementGetMinionsRequest(this GenericMessage generic)
    {
        // "SystemsManagementGetMinionsRequest" is a prefix of the by-query and summary request
        // names. Because equality is used rather than a prefix test, those messages are not caught
        // here.
        return generic.MessageName != "SystemsManagementGetMinionsRequest" ? null : new SystemsManagementGetMinionsRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsResponse ToSystemsManagementGetMinionsResponse(this GenericMessage generic)
    {
        // Like the request above, this name is a prefix of longer names. Exact equality keeps
        // those messages out.
        return generic.MessageName != "SystemsManagementGetMinionsResponse" ? null : new SystemsManagementGetMinionsResponse(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsByQueryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsByQueryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsByQueryRequest ToSystemsManagementGetMinionsByQueryRequest(this GenericMessage generic)
    {
        // Only the exact by-query name matches. The plain get-minions message returns null here.
        return generic.MessageName != "SystemsManagementGetMinionsByQueryRequest" ? null : new SystemsManagementGetMinionsByQueryRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsByQueryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsByQueryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsByQueryResponse ToSystemsManagementGetMinionsByQueryResponse(this GenericMessage generic)
    {
        // The by-query response is distinct from the plain response only by its full name.
        return generic.MessageName != "SystemsManagementGetMinionsByQueryResponse" ? null : new SystemsManagementGetMinionsByQueryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionKeysRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionKeysRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionKeysRequest ToSystemsManagementGetMinionKeysRequest(this GenericMessage generic)
    {
        // The keys request is matched only by its exact name.
        return generic.MessageName != "SystemsManagementGetMinionKeysRequest" ? null : new SystemsManagementGetMinionKeysRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionKeysResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionKeysResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionKeysResponse ToSystemsManagementGetMinionKeysResponse(this GenericMessage generic)
    {
        // A null return means another type. It does not mean an empty key list.
        return generic.MessageName != "SystemsManagementGetMinionKeysResponse" ? null : new SystemsManagementGetMinionKeysResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionKeyActionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionKeyActionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionKeyActionRequest ToSystemsManagementMinionKeyActionRequest(this GenericMessage generic)
    {
        // Key action requests are selected only by their message name. What action they carry is
        // decided inside the type.
        return generic.MessageName != "SystemsManagementMinionKeyActionRequest" ? null : new SystemsManagementMinionKeyActionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionKeyActionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionKeyActionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionKeyActionResponse ToSystemsManagementMinionKeyActionResponse(this GenericMessage generic)
    {
        // The check is ordinal and exact, the same as for the request.
        return generic.MessageName != "SystemsManagementMinionKeyActionResponse" ? null : new SystemsManagementMinionKeyActionResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetVersionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetVersionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetVersionRequest ToSystemsManagementGetVersionRequest(this GenericMessage generic)
    {
        // The SystemsManagement and SystemsDiscovery get-version messages differ only by prefix.
        // Each translator accepts only its own.
        return generic.MessageName != "SystemsManagementGetVersionRequest" ? null : new SystemsManagementGetVersionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetVersionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetVersionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetVersionResponse ToSystemsManagementGetVersionResponse(this GenericMessage generic)
    {
        // This matches only the SystemsManagement variant. The discovery variant is handled
        // further down.
        return generic.MessageName != "SystemsManagementGetVersionResponse" ? null : new SystemsManagementGetVersionResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsRequest ToSystemsManagementGetJobsRequest(this GenericMessage generic)
    {
        // "SystemsManagementGetJobsRequest" is a prefix of the by-query and summary names.
        // Equality keeps them apart.
        return generic.MessageName != "SystemsManagementGetJobsRequest" ? null : new SystemsManagementGetJobsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsResponse ToSystemsManagementGetJobsResponse(this GenericMessage generic)
    {
        // The exact name is required. The by-query and summary responses do not match.
        return generic.MessageName != "SystemsManagementGetJobsResponse" ? null : new SystemsManagementGetJobsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCreateJobRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCreateJobRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCreateJobRequest ToSystemsManagementCreateJobRequest(this GenericMessage generic)
    {
        // A create-job request is built only when the name is an exact match.
        return generic.MessageName != "SystemsManagementCreateJobRequest" ? null : new SystemsManagementCreateJobRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCreateJobResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCreateJobResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCreateJobResponse ToSystemsManagementCreateJobResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementCreateJobResponse" ? null : new SystemsManagementCreateJobResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCallRunnerRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCallRunnerRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCallRunnerRequest ToSystemsManagementCallRunnerRequest(this GenericMessage generic)
    {
        // Runner call requests are matched by name alone.
        return generic.MessageName != "SystemsManagementCallRunnerRequest" ? null : new SystemsManagementCallRunnerRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCallRunnerResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCallRunnerResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCallRunnerResponse ToSystemsManagementCallRunnerResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementCallRunnerResponse" ? null : new SystemsManagementCallRunnerResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsByQueryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsByQueryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsByQueryRequest ToSystemsManagementGetJobsByQueryRequest(this GenericMessage generic)
    {
        // Only the exact by-query name matches, not the plain get-jobs name.
        return generic.MessageName != "SystemsManagementGetJobsByQueryRequest" ? null : new SystemsManagementGetJobsByQueryRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsByQueryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsByQueryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsByQueryResponse ToSystemsManagementGetJobsByQueryResponse(this GenericMessage generic)
    {
        // This is the same rule as the by-query request above.
        return generic.MessageName != "SystemsManagementGetJobsByQueryResponse" ? null : new SystemsManagementGetJobsByQueryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCancelJobRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCancelJobRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCancelJobRequest ToSystemsManagementCancelJobRequest(this GenericMessage generic)
    {
        // A cancel request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementCancelJobRequest" ? null : new SystemsManagementCancelJobRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCancelJobResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCancelJobResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCancelJobResponse ToSystemsManagementCancelJobResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementCancelJobResponse" ? null : new SystemsManagementCancelJobResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionPackageRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionPackageRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionPackageRequest ToSystemsManagementMinionPackageRequest(this GenericMessage generic)
    {
        // Package requests are matched by name alone.
        return generic.MessageName != "SystemsManagementMinionPackageRequest" ? null : new SystemsManagementMinionPackageRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementMinionPackageResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMinionPackageResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMinionPackageResponse ToSystemsManagementMinionPackageResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementMinionPackageResponse" ? null : new SystemsManagementMinionPackageResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementConfigureAndUpdateFeedRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementConfigureAndUpdateFeedRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementConfigureAndUpdateFeedRequest ToSystemsManagementConfigureAndUpdateFeedRequest(this GenericMessage generic)
    {
        // The single-feed name is a prefix-free match. The multiple-feeds message does not match
        // here.
        return generic.MessageName != "SystemsManagementConfigureAndUpdateFeedRequest" ? null : new SystemsManagementConfigureAndUpdateFeedRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementConfigureAndUpdateFeedResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementConfigureAndUpdateFeedResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementConfigureAndUpdateFeedResponse ToSystemsManagementConfigureAndUpdateFeedResponse(this GenericMessage generic)
    {
        // This is an exact match on the single-feed response name.
        return generic.MessageName != "SystemsManagementConfigureAndUpdateFeedResponse" ? null : new SystemsManagementConfigureAndUpdateFeedResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementConfigureAndUpdateMultipleFeedsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementConfigureAndUpdateMultipleFeedsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementConfigureAndUpdateMultipleFeedsRequest ToSystemsManagementConfigureAndUpdateMultipleFeedsRequest(this GenericMessage generic)
    {
        // The multiple-feeds name must match in full.
        return generic.MessageName != "SystemsManagementConfigureAndUpdateMultipleFeedsRequest" ? null : new SystemsManagementConfigureAndUpdateMultipleFeedsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementConfigureAndUpdateMultipleFeedsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementConfigureAndUpdateMultipleFeedsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementConfigureAndUpdateMultipleFeedsResponse ToSystemsManagementConfigureAndUpdateMultipleFeedsResponse(this GenericMessage generic)
    {
        // This is an exact match on the multiple-feeds response name.
        return generic.MessageName != "SystemsManagementConfigureAndUpdateMultipleFeedsResponse" ? null : new SystemsManagementConfigureAndUpdateMultipleFeedsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementBackupRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementBackupRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementBackupRequest ToSystemsManagementBackupRequest(this GenericMessage generic)
    {
        // A backup request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementBackupRequest" ? null : new SystemsManagementBackupRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementBackupResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementBackupResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementBackupResponse ToSystemsManagementBackupResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementBackupResponse" ? null : new SystemsManagementBackupResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRestoreRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRestoreRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRestoreRequest ToSystemsManagementRestoreRequest(this GenericMessage generic)
    {
        // A restore request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementRestoreRequest" ? null : new SystemsManagementRestoreRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRestoreResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRestoreResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRestoreResponse ToSystemsManagementRestoreResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementRestoreResponse" ? null : new SystemsManagementRestoreResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemInfoRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemInfoRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemInfoRequest ToSystemsManagementGetSystemInfoRequest(this GenericMessage generic)
    {
        // This matches only the SystemsManagement prefix. The discovery get-system-info message
        // returns null here.
        return generic.MessageName != "SystemsManagementGetSystemInfoRequest" ? null : new SystemsManagementGetSystemInfoRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemInfoResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemInfoResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemInfoResponse ToSystemsManagementGetSystemInfoResponse(this GenericMessage generic)
    {
        // This matches only the SystemsManagement variant of the response.
        return generic.MessageName != "SystemsManagementGetSystemInfoResponse" ? null : new SystemsManagementGetSystemInfoResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCreateGroupsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCreateGroupsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCreateGroupsRequest ToSystemsManagementCreateGroupsRequest(this GenericMessage generic)
    {
        // A create-groups request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementCreateGroupsRequest" ? null : new SystemsManagementCreateGroupsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementCreateGroupsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementCreateGroupsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementCreateGroupsResponse ToSystemsManagementCreateGroupsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementCreateGroupsResponse" ? null : new SystemsManagementCreateGroupsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRemoveGroupsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRemoveGroupsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRemoveGroupsRequest ToSystemsManagementRemoveGroupsRequest(this GenericMessage generic)
    {
        // A remove-groups request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementRemoveGroupsRequest" ? null : new SystemsManagementRemoveGroupsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRemoveGroupsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRemoveGroupsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRemoveGroupsResponse ToSystemsManagementRemoveGroupsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementRemoveGroupsResponse" ? null : new SystemsManagementRemoveGroupsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementAddMinionsToGroupsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementAddMinionsToGroupsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementAddMinionsToGroupsRequest ToSystemsManagementAddMinionsToGroupsRequest(this GenericMessage generic)
    {
        // The add-minions-to-groups name must match in full.
        return generic.MessageName != "SystemsManagementAddMinionsToGroupsRequest" ? null : new SystemsManagementAddMinionsToGroupsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementAddMinionsToGroupsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementAddMinionsToGroupsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementAddMinionsToGroupsResponse ToSystemsManagementAddMinionsToGroupsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementAddMinionsToGroupsResponse" ? null : new SystemsManagementAddMinionsToGroupsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRemoveMinionsFromGroupsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRemoveMinionsFromGroupsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRemoveMinionsFromGroupsRequest ToSystemsManagementRemoveMinionsFromGroupsRequest(this GenericMessage generic)
    {
        // The remove-minions-from-groups name must match in full.
        return generic.MessageName != "SystemsManagementRemoveMinionsFromGroupsRequest" ? null : new SystemsManagementRemoveMinionsFromGroupsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementRemoveMinionsFromGroupsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementRemoveMinionsFromGroupsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementRemoveMinionsFromGroupsResponse ToSystemsManagementRemoveMinionsFromGroupsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementRemoveMinionsFromGroupsResponse" ? null : new SystemsManagementRemoveMinionsFromGroupsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetGroupsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetGroupsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetGroupsRequest ToSystemsManagementGetGroupsRequest(this GenericMessage generic)
    {
        // A get-groups request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementGetGroupsRequest" ? null : new SystemsManagementGetGroupsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetGroupsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetGroupsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetGroupsResponse ToSystemsManagementGetGroupsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetGroupsResponse" ? null : new SystemsManagementGetGroupsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemsHardwareReportRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemsHardwareReportRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemsHardwareReportRequest ToSystemsManagementGetSystemsHardwareReportRequest(this GenericMessage generic)
    {
        // The hardware and software report names differ in one word. Exact equality keeps them
        // apart.
        return generic.MessageName != "SystemsManagementGetSystemsHardwareReportRequest" ? null : new SystemsManagementGetSystemsHardwareReportRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemsHardwareReportResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemsHardwareReportResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemsHardwareReportResponse ToSystemsManagementGetSystemsHardwareReportResponse(this GenericMessage generic)
    {
        // The Get and Put report messages differ only in their verb. Each translator accepts only
        // its own.
        return generic.MessageName != "SystemsManagementGetSystemsHardwareReportResponse" ? null : new SystemsManagementGetSystemsHardwareReportResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemsSoftwareReportRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemsSoftwareReportRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemsSoftwareReportRequest ToSystemsManagementGetSystemsSoftwareReportRequest(this GenericMessage generic)
    {
        // This matches the software report request by its exact name.
        return generic.MessageName != "SystemsManagementGetSystemsSoftwareReportRequest" ? null : new SystemsManagementGetSystemsSoftwareReportRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetSystemsSoftwareReportResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetSystemsSoftwareReportResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetSystemsSoftwareReportResponse ToSystemsManagementGetSystemsSoftwareReportResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetSystemsSoftwareReportResponse" ? null : new SystemsManagementGetSystemsSoftwareReportResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementPutSystemsHardwareReportRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementPutSystemsHardwareReportRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementPutSystemsHardwareReportRequest ToSystemsManagementPutSystemsHardwareReportRequest(this GenericMessage generic)
    {
        // The Put variant is matched separately from the Get variant.
        return generic.MessageName != "SystemsManagementPutSystemsHardwareReportRequest" ? null : new SystemsManagementPutSystemsHardwareReportRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementPutSystemsHardwareReportResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementPutSystemsHardwareReportResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementPutSystemsHardwareReportResponse ToSystemsManagementPutSystemsHardwareReportResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementPutSystemsHardwareReportResponse" ? null : new SystemsManagementPutSystemsHardwareReportResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementPutSystemsSoftwareReportRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementPutSystemsSoftwareReportRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementPutSystemsSoftwareReportRequest ToSystemsManagementPutSystemsSoftwareReportRequest(this GenericMessage generic)
    {
        // The Put software report request is matched by its exact name.
        return generic.MessageName != "SystemsManagementPutSystemsSoftwareReportRequest" ? null : new SystemsManagementPutSystemsSoftwareReportRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementPutSystemsSoftwareReportResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementPutSystemsSoftwareReportResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementPutSystemsSoftwareReportResponse ToSystemsManagementPutSystemsSoftwareReportResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementPutSystemsSoftwareReportResponse" ? null : new SystemsManagementPutSystemsSoftwareReportResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementActivateMinionsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementActivateMinionsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementActivateMinionsRequest ToSystemsManagementActivateMinionsRequest(this GenericMessage generic)
    {
        // An activate request is built only on an exact name match.
        return generic.MessageName != "SystemsManagementActivateMinionsRequest" ? null : new SystemsManagementActivateMinionsRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementActivateMinionsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementActivateMinionsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementActivateMinionsResponse ToSystemsManagementActivateMinionsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementActivateMinionsResponse" ? null : new SystemsManagementActivateMinionsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsSummaryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsSummaryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsSummaryRequest ToSystemsManagementGetMinionsSummaryRequest(this GenericMessage generic)
    {
        // The summary names extend the plain get names. Equality ensures only the summary message
        // matches here.
        return generic.MessageName != "SystemsManagementGetMinionsSummaryRequest" ? null : new SystemsManagementGetMinionsSummaryRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetMinionsSummaryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetMinionsSummaryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetMinionsSummaryResponse ToSystemsManagementGetMinionsSummaryResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetMinionsSummaryResponse" ? null : new SystemsManagementGetMinionsSummaryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsSummaryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsSummaryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsSummaryRequest ToSystemsManagementGetJobsSummaryRequest(this GenericMessage generic)
    {
        // Only the jobs summary request matches, not the plain get-jobs request.
        return generic.MessageName != "SystemsManagementGetJobsSummaryRequest" ? null : new SystemsManagementGetJobsSummaryRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetJobsSummaryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetJobsSummaryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetJobsSummaryResponse ToSystemsManagementGetJobsSummaryResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetJobsSummaryResponse" ? null : new SystemsManagementGetJobsSummaryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetDiscoveredSystemsSummaryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetDiscoveredSystemsSummaryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetDiscoveredSystemsSummaryRequest ToSystemsManagementGetDiscoveredSystemsSummaryRequest(this GenericMessage generic)
    {
        // Only the summary name matches, not the plain discovered-systems name.
        return generic.MessageName != "SystemsManagementGetDiscoveredSystemsSummaryRequest" ? null : new SystemsManagementGetDiscoveredSystemsSummaryRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetDiscoveredSystemsSummaryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetDiscoveredSystemsSummaryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetDiscoveredSystemsSummaryResponse ToSystemsManagementGetDiscoveredSystemsSummaryResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetDiscoveredSystemsSummaryResponse" ? null : new SystemsManagementGetDiscoveredSystemsSummaryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetPendingMinionsSummaryRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetPendingMinionsSummaryRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetPendingMinionsSummaryRequest ToSystemsManagementGetPendingMinionsSummaryRequest(this GenericMessage generic)
    {
        // Pending minions summary requests are matched by their exact name.
        return generic.MessageName != "SystemsManagementGetPendingMinionsSummaryRequest" ? null : new SystemsManagementGetPendingMinionsSummaryRequest(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementGetPendingMinionsSummaryResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementGetPendingMinionsSummaryResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementGetPendingMinionsSummaryResponse ToSystemsManagementGetPendingMinionsSummaryResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsManagementGetPendingMinionsSummaryResponse" ? null : new SystemsManagementGetPendingMinionsSummaryResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsManagementMetadataUpdatedBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsManagementMetadataUpdatedBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsManagementMetadataUpdatedBroadcast ToSystemsManagementMetadataUpdatedBroadcast(this GenericMessage generic)
    {
        // A metadata broadcast is built only on an exact name match.
        return generic.MessageName != "SystemsManagementMetadataUpdatedBroadcast" ? null : new SystemsManagementMetadataUpdatedBroadcast(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryRegisterMinionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryRegisterMinionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryRegisterMinionRequest ToSystemsDiscoveryRegisterMinionRequest(this GenericMessage generic)
    {
        // The SystemsDiscovery prefix keeps this apart from the SystemsManagement register
        // request, so each message has exactly one translator.
        return generic.MessageName != "SystemsDiscoveryRegisterMinionRequest" ? null : new SystemsDiscoveryRegisterMinionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryRegisterMinionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryRegisterMinionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryRegisterMinionResponse ToSystemsDiscoveryRegisterMinionResponse(this GenericMessage generic)
    {
        // This matches only the discovery variant of the register response.
        return generic.MessageName != "SystemsDiscoveryRegisterMinionResponse" ? null : new SystemsDiscoveryRegisterMinionResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryDiscoveredSystemsRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryDiscoveredSystemsRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryDiscoveredSystemsRequest ToSystemsDiscoveryDiscoveredSystemsRequest(this GenericMessage generic)
    {
        // This is an exact match on the discovery request name.
        return generic.MessageName != "SystemsDiscoveryDiscoveredSystemsRequest" ? null : new SystemsDiscoveryDiscoveredSystemsRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryDiscoveredSystemsResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryDiscoveredSystemsResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryDiscoveredSystemsResponse ToSystemsDiscoveryDiscoveredSystemsResponse(this GenericMessage generic)
    {
        // This is an exact-name check and returns null otherwise.
        return generic.MessageName != "SystemsDiscoveryDiscoveredSystemsResponse" ? null : new SystemsDiscoveryDiscoveredSystemsResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryGetVersionRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryGetVersionRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryGetVersionRequest ToSystemsDiscoveryGetVersionRequest(this GenericMessage generic)
    {
        // This matches only the discovery get-version request.
        return generic.MessageName != "SystemsDiscoveryGetVersionRequest" ? null : new SystemsDiscoveryGetVersionRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryGetVersionResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryGetVersionResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryGetVersionResponse ToSystemsDiscoveryGetVersionResponse(this GenericMessage generic)
    {
        // This matches only the discovery get-version response.
        return generic.MessageName != "SystemsDiscoveryGetVersionResponse" ? null : new SystemsDiscoveryGetVersionResponse(generic);
    }

    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryDiscoveredSystemsBroadcast"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryDiscoveredSystemsBroadcast"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryDiscoveredSystemsBroadcast ToSystemsDiscoveryDiscoveredSystemsBroadcast(this GenericMessage generic)
    {
        // The discovery broadcast is distinct from the SystemsManagement
        // discovered-systems-changed broadcast.
        return generic.MessageName != "SystemsDiscoveryDiscoveredSystemsBroadcast" ? null : new SystemsDiscoveryDiscoveredSystemsBroadcast(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryGetSystemInfoRequest"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryGetSystemInfoRequest"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryGetSystemInfoRequest ToSystemsDiscoveryGetSystemInfoRequest(this GenericMessage generic)
    {
        // This matches only the discovery get-system-info request.
        return generic.MessageName != "SystemsDiscoveryGetSystemInfoRequest" ? null : new SystemsDiscoveryGetSystemInfoRequest(generic);
    }
    
    /// <summary>
    /// Fetch a <see cref="SystemsDiscoveryGetSystemInfoResponse"/> from a generic message.
    /// </summary>
    /// <param name="generic">Generic message to translate</param>
    /// <returns>
    /// <see cref="SystemsDiscoveryGetSystemInfoResponse"/> object if the generic message is a genuine
    /// </returns>
    public static SystemsDiscoveryGetSystemInfoResponse ToSystemsDiscoveryGetSystemInfoResponse(this GenericMessage generic)
    {
        // This matches only the discovery get-system-info response. Any other name returns null.
        return generic.MessageName != "SystemsDiscoveryGetSystemInfoResponse" ? null : new SystemsDiscoveryGetSystemInfoResponse(generic);
    }
}
