/*
 * Looks up the packages available to a set of system configurations and returns them as a list of
 * package responses.
 */
using NationalInstruments.Skyline.Salt.Core.Feed;
using NationalInstruments.Skyline.Salt.Repository.Model.v1;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetAvailablePackagesByQueryRequestHandler.
    /// </summary>
    internal static class GetAvailablePackagesByQueryRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="feedFacade">The feed facade.</param>
        /// <returns>SaltGetAvailablePackagesByQueryResponse.</returns>
        internal static SaltGetAvailablePackagesByQueryResponse Handle(SaltGetAvailablePackagesByQueryRequest request, IFeedFacade feedFacade)
        {
            // The feed URIs and OS architectures of all configurations are flattened into two
            // separate sequences, so which feed went with which architecture is not passed on. For
            // example, configurations {f1; x64} and {f2; arm} become feeds f1, f2 and
            // architectures x64, arm.
            var feedUris = request.RequestData.SystemConfigurations.SelectMany(x => x.FeedUris);
            var osArchitectures = request.RequestData.SystemConfigurations.SelectMany(x => x.OsArchitectures);
            var packageEntries = feedFacade.GetPackagesFromFeeds(feedUris, osArchitectures);

            // No exception is caught here, so a failure in the facade or in the conversion leaves
            // this handler. The error argument is always null.
            return new SaltGetAvailablePackagesByQueryResponse(
                request,
                new GetAvailablePackagesByQueryResponseData
                {
                    Packages = packageEntries.Select(packageEntry => AmqpConversionHelper.PackageEntryToPackageResponse(packageEntry)).ToList(),
                },
                null);
        }
    }
}
