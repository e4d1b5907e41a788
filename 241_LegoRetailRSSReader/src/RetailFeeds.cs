using System;
using System.Collections.Generic;
using System.ServiceModel.Syndication;
using System.ComponentModel;
using System.Windows;
using MediaRss;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Data;

namespace Lego.Retail.RSSReader
{
    /* This class defines the properties of all the elements of an rss feed news.
     * All the properties are implement INotifyPropertyChanged interface.
     * 1) Title property - Its the RSS feed title
     * 2) Description property - Its the RSS feed description
     * 3) PubDate property - Its the RSS feed published date
     * 4) FeedLink property - This is the link of the feed
     * 5) Copyright property - This is the copyright of the feed
     * 6) FeedLanguage property - This is the language of the feed
     * 7) FeedItems property - This contains all the news items.
     * 8) RSSHeaderFontFamily property - This is the font family of the rss header.
     * 9) RSSHeaderColor property - This is the color of the rss header
     * 10) RSSHeaderFontSize -  This is the font size of the rss header
     * 11) RSSHeaderTracking - This is the tracking value of the rss header
     * 12) FallbackRSSHeaderfontFamily - This contains the fallback font family of the rss header.
     * 
     */
    public class RetailFeeds : INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// These fields back the bound properties below, and every setter raises PropertyChanged
        /// even when the value does not change.
        /// </summary>
        string title;
        string description;
        string pubDate;
        string feedLink;
        string copyright;
        string language;
        IEnumerable<SyndicationItem> feedItems;
        string rssHeaderFontFamily;
        string rssHeaderColor;
        double rssHeaderFontSize;
        int rssHeaderTracking;
        string fallbackrssHeaderFontFamily;
        string rssBodyFontFamily;
        string rssBodyColor;
        double rssBodyFontSize;
        int rssBodyTracking;
        string fallbackrssBodyFontFamily;
        string rssFullStoryFontFamily;
        string rssFullStoryColor;
        double rssFullStoryFontSize;
        int rssFullStoryTracking;
        string fallbackrssFullStoryFontFamily;
        #endregion

        #region Public Properties
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public string PubDate
        {
            get
            {
                return pubDate;
            }
            set
            {
                pubDate = value;
                OnPropertyChanged("PubDate");
            }
        }

        public string FeedLink
        {
            get
            {
                return feedLink;
            }
            set
            {
                feedLink = value;
                OnPropertyChanged("FeedLink");
            }
        }

        public string Copyright
        {
            get
            {
                return copyright;
            }
            set
            {
                copyright = value;
                OnPropertyChanged("Copyright");
            }
        }

        public string FeedLanguage
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
                OnPropertyChanged("FeedLanguage");
            }
        }

        /// <summary>
        /// This holds feed.Items itself and is not copied, so bindings enumerate the feed's own
        /// collection.
        /// </summary>
        public IEnumerable<SyndicationItem> FeedItems
        {
            get
            {
                return feedItems;
            }
            set
            {
                feedItems = value;
                OnPropertyChanged("FeedItems");
            }
        }

        public string RSSHeaderFontFamily
        {
            get
            {
                return rssHeaderFontFamily;
            }
            set
            {
                rssHeaderFontFamily = value;
                OnPropertyChanged("RSSHeaderFontFamily");
            }
        }

        public string RSSHeaderColor
        {
            get
            {
                return rssHeaderColor;
            }
            set
            {
                rssHeaderColor = value;
                OnPropertyChanged("RSSHeaderColor");
            }
        }

        public double RSSHeaderFontSize
        {
            get
            {
                return rssHeaderFontSize;
            }
            set
            {
                rssHeaderFontSize = value;
                OnPropertyChanged("RSSHeaderFontSize");
            }
        }

        public int RSSHeaderTracking
        {
            get
            {
                return rssHeaderTracking;
            }
            set
            {
                rssHeaderTracking = value;
                OnPropertyChanged("RSSHeaderTracking");
            }
        }

        public string FallbackRSSHeaderFontFamily
        {
            get
            {
                return fallbackrssHeaderFontFamily;
            }
            set
            {
                fallbackrssHeaderFontFamily = value;
                OnPropertyChanged("FallbackRSSHeaderFontFamily");
            }
        }

        public string RSSBodyFontFamily
        {
            get
            {
                return rssBodyFontFamily;
            }
            set
            {
                rssBodyFontFamily = value;
                OnPropertyChanged("RSSBodyFontFamily");
            }
        }

        public string RSSBodyColor
        {
            get
            {
                return rssBodyColor;
            }
            set
            {
                rssBodyColor = value;
                OnPropertyChanged("RSSBodyColor");
            }
        }

        public double RSSBodyFontSize
        {
            get
            {
                return rssBodyFontSize;
            }
            set
            {
                rssBodyFontSize = value;
                OnPropertyChanged("RSSBodyFontSize");
            }
        }

        public int RSSBodyTracking
        {
            get
            {
                return rssBodyTracking;
            }
            set
            {
                rssBodyTracking = value;
                OnPropertyChanged("RSSBodyTracking");
            }
        }

        public string FallbackRSSBodyFontFamily
        {
            get
            {
                return fallbackrssBodyFontFamily;
            }
            set
            {
                fallbackrssBodyFontFamily = value;
                OnPropertyChanged("FallbackRSSBodyFontFamily");
            }
        }

        public string RSSFullStoryFontFamily
        {
            get
            {
                return rssFullStoryFontFamily;
            }
            set
            {
                rssFullStoryFontFamily = value;
                OnPropertyChanged("RSSFullStoryFontFamily");
            }
        }

        public string RSSFullStoryColor
        {
            get
            {
                return rssFullStoryColor;
            }
            set
            {
                rssFullStoryColor = value;
                OnPropertyChanged("RSSFullStoryColor");
            }
        }

        public double RSSFullStoryFontSize
        {
            get
            {
                return rssFullStoryFontSize;
            }
            set
            {
                rssFullStoryFontSize = value;
                OnPropertyChanged("RSSFullStoryFontSize");
            }
        }

        public int RSSFullStoryTracking
        {
            get
            {
                return rssFullStoryTracking;
            }
            set
            {
                rssFullStoryTracking = value;
                OnPropertyChanged("RSSFullStoryTracking");
            }
        }

        public string FallbackRSSFullStoryFontFamily
        {
            get
            {
                return fallbackrssFullStoryFontFamily;
            }
            set
            {
                fallbackrssFullStoryFontFamily = value;
                OnPropertyChanged("FallbackRSSFullStoryFontFamily");
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// This method populates the feeds by checking for null and extracting the information.
        /// The pubDate is extracted because it belongs to a differnet namespace other than RSS 2.0
        /// </summary>
        public void PopulateFeeds(SyndicationFeed feed)
        {
            // feed.Title is not null-checked, unlike the other channel fields, so a feed without a
            // title throws here.
            Title = feed.Title.Text;
            // Only the first channel link is used, whatever its relationship type; an empty or
            // null list gives an empty string.
            FeedLink = GetFeedLink(feed.Links);
            Copyright = GetSyndicationTextContent(feed.Copyright);
            FeedLanguage = feed.Language;
            Description = GetSyndicationTextContent(feed.Description);
            // pubDate is not mapped by SyndicationFeed, so it is read from the unrecognised
            // channel elements.
            PubDate = GetPubDate(feed.ElementExtensions);
            // FeedItems is set last; its change notification repopulates the carousel after all
            // the channel text is in place.
            FeedItems = feed.Items;
        }
        #endregion

        /// <summary>
        /// This method extracts the text of a syndication content such as the rss:description tag under a channel
        /// </summary>
        private string GetSyndicationTextContent(TextSyndicationContent syndContent)
        {
            // A null content or null text both become an empty string, so bound text never
            // receives null.
            string syndicationString = "";
            if (syndContent != null)
            {
                syndicationString = syndContent.Text == null ? "" : syndContent.Text;
            }
            return syndicationString;
        }

        /// <summary>
        /// This method extracts the rss:link tag under a channel
        /// </summary>
        private string GetFeedLink(IEnumerable<SyndicationLink> links)
        {
            string syndicationLink = "";
            // Count() walks the whole sequence; the first element is taken only when at least one
            // exists.
            if ((links != null) && links.Count() > 0)
            {
                SyndicationLink link = links.ElementAt(0);
                syndicationLink = link.Uri == null ? "" : link.Uri.ToString();
            }
            return syndicationLink;
        }

        /// <summary>
        /// This method extracts the rss:pubDate tag under a channel
        /// </summary>
        private string GetPubDate(SyndicationElementExtensionCollection elementExtns)
        {
            string pubDate = "";
            if (elementExtns != null)
            {
                foreach (SyndicationElementExtension ext in elementExtns)
                {
                    // Each extension is read as an XElement, so any element of the same kind is
                    // visited.
                    XElement element = ext.GetObject<XElement>();
                    // The comparison is on the full XName with no namespace, so an element named
                    // pubDate that has a namespace does not match.
                    if (element.Name == "pubDate")
                    {
                        pubDate = element.Value;
                        // The first match wins; later pubDate elements are ignored.
                        return pubDate;
                    }
                }
            }
            // An empty string means no pubDate was found.
            return pubDate;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion
    }

    /// <summary>
    /// This class extracts the attribute of an item in the ATOM
    /// properties of a feed item of an rss feed.
    /// The attribute type is alternate which defines the link.
    /// </summary>
    public class SyndicationAlternateLinkConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the bound value is not a link sequence; a null value gives an
            // empty string.
            IEnumerable<SyndicationLink> alternateLinks = (IEnumerable<SyndicationLink>)value;
            string link = "";
            if (alternateLinks != null)
            {
                // Matching on "alternate" is case-sensitive, and only the first matching link is
                // used.
                alternateLinks = alternateLinks.Where(x => x.RelationshipType == "alternate");
                if ((alternateLinks != null) && alternateLinks.Count() > 0)
                {
                    SyndicationLink syndlink = alternateLinks.ElementAt(0);
                    link = syndlink.Uri == null ? "" : syndlink.Uri.ToString();
                }
            }
            return link;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack passes the value through unchanged, because the binding is only meant to
            // be read.
            return value;
        }
    }

    /// <summary>
    /// This class extracts the attribute of an item in the ATOM
    /// properties of a feed item of an rss feed.
    /// The attribute type is enclosure which defines the image.
    /// </summary>
    public class SyndicationImageLinkConverter : IValueConverter
    {
        /// <summary>
        /// This method returns the first enclosure link of the links as a string.
        /// </summary>
        /// <param name="value">
        /// The links
        /// </param>
        /// <param name="targetType">
        /// Type of item
        /// </param>
        /// <param name="parameter">
        /// Parameter to be passed
        /// </param>
        /// <param name="culture">
        /// Resource containing the culture information
        /// </param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the bound value is not a link sequence; a null value gives an
            // empty string.
            IEnumerable<SyndicationLink> enclosureLinks = (IEnumerable<SyndicationLink>)value;
            string link = "";
            if (enclosureLinks != null)
            {
                //Filter the links for attribute enclosure
                enclosureLinks = enclosureLinks.Where(x => x.RelationshipType == "enclosure");
                // The Where result is never null, so the Count check alone decides. No enclosure
                // gives an empty string.
                if ((enclosureLinks != null) && enclosureLinks.Count() > 0)
                {
                    SyndicationLink syndlink = enclosureLinks.ElementAt(0);
                    link = syndlink.Uri == null ? "" : syndlink.Uri.ToString();
                }
            }
            return link;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack passes the value through unchanged.
            return value;
        }
    }
}
