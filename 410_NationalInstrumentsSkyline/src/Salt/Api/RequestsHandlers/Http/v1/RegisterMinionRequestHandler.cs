/*
 * Registers systems with the SMS facade over HTTP, with an option to activate them. Credentials
 * from the request are converted and passed in one call along with the Activate flag. On success
 * the SMS request ID is returned. In every other case the method sends an error response on the
 * request itself and returns null. That covers a missing discovery service, a non-success status,
 * and the caught exceptions.
 */
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal class RegisterMinionRequestHandler
    {
        internal RegisterSystemsResponse Handle(IHttpRequest request, Boolean discoveryServiceInstalled, RegisterSystemsRequest registerRequest,
            ISmsFacade smsFacade, ITraceLogger TraceLogger)
        {
            // Checked before the try block, so the SMS facade is never called when discovery is
            // not installed.
            if (!discoveryServiceInstalled)
             {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
                return null;
            }
            try
            {
                // Each credential is converted with SmsConversionHelper, and the Activate flag is
                // passed along unchanged.
                RegisterMinionResponseModel result = smsFacade.RegisterMinions(
                    registerRequest.SystemsCredentials.ConvertAll(SmsConversionHelper.ToSystemCredentialsModel),
                    registerRequest.Activate);
                // Only a Success status produces a response object; any other status is logged and
                // mapped to an error below.
                if (result.StatusCode == (int)SystemConfiguration.ErrorCode.Success)
                {
                    return new RegisterSystemsResponse { RequestId = result.RequestId };
                }
                // The raw status code is logged along with the generic error message before it is
                // converted.
                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, result.StatusCode);
                request.SendResponse(
                    new HttpResponse(
                        new Error(
                            SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(result.StatusCode))));
            }
            /* Skyline specific errors will be caught here and will be translated into error code and message according to
             * specified additional information about each individual error */
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylineBaseException e)
            {
                // SkylineBaseException and a failed status code both go through the same
                // numeric-to-error-code converter.
                request.SendResponse(
                    new HttpResponse(
                        new Error(
                            SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(e.ErrorCode))));
            }
            catch (SkylineException e)
            {
                // SkylineException already carries an Error, which is sent without conversion.
                request.SendResponse(new HttpResponse(e.Error));
            }
            // Every path that gets here has already sent a response.
            return null;
        }
    }
}
