/*
 * Refreshes packages from the feeds named by the request's feed URI through the feed facade and
 * reports the outcome. A full success returns a null error entry. A partial success returns a
 * parent error entry that lists only the feeds that failed with one particular error code, and any
 * other exception is not caught here.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Feed;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class ConfigureAndUpdateMultipleFeedsRequestHandler
    {
        internal static SaltConfigureAndUpdateMultipleFeedsResponse Handle(
            SaltConfigureAndUpdateMultipleFeedsRequest request,
            IFeedFacade feedFacade)
        {
            try
            {
                feedFacade.RefreshPackagesFromFeeds(request.RequestData.FeedUri);
                return new SaltConfigureAndUpdateMultipleFeedsResponse(
                    (IRoutingSource)request,
                    (SaltObjects.ErrorEntry)null);
            }
            catch (SkylinePartialSuccessException<FeedData> exception)
            {
                var parentErrorEntry = ErrorEntryHelper.CreateErrorEntryFromError(
                    new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred), (string)null, (string)null);
                foreach (FeedData errorEntry in exception.ErrorEntries)
                {
                    // Entries with any other error code are dropped, so the parent can come back
                    // with no inner errors even though the facade signalled a partial failure.
                    if (errorEntry.ErrorCode == -254019)
                    {
                        // The resource type is left null, and the feed URI serves as both the
                        // error argument and the resource id.
                        parentErrorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(
                            new Error(SaltServiceErrorCodes.ParseError, errorEntry.Uri),
                            (string)null,
                            errorEntry.Uri));
                    }
                }

                return new SaltConfigureAndUpdateMultipleFeedsResponse(
                    (IRoutingSource)request,
                    parentErrorEntry);
            }
        }
    }
}
