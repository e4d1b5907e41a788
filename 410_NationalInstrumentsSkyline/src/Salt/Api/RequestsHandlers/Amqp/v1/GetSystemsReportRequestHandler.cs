/*
 * Produces a software or hardware report for the systems selected by the request filter and
 * returns it as a string in the response. The report type decides which minions-facade method
 * runs. Invalid arguments and parse errors become error responses.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using System.Linq.Dynamic.Core.Exceptions;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetSystemsReportRequestHandler.
    /// </summary>
    internal static class GetSystemsReportRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="minionsFacade">The minions facade.</param>
        /// <returns>SaltGetSystemsReportResponse.</returns>
        internal static SaltGetSystemsReportResponse Handle(SaltGetSystemsReportRequest request, IMinionsFacade minionsFacade)
        {
            try
            {
                // Null is never sent as content, because each known case assigns it and the
                // default case returns early.
                string responseContent = null;
                switch (request.RequestData.ReportType)
                {
                    case ReportType.Software:
                        responseContent = minionsFacade.GetSystemSoftwareReport(request.RequestData.Filter);
                        break;
                    case ReportType.Hardware:
                        responseContent = minionsFacade.GetSystemHardwareReport(request.RequestData.Filter);
                        break;
                    // Any report type other than Software or Hardware gets an invalid-argument
                    // error without calling the facade.
                    default:
                        return new SaltGetSystemsReportResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
                }

                return new SaltGetSystemsReportResponse(
                    request,
                    new GetSystemsReportResponseData { ResponseContent = responseContent },
                    null);
            }
            catch (InvalidArgumentException)
            {
                return new SaltGetSystemsReportResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (ParseException e)
            {
                // A System.Linq.Dynamic.Core ParseException is reported as invalid query syntax.
                // e.ToString() puts the whole exception text, stack trace included, into the error
                // rather than only the message.
                return new SaltGetSystemsReportResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, e.ToString())));
            }
        }
    }
}
