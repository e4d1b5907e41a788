/*
 * Reports how many systems are connected and disconnected, using two separate count calls on the
 * minions facade.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v1;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetSystemsSummaryRequestHandler.
    /// </summary>
    internal static class GetSystemsSummaryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="minionsFacade">The minions facade.</param>
        /// <returns>SaltGetSystemsSummaryResponse.</returns>
        internal static SaltGetSystemsSummaryResponse Handle(SaltGetSystemsSummaryRequest request, IMinionsFacade minionsFacade)
        {
            // Both counts are cast to int, and the error argument is a new, empty ErrorEntry
            // rather than null. No exception is caught, so a failing count leaves the handler
            // without a response.
            return new SaltGetSystemsSummaryResponse(
                request,
                new GetSystemsSummaryResponseData
                {
                   ConnectedCount = (int)minionsFacade.GetConnectedMinionsCount(),
                   DisconnectedCount = (int)minionsFacade.GetDisconnectedMinionsCount(),
                },
               new ErrorEntry());
        }
    }
}
