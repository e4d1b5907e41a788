/*
 * Fetches the systems' keys from the SMS facade and returns them converted to the message format,
 * or an error response. A zero status code means success. A nonzero status, or an exception from
 * the facade, becomes an error whose code comes from the numeric status or the exception.
 */
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetSystemsKeysRequestHandler.
    /// </summary>
    internal static class GetSystemsKeysRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="smsFacade">The SMS facade.</param>
        /// <param name="TraceLogger">The trace logger.</param>
        /// <returns>SaltGetSystemsKeysResponse.</returns>
        internal static SaltGetSystemsKeysResponse Handle(SaltGetSystemsKeysRequest request, ISmsFacade smsFacade, ITraceLogger TraceLogger)
        {
            try
            {
                var keysResponseModel = smsFacade.GetSystemsKeys();
                if (keysResponseModel.StatusCode == 0)
                {
                    return new SaltGetSystemsKeysResponse(
                        request,
                        new GetSystemsKeysResponseData { SystemKeys = AmqpConversionHelper.ToAmqpSystemKeys(keysResponseModel.SystemKeysResultModel) },
                        null);
                }

                // A nonzero status is logged with the generic message and then mapped to an error
                // code through ErrorToErrorCode. Unlike the discovered-systems handler, the caller
                // therefore gets a specific code.
                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, keysResponseModel.StatusCode);
                return new SaltGetSystemsKeysResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(keysResponseModel.StatusCode.ErrorToErrorCode())));
            }
            catch (SkylineBaseException e)
            {
                // A SkylineBaseException's numeric code goes through the same ErrorToErrorCode
                // mapping as a nonzero status.
                return new SaltGetSystemsKeysResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(e.ErrorCode.ErrorToErrorCode())));
            }
            catch (SkylineException skylineException)
            {
                // A SkylineException's own Error is returned as it is.
                return new SaltGetSystemsKeysResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(skylineException.Error));
            }
        }
    }
}
