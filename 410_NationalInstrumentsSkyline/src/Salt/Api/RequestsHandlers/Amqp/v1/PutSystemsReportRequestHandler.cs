/*
 * Builds a hardware or software systems report as text through the minions facade, uploads it as a
 * CSV-named file over AMQP, and returns a JSON object whose uri points at the uploaded file. The
 * upload first publishes a file-send request carrying the file name header, and its response
 * supplies the file id. The content is then streamed as UTF-8 packets keyed by that id: packets at
 * indices divisible by nine and the last packet are published as requests, and the rest are
 * routed. SplitInParts supplies the text chunks lazily.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.FileIngestion.FileIngestionMessages;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class PutSystemsReportRequestHandler
    {
        /// <summary>
        /// Header key under which the file name travels with the file-send request.
        /// </summary>
        private static readonly string FILE_NAME_KEYWORD = "Name";
        private static readonly string FILE_NAME_HARDWARE = "SystemsHardwareReport";
        private static readonly string FILE_NAME_SOFTWARE = "SystemsSoftwareReport";
        private static readonly string FILE_NAME_EXTENSION = ".csv";
        private static readonly string FILE_UPLOAD_DIRECTORY = "/nifile/files/";
        /// <summary>
        /// Packets whose index is a multiple of this value are published as requests rather than
        /// routed: with 20 chunks, indices 0, 9, 18 and 19 (the last) go as requests.
        /// </summary>
        private static readonly int FILE_SYNC_ON_PACKET = 9;
        /// <summary>
        /// Maximum chunk length in characters, since SplitInParts cuts with Substring; after UTF-8
        /// encoding a packet can hold more bytes than this.
        /// </summary>
        private static readonly int FILE_DEFAULT_PACKET_SIZE = 1048576;
        /// <summary>
        /// Passed as the timeout of the PublishRequest call that opens the file transfer.
        /// </summary>
        private static readonly int Timeout = 30000;

        
        internal static SaltPutSystemsReportResponse Handle(SaltPutSystemsReportRequest request, IMinionsFacade minionsFacade, IAmqpServiceCommunicator amqpServiceCommunicator)
        {
            string systemsReport;
            string filename = null;
            string fileDownloadUrl;

            // Any report type other than Hardware or Software throws InvalidArgumentException to
            // the caller; no error response is built here.
            switch (request.ReportType)
            {
                case ReportType.Hardware:
                    systemsReport = minionsFacade.GetSystemHardwareReport(request.Filter);
                    filename = FILE_NAME_HARDWARE + FILE_NAME_EXTENSION;
                    break;
                case ReportType.Software:
                    systemsReport = minionsFacade.GetSystemSoftwareReport(request.Filter);
                    filename = FILE_NAME_SOFTWARE + FILE_NAME_EXTENSION;
                    break;
                default:
                    throw new InvalidArgumentException();

            }
            fileDownloadUrl = UploadFileHelper(amqpServiceCommunicator, systemsReport, filename);
            return new SaltPutSystemsReportResponse(request, fileDownloadUrl, null);
        }

        private static string UploadFileHelper(IAmqpServiceCommunicator amqpServiceCommunicator, string fileContent, string filename)
        {
            var headers = new Dictionary<string, string>();
            headers.Add(FILE_NAME_KEYWORD, filename);
            // The chunks are a lazy sequence, so Count and ElementAt below run the split again on
            // each call. An empty report yields no chunks, so only the file-send request is
            // published.
            var fileChunks = fileContent.SplitInParts(FILE_DEFAULT_PACKET_SIZE);
            var fileRequest = new FileSendRequest(headers, false, string.Empty, null);

            // The response to this request supplies the Id used by every packet and by the
            // returned uri, so it must be obtained before the loop.
            var fileResponse = amqpServiceCommunicator.PublishRequest(fileRequest, Timeout).ToFileSendResponse();

            for (int i = 0; i < fileChunks.Count(); i++)
            {
                bool isLast = (i == (fileChunks.Count() - 1));
                var packet = new FilePacketRoutedMessage(fileResponse, fileResponse.Id, i, isLast, Encoding.UTF8.GetBytes(fileChunks.ElementAt(i)));
                // Example with 3 chunks: index 0 is a request, index 1 is routed, and index 2 is a
                // request because it is the last.
                if ((i % FILE_SYNC_ON_PACKET == 0) | isLast)
                {
                    amqpServiceCommunicator.PublishRequest(packet);
                }
                else
                {
                    amqpServiceCommunicator.PublishRouted(packet);
                }
            }
            // The uri is the upload directory followed directly by the file id.
            var systemsReportUri = FILE_UPLOAD_DIRECTORY + fileResponse.Id;
            return JsonConvert.SerializeObject(new Dictionary<string, string> { { "uri", systemsReportUri } });
        }
        private static IEnumerable<string> SplitInParts(this string toSplit, int partLength)
        {
            // Because this is an iterator, a null string or non-positive length throws when
            // enumeration starts, not when SplitInParts is called.
            if (toSplit == null) throw new NationalInstruments.Skyline.Salt.Errors.InvalidArgumentException();
            if (partLength <= 0)
                throw new NationalInstruments.Skyline.Salt.Errors.InvalidArgumentException("Part length has to be positive.");

            // A 2500-character string with partLength 1000 yields parts of 1000, 1000 and 500
            // characters.
            for (var i = 0; i < toSplit.Length; i += partLength)
                yield return toSplit.Substring(i, Math.Min(partLength, toSplit.Length - i));
        }
    }
}
