/*
 * Returns the number of pending systems counted by the SMS facade, or an error response built from
 * the exception the facade throws. No other exception type is caught.
 */
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetPendingSystemsSummaryRequestHandler.
    /// </summary>
    internal static class GetPendingSystemsSummaryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="smsFacade">The SMS facade.</param>
        /// <returns>SaltGetPendingSystemsSummaryResponse.</returns>
        internal static SaltGetPendingSystemsSummaryResponse Handle(SaltGetPendingSystemsSummaryRequest request, ISmsFacade smsFacade)
        {
            try
            {
                return new SaltGetPendingSystemsSummaryResponse(
                    request,
                    new GetPendingSystemsSummaryResponseData
                    {
                        PendingCount = smsFacade.GetPendingMinionsSummary(),
                    },
                    null);
            }
            catch (SkylineBaseException e)
            {
                // A SkylineBaseException exposes a numeric error code, which is translated through
                // the key-and-pending-systems converter into the error code sent back.
                return new SaltGetPendingSystemsSummaryResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SmsNumericErrorToErrorCodeConverters.KeyAndPendingSystemsRequestErrorToErrorCode(e.ErrorCode))));
            }
            catch (SkylineException skylineException)
            {
                // A SkylineException already holds a complete Error, so it is passed on unchanged
                // rather than translated.
                return new SaltGetPendingSystemsSummaryResponse(
                    request,
                    null,
                    ErrorEntryHelper.CreateErrorEntryFromError(skylineException.Error));
            }
        }
    }
}
