// Stand-in for the MediaRSS feed library (not served), written from 241's feed reader: SyndicationFeed.Load<MediaRssFeed>
// reads a feed whose items are MediaRssBase items.
using System.ServiceModel.Syndication;

namespace MediaRss
{
    public class MediaRssFeed : SyndicationFeed
    {
        protected override SyndicationItem CreateItem()
        {
            return new MediaRssBase();
        }
    }
}
