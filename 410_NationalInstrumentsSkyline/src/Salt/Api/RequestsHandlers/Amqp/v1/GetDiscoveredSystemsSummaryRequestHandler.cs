/*
 * Answers an AMQP request for the count of discovered systems. If the discovery service is absent,
 * it returns a DiscoveryServiceNotInstalled error without calling either facade. Otherwise it gets
 * the discovered list from the SMS facade and asks the minions facade how many of those minion IDs
 * it already holds. It then reports the difference between the two counts. SMS status failures and
 * the two caught Skyline exception kinds come back as a response with null data and a single
 * ErrorEntry.
 */
using System;
using System.Linq;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Salt.Errors;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class GetDiscoveredSystemsSummaryRequestHandler
    {
        internal static SaltGetDiscoveredSystemsSummaryResponse Handle(SaltGetDiscoveredSystemsSummaryRequest request, ISmsFacade smsFacade, IMinionsFacade minionsFacade, Boolean discoveryServiceInstalled)
        {
            // This check comes before the try block, so neither facade is called when discovery is
            // unavailable.
            if (!discoveryServiceInstalled)
            {
                return new SaltGetDiscoveredSystemsSummaryResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
            }
            try
            {
                DiscoveredSystemsResponseModel result = smsFacade.GetDiscoveredSystems();
                if (result.StatusCode == (long)SystemConfiguration.ErrorCode.Success)
                {
                    var systemsList = result.Result.ToList();
                    // Counts how many of the discovered minion IDs the minions facade already
                    // knows; this count is subtracted from the discovered total below.
                    int discoveredInNotConnectedManagedSystems = (int)minionsFacade.GetMinionsCountWithId(systemsList.ConvertAll(systemData => systemData.MinionId));
                    // Example: 10 discovered systems, 3 of which match known minions, give a
                    // DiscoveredCount of 7. result.Result is enumerated a second time here by
                    // Count().
                    return new SaltGetDiscoveredSystemsSummaryResponse(
                        request,
                        new GetDiscoveredSystemsSummaryResponseData
                        {
                            DiscoveredCount = DiscoveredSystemsCount(result.Result.Count(), discoveredInNotConnectedManagedSystems)
                        }, null);
                }
                // A non-success status is passed through as the entry's StatusCode only, with no
                // name, message or resource fields.
                return new SaltGetDiscoveredSystemsSummaryResponse(request, null,
                    new ErrorEntry
                    {
                        StatusCode = result.StatusCode
                    });
            }
            catch (SkylineBaseException e)
            {
                // SkylineBaseException carries only a numeric code, which is mapped to an error
                // code before the entry is built.
                return new SaltGetDiscoveredSystemsSummaryResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(
                        new Error(
                            SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(
                                e.ErrorCode))));
            }
            catch (SkylineException e)
            {
                // SkylineException already carries a complete Error, which is converted as is.
                return new SaltGetDiscoveredSystemsSummaryResponse(request, null,
                    ErrorEntryHelper.CreateErrorEntryFromError(e.Error));
            }
        }
        public static int DiscoveredSystemsCount(int discoveredSystemsCount, int connectedManagedSystemsNotDiscoveredCount)
        {
            // Plain subtraction; the result is negative when the second argument is larger than
            // the first.
            return discoveredSystemsCount - connectedManagedSystemsNotDiscoveredCount;
        }
    }
}
