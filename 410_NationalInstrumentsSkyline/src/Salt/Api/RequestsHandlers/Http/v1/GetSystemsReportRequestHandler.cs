/*
 * Produces a software or hardware CSV report of the systems matching a filter and streams it to
 * the client as a file download. Handle picks the report from the requested type, then
 * DownloadFile writes the text as the response body itself. Handle therefore returns null on every
 * path, and errors are sent on the request instead.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.Skyline.Sysmgmt.Http;
using ReportType = NationalInstruments.Skyline.Salt.SaltObjects.ReportType;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Linq.Dynamic.Core.Exceptions;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsReportRequestHandler
    {
        /// <summary>
        /// Sets the download headers and writes the body straight to the response stream with
        /// status 200.
        /// </summary>
        private static void DownloadFile(string content, string name, IHttpRequest request)
        {
            // Content-Length must be the UTF-8 byte count, not the string length: an "é" in the
            // report is one character but two bytes.
            var contentBytes = Encoding.UTF8.GetBytes(content);
            var numBytes = contentBytes.Length;

            var headers = new Dictionary<string, string>
            {
                ["Content-Disposition"] = "attachment; filename=\"" + name + "\"",
                ["Content-Length"] = numBytes.ToString(CultureInfo.InvariantCulture)
            };

            // Disposing the BinaryWriter also closes the response stream it wraps.
            using (var writer = new BinaryWriter(request.StreamResponse(HttpStatusCode.OK,
                "text/csv; charset=UTF-8", headers)))
            {
                writer.Write(contentBytes);
            }
        }

        internal static HttpResponse Handle(IMinionsFacade minionsFacade, SystemsReportRequest systemsReportRequest,
            IHttpRequest request, ITraceLogger TraceLogger)
        {
            try
            {
                string csv = null;
                switch (systemsReportRequest.Type)
                {
                    case ReportType.Software:
                        csv = minionsFacade.GetSystemSoftwareReport(systemsReportRequest.Filter);
                        break;
                    case ReportType.Hardware:
                        csv = minionsFacade.GetSystemHardwareReport(systemsReportRequest.Filter);
                        break;
                    // Any type other than Software or Hardware is logged and rejected as
                    // InvalidArgument.
                    default:
                        TraceLogger.Error(SaltServiceErrorCodes.InvalidArgument.Message);
                        request.SendResponse(new HttpResponse(
                            new Error(SaltServiceErrorCodes.InvalidArgument)));
                        return null;
                }

                // The file name is the enum value's name plus .csv, for example Software.csv.
                DownloadFile(csv, systemsReportRequest.Type + ".csv", request);

            }
            catch (ParseException ex)
            {
                // A filter that System.Linq.Dynamic.Core cannot parse raises ParseException, which
                // is reported as InvalidQuerySyntax with the parser's message. Other exceptions
                // are not caught here.
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, ex.Message)));
            }
            return null;
        }
    }
}
