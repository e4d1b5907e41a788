/*
 * A feed name and URI pair copied from StoreItemFeed, used in both the installer and the suite
 * content models. The parameterless constructor leaves both values null.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreItemFeedModel
    {
        public StoreItemFeedModel()
        {
        }

        public StoreItemFeedModel(StoreItemFeed storeItemFeed)
        {
            FeedName = storeItemFeed.FeedName;
            Uri = storeItemFeed.Uri;
        }

        public string FeedName { get; set; }
        public string Uri { get; set; }
    }
}
