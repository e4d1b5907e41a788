/*
 * Fetches the systems found by the discovery service and converts each one to SystemInfo. Whenever
 * it cannot, it writes an error response to the HTTP request itself and returns null, so a null
 * result means the response has already been sent.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetDiscoveredSystemsRequestHandler
    {
        internal static List<SystemInfo> Handle(IHttpRequest request, bool discoveryServiceInstalled, ISmsFacade smsFacade, ITraceLogger TraceLogger)
        {
            // Without the discovery service nothing is queried, and the client gets
            // DiscoveryServiceNotInstalled.
            if (!discoveryServiceInstalled)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
                return null;
            }

            try
            {
                var discoveredSystemsResult = smsFacade.GetDiscoveredSystems();

                // A status code of 0 is the only success case.
                if (discoveredSystemsResult.StatusCode == 0)
                {
                    return discoveredSystemsResult.Result.ToList().ConvertAll(SmsConversionHelper.ToSystemInfo);
                }

                // Any non-zero status is logged with its code but reported to the client as
                // GenericError, without mapping the code.
                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, discoveredSystemsResult.StatusCode);
                request.SendResponse(new HttpResponse(
                    new Error(SkylineErrorCodes.GenericError)));
            }
            catch (SkylineBaseException)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SkylineErrorCodes.GenericError)));
            }
            catch (SkylineException ex)
            {
                request.SendResponse(new HttpResponse(
                    ex.Error));
            }

            return null;
        }

    }
}
