/*
 * Returns the systems found by the discovery service, or an error response. When the flag says the
 * service is absent, it first refuses with a discovery-service-not-installed error. Otherwise it
 * asks the SMS facade for discovered systems and reports success only for a zero status code.
 */
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetDiscoveredSystemsRequestHandler.
    /// </summary>
    internal static class GetDiscoveredSystemsRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="smsFacade">The SMS facade.</param>
        /// <param name="TraceLogger">The trace logger.</param>
        /// <param name="discoveryServiceInstalled">if set to <c>true</c> [discovery service installed].</param>
        /// <returns>SaltGetDiscoveredSystemsResponse.</returns>
        internal static SaltGetDiscoveredSystemsResponse Handle(SaltGetDiscoveredSystemsRequest request, ISmsFacade smsFacade, ITraceLogger TraceLogger, bool discoveryServiceInstalled)
        {
            if (!discoveryServiceInstalled)
            {
                return new SaltGetDiscoveredSystemsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
            }

            try
            {
                // A nonzero status code and a SkylineBaseException or SkylineException thrown by
                // the facade all end in the same generic error, so callers cannot tell these cases
                // apart.
                var discoveredSystemsResponseModel = smsFacade.GetDiscoveredSystems();
                // The results are converted to system info before the status is checked, so
                // conversion runs even when a nonzero status later discards the list.
                var systemInfo = discoveredSystemsResponseModel.Result.ToList().ConvertAll(AmqpConversionHelper.ToSystemInfo);
                if (discoveredSystemsResponseModel.StatusCode == 0)
                {
                    return new SaltGetDiscoveredSystemsResponse(
                        request,
                        new GetDiscoveredSystemsResponseData { SystemInfo = systemInfo },
                        null);
                }

                // The numeric status is written to the trace log with the generic message, so the
                // cause is recorded although the response carries only the generic error.
                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, discoveredSystemsResponseModel.StatusCode);
                return new SaltGetDiscoveredSystemsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.GenericError)));
            }
            catch (SkylineBaseException)
            {
                return new SaltGetDiscoveredSystemsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.GenericError)));
            }
            catch (SkylineException)
            {
                return new SaltGetDiscoveredSystemsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.GenericError)));
            }
        }
    }
}
