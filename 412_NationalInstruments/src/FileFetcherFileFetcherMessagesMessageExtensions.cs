using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.FileFetcher.FileFetcherMessages;

/// <summary>
/// A set of extension methods on MessageBus generic messages for converting them into strongly typed messages defined here.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class FileFetcherFileFetcherMessagesMessageExtensions
{
    /// <summary>
    /// Converts a MessageBus generic message into a FileFetcherAddedLocalFileNoticeBroadcast.  Will return null if the
    /// MessageBus generic message is not compatible with a FileFetcherAddedLocalFileNoticeBroadcast.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileFetcherAddedLocalFileNoticeBroadcast or null.</returns>
    public static FileFetcherAddedLocalFileNoticeBroadcast ToFileFetcherAddedLocalFileNoticeBroadcast(this GenericMessage generic)
    {
        // Matching is exact, ordinal and case-sensitive. A name differing in case or with extra
        // characters returns null.
        if (generic.MessageName != "FileFetcherAddedLocalFileNoticeBroadcast") { return null; }
        return new FileFetcherAddedLocalFileNoticeBroadcast(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileFetcherCacheFileAccessedBroadcast.  Will return null if the
    /// MessageBus generic message is not compatible with a FileFetcherCacheFileAccessedBroadcast.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileFetcherCacheFileAccessedBroadcast or null.</returns>
    public static FileFetcherCacheFileAccessedBroadcast ToFileFetcherCacheFileAccessedBroadcast(this GenericMessage generic)
    {
        // Calling this on a null reference throws NullReferenceException at the MessageName read
        // rather than returning null.
        if (generic.MessageName != "FileFetcherCacheFileAccessedBroadcast") { return null; }
        return new FileFetcherCacheFileAccessedBroadcast(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileFetcherDownloadOrGetFileRequest.  Will return null if the
    /// MessageBus generic message is not compatible with a FileFetcherDownloadOrGetFileRequest.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileFetcherDownloadOrGetFileRequest or null.</returns>
    public static FileFetcherDownloadOrGetFileRequest ToFileFetcherDownloadOrGetFileRequest(this GenericMessage generic)
    {
        // Only MessageName is tested. The constructor receives any message that carries this exact
        // name.
        if (generic.MessageName != "FileFetcherDownloadOrGetFileRequest") { return null; }
        return new FileFetcherDownloadOrGetFileRequest(generic);
    }

    /// <summary>
    /// Converts a MessageBus generic message into a FileFetcherDownloadOrGetFileResponse.  Will return null if the
    /// MessageBus generic message is not compatible with a FileFetcherDownloadOrGetFileResponse.
    /// </summary>
    /// <param name="generic">The MessageBus generic message to be converted.</param>
    /// <returns>A compatible FileFetcherDownloadOrGetFileResponse or null.</returns>
    public static FileFetcherDownloadOrGetFileResponse ToFileFetcherDownloadOrGetFileResponse(this GenericMessage generic)
    {
        // A request passed here returns null because request and response use different names.
        // Callers must check the result.
        if (generic.MessageName != "FileFetcherDownloadOrGetFileResponse") { return null; }
        return new FileFetcherDownloadOrGetFileResponse(generic);
    }
}
