/*
 * Answers an AMQP request for information about a set of systems. The credentials in the request
 * are converted and sent to the SMS facade in one call. On success, each returned info model is
 * converted into the response list. When the discovery service is missing, the SMS status is not
 * success, or a Skyline exception is caught, the response carries null data and one ErrorEntry
 * instead.
 */
using System;
using System.Linq;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class GetSystemsInfoRequestHandler
    {
        
        internal static SaltGetSystemsInfoResponse Handle(SaltGetSystemsInfoRequest request, ISmsFacade smsFacade, Boolean discoveryServiceInstalled)
        {
            if (!discoveryServiceInstalled)
            {
                return new SaltGetSystemsInfoResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(
                        new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
            }
            /* Skyline errors will be caught here and will be translated into output error with
             * according error code. */
            try
            {
                // Each credential in the request is converted with AmqpConversionHelper before the
                // single facade call.
                SystemInfoResponseModel result =
                smsFacade.GetSystemsInfo(
                    request.RequestData.SystemsCredentials.ConvertAll(AmqpConversionHelper.ToSystemCredentialsModel));
                // Only a Success status yields data; every other status falls through to the bare
                // StatusCode error below.
                if (result.StatusCode == (int)SystemConfiguration.ErrorCode.Success)
                {
                    return new SaltGetSystemsInfoResponse(
                        request, result.SystemInfoResponseModels.ToList().ConvertAll(AmqpConversionHelper.ToInfoResponse), null);
                }
                // The error entry carries just the SMS status code, with no name or message.
                return new SaltGetSystemsInfoResponse(request, null, new ErrorEntry
                {
                    StatusCode = result.StatusCode
                });
            }
            catch (SkylineBaseException e)
            {
                // The numeric code of a SkylineBaseException goes through the SMS converter to
                // become an error code.
                return new SaltGetSystemsInfoResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(
                        new Error(
                            SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(
                                e.ErrorCode))));
            }
            catch (SkylineException e)
            {
                // A SkylineException's own Error is used unchanged.
                return new SaltGetSystemsInfoResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(e.Error));
            }
            
        }

    }
}
