// Stand-in for the MediaRSS feed library (not served), written from 241's SyndicationContentConverter, which looks up
// an item's Media RSS elements (media:thumbnail, media:player, ...) by local name.
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Xml.Linq;

namespace MediaRss
{
    /// <summary>
    /// A feed item with the elements the syndication reader did not map, as XML elements.
    /// </summary>
    public class MediaRssBase : SyndicationItem
    {
        public new IEnumerable<XElement> ElementExtensions
        {
            get { return base.ElementExtensions.Select(extension => extension.GetObject<XElement>()).ToList(); }
        }
    }
}
