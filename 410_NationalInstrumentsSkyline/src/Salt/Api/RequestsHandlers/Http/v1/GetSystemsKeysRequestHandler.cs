/*
 * Reads the systems' keys from the SMS facade and converts the result model to SystemsKeys. A
 * non-zero status is logged and mapped to a client error with ErrorToErrorCode, and exceptions are
 * turned into error responses. In every failure case the response is written to the HTTP request
 * before null is returned.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsKeysRequestHandler
    {
        internal static SystemsKeys Handle(IHttpRequest request, ISmsFacade smsFacade, ITraceLogger TraceLogger)
        {
            try
            {
                var systemKeys = smsFacade.GetSystemsKeys();
                // Only status code 0 counts as success, and the key result model is converted only
                // in that case.
                if (systemKeys.StatusCode == 0)
                {
                    return SmsConversionHelper.ToSystemKeys(systemKeys.SystemKeysResultModel);
                }

                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, systemKeys.StatusCode);
                request.SendResponse(new HttpResponse(
                    new Error(systemKeys.StatusCode.ErrorToErrorCode())));
            }
            catch (SkylineBaseException ex)
            {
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
