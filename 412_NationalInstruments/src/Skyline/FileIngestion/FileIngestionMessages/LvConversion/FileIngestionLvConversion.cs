/*
 * Publishes, through MEF's Export attribute, an ILvConversion whose Conversions property hands out
 * one static list that pairs each file ingestion message name with a MessageConversion built from
 * that message type's static ToLv and FromLv methods. For the message classes whose code appears
 * here, ToLv parses the UTF-8 JSON body with the default converters and rewrites
 * GenericMessage.BodyBytes using LabviewJsonConverter, while FromLv parses with
 * LabviewJsonConverter and rewrites with the default converters, so the two are meant as a matched
 * pair. The list is built once when the class is first used, and every read of Conversions returns
 * that same instance rather than a copy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages.LvConversion
{
    /// <summary>
    /// Exports the list of file ingestion messages for Labview conversion.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class FileIngestionLvConversion : ILvConversion
    {
        /// <summary>
        /// Gets the message conversions defined in ConversionList.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;

        /// <summary>
        /// Each key is the message class's own Name constant, which is also the value passed to its
        /// Message attribute, so keys stay in step with the registered message names. ToLv is
        /// always passed first and FromLv second, and swapping them would run each body through the
        /// converters in the wrong direction. The list holds 21 entries with distinct names; a new
        /// message type with its own ToLv and FromLv shows up in Conversions only once a matching
        /// entry is added here. Because the field is static and readonly, its contents are fixed
        /// for the life of the process.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            // File-Transfer
            new KeyValuePair<string, MessageConversion>(FileSendRequest.Name, new MessageConversion(FileSendRequest.ToLv, FileSendRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileSendResponse.Name, new MessageConversion(FileSendResponse.ToLv, FileSendResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileUpdateMetadataPropertiesRequest.Name, new MessageConversion(FileUpdateMetadataPropertiesRequest.ToLv, FileUpdateMetadataPropertiesRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileUpdateMetadataPropertiesResponse.Name, new MessageConversion(FileUpdateMetadataPropertiesResponse.ToLv, FileUpdateMetadataPropertiesResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileReceiveRoutedMessage.Name, new MessageConversion(FileReceiveRoutedMessage.ToLv, FileReceiveRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileReceiveRequest.Name, new MessageConversion(FileReceiveRequest.ToLv, FileReceiveRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileReceiveResponse.Name, new MessageConversion(FileReceiveResponse.ToLv, FileReceiveResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileReceivePacketAcknowledgmentRoutedMessage.Name, new MessageConversion(FileReceivePacketAcknowledgmentRoutedMessage.ToLv, FileReceivePacketAcknowledgmentRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileCompleteRoutedMessage.Name, new MessageConversion(FileCompleteRoutedMessage.ToLv, FileCompleteRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileReceiveCompleteRoutedMessage.Name, new MessageConversion(FileReceiveCompleteRoutedMessage.ToLv, FileReceiveCompleteRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileCancelRoutedMessage.Name, new MessageConversion(FileCancelRoutedMessage.ToLv, FileCancelRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileListAvailableFilesRequest.Name, new MessageConversion(FileListAvailableFilesRequest.ToLv, FileListAvailableFilesRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileListAvailableFilesResponse.Name, new MessageConversion(FileListAvailableFilesResponse.ToLv, FileListAvailableFilesResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileGetServerPathRequest.Name, new MessageConversion(FileGetServerPathRequest.ToLv, FileGetServerPathRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileGetServerPathResponse.Name, new MessageConversion(FileGetServerPathResponse.ToLv, FileGetServerPathResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileQueryAvailableFilesRequest.Name, new MessageConversion(FileQueryAvailableFilesRequest.ToLv, FileQueryAvailableFilesRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileQueryAvailableFilesResponse.Name, new MessageConversion(FileQueryAvailableFilesResponse.ToLv, FileQueryAvailableFilesResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileDeleteRoutedMessage.Name, new MessageConversion(FileDeleteRoutedMessage.ToLv, FileDeleteRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileAvailableBroadcast.Name, new MessageConversion(FileAvailableBroadcast.ToLv, FileAvailableBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileUpdatedBroadcast.Name, new MessageConversion(FileUpdatedBroadcast.ToLv, FileUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(FileDeletedBroadcast.Name, new MessageConversion(FileDeletedBroadcast.ToLv, FileDeletedBroadcast.FromLv))
        };
    }
}
