/*
 * Builds the managed systems summary from the minions facade's connected and disconnected counts,
 * each fetched separately and cast to int.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsSummaryRequestHandler
    {
        internal static ManagedSystemsSummary Handle(IMinionsFacade minionsFacade)
        {
            return new ManagedSystemsSummary
            {
                ConnectedCount = (int)minionsFacade.GetConnectedMinionsCount(),
                DisconnectedCount = (int)minionsFacade.GetDisconnectedMinionsCount()
            };
        }
    }
}
