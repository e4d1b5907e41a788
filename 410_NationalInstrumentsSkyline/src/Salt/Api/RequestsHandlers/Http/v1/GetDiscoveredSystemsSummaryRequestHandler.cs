/*
 * Counts discovered systems for a summary. It gets the discovery list, asks the minions facade for
 * a count over those minion IDs, and subtracts that count from the discovered total. Failures are
 * written to the HTTP request as errors, with status codes and exception codes mapped through
 * ErrorToErrorCode, and the method then returns null.
 */
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetDiscoveredSystemsSummaryRequestHandler
    {
        internal static DiscoveredSystemsSummary Handle(IHttpRequest request, bool discoveryServiceInstalled, ISmsFacade smsFacade, IMinionsFacade minionsFacade, ITraceLogger TraceLogger)
        {
            if (!discoveryServiceInstalled)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
                return null;
            }
            
            try
            {
                var discoveredSystemsResult = smsFacade.GetDiscoveredSystems();

                if (discoveredSystemsResult.StatusCode == 0)
                {
                    // The facade is given the MinionId of every discovered system, and the count
                    // it returns, cast to int, is used as the connected count.
                    var connectedCount =
                        (int)minionsFacade.GetMinionsCountWithId(
                            discoveredSystemsResult.Result.ToList()
                                .ConvertAll(systemData => systemData.MinionId));
                    return new DiscoveredSystemsSummary()
                    {
                        DiscoveredCount = DiscoveredSystemsCount(discoveredSystemsResult.Result.Count(), connectedCount)
                    };
                }

                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, discoveredSystemsResult.StatusCode);
                request.SendResponse(new HttpResponse(
                    new Error(discoveredSystemsResult.StatusCode.ErrorToErrorCode())));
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

        /// <summary>
        /// Plain subtraction: 10 discovered systems of which 3 are counted as connected give a
        /// DiscoveredCount of 7. The result goes negative if the second count is larger than the
        /// first.
        /// </summary>
        public static int DiscoveredSystemsCount(int discoveredSystemsCount, int connectedManagedSystemsNotDiscoveredCount)
        {
            return discoveredSystemsCount - connectedManagedSystemsNotDiscoveredCount;
        }
    }
}
