using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Threading;
using Lego.Retail.RSSReader;
using MediaRss;
using Xunit;

namespace Lego.Retail.RSSReader.Tests
{
    /// <summary>
    /// The news tab's reader on feed files made here: the loader downloads and parses a feed, the retail feed takes its
    /// channel, and the converters read its items for the view.
    /// </summary>
    public sealed class FeedReaderTests : IDisposable
    {
        private const string Feed =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<rss version=\"2.0\" xmlns:media=\"http://search.yahoo.com/mrss/\"><channel>" +
            "<title>MINDSTORMS News</title><link>http://news.example/</link><description>Robot news</description>" +
            "<copyright>(c) Bricks</copyright><language>en-us</language><pubDate>Mon, 02 Sep 2013 10:00:00 GMT</pubDate>" +
            "<item><title>New robot</title><description>Build it</description><link>http://news.example/robot</link>" +
            "<enclosure url=\"http://news.example/robot.jpg\" type=\"image/jpeg\" length=\"10\" />" +
            "<media:thumbnail url=\"http://news.example/robot-small.jpg\" /><media:player url=\"http://news.example/robot.mp4\" />" +
            "<media:credit>Designer</media:credit></item>" +
            "<item><title>Second story</title><description>More</description></item>" +
            "</channel></rss>";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "feedreader-" + Guid.NewGuid().ToString("N"));

        public FeedReaderTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void LoadingAFeedFileFillsTheRetailFeedWithItsChannelAndItems()
        {
            var loaded = new LoaderProbe(new RSSLoader());
            SyndicationFeed feed = loaded.Load(Write("news.xml", Feed));

            var feeds = new RetailFeeds();
            var changed = new List<string>();
            feeds.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            feeds.PopulateFeeds(feed);

            Assert.IsType<MediaRssFeed>(feed);
            Assert.Equal("MINDSTORMS News", feeds.Title);
            Assert.Equal("http://news.example/", feeds.FeedLink);
            Assert.Equal("(c) Bricks", feeds.Copyright);
            Assert.Equal("en-us", feeds.FeedLanguage);
            Assert.Equal("Robot news", feeds.Description);
            Assert.Equal("Mon, 02 Sep 2013 10:00:00 GMT", feeds.PubDate);
            Assert.Equal(new[] { "New robot", "Second story" }, feeds.FeedItems.Select(i => i.Title.Text));
            // The items are set last, so the carousel refills once the channel text is in place.
            Assert.Equal("FeedItems", changed.Last());
        }

        [Fact]
        public void AChannelWithoutOptionalElementsGivesEmptyTexts()
        {
            string bare = "<rss version=\"2.0\"><channel><title>Only a title</title><description /></channel></rss>";
            SyndicationFeed feed = new LoaderProbe(new RSSLoader()).Load(Write("bare.xml", bare));

            var feeds = new RetailFeeds();
            feeds.PopulateFeeds(feed);

            Assert.Equal("Only a title", feeds.Title);
            Assert.Equal("", feeds.FeedLink);
            Assert.Equal("", feeds.Copyright);
            Assert.Equal("", feeds.PubDate);
            Assert.Empty(feeds.FeedItems);
        }

        [Fact]
        public void TheLoaderReportsAFeedOnlyWhenItsTextIsNewAndParses()
        {
            var probe = new LoaderProbe(new RSSLoader());
            string file = Write("news.xml", Feed);
            Assert.NotNull(probe.Load(file));

            // The same text again: no reparse, no report.
            Assert.Null(probe.Load(file));
            // Text that is no feed, and a file that is not there: nothing is reported.
            Assert.Null(probe.Load(Write("broken.xml", "<rss><channel>")));
            Assert.Null(probe.Load(Path.Combine(_folder, "missing.xml")));

            // A changed feed is reported again.
            Assert.Equal("Changed", probe.Load(Write("news.xml", Feed.Replace("MINDSTORMS News", "Changed"))).Title.Text);
        }

        [Fact]
        public void TheConvertersReadAnItemsMediaElementsAndLinks()
        {
            SyndicationFeed feed = new LoaderProbe(new RSSLoader()).Load(Write("news.xml", Feed));
            SyndicationItem first = feed.Items.First();
            SyndicationItem second = feed.Items.Last();
            var media = new SyndicationContentConverter();

            Assert.Equal("http://news.example/robot-small.jpg", media.Convert(first, typeof(string), "thumbnail", null));
            Assert.Equal("http://news.example/robot.mp4", media.Convert(first, typeof(string), "player", null));
            Assert.Equal("Designer", media.Convert(first, typeof(string), "credit", null));
            Assert.Equal("", media.Convert(second, typeof(string), "thumbnail", null));
            Assert.Equal("", media.Convert(first, typeof(string), null, null));
            // The full-story text does not read the item at all.
            Assert.Equal("Full Story", media.Convert("anything", typeof(string), "FullStory", null));
            Assert.Throws<InvalidCastException>(() => media.Convert("anything", typeof(string), "thumbnail", null));

            Assert.Equal("http://news.example/robot", new SyndicationAlternateLinkConverter().Convert(first.Links, typeof(string), null, null));
            Assert.Equal("http://news.example/robot.jpg", new SyndicationImageLinkConverter().Convert(first.Links, typeof(string), null, null));
            Assert.Equal("", new SyndicationImageLinkConverter().Convert(second.Links, typeof(string), null, null));
            Assert.Equal("", new SyndicationAlternateLinkConverter().Convert(null, typeof(string), null, null));
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Loads a feed file through the loader as the news tab does and waits for the download to end; gives the feed
        /// the loader reported, or null when it reported none.
        /// </summary>
        private sealed class LoaderProbe
        {
            private readonly RSSLoader _loader;
            private SyndicationFeed _reported;

            public LoaderProbe(RSSLoader loader)
            {
                _loader = loader;
                _loader.rssFeedLoaded += (s, feed) => _reported = feed;
            }

            public SyndicationFeed Load(string file)
            {
                _reported = null;
                // The web client hands its completion (the loader's handler among its listeners) to the context the
                // download was started in: this one runs it and then tells that all the listeners have run. (The
                // client is idle again before its listeners run, so its busy flag can't tell.)
                var context = new CompletionContext();
                SynchronizationContext previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    _loader.Load(new Uri(file).AbsoluteUri);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
                Assert.True(context.Completed.Wait(TimeSpan.FromSeconds(30)));
                return _reported;
            }

            private sealed class CompletionContext : SynchronizationContext
            {
                public ManualResetEventSlim Completed { get; } = new ManualResetEventSlim();

                public override void Post(SendOrPostCallback d, object state)
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        Completed.Set();
                    }
                }
            }
        }
    }
}
