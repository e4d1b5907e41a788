using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages;

/// <summary>
/// A set of extension methods on MessageBus generic messages for converting them into strongly typed messages defined here.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class FileMovingFileMovingMessagesMessageExtensions
{
    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleCreateRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleCreateRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleCreateRequest or null.</returns>
    public static FileMovingRuleCreateRequest ToFileMovingRuleCreateRequest(this GenericMessage generic)
    {
        // The comparison is ordinal and case-sensitive. "filemovingrulecreaterequest" returns
        // null.
        if (generic.MessageName != "FileMovingRuleCreateRequest") { return null; }
        // Exceptions from the constructor are not caught here and reach the caller. Only a name
        // mismatch gives null.
        return new FileMovingRuleCreateRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleCreateResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleCreateResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleCreateResponse or null.</returns>
    public static FileMovingRuleCreateResponse ToFileMovingRuleCreateResponse(this GenericMessage generic)
    {
        // A message with a null MessageName fails the test and returns null.
        if (generic.MessageName != "FileMovingRuleCreateResponse") { return null; }
        return new FileMovingRuleCreateResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleUpdateRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleUpdateRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleUpdateRequest or null.</returns>
    public static FileMovingRuleUpdateRequest ToFileMovingRuleUpdateRequest(this GenericMessage generic)
    {
        // This name and FileMovingRuleCreateRequest are separate strings, so a create message
        // returns null here.
        if (generic.MessageName != "FileMovingRuleUpdateRequest") { return null; }
        return new FileMovingRuleUpdateRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleUpdateResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleUpdateResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleUpdateResponse or null.</returns>
    public static FileMovingRuleUpdateResponse ToFileMovingRuleUpdateResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileMovingRuleUpdateResponse") { return null; }
        return new FileMovingRuleUpdateResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleListRulesRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleListRulesRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleListRulesRequest or null.</returns>
    public static FileMovingRuleListRulesRequest ToFileMovingRuleListRulesRequest(this GenericMessage generic)
    {
        // A null generic throws NullReferenceException when MessageName is read, before the
        // comparison.
        if (generic.MessageName != "FileMovingRuleListRulesRequest") { return null; }
        return new FileMovingRuleListRulesRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleListRulesResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleListRulesResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleListRulesResponse or null.</returns>
    public static FileMovingRuleListRulesResponse ToFileMovingRuleListRulesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileMovingRuleListRulesResponse") { return null; }
        return new FileMovingRuleListRulesResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleDeleteRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleDeleteRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleDeleteRoutedMessage or null.</returns>
    public static FileMovingRuleDeleteRoutedMessage ToFileMovingRuleDeleteRoutedMessage(this GenericMessage generic)
    {
        // The literal is not derived from the type. Renaming FileMovingRuleDeleteRoutedMessage
        // leaves the accepted bus name unchanged.
        if (generic.MessageName != "FileMovingRuleDeleteRoutedMessage") { return null; }
        return new FileMovingRuleDeleteRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleGetAllowedRootDestinationPathsRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleGetAllowedRootDestinationPathsRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleGetAllowedRootDestinationPathsRequest or null.</returns>
    public static FileMovingRuleGetAllowedRootDestinationPathsRequest ToFileMovingRuleGetAllowedRootDestinationPathsRequest(this GenericMessage generic)
    {
        // Whole-string equality means a name missing the final "s" in "Paths" returns null.
        if (generic.MessageName != "FileMovingRuleGetAllowedRootDestinationPathsRequest") { return null; }
        return new FileMovingRuleGetAllowedRootDestinationPathsRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleGetAllowedRootDestinationPathsResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleGetAllowedRootDestinationPathsResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleGetAllowedRootDestinationPathsResponse or null.</returns>
    public static FileMovingRuleGetAllowedRootDestinationPathsResponse ToFileMovingRuleGetAllowedRootDestinationPathsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileMovingRuleGetAllowedRootDestinationPathsResponse") { return null; }
        return new FileMovingRuleGetAllowedRootDestinationPathsResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileMovingRuleSetStatusRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileMovingRuleSetStatusRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileMovingRuleSetStatusRoutedMessage or null.</returns>
    public static FileMovingRuleSetStatusRoutedMessage ToFileMovingRuleSetStatusRoutedMessage(this GenericMessage generic)
    {
        // Each call constructs a new FileMovingRuleSetStatusRoutedMessage, and only the name
        // decides whether construction happens.
        if (generic.MessageName != "FileMovingRuleSetStatusRoutedMessage") { return null; }
        return new FileMovingRuleSetStatusRoutedMessage(generic);
    }
}
