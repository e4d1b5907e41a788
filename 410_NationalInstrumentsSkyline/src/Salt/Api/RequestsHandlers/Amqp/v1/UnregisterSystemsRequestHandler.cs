/*
 * Unregisters the target systems through the minions facade, passing the force flag, and returns
 * the failed ids, removed ids and job id from the facade result. An InvalidArgumentException
 * becomes an InvalidArgument error response with no data; other exceptions propagate.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class UnregisterSystemsRequestHandler
    {
        internal static SaltUnregisterSystemsResponse Handle(SaltUnregisterSystemsRequest request, IMinionsFacade minionsFacade)
        {
            try
            {
                var response = minionsFacade.UnregisterMinions(request.RequestData.Target, request.RequestData.Force);
                return new SaltUnregisterSystemsResponse(request, new UnregisterSystemsResponseData { FailedIds = response.FailedSystems, Jid = response.JobId, RemovedIds = response.RemovedSystems }, null);
            }
            catch (InvalidArgumentException)
            {
                return new SaltUnregisterSystemsResponse(request,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
        }
    }
}
