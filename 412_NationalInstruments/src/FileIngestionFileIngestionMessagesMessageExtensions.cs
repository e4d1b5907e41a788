using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.FileIngestion.FileIngestionMessages;

/// <summary>
/// A set of extension methods on MessageBus generic messages for converting them into strongly typed messages defined here.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class FileIngestionFileIngestionMessagesMessageExtensions
{
    /// <summary>
    /// Converts a MessageBus generic message into a FileSendRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileSendRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileSendRequest or null.</returns>
    public static FileSendRequest ToFileSendRequest(this GenericMessage generic)
    {
        // The comparison is ordinal and case-sensitive. "filesendrequest", or the name with
        // surrounding whitespace, returns null.
        if (generic.MessageName != "FileSendRequest") { return null; }
        // A fresh FileSendRequest is built on every call. Nothing is cached between conversions of
        // the same generic message.
        return new FileSendRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileSendResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileSendResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileSendResponse or null.</returns>
    public static FileSendResponse ToFileSendResponse(this GenericMessage generic)
    {
        // A null generic throws NullReferenceException when MessageName is read. It does not
        // produce a null result.
        if (generic.MessageName != "FileSendResponse") { return null; }
        return new FileSendResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileUpdateMetadataPropertiesRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileUpdateMetadataPropertiesRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileUpdateMetadataPropertiesRequest or null.</returns>
    public static FileUpdateMetadataPropertiesRequest ToFileUpdateMetadataPropertiesRequest(this GenericMessage generic)
    {
        // If MessageName is null, the inequality holds and the method returns null.
        if (generic.MessageName != "FileUpdateMetadataPropertiesRequest") { return null; }
        return new FileUpdateMetadataPropertiesRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileUpdateMetadataPropertiesResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileUpdateMetadataPropertiesResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileUpdateMetadataPropertiesResponse or null.</returns>
    public static FileUpdateMetadataPropertiesResponse ToFileUpdateMetadataPropertiesResponse(this GenericMessage generic)
    {
        // The bus name is a separate literal rather than taken from the type. Renaming the class
        // leaves this check on the old name.
        if (generic.MessageName != "FileUpdateMetadataPropertiesResponse") { return null; }
        return new FileUpdateMetadataPropertiesResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceiveRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceiveRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceiveRoutedMessage or null.</returns>
    public static FileReceiveRoutedMessage ToFileReceiveRoutedMessage(this GenericMessage generic)
    {
        // FileReceiveRoutedMessage, FileReceiveRequest and FileReceiveResponse all begin with
        // "FileReceive". Whole-string equality sends each only to its own converter.
        if (generic.MessageName != "FileReceiveRoutedMessage") { return null; }
        return new FileReceiveRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceiveRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceiveRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceiveRequest or null.</returns>
    public static FileReceiveRequest ToFileReceiveRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "FileReceiveRequest") { return null; }
        return new FileReceiveRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceiveResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceiveResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceiveResponse or null.</returns>
    public static FileReceiveResponse ToFileReceiveResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileReceiveResponse") { return null; }
        return new FileReceiveResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FilePacketRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FilePacketRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FilePacketRoutedMessage or null.</returns>
    public static FilePacketRoutedMessage ToFilePacketRoutedMessage(this GenericMessage generic)
    {
        // This name and FileReceivePacketRoutedMessage differ only by "Receive", and neither
        // converts as the other.
        if (generic.MessageName != "FilePacketRoutedMessage") { return null; }
        return new FilePacketRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceivePacketRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceivePacketRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceivePacketRoutedMessage or null.</returns>
    public static FileReceivePacketRoutedMessage ToFileReceivePacketRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "FileReceivePacketRoutedMessage") { return null; }
        return new FileReceivePacketRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceivePacketAcknowledgmentRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceivePacketAcknowledgmentRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceivePacketAcknowledgmentRoutedMessage or null.</returns>
    public static FileReceivePacketAcknowledgmentRoutedMessage ToFileReceivePacketAcknowledgmentRoutedMessage(this GenericMessage generic)
    {
        // The name must match character for character, so the spelling
        // "FileReceivePacketAcknowledgementRoutedMessage" returns null.
        if (generic.MessageName != "FileReceivePacketAcknowledgmentRoutedMessage") { return null; }
        return new FileReceivePacketAcknowledgmentRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileCompleteRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileCompleteRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileCompleteRoutedMessage or null.</returns>
    public static FileCompleteRoutedMessage ToFileCompleteRoutedMessage(this GenericMessage generic)
    {
        // FileReceiveCompleteRoutedMessage ends with this name but is a different string, so it
        // returns null here.
        if (generic.MessageName != "FileCompleteRoutedMessage") { return null; }
        return new FileCompleteRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileReceiveCompleteRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileReceiveCompleteRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileReceiveCompleteRoutedMessage or null.</returns>
    public static FileReceiveCompleteRoutedMessage ToFileReceiveCompleteRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != "FileReceiveCompleteRoutedMessage") { return null; }
        return new FileReceiveCompleteRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileCancelRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileCancelRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileCancelRoutedMessage or null.</returns>
    public static FileCancelRoutedMessage ToFileCancelRoutedMessage(this GenericMessage generic)
    {
        // Anything the constructor throws propagates to the caller. Only a name mismatch becomes
        // null.
        if (generic.MessageName != "FileCancelRoutedMessage") { return null; }
        return new FileCancelRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileListAvailableFilesRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileListAvailableFilesRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileListAvailableFilesRequest or null.</returns>
    public static FileListAvailableFilesRequest ToFileListAvailableFilesRequest(this GenericMessage generic)
    {
        // FileQueryAvailableFilesRequest is a separate name and returns null here, even though
        // both names refer to available files.
        if (generic.MessageName != "FileListAvailableFilesRequest") { return null; }
        return new FileListAvailableFilesRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileListAvailableFilesResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileListAvailableFilesResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileListAvailableFilesResponse or null.</returns>
    public static FileListAvailableFilesResponse ToFileListAvailableFilesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileListAvailableFilesResponse") { return null; }
        return new FileListAvailableFilesResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileGetServerPathRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileGetServerPathRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileGetServerPathRequest or null.</returns>
    public static FileGetServerPathRequest ToFileGetServerPathRequest(this GenericMessage generic)
    {
        // The check ensures the constructor sees only messages named FileGetServerPathRequest.
        if (generic.MessageName != "FileGetServerPathRequest") { return null; }
        return new FileGetServerPathRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileGetServerPathResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileGetServerPathResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileGetServerPathResponse or null.</returns>
    public static FileGetServerPathResponse ToFileGetServerPathResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileGetServerPathResponse") { return null; }
        return new FileGetServerPathResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileQueryAvailableFilesRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileQueryAvailableFilesRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileQueryAvailableFilesRequest or null.</returns>
    public static FileQueryAvailableFilesRequest ToFileQueryAvailableFilesRequest(this GenericMessage generic)
    {
        if (generic.MessageName != "FileQueryAvailableFilesRequest") { return null; }
        return new FileQueryAvailableFilesRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileQueryAvailableFilesResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileQueryAvailableFilesResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileQueryAvailableFilesResponse or null.</returns>
    public static FileQueryAvailableFilesResponse ToFileQueryAvailableFilesResponse(this GenericMessage generic)
    {
        if (generic.MessageName != "FileQueryAvailableFilesResponse") { return null; }
        return new FileQueryAvailableFilesResponse(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileDeleteRoutedMessage.  Will return null if the
    /// MessageBus generic message is not compatible with a FileDeleteRoutedMessage.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileDeleteRoutedMessage or null.</returns>
    public static FileDeleteRoutedMessage ToFileDeleteRoutedMessage(this GenericMessage generic)
    {
        // FileDeleteRoutedMessage and FileDeletedBroadcast are distinct names, so neither is
        // accepted by the other's converter.
        if (generic.MessageName != "FileDeleteRoutedMessage") { return null; }
        return new FileDeleteRoutedMessage(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileAvailableBroadcast.  Will return null if the
    /// MessageBus generic message is not compatible with a FileAvailableBroadcast.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileAvailableBroadcast or null.</returns>
    public static FileAvailableBroadcast ToFileAvailableBroadcast(this GenericMessage generic)
    {
        // Returning null lets a handler try each converter in turn until one accepts the message.
        if (generic.MessageName != "FileAvailableBroadcast") { return null; }
        return new FileAvailableBroadcast(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileUpdatedBroadcast.  Will return null if the
    /// MessageBus generic message is not compatible with a FileUpdatedBroadcast.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileUpdatedBroadcast or null.</returns>
    public static FileUpdatedBroadcast ToFileUpdatedBroadcast(this GenericMessage generic)
    {
        // Only MessageName decides the outcome. No other field of the generic message is consulted
        // before construction.
        if (generic.MessageName != "FileUpdatedBroadcast") { return null; }
        return new FileUpdatedBroadcast(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileDeletedBroadcast.  Will return null if the
    /// MessageBus generic message is not compatible with a FileDeletedBroadcast.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileDeletedBroadcast or null.</returns>
    public static FileDeletedBroadcast ToFileDeletedBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != "FileDeletedBroadcast") { return null; }
        return new FileDeletedBroadcast(generic);
    }
}
