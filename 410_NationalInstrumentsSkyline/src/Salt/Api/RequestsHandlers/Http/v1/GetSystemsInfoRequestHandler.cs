/*
 * Fetches information for a list of systems. The supplied credentials are converted to SMS models
 * and passed to the SMS facade, and each result model is converted to GetInfoResponse. The
 * discovery service must be installed; if it is not, or on a non-zero status or a caught
 * exception, an error is written to the HTTP request and null is returned.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsInfoRequestHandler
    {
        internal static List<GetInfoResponse> Handle(IHttpRequest request, bool discoveryServiceInstalled, ISmsFacade smsFacade, List<SystemCredentials> systemCredentialsList, ITraceLogger TraceLogger)
        {
            if (!discoveryServiceInstalled)
            {
                request.SendResponse(new HttpResponse(
                new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
                return null;
            }

            try
            {
                // Credentials are converted in list order before the facade is called. The list
                // must not be null, because ConvertAll is called on it directly.
                var systemCredentialsModelList = systemCredentialsList.ConvertAll(SmsConversionHelper.ToSystemCredentialsModel);
                SystemInfoResponseModel systemInfoResponse = smsFacade.GetSystemsInfo(systemCredentialsModelList);
                // Status 0 means success; any other code is logged and mapped through
                // ErrorToErrorCode into the error sent to the client.
                if (systemInfoResponse.StatusCode == 0)
                {
                    return systemInfoResponse.SystemInfoResponseModels.ToList().ConvertAll(SmsConversionHelper.ToInfoResponse);
                }
                else
                {
                    TraceLogger.Error(SkylineErrorCodes.GenericError.Message, systemInfoResponse.StatusCode);
                    request.SendResponse(new HttpResponse(
                        new Error(systemInfoResponse.StatusCode.ErrorToErrorCode())));
                    return null;
                }
            }
            catch (InvalidArgumentException)
            {
                // Invalid arguments are reported as InvalidArgument, whatever the exception's
                // message.
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylineBaseException ex)
            {
                // Other base exceptions have their error code mapped in the same way as a non-zero
                // status.
                request.SendResponse(new HttpResponse(
                    new Error(ex.ErrorCode.ErrorToErrorCode())));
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
