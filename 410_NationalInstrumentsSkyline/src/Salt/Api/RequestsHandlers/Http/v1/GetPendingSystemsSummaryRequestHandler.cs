/*
 * Wraps the pending-minions count from the SMS facade in a summary. On error, a
 * SkylineBaseException's code goes through KeyAndPendingSystemsRequestErrorToErrorCode, while a
 * SkylineException sends its own Error unchanged. In both cases the response is written to the
 * HTTP request and the method returns null.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetPendingSystemsSummaryRequestHandler
    {

        internal static PendingSystemsSummary Handle(IHttpRequest request, ISmsFacade smsFacade)
        {
            try
            {
                return new PendingSystemsSummary { PendingCount = smsFacade.GetPendingMinionsSummary() };
            }
            catch (SkylineBaseException ex)
            {
                request.SendResponse(new HttpResponse(
                    new Error(ex.ErrorCode.KeyAndPendingSystemsRequestErrorToErrorCode())));
            }

            catch (SkylineException ex)
            {
                request.SendResponse(new HttpResponse(
                    ex.Error));
            }
            // Reached only after an error response has been sent.
            return null;
        }

    }
}
