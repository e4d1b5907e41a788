/*
 * The constructor receives the session, and this view model disposes it. QueryFeedsAsync replaces
 * the list with the session's feeds in natural name order. Add, modify and remove each call the
 * session first and change the list only after that call returns. ChangeAsync wraps those three
 * calls and records their outcome in HResult. Every await resumes on the calling context, so the
 * bound collection is changed where the call began.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Feeds
{
    /// <summary>
    /// The feeds of the target that the feed management dialog lists and changes. <see cref="HResult"/> stays null
    /// until a change is made, then holds 0 or the error code of the last change that failed.
    /// </summary>
    internal class FeedManagementViewModel : ViewModel
    {
        /// <summary>
        /// Owned here: it is disposed with this view model, so it must not be used after disposal.
        /// </summary>
        private readonly ISystemConfigurationSession _session;

        public FeedManagementViewModel(ISystemConfigurationSession session)
        {
            _session = session;
        }

        public ObservableCollection<FeedViewModel> Feeds { get; } = new ObservableCollection<FeedViewModel>();

        public int? HResult { get; private set; }

        public async Task QueryFeedsAsync()
        {
            var feeds = await _session.SoftwareFeedManager.GetSoftwareFeedsAsync().ConfigureAwait(true);
            // Cleared only after the fetch returns, so a failed fetch leaves the earlier list in
            // place.
            Feeds.Clear();
            // Natural order puts "Feed9" before "Feed10", where ordinal order would reverse them.
            foreach (var feed in feeds.OrderBy(f => f.Name, NaturalStringComparer.Instance))
            {
                Feeds.Add(new FeedViewModel(feed));
            }
        }

        public Task AddFeedAsync(SoftwareFeed feed)
        {
            return ChangeAsync(async () =>
            {
                await _session.SoftwareFeedManager.AddSoftwareFeedAsync(feed).ConfigureAwait(true);
                // Appended at the end rather than at its sorted place; the order is restored only
                // by the next query.
                Feeds.Add(new FeedViewModel(feed));
            });
        }

        public Task ModifyFeedAsync(FeedViewModel feedViewModel, string originalName, SoftwareFeed feed)
        {
            return ChangeAsync(async () =>
            {
                // originalName identifies the feed on the target, because the new feed may carry a
                // different name.
                await _session.SoftwareFeedManager.ModifySoftwareFeedAsync(originalName, feed).ConfigureAwait(true);
                feedViewModel.Feed = feed;
            });
        }

        public Task RemoveFeedAsync(FeedViewModel feedViewModel)
        {
            return ChangeAsync(async () =>
            {
                // The feed is removed on the target by its name, and then the same view model
                // instance is removed from the list.
                await _session.SoftwareFeedManager.RemoveSoftwareFeedAsync(feedViewModel.Name).ConfigureAwait(true);
                Feeds.Remove(feedViewModel);
            });
        }

        protected override void DisposeManagedResources()
        {
            _session.Dispose();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// On success HResult becomes 0. On a SystemConfigurationException it takes the error code
        /// and the exception is rethrown to the caller. Any other exception leaves HResult
        /// unchanged.
        /// </summary>
        private async Task ChangeAsync(System.Func<Task> change)
        {
            try
            {
                await change().ConfigureAwait(true);
                HResult = 0;
            }
            catch (SystemConfigurationException ex)
            {
                HResult = (int)ex.ErrorCode;
                throw;
            }
        }
    }

    /// <summary>
    /// One feed of the list.
    /// </summary>
    internal class FeedViewModel : ViewModel
    {
        private SoftwareFeed _feed;

        public FeedViewModel(SoftwareFeed feed)
        {
            _feed = feed;
        }

        public SoftwareFeed Feed
        {
            get => _feed;
            set
            {
                // Only a feed that differs by default equality raises "Feed" and then the broader
                // change below.
                if (this.SetPropertyValue(ref _feed, value))
                {
                    // An empty property name tells WPF bindings that every property changed, so
                    // Name, Uri, IsEnabled and IsTrusted, which read through Feed, refresh
                    // together.
                    RaisePropertyChanged(string.Empty);
                }
            }
        }

        public string Name => Feed.Name;

        public string Uri => Feed.Uri;

        public bool IsEnabled => Feed.IsEnabled;

        public bool IsTrusted => Feed.IsTrusted;
    }
}
