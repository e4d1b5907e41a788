/*
 * Pairs a feed URI with the ErrorCode reported for it; both properties remain settable after
 * construction.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

    public class FeedData
    {
        public FeedData(string uri, ErrorCode errorCode)
        {
            Uri = uri;
            ErrorCode = errorCode;
        }

        public string Uri { get; set; }

        public ErrorCode ErrorCode { get; set; }
    }
}
