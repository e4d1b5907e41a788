/*
 * Fetches an RSS feed over HTTP in the background, or reads a bundled sample feed from the
 * assembly's resources, and parses it into a MediaRssFeed. The parsed feed goes into a static
 * field and is passed to rssFeedLoaded subscribers. Load attaches the completion handler for each
 * download, and the handler detaches itself, so each download triggers it once. A download whose
 * text matches the last parsed text raises no event.
 */
using System;
using System.IO;
using System.Net;
using System.ServiceModel.Syndication;
using System.Windows;
using System.Xml;
using MediaRss;
using Lego.Retail.ControlLibrary;

namespace Lego.Retail.RSSReader
{
    public class RSSLoader
    {
        private WebClient xmlClient = new WebClient();

        private static SyndicationFeed rssFeed = null;
        private static string sampleRSSFeedXMLFile = "assets/mindstormsnews.xml";

        string rssXML;

        public void Load(string path)
        {
            try
            {
                // A second Load while a download is running is ignored, so the completion handler
                // is never attached twice.
                if (xmlClient.IsBusy)
                    return;
                xmlClient.DownloadStringCompleted += xmlClient_DownloadStringCompleted;

                xmlClient.DownloadStringAsync(new Uri(path, UriKind.Absolute));

            }
            catch (Exception)
            {
                // Removes the subscription when the download cannot start, for example when path
                // is not an absolute URI.
                xmlClient.DownloadStringCompleted -= xmlClient_DownloadStringCompleted;
            }
        }

        public void LoadSampleXML()
        {
            // Builds a relative pack URI to the sample XML, which is compiled into the assembly as
            // a resource.
            System.Windows.Resources.StreamResourceInfo resInfo = Application.GetResourceStream(new Uri("/Lego.Retail.RSSReader;component/" + sampleRSSFeedXMLFile, UriKind.Relative));
            using (System.IO.Stream stream = resInfo.Stream)
            using (XmlReader feedReader = XmlReader.Create(stream))
            {
                rssFeed = SyndicationFeed.Load<MediaRssFeed>(feedReader);
            }

            // Raised only when something has subscribed to rssFeedLoaded.
            RSSFeedLoaded handler = rssFeedLoaded;
            if (handler != null)
                handler(this, rssFeed);
        }

        void xmlClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Detaching here matches the subscription made in Load, so the next Load starts with
            // exactly one handler.
            xmlClient.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(xmlClient_DownloadStringCompleted);
            if (e.Error == null)
            {
                // Compares against the last text that parsed successfully, so an unchanged feed is
                // neither parsed again nor reported.
                if (rssXML != null && rssXML.Equals(e.Result))
                {
                    return;
                }


                using (XmlReader feedReader = XmlReader.Create(new StringReader(e.Result)))
                {
                    try
                    {
                        // feed is preserved to accessed by other controls
                        // so it is static
                        rssFeed = SyndicationFeed.Load<MediaRssFeed>(feedReader);
                        rssFeedLoaded(this, rssFeed);

                        // Stored only after parsing and the event both succeed, so text that
                        // failed will be parsed again on the next download.
                        rssXML = e.Result;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public delegate void RSSFeedLoaded(object sender, SyndicationFeed feed);
        public event RSSFeedLoaded rssFeedLoaded;
    }
}
