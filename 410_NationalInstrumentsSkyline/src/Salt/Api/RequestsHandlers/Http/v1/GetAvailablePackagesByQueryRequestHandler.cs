/*
 * Lists the packages available from the feeds named in a query request and converts each feed
 * package entry into a response object. An invalid argument instead writes an InvalidArgument
 * error to the HTTP request, and the method then returns null.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Feed;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetAvailablePackagesByQueryRequestHandler
    {
        internal static List<PackageResponse> Handle(IHttpRequest request, IFeedFacade feedFacade,
            QueryAvailablePackagesRequest getAvailablePackagesRequest)
        {
            try
            {
                // Feed URIs and OS architectures from every system configuration are flattened
                // into two separate sequences, so the facade gets no link between a URI and the
                // architectures of its own configuration.
                var feedUris = getAvailablePackagesRequest
                    .SystemConfigurations.SelectMany(x => x.FeedUris);
                var osArchitectures = getAvailablePackagesRequest
                    .SystemConfigurations.SelectMany(x =>
                        x.OsArchitectures);

                return feedFacade.GetPackagesFromFeeds(feedUris,
                        osArchitectures)
                    .Select(packageEntry => packageEntry.PackageEntryToPackageResponse()).ToList();
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.InvalidArgument)));
            }

            return null;
        }
    }
}
