/*
 * Unregisters the systems matching a target over HTTP and reports the outcome. The minions facade
 * returns a job ID together with the removed and failed system IDs, which are copied into the
 * response. An InvalidArgumentException sends an InvalidArgument error on the request and returns
 * null instead.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class UnregisterSystemsRequestHandler
    {
        internal static UnregisterSystemsResponse Handle(IHttpRequest request, UnregisterSystemsRequest unregisterRequest,
            IMinionsFacade minionsFacade)
        {
            /* Skyline specific errors will be caught here and will be translated into error code and message according to
             * specified additional information about each individual error */
            try
            {
                // The Force flag from the request is passed to the facade unchanged.
                UnregisterMinionsResult result = minionsFacade.UnregisterMinions(unregisterRequest.Tgt, unregisterRequest.Force);
                // Each failed system ID is wrapped in a FailedUnregisterRequest; the removed IDs
                // are copied as given.
                return new UnregisterSystemsResponse
                {
                    Jid = result.JobId,
                    FailedIds = new List<FailedUnregisterRequest>(result.FailedSystems.Select(s => new FailedUnregisterRequest { Id = s }).ToList()),
                    RemovedIds = result.RemovedSystems
                };
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            // Reached only after the invalid-argument response has been sent.
            return null;
        }
    }
}
