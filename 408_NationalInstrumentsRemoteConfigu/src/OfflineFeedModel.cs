using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Software
{
	/// <summary>
	/// Manages the web server for software feeds used during offline software installation.
	/// </summary>
#pragma warning disable CA1063 // Implement IDisposable Correctly
	public class OfflineFeedModel : Restricted.RemoteConfiguration.Disposable
#pragma warning restore CA1063 // Implement IDisposable Correctly
	{
		private const int MinimumPortValue = 1024;
		private const int MaximumPortValue = 65535;

		private readonly IFeedAccessor _feedAccessor;
		private readonly IFeedHost _feedHost;

		internal OfflineFeedModel(IFeedAccessor feedAccessor, IFeedHost feedHost)
		{
			_feedAccessor = feedAccessor;
			_feedHost = feedHost;
			Port = _feedHost.FindRecommendedPort();
		}

		/// <summary>
		/// The list of possible ways to access software feeds.
		/// </summary>
		public FeedConnectionSources PossibleFeedConnectionSources { get; private set; }

		/// <summary>
		/// The list of software feeds that cannot be accessed using the target online.
		/// </summary>
		public IEnumerable<string> InaccessibleFeedUris { get; private set; }

		/// <summary>
		/// Gets the source that is being used to access the software feeds.
		/// </summary>
		public FeedConnectionSources FeedConnectionSource { get; private set; }

		/// <summary>
		/// Gets or sets the TCP port for the web server.
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// Gets a value indicating whether any of the software feeds can be accessed using the target online.
		/// </summary>
		public bool CanTargetAccessAnyFeedUsingHost => _feedAccessor.AllFeeds.Any(f => f.CanTargetAccessFeedUsingHost);

		/// <summary>
		/// Gets a value indicating whether the web server is hosting software feeds.
		/// </summary>
		public bool IsHostingFeeds { get; private set; }

		/// <summary>
		/// Gets the target accessibility of the software feeds.
		/// </summary>
		public FeedAccessibility AggregateTargetAccessibility { get; private set; }

		/// <summary>
		/// Gets the proxy accessibility of the software feeds.
		/// </summary>
		public FeedAccessibility AggregateHostProxyAccessibility { get; private set; }

		/// <summary>
		/// Gets the local repository accessibility of the software feeds.
		/// </summary>
		public FeedAccessibility AggregateHostRepositoryAccessibility { get; private set; }

		/// <summary>
		/// Initializes the object by querying the software feeds.
		/// </summary>
		public async Task InitializeAsync()
		{
			if (IsHostingFeeds)
			{
				throw new InvalidOperationException("Cannot re-initialize while hosting feeds.");
			}
			var aggregateTargetAccessibility = await _feedAccessor.QueryAccessibilityWithCleanupIfNeededAsync(_feedHost, CancellationToken.None);
			var inaccessibleFeeds = _feedAccessor.GetInaccessibleFeeds().ToList();
			// TargetConnection is offered only when every feed is reachable directly; an empty
			// inaccessible list therefore yields TargetConnection, and host options are OR-ed onto
			// it below.
			PossibleFeedConnectionSources = inaccessibleFeeds.Any()
				? FeedConnectionSources.None
				: FeedConnectionSources.TargetConnection;
			// Host-based sources are offered only when the web server is installed, so without it
			// the result is None or TargetConnection.
			if (_feedHost.IsWebServerInstalled)
			{
				//Calculate whether we can install using the host repository
				PossibleFeedConnectionSources |= CalculateCanInstallUsingHostRepository(inaccessibleFeeds) ? FeedConnectionSources.HostRepository : 0;
				//Calculate whether we can install using host based proxing
				PossibleFeedConnectionSources |= CalculateCanInstallUsingProxy(inaccessibleFeeds) ? FeedConnectionSources.HostProxy : 0;
			}
			// Only feeds the host cannot serve either are listed, and by their active URI; after
			// hosting starts, the list is rebuilt from the original URIs instead.
			InaccessibleFeedUris = inaccessibleFeeds.Where(f => !f.CanTargetAccessFeedUsingHost).Select(f => f.ActiveFeed.Uri).ToList();
			AggregateTargetAccessibility = aggregateTargetAccessibility;
			AggregateHostRepositoryAccessibility = CalculateAggregateAccessibility(f => f.ExistsInHostRepository);
			AggregateHostProxyAccessibility = CalculateAggregateAccessibility(f => f.CanHostProxyOriginalFeed);
		}

		/// <summary>
		/// Calculates the accessibility of all feeds using the given predicate.
		/// </summary>
		/// <param name="accessibilityPredicate">A predicate used to determine if a feed pair is accessible.</param>
		private FeedAccessibility CalculateAggregateAccessibility(Func<FeedRedirectPair, bool> accessibilityPredicate)
		{
			// All() is true for an empty feed list, so with no feeds this returns All rather than
			// None.
			var allAccessible = _feedAccessor.AllFeeds.All(accessibilityPredicate);
			var anyAccessible = _feedAccessor.AllFeeds.Any(accessibilityPredicate);
			if (!allAccessible)
			{
				return anyAccessible ? FeedAccessibility.Some : FeedAccessibility.None;
			}
			return FeedAccessibility.All;
		}

		/// <summary>
		/// Determines if inaccessible feeds are downloaded to the host repository.
		/// If there are no inaccessible feeds then determine if any feeds are downloaded to the host repository.
		/// </summary>
		/// <param name="inaccessibleFeeds">The list of inaccessible feeds.</param>
		private bool CalculateCanInstallUsingHostRepository(IEnumerable<FeedRedirectPair> inaccessibleFeeds)
		{
			// With nothing inaccessible, one cached feed is enough to offer the repository;
			// otherwise every inaccessible feed must be cached, because one missing feed would
			// leave the install incomplete.
			return !inaccessibleFeeds.Any() ? _feedAccessor.AllFeeds.Any(f => f.ExistsInHostRepository) : inaccessibleFeeds.All(f => f.ExistsInHostRepository);
		}

		/// <summary>
		/// Determines if we are able to proxy the targets inaccessible feeds.
		/// If there are no inaccessible feeds then determine if we are able to proxy any of the feeds.
		/// </summary>
		/// <param name="inaccessibleFeeds">The list of inaccessible feeds.</param>
		private bool CalculateCanInstallUsingProxy(List<FeedRedirectPair> inaccessibleFeeds)
		{
			// The || binds after the conditional's else branch, so the image fallback is tried
			// only when some feeds are inaccessible and not all of them can be proxied.
			return !inaccessibleFeeds.Any() ? _feedAccessor.AllFeeds.Any(f => f.CanHostProxyOriginalFeed) : inaccessibleFeeds.All(f => f.CanHostProxyOriginalFeed) || CanProxyDistFeedForSystemWithoutImage(inaccessibleFeeds);
		}

		/// <summary>
		/// If the NI-dist feed is accessible and the system does not have a software image, we can proxy the host's software feed.
		/// This allows systems without a software image to install/update software from online host feeds.
		/// </summary>
		/// <param name="inaccessibleFeeds">The list of inaccessible feeds.</param>
		private bool CanProxyDistFeedForSystemWithoutImage(List<FeedRedirectPair> inaccessibleFeeds)
		{
			// An empty or null LocalFeedsVersion is taken to mean the system has no software
			// image.
			return string.IsNullOrEmpty(_feedHost.LocalFeedsVersion) && inaccessibleFeeds.Any(f => f.OriginalFeed.Name == "NI-dist" && f.CanHostProxyOriginalFeed);
		}

		/// <summary>
		/// Initializes the object for an existing web server instance.  E.g. a web server hosting feeds for a different process.
		/// </summary>
		public void InitializeForExistingServerInstance()
		{
			// Adopts a server that may have been started elsewhere; both host sources are reported
			// because the running server's mode cannot be told from here.
			IsHostingFeeds = _feedHost.IsWebServerRunning;
			FeedConnectionSource = _feedHost.IsWebServerRunning ? FeedConnectionSources.HostRepository | FeedConnectionSources.HostProxy : FeedConnectionSources.None;
		}

		/// <summary>
		/// Updates the web server's TCP port.
		/// </summary>
		/// <param name="portString">A string containing the port number.</param>
		public bool TrySetPort(string portString)
		{
			// Ports below 1024 are rejected, and non-numeric text fails the parse, leaving Port
			// unchanged; for example "8080" is accepted and "80" returns false.
			if (int.TryParse(portString, out var port) && port >= MinimumPortValue && port <= MaximumPortValue)
			{
				Port = port;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Start the web server and redirect non-accessible feeds to it.  If the software feeds are not downloaded then they will be. 
		/// </summary>
		/// <param name="source">The way to translate inaccessible feeds for the target.</param>
		/// <param name="isInteractive">If true we will show a marquee progressing bar for server startup.</param>
		/// <returns>A task that contains true if all feeds are accessible; otherwise, false.</returns>
		/// <exception cref="FeedHostException">Thrown if the web server was already running or the given port is being used.</exception>
		public async Task<bool> EnsureFeedsConnectedAsync(FeedConnectionSources source, bool isInteractive)
		{
			if (IsHostingFeeds)
			{
				throw new FeedHostException(FeedHostReturnCode.ALREADY_EXISTING_WEB_SERVER);
			}

			// No server is started and IsHostingFeeds stays false, so a later
			// StopHostingFeedsAsync does nothing.
			if (source == FeedConnectionSources.TargetConnection)
			{
				//The target does not need to redirect (Useful for downloading)
				FeedConnectionSource = source;
				return true;
			}
			
			var serverAddress = new System.Net.IPEndPoint(_feedAccessor.FindRoutableHostAddressForTarget(), Port);
			// Checked before any feed is redirected so a busy port fails without leaving the
			// target pointed at a server that never starts.
			if (_feedHost.GetPortStatus(serverAddress).HasFlag(PortRestrictions.InUse))
			{
				throw new FeedHostException(FeedHostReturnCode.PORT_NOT_AVAILABLE);
			}
			var useLocalRepository = source == FeedConnectionSources.HostRepository;
			IEnumerable<string> feedsWithoutCachedMetadata = await RedirectFeedsToHostAddressAsync(serverAddress, source).ConfigureAwait(true);
			// IsHostingFeeds is set before the server starts so that StopHostingFeedsAsync below,
			// and any later cleanup, will undo the redirection even if startup or the query that
			// follows fails.
			FeedConnectionSource = source;
			IsHostingFeeds = true;
			await _feedHost.StartServerAsync(serverAddress, feedsWithoutCachedMetadata, useLocalRepository, isInteractive).ConfigureAwait(true);
			//Update our feed accessibility (We don't need to cleanup, because we are updating the status for the host repository/proxy)
			var aggregateTargetAccessibility = await _feedAccessor.QueryFeedAccessibilityAsync(_feedHost, CancellationToken.None);
			//Update our failed feed URI, which will be displayed to the user.
			InaccessibleFeedUris = _feedAccessor.GetInaccessibleFeeds().Select(f => f.OriginalFeed.Uri).ToList();
			var allFeedsAccessible = aggregateTargetAccessibility == FeedAccessibility.All;
			//If there are any feeds that are only partially accessible, then stop the server and return.
			if (!allFeedsAccessible)
			{
				// Stopping also restores the target's feeds, so a partial result never leaves the
				// target redirected.
				await StopHostingFeedsAsync().ConfigureAwait(true);
			}
			return allFeedsAccessible;
		}

		private async Task<IEnumerable<string>> RedirectFeedsToHostAddressAsync(System.Net.IPEndPoint serverAddress, FeedConnectionSources source)
		{
			//For efficiency, we will not return the feeds without cached metadata if using a download repository.
			if (source == FeedConnectionSources.HostRepository)
			{
				await _feedAccessor.ModifyTargetFeedsForLocalRepositoryAsync(serverAddress, _feedHost).ConfigureAwait(true);
				return Enumerable.Empty<string>();
			}
			var feedsWithoutCachedMetadata = await _feedAccessor.ModifyTargetFeedsForProxyAsync(serverAddress, _feedHost).ConfigureAwait(true);
			// The redirected inaccessible feeds are listed alongside those lacking cached metadata
			// so that the proxy server is told about both; duplicates are not removed.
			return _feedAccessor.GetInaccessibleFeeds().Where(f => f.IsRedirectedTo(serverAddress)).Select(f => f.ActiveFeed.Uri).Concat(feedsWithoutCachedMetadata);
		}

		/// <summary>
		/// Redirect any non-accessible software feeds to use the web server (if we are hosting feeds)
		/// </summary>
		public async Task RedirectFeedsToFeedHostAsync()
		{
			// Without a running server there is nothing to redirect to.
			if (!IsHostingFeeds) return;
			var aggregateTargetAccessibility = await _feedAccessor.QueryFeedAccessibilityAsync(_feedHost, CancellationToken.None);
			// Redirection is repeated only when some feed is unreachable, for example after the
			// target's feeds were reset while hosting.
			if (aggregateTargetAccessibility != FeedAccessibility.All)
			{
				var serverAddress = new System.Net.IPEndPoint(_feedAccessor.FindRoutableHostAddressForTarget(), Port);
				await RedirectFeedsToHostAddressAsync(serverAddress, FeedConnectionSource).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Stop hosting any files and cleanup software feeds.
		/// </summary>
		public async Task StopHostingFeedsAsync()
		{
			if (!IsHostingFeeds) return;
			// The flag is cleared before cleanup so that a second call, or one made while this
			// cleanup is running, returns early.
			_feedHost.StopServer();
			IsHostingFeeds = false;
			await CleanupTargetFeedsAsync().ConfigureAwait(true);
			//Refresh our final accessibility status. We don't need to cleanup again.
			await _feedAccessor.QueryFeedAccessibilityAsync(_feedHost, CancellationToken.None);
		}

		private async Task CleanupTargetFeedsAsync()
		{
			try
			{
				// A cleanup failure is swallowed so that stopping still completes and the
				// accessibility refresh below still runs.
				await _feedAccessor.CleanupTargetFeedsAsync().ConfigureAwait(true);
			}
			catch (SystemConfiguration.SystemConfigurationException)
			{
				//Swallow and continue on. When offline, a feed may not be accessible which is fine for our purposes of redirection now and cleanup later.
			}
		}
		
		/// <inheritdoc/>
		protected override void DisposeManagedResources()
		{
			// The model owns the feed host and disposes it; the server is not stopped here first.
			_feedHost.Dispose();
			base.DisposeManagedResources();
		}
	}
}
