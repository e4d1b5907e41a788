/*
 * Refreshes packages from a list of feed URIs in one facade call and maps the outcome to the HTTP
 * response. Success gives No Content, an invalid argument gives InvalidArgument, and a failure of
 * some feeds gives a partial-success body. Null is returned whenever the response has already been
 * sent.
 */
namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    using System.Collections.Generic;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Errors;
    using NationalInstruments.Skyline.Salt.Core.Feed;
    using NationalInstruments.Skyline.Salt.Errors;
    using NationalInstruments.Skyline.SkylineUtilities.WebServices;
    using NationalInstruments.Skyline.Sysmgmt.Http;

    internal static class ConfigureAndUpdateMultipleFeedsRequestHandler
    {
        internal static PartialSuccessResponse Handle(IHttpRequest request, IFeedFacade feedFacade, List<string> feedUris)
        {
            try
            {
                feedFacade.RefreshPackagesFromFeeds(feedUris);
                request.SendResponse(HttpResponse.NoContent);
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylinePartialSuccessException<FeedData> ex)
            {
                var error = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                foreach (var failedFeed in ex.ErrorEntries)
                {
                    // Only failed feeds whose error code matches the case below are added as parse
                    // errors tagged with their URI; an entry with any other code adds no inner
                    // error to the returned body.
                    switch (failedFeed.ErrorCode)
                    {
                        case -254019:
                            error.AddInnerError(
                                new Error(SaltServiceErrorCodes.ParseError, failedFeed.Uri),
                                Core.SaltFeedResourceType.Type,
                                failedFeed.Uri);
                            break;
                    }
                }

                return new PartialSuccessResponse
                {
                    Error = error,
                };
            }

            return null;
        }
    }
}
