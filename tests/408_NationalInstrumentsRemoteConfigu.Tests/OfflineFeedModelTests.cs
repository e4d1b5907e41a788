/*
 * Tests of the offline feed model, each run on a Rig that connects the software model to an
 * in-memory target, host utilities in a temporary folder and a feed server on the loopback
 * interface. Each test adds feeds to the target, some served by the loopback server and some not,
 * and calls InitializeAsync to probe them before reading the accessibility and connection-source
 * properties. It then checks what connecting through the host does: the target's feeds are
 * redirected to a proxy on the model's port, the server is started, and the original URIs come
 * back when hosting stops. Port validation, busy and blocked ports, and the user's consent to
 * unblock a port are covered as well.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    /// <summary>
    /// Every test disposes its Rig, which disposes the model and the loopback server, so no port or
    /// server outlives a test.
    /// </summary>
    public class OfflineFeedModelTests
    {
        [Fact]
        public async Task AReachableTargetConnectsDirectlyAndNeedsNoServer()
        {
            using (var rig = new Rig())
            {
                rig.Shell.FetchingOverHttp();
                rig.AddFeed("main");
                await rig.Feeds.InitializeAsync();

                // The only feed is served and the target reaches it directly, so accessibility is
                // All, and both a direct target connection and the host proxy are offered as
                // sources.
                Assert.Equal(FeedAccessibility.All, rig.Feeds.AggregateTargetAccessibility);
                Assert.Equal(FeedConnectionSources.TargetConnection | FeedConnectionSources.HostProxy, rig.Feeds.PossibleFeedConnectionSources);
                Assert.Empty(rig.Feeds.InaccessibleFeedUris);
                // The server logged a fetch of the feed's package index, which shows the probe
                // really went over HTTP to the loopback server.
                Assert.Contains("/feeds/main/Packages", rig.Server.Requests);

                // A direct connection succeeds without hosting: the model does not start hosting,
                // and no server configuration is passed to the host.
                Assert.True(await rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.TargetConnection, false));
                Assert.False(rig.Feeds.IsHostingFeeds);
                Assert.Empty(rig.Host.Started);
            }
        }

        [Fact]
        public async Task AnOfflineTargetIsOfferedOnlyWhatTheHostCanServeForEveryUnreachableFeed()
        {
            using (var rig = new Rig())
            {
                rig.AddFeed("main");
                // The "missing" feed is given a URI on the server's port, but the server has no
                // content for it, so probing it fails.
                var missing = rig.AddFeed("missing", onServer: false);
                await rig.Feeds.InitializeAsync();

                // The host reaches one feed of two: no way to reach them all, and the one no way reaches is listed.
                Assert.Equal(FeedAccessibility.None, rig.Feeds.AggregateTargetAccessibility);
                // Here the target reaches no feed by itself, because the shell was not set up to
                // fetch over HTTP. The host still reaches main, which makes host-proxy
                // accessibility Some.
                Assert.Equal(FeedAccessibility.Some, rig.Feeds.AggregateHostProxyAccessibility);
                Assert.Equal(FeedConnectionSources.None, rig.Feeds.PossibleFeedConnectionSources);
                Assert.True(rig.Feeds.CanTargetAccessAnyFeedUsingHost);
                // Only the feed that neither the target nor the host can reach is listed as
                // inaccessible.
                Assert.Equal(new[] { missing }, rig.Feeds.InaccessibleFeedUris);

                // Once the host's repository holds both, it serves every unreachable feed.
                Directory.CreateDirectory(Path.Combine(rig.Host.LocalFeedsRootPath, "127.0.0.1", "feeds", "missing"));
                await rig.Feeds.InitializeAsync();
                // One folder out of two is not enough: the repository becomes a source only when a
                // folder exists for every feed on the target.
                Assert.Equal(FeedConnectionSources.None, rig.Feeds.PossibleFeedConnectionSources);
                Directory.CreateDirectory(Path.Combine(rig.Host.LocalFeedsRootPath, "127.0.0.1", "feeds", "main"));
                await rig.Feeds.InitializeAsync();
                // With both folders present, InitializeAsync offers the host repository and no
                // feed is listed as inaccessible.
                Assert.Equal(FeedConnectionSources.HostRepository, rig.Feeds.PossibleFeedConnectionSources);
                Assert.Empty(rig.Feeds.InaccessibleFeedUris);
            }
        }

        [Fact]
        public async Task TheDistributionFeedIsProxiedForASystemWithoutImageAndNothingIsOfferedWithoutTheServer()
        {
            using (var rig = new Rig())
            {
                rig.AddFeed("NI-dist");
                rig.AddFeed("extra", onServer: false);
                await rig.Feeds.InitializeAsync();
                // The "extra" feed is unreachable, yet the host proxy is still offered, because no
                // system image has been recorded on the feed host.
                Assert.Equal(FeedConnectionSources.HostProxy, rig.Feeds.PossibleFeedConnectionSources);

                // With a system image the rule no longer applies.
                rig.FeedHost.LocalFeedsVersion = "2024.1";
                // Once LocalFeedsVersion is set, the unreachable "extra" feed counts, and no
                // source is offered.
                await rig.Feeds.InitializeAsync();
                Assert.Equal(FeedConnectionSources.None, rig.Feeds.PossibleFeedConnectionSources);
            }

            // Without the web server installed, the host proxy is never offered, even though the
            // host can reach the served feed.
            using (var rig = new Rig(webServerInstalled: false))
            {
                rig.AddFeed("main");
                await rig.Feeds.InitializeAsync();
                Assert.Equal(FeedConnectionSources.None, rig.Feeds.PossibleFeedConnectionSources);
            }
        }

        [Fact]
        public async Task ProxyingRedirectsTheTargetThroughTheServerAndRestoresItWhenFeedsStayUnreachable()
        {
            using (var rig = new Rig())
            {
                var main = rig.AddFeed("main");
                await rig.Feeds.InitializeAsync();

                // The call returns false because the target still reaches nothing once the feeds
                // are redirected; the steps that happened along the way are checked below.
                Assert.False(await rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, false));

                // The server was told to proxy the feed, and the target was pointed at it on the model's port...
                var configuration = Assert.Single(rig.Host.Started);
                Assert.Contains("remote=" + main, configuration);
                Assert.Contains("listen=127.0.0.1:" + rig.Feeds.Port, configuration);
                // The target's feed now points at the proxy path on the model's port, and the URI
                // ends with the original feed URI, escaped as a data string.
                var redirect = Assert.Single(rig.Target.Calls, c => c.StartsWith("Modify main http://127.0.0.1:" + rig.Feeds.Port + "/proxy/", StringComparison.Ordinal));
                Assert.EndsWith(Uri.EscapeDataString(main), redirect);
                // The port used for hosting is saved through the host utilities.
                Assert.Equal(rig.Feeds.Port, rig.Host.SavedPort);

                // ...but the target still reached nothing (no server answers here), so hosting stopped and the feed is back.
                Assert.False(rig.Feeds.IsHostingFeeds);
                Assert.False(rig.FeedHost.IsWebServerRunning);
                // Restoring puts the original URI back on the target's single feed, so the feed is
                // listed as inaccessible again.
                Assert.Equal(main, rig.Target.Feeds.Single().Uri);
                Assert.Equal(new[] { main }, rig.Feeds.InaccessibleFeedUris);
            }
        }

        [Fact]
        public async Task ABusyPortIsRefusedBeforeAnyFeedMovesAndABlockedOneNeedsTheUsersConsent()
        {
            using (var rig = new Rig())
            {
                var main = rig.AddFeed("main");
                await rig.Feeds.InitializeAsync();

                // The loopback server already holds this port, so the model's port-availability
                // check fails.
                rig.Feeds.Port = rig.Server.Port;
                // The busy port is rejected before any feed moves: the target records no Modify
                // call, and hosting never starts.
                var busy = await Assert.ThrowsAsync<FeedHostException>(() => rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, true));
                Assert.Equal(FeedHostReturnCode.PORT_NOT_AVAILABLE, busy.ReturnCode);
                Assert.False(rig.Feeds.IsHostingFeeds);
                Assert.DoesNotContain(rig.Target.Calls, c => c.StartsWith("Modify", StringComparison.Ordinal));

                // A fresh free port is listed as blocked by the host's security rules, so this
                // time availability passes and the blocked-port check fails.
                rig.Feeds.Port = LoopbackFeedServer.FreePort();
                rig.Host.BlockedPorts.Add(rig.Feeds.Port);
                // With false as the second argument, the blocked port fails with its own code. No
                // server is started, but the feed redirection has already taken place.
                var blocked = await Assert.ThrowsAsync<FeedHostException>(() => rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, false));
                Assert.Equal(FeedHostReturnCode.NI_IPMSVC_PORT_IS_BLOCKED_BY_SECURITY_RULES, blocked.ReturnCode);
                Assert.Empty(rig.Host.Started);
                // The feeds were already redirected: stopping puts them back.
                Assert.True(rig.Feeds.IsHostingFeeds);
                await rig.Feeds.StopHostingFeedsAsync();
                Assert.Equal(main, rig.Target.Feeds.Single().Uri);

                // ElevatedResult is the host's answer when the user is asked to unblock the port;
                // ACCESS_DENIED plays a refusal.
                rig.Host.ElevatedResult = FeedHostReturnCode.NI_IPMSVC_ACCESS_DENIED;
                // Passing true asks for that consent, and the refusal comes back as the
                // exception's return code.
                var declined = await Assert.ThrowsAsync<FeedHostException>(() => rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, true));
                Assert.Equal(FeedHostReturnCode.NI_IPMSVC_ACCESS_DENIED, declined.ReturnCode);
                // Stopping restores the redirected feeds, so the next attempt starts again from
                // the original URIs.
                await rig.Feeds.StopHostingFeedsAsync();

                rig.Host.ElevatedResult = FeedHostReturnCode.SUCCESS;
                // When consent succeeds, the port is added to the host's allowed ports and the
                // server starts.
                await rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, true);
                Assert.Contains(rig.Feeds.Port, rig.Host.AllowedPorts);
                // This is the only start: every earlier attempt threw before any server
                // configuration was passed on.
                Assert.Single(rig.Host.Started);
            }
        }

        [Fact]
        public async Task StoppingSurvivesATargetThatRefusesTheCleanup()
        {
            using (var rig = new Rig())
            {
                rig.AddFeed("main");
                // The port is blocked before the attempt, so connecting fails after the feeds are
                // redirected and hosting is left on.
                rig.Host.BlockedPorts.Add(rig.Feeds.Port);
                await rig.Feeds.InitializeAsync();
                await Assert.ThrowsAsync<FeedHostException>(() => rig.Feeds.EnsureFeedsConnectedAsync(FeedConnectionSources.HostProxy, false));

                // FailWith makes only the next target call fail, so restoring the feed during
                // stopping fails.
                rig.Target.FailWith = new SystemConfigurationException("offline", ErrorCode.SystemNotReachable);
                await rig.Feeds.StopHostingFeedsAsync();
                // Stopping still clears the hosting flag and does not throw, even though the
                // target refused the restore.
                Assert.False(rig.Feeds.IsHostingFeeds);
            }
        }

        [Fact]
        public void OnlyAnUnprivilegedPortNumberIsTaken()
        {
            using (var rig = new Rig())
            {
                var port = rig.Feeds.Port;
                // A new model picks a default port within the feed host's recommended range.
                Assert.InRange(port, rig.FeedHost.MinRecommendedPort, rig.FeedHost.MaxRecommendedPort);
                // Port 80 is a privileged port, 65536 is above the highest TCP port (65535), and a
                // non-number does not parse. Each is refused, and the port keeps its earlier
                // value.
                Assert.False(rig.Feeds.TrySetPort("80"));
                Assert.False(rig.Feeds.TrySetPort("65536"));
                Assert.False(rig.Feeds.TrySetPort("eighty"));
                Assert.Equal(port, rig.Feeds.Port);
                Assert.True(rig.Feeds.TrySetPort("8080"));
                Assert.Equal(8080, rig.Feeds.Port);
            }
        }
    }
}
