using System;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    /// <summary>
    /// The software model put together as <see cref="SoftwareManagementModel.ForSystemAtAddress"/> does, over the target
    /// the test plays, the host utilities in a temporary folder and a feed server on the loopback interface.
    /// </summary>
    public sealed class Rig : IDisposable
    {
        public readonly TargetSession Target = new TargetSession();
        public readonly TargetShell Shell = new TargetShell();
        public readonly LoopbackFeedServer Server = new LoopbackFeedServer();
        public readonly HostUtilities Host;
        public readonly FeedHost FeedHost;
        public readonly SoftwareManagementModel Model;

        public Rig(bool webServerInstalled = true)
        {
            Host = new HostUtilities(webServerInstalled);
            FeedHost = new FeedHost(Host);
            var accessor = new FeedAccessor(Target, new FeedConnectivityChecker(Target.IpAddress, Shell), Target, Shell, Host);
            Model = new SoftwareManagementModel(Target, accessor, FeedHost, Shell);
        }

        public OfflineFeedModel Feeds => Model.OfflineFeedModel;

        public string AddFeed(string name, bool onServer = true)
        {
            var uri = onServer ? Server.AddFeed("feeds/" + name, "Package: " + name + "\n") : $"http://127.0.0.1:{Server.Port}/feeds/{name}";
            Target.Feeds.Add(new SoftwareFeed(name, uri, true, false));
            return uri;
        }

        public void Dispose()
        {
            Model.Dispose();
            Server.Dispose();
        }
    }
}
