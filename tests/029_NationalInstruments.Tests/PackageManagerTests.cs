/*
 * Tests the package manager parts as a composition host builds them from a fixed catalog, with
 * feed folders and a machine state file kept under a temporary directory of the test's own. The
 * constructor composes the host and points the session initializer at that state file; Dispose
 * deletes the directory afterwards. MakeRegisteredFeedAsync creates a feed folder, writes its
 * Packages index and registers it, and most tests start from it. The tests then work through the
 * core wrapper to query, install, deploy, pack and publish, check how engine errors and
 * cancellation reach the caller, run the dependency transforms and drive a store item install. Two
 * nested exported classes are composed in as the GUI, which records what it is given, and as the
 * scheduler, which runs activities on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Core;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.PackageManagement;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// The package manager as the host composes it: the core wrapper over engine sessions, the session initializer,
    /// the package cache and the store client, on feed folders and a machine state file of the test's own.
    /// </summary>
    public sealed class PackageManagerTests : IDisposable
    {
        /// <summary>
        /// Five stanzas separated by blank lines. app has two versions, and 2.0.0 depends on lib at
        /// 1.0 or above and on tools. Its indented Description line becomes the long description,
        /// lib provides ni-lib-api, and tools depends on lib. The tests expect five available
        /// packages from this index.
        /// </summary>
        private const string FeedIndex =
            "Package: app\nVersion: 2.0.0\nDisplayName: App\nDescription: The app\n Runs things.\nDepends: lib (>= 1.0), tools\n\n"
            + "Package: app\nVersion: 1.0.0\n\n"
            + "Package: lib\nVersion: 1.5\nProvides: ni-lib-api\n\n"
            + "Package: tools\nVersion: 3.0\nDepends: lib\n\n"
            + "Package: other\nVersion: 1.0\n";

        /// <summary>
        /// A GUID in N format (32 hex digits, no dashes) makes the directory unique to this test
        /// instance, so feeds, installs and state of other tests are never seen.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "packages" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public PackageManagerTests()
        {
            Directory.CreateDirectory(_directory);
            // Only these types are composed; every other export the parts import is missing.
            _host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(PoolActivityManager), typeof(PackageManagerCoreApiWrapper), typeof(VelleviaCoreSessionInitializer),
                typeof(VelleviaPackageCache), typeof(PackageManagerWrapper), typeof(StoreApiWrapper), typeof(StoreApiConfiguration), typeof(PackageDeploymentOptionsFactory),
                typeof(StoreItemInstaller), typeof(RecordingPackageManagerGui)));
            // Each test has a machine of its own: the session keeps its installed packages and feeds in this file.
            _host.GetSharedExportedValue<IVelleviaCoreSessionInitializer>().ConfigurationFilePath = Path.Combine(_directory, "machine.state");
        }

        /// <summary>
        /// xUnit calls Dispose after each test; an IOException from the recursive delete is
        /// swallowed so that clean-up cannot fail the test.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Looked up from the host on each use rather than stored in a field.
        /// </summary>
        private PackageManagerCoreApiWrapper Wrapper => _host.GetSharedExportedValue<PackageManagerCoreApiWrapper>();

        /// <summary>
        /// The index is written after CreateFeedAsync, so registration and later queries read the
        /// packages the test supplies; the registered configuration must be this name and path.
        /// </summary>
        private async Task<string> MakeRegisteredFeedAsync(string name, string index = FeedIndex)
        {
            var feed = Path.Combine(_directory, name);
            await Wrapper.CreateFeedAsync(feed, CancellationToken.None);
            File.WriteAllText(Path.Combine(feed, "Packages"), index);
            var configuration = await Wrapper.RegisterFeedAsync(feed, name);
            Assert.Equal(new FeedConfiguration(name, feed), configuration);
            return feed;
        }

        [Fact]
        public async Task RegisteredFeedsGiveAvailablePackagesDependenciesAndInstalls()
        {
            var feed = await MakeRegisteredFeedAsync("local");

            Assert.Equal(new[] { new FeedConfiguration("local", feed) }, await Wrapper.QueryFeedConfigurationsAsync(CancellationToken.None));
            var available = (await Wrapper.QueryAvailablePackagesAsync(CancellationToken.None)).ToList();
            // Five is every stanza of FeedIndex, counting both versions of app.
            Assert.Equal(5, available.Count);
            var app = available.First(p => p.PackageVersion == new PackageVersion("2.0.0"));
            Assert.Equal("App", app.DisplayName);
            // Both the display name and the indented continuation of Description come through on
            // the 2.0.0 package.
            Assert.Equal("Runs things.", app.LongDescription);

            // The newest version of each package and everything it depends on, each once.
            var transaction = await Wrapper.QueryPackageDependenciesAsync("app");
            // app 2.0.0 needs lib and tools, and tools needs lib again, yet lib appears once; the
            // older app 1.0.0 is not chosen.
            Assert.Equal(new[] { "app 2.0.0", "lib 1.5", "tools 3.0" }, transaction.Select(p => p.ToString()).OrderBy(s => s));
            // A capability is resolved to the package whose Provides field names it, here lib.
            Assert.Equal("lib", (await Wrapper.QueryWhatProvidesAsync("ni-lib-api", CancellationToken.None)).Single().PackageName);

            var packageManager = _host.GetSharedExportedValue<PackageManagerWrapper>();
            // Nothing is installed yet; going by the comment below, this empty answer is what gets
            // cached.
            Assert.Empty(await packageManager.RetrieveAllInstalledPackagesAsync());
            // Installing tools alone also installs lib, which tools depends on.
            await Wrapper.InstallPackagesAsync(new[] { "tools" });
            Assert.Equal(new[] { "lib", "tools" }, (await Wrapper.QueryInstalledPackagesAsync(CancellationToken.None)).Select(p => p.PackageName).OrderBy(s => s));

            // An empty list is cached only for a few seconds, so the new installs are read again.
            await Task.Delay(3500);
            // After 3.5 seconds the cached empty list no longer answers, and both installed
            // packages are read.
            Assert.Equal(2, (await packageManager.RetrieveAllInstalledPackagesAsync()).Count());

            // Unregistering drops the feed from the configurations, but querying its folder by
            // path still reads all five packages.
            await Wrapper.UnregisterFeedAsync("local");
            Assert.Empty(await Wrapper.QueryFeedConfigurationsAsync(CancellationToken.None));
            Assert.Equal(5, (await packageManager.QueryPackagesFromFeedsAsync(new[] { feed })).Count());
        }

        [Fact]
        public async Task EngineFailuresAndCancellationReachTheCallerAsTheWrapperMapsThem()
        {
            await MakeRegisteredFeedAsync("local");

            // Registering a second feed under the name local fails; the engine's NIPkgException is
            // wrapped, and its Result tells which kind of failure it was.
            var duplicate = await Assert.ThrowsAsync<PackageManagerExecutionException>(() => Wrapper.RegisterFeedAsync(_directory, "local"));
            Assert.Equal(NIPkgResult.InvalidArgumentError, ((NIPkgException)duplicate.InnerException).Result);
            var missingFeed = await Assert.ThrowsAsync<PackageManagerExecutionException>(
                () => Wrapper.QueryPackagesFromFeedsAsync(new[] { Path.Combine(_directory, "none") }, CancellationToken.None));
            Assert.Equal(NIPkgResult.FeedNotFoundError, ((NIPkgException)missingFeed.InnerException).Result);
            // A package name no feed holds fails with the same wrapped exception type.
            await Assert.ThrowsAsync<PackageManagerExecutionException>(() => Wrapper.QueryPackageDependenciesAsync("missing"));
            // An empty capability name is rejected with a plain ArgumentException, not the wrapped
            // engine exception.
            await Assert.ThrowsAsync<ArgumentException>(() => Wrapper.QueryWhatProvidesAsync("", CancellationToken.None));

            using (var cancelled = new CancellationTokenSource())
            {
                cancelled.Cancel();
                // With the token already cancelled, the feed folder is never created.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Wrapper.CreateFeedAsync(Path.Combine(_directory, "x"), cancelled.Token));
                Assert.False(Directory.Exists(Path.Combine(_directory, "x")));
                // A request whose token is already cancelled is cancelled as soon as it starts.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Wrapper.QueryAvailablePackagesAsync(cancelled.Token));
            }
        }

        [Fact]
        public async Task SourceFeedsAreLocatedOnTheRegisteredFeedsWithoutTheStore()
        {
            var feed = await MakeRegisteredFeedAsync("local");
            var lib = Package.CreateBuilder("lib").WithPackageVersion("1.5").WithArchitecture("windows_x64").Build();
            var absent = Package.CreateBuilder("lib").WithPackageVersion("9.0").WithArchitecture("windows_x64").Build();

            // lib 1.5 is found on the local feed, but version 9.0 of the same package is on no
            // feed, which gives an empty result rather than an error.
            Assert.Equal(new[] { new FeedConfiguration("local", feed) }, await Wrapper.LocateSourceFeedsAsync(lib, CancellationToken.None));
            Assert.Empty(await Wrapper.LocateSourceFeedsAsync(absent, CancellationToken.None));

            // The store can't be reached: a query finds nothing, and the same query is answered from the cache.
            var store = _host.GetSharedExportedValue<StoreApiWrapper>();
            var query = store.QueryStoreItemAsync(new[] { "item-id" }, StoreApiWrapper.DefaultComparer);
            Assert.Null(await query);
            // The second identical query returns the very same task instance.
            Assert.Same(query, store.QueryStoreItemAsync(new[] { "item-id" }, StoreApiWrapper.DefaultComparer));
            // An id of only whitespace is rejected with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => store.QueryStoreItemAsync(new[] { " " }, StoreApiWrapper.DefaultComparer));
        }

        [Fact]
        public async Task DependencyTransformsKeepTheDeployablePackagesAndLocateTheirFeedsTurningFailuresIntoMessages()
        {
            // app depends on lib and implies the two capabilities provided by driver and other;
            // driver depends on runtime. Only app, driver and runtime are marked
            // VisibleForDeployment.
            const string index =
                "Package: app\nVersion: 1.0\nVisibleForDeployment: yes\nDepends: lib\nImplicitDependencyOnProvides: ni-driver-api, ni-other-api\n\n"
                + "Package: lib\nVersion: 1.0\n\n"
                + "Package: driver\nVersion: 2.0\nProvides: ni-driver-api\nVisibleForDeployment: yes\nDepends: runtime\n\n"
                + "Package: runtime\nVersion: 1.0\nVisibleForDeployment: yes\n\n"
                + "Package: other\nVersion: 1.0\nProvides: ni-other-api\n";
            var feed = await MakeRegisteredFeedAsync("local", index);
            var none = Enumerable.Empty<PackageDependencyMessage>();

            // The dependencies and the providers of the capabilities they imply, filtered to the deployable ones.
            var runtime = new PackageDependencyCalculationResult(new[] { Package.CreateBuilder("app").Build() }, none);
            // Trace: app leads to lib, to driver and other through the capabilities, and to
            // runtime through driver; keeping the deployable ones leaves app, driver and runtime.
            await new RuntimePackageDependencyTransform(_host).TransformResultAsync(runtime, CancellationToken.None);
            Assert.Equal(new[] { "app", "driver", "runtime" }, runtime.Dependencies.Select(p => p.PackageName).OrderBy(n => n));
            Assert.Empty(runtime.Messages);

            var failed = new PackageDependencyCalculationResult(new[] { Package.CreateBuilder("missing").Build() }, none);
            // A package no feed holds gives no exception: the result ends with no dependencies and
            // one error message.
            await new RuntimePackageDependencyTransform(_host).TransformResultAsync(failed, CancellationToken.None);
            Assert.Empty(failed.Dependencies);
            Assert.Equal(PackageDependencyMessageSeverity.Error, failed.Messages.Single().Severity);

            // A package found on no feed gets a warning, and the others are still located.
            var lib = Package.CreateBuilder("lib").WithPackageVersion("1.0").WithDisplayName("Lib").Build();
            var absent = Package.CreateBuilder("absent").WithPackageVersion("1.0").WithDisplayName("Absent").Build();
            var located = new PackageDependencyCalculationResult(new[] { absent, lib }, none);
            await new LocateSourceFeedsTransform(_host).TransformResultAsync(located, CancellationToken.None);
            // The located feed is read by package name from the SourceFeedsLocationResult attached
            // to the result.
            Assert.Equal(new FeedConfiguration("local", feed), located.QueryService<SourceFeedsLocationResult>().Single()["lib"]);
            var warning = located.Messages.Single();
            Assert.Equal(PackageDependencyMessageSeverity.Warning, warning.Severity);
            // The warning names the package by its display name, Absent, not by its package name.
            Assert.Equal("Absent", warning.MessageSource);
        }

        [Fact]
        public async Task DeploymentsExportTheProductWithItsPackageFilesAndAvailablePackages()
        {
            await MakeRegisteredFeedAsync("local");
            // The file name follows the name_version_architecture.nipkg pattern the exported feed
            // keeps.
            var packageFile = Path.Combine(_directory, "mine_1.0.0_windows_x64.nipkg");
            File.WriteAllText(packageFile, "package file");
            var product = Package.CreateBuilder("my-product").WithPackageVersion("1.0.0").WithDisplayName("My Product")
                .WithShortDescription("Mine").WithLongDescription("All of it.").Build();
            var available = new[] { Package.CreateBuilder("tools").WithPackageVersion("3.0").Build() };
            var export = Path.Combine(_directory, "export");

            // A partial deployment with strict versions, built from the product package, its
            // package file and the available packages to depend on.
            await Wrapper.CreateDeploymentAsync(product, packageFile, available, export,
                new PackageDeploymentCreationOptions { OutputType = DeploymentOutputType.Partial, ForceStrictVersions = true }, CancellationToken.None);

            // The export holds a copy of the package file, and its index lists the product, then
            // tools, then lib, which tools depends on.
            Assert.Equal("package file", File.ReadAllText(Path.Combine(export, "mine_1.0.0_windows_x64.nipkg")));
            var exported = (await Wrapper.QueryPackagesFromFeedsAsync(new[] { export }, CancellationToken.None)).ToList();
            Assert.Equal(new[] { "my-product", "tools", "lib" }, exported.Select(p => p.PackageName));
            Assert.Equal("My Product", exported[0].DisplayName);
            // With ForceStrictVersions the product's dependency on tools is pinned to exactly 3.0.
            Assert.Equal(new[] { "tools (= 3.0)" }, exported[0].Attributes["Depends"]);
            Assert.Equal("All of it.", exported[0].LongDescription);

            // A version that no feed holds makes a self-contained deployment fail.
            var missing = new[] { Package.CreateBuilder("tools").WithPackageVersion("9.9").Build() };
            await Assert.ThrowsAsync<PackageManagerExecutionException>(() => Wrapper.CreateDeploymentAsync(product, packageFile, missing, export,
                new PackageDeploymentCreationOptions { OutputType = DeploymentOutputType.SelfContained }, CancellationToken.None));
            // 7 is cast into the enum without being one of its named values, and is rejected with
            // ArgumentOutOfRangeException.
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => Wrapper.CreateDeploymentAsync(product, packageFile, available, export,
                new PackageDeploymentCreationOptions { OutputType = (DeploymentOutputType)7 }, CancellationToken.None));
        }

        [Fact]
        public async Task PackagesArePackedFromTheirStageAndPublishedToFeeds()
        {
            var stage = Path.Combine(_directory, "stage");
            Directory.CreateDirectory(Path.Combine(stage, "control"));
            Directory.CreateDirectory(Path.Combine(stage, "data", "bin"));
            // The control file's name, version and architecture give the package file name
            // mine_1.2.0_windows_x64.nipkg; the indented Description line becomes the long
            // description, and XB-UserVisible makes the package user visible.
            File.WriteAllText(Path.Combine(stage, "control", "control"),
                "Package: mine\nVersion: 1.2.0\nArchitecture: windows_x64\nDescription: Mine\n Built here.\nXB-UserVisible: yes\n");
            File.WriteAllText(Path.Combine(stage, "data", "bin", "tool.exe"), "tool");
            var output = Path.Combine(_directory, "out");
            var feed = Path.Combine(_directory, "published");

            await Wrapper.PackPackageAsync(stage, output, CancellationToken.None);
            // Single asserts that packing wrote exactly one file to the output folder.
            var packageFile = Directory.GetFiles(output).Single();
            Assert.Equal("mine_1.2.0_windows_x64.nipkg", Path.GetFileName(packageFile));
            await Wrapper.CreateFeedAsync(feed, CancellationToken.None);
            await Wrapper.AddPackagesToFeedAsync(feed, new[] { packageFile }, CancellationToken.None);

            var published = (await Wrapper.QueryPackagesFromFeedsAsync(new[] { feed }, CancellationToken.None)).Single();
            Assert.Equal("mine", published.PackageName);
            Assert.Equal("Built here.", published.LongDescription);
            Assert.True(published.IsUserVisible);
            // The feed index records the package's file name, and the file itself is copied into
            // the feed folder.
            Assert.Equal(new[] { "mine_1.2.0_windows_x64.nipkg" }, published.Attributes["Filename"]);
            Assert.True(File.Exists(Path.Combine(feed, "mine_1.2.0_windows_x64.nipkg")));

            // Removing the package by its file leaves the feed with no packages.
            await Wrapper.RemovePackagesFromFeedAsync(new FeedConfiguration("published", feed), new[] { packageFile }, CancellationToken.None);
            Assert.Empty(await Wrapper.QueryPackagesFromFeedsAsync(new[] { feed }, CancellationToken.None));
            // Packing from a stage folder that does not exist fails, and so does adding a plain
            // text file to a feed as a package.
            await Assert.ThrowsAsync<PackageManagerExecutionException>(() => Wrapper.PackPackageAsync(Path.Combine(_directory, "none"), output, CancellationToken.None));
            await Assert.ThrowsAsync<PackageManagerExecutionException>(
                () => Wrapper.AddPackagesToFeedAsync(feed, new[] { Path.Combine(stage, "control", "control") }, CancellationToken.None));
        }

        [Fact]
        public async Task StoreItemInstallRegistersItsFeedsForTheGuiAndRemovesTheNewOnesWhenNothingWasInstalled()
        {
            // kept is registered before the install; added is only named by the store item and is
            // not registered.
            var kept = await MakeRegisteredFeedAsync("kept");
            var added = Path.Combine(_directory, "added");
            var item = new StoreQueryResults
            {
                VirtualProductPackageName = "app",
                Feeds = new[] { new StoreItemFeed("kept", kept), new StoreItemFeed("added", added) }
            };
            var gui = (RecordingPackageManagerGui)_host.GetSharedExportedValue<IPackageManagerUserInterface>();
            // The callback reads the registered feed names when the GUI runs, so the test sees
            // which feeds existed during the install.
            gui.FeedsWhileRunning = () => Wrapper.QueryFeedConfigurationsAsync(CancellationToken.None).Result.Select(f => f.Name).OrderBy(n => n).ToList();
            var installer = _host.GetSharedExportedValue<StoreItemInstaller>();

            // First run: both feeds were registered while the GUI ran, but it reports no
            // transaction, so the newly added feed is removed again and only kept remains.
            await installer.InstallStoreItemAsync(item, CancellationToken.None);
            Assert.Equal(new[] { "app" }, gui.Parameters.PackagesToInstall);
            Assert.Equal(new[] { "added", "kept" }, gui.FeedsSeen);
            Assert.Equal(new[] { "kept" }, (await Wrapper.QueryFeedConfigurationsAsync(CancellationToken.None)).Select(f => f.Name));

            // When the GUI reports a transaction, the added feed stays registered, which gives two
            // feeds.
            gui.PerformedAnyTransaction = true;
            await installer.InstallStoreItemAsync(item, CancellationToken.None);
            Assert.Equal(2, (await Wrapper.QueryFeedConfigurationsAsync(CancellationToken.None)).Count());
        }

        /// <summary>
        /// The test's package manager GUI: records what it was asked to install and the feeds registered while it ran.
        /// </summary>
        [Export(typeof(IPackageManagerUserInterface))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class RecordingPackageManagerGui : IPackageManagerUserInterface
        {
            /// <summary>
            /// Returned in the exit event args; it tells the installer whether anything was
            /// installed.
            /// </summary>
            public bool PerformedAnyTransaction { get; set; }

            /// <summary>
            /// Has to be set before RunApplicationInCommandModeAsync runs, since that method calls
            /// it.
            /// </summary>
            public Func<List<string>> FeedsWhileRunning { get; set; }

            public List<string> FeedsSeen { get; private set; }

            public VelleviaGuiInputParameters Parameters { get; private set; }

            /// <summary>
            /// Records the inputs and the feeds, then completes at once with the exit args.
            /// </summary>
            public Task<PackageManagerExitedEventArgs> RunApplicationInCommandModeAsync(VelleviaGuiInputParameters inputParameters, CancellationToken cancellationToken)
            {
                Parameters = inputParameters;
                FeedsSeen = FeedsWhileRunning();
                return Task.FromResult(new PackageManagerExitedEventArgs(PerformedAnyTransaction));
            }

            /// <summary>
            /// Reports being installed and able to run command mode; the members below that the
            /// tests don't reach throw NotSupportedException.
            /// </summary>
            public bool IsInstalled => true;

            public PackageVersion InstalledVersion => throw new NotSupportedException();

            public bool CanRunCommandModeApplication => true;

            public bool CanShowInteractiveApplication() => throw new NotSupportedException();

            public IntPtr FindRunningInteractiveApplicationWindow() => throw new NotSupportedException();

            public System.Diagnostics.Process LaunchApplication(VelleviaGuiInputParameters inputParameters) => throw new NotSupportedException();

            public Task InstallStoreItemAsync(StoreQueryResults storeQueryResults, StoreItemInstallErrorMessageProvider errorMessageProvider) => throw new NotSupportedException();

            public Task InstallStoreItemAsync(StoreQueryResults storeQueryResults, CancellationToken cancellationToken) => throw new NotSupportedException();

            /// <summary>
            /// Neither event is raised by this class.
            /// </summary>
            public event EventHandler<PackageManagerStartedEventArgs> ApplicationStarted;

            public event EventHandler<PackageManagerExitedEventArgs> ApplicationExited;
        }

        /// <summary>
        /// The host's scheduler for the tests: background activities run on the thread pool, and the test thread
        /// counts as the UI thread.
        /// </summary>
        [Export(typeof(IScheduledActivityManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class PoolActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// Nothing is ever queued, deferred or shutting down, and IsUIThread is true on
            /// whatever thread asks.
            /// </summary>
            public IEnumerable<ScheduledActivity> Activities => Enumerable.Empty<ScheduledActivity>();

            public bool Deferring => false;

            public bool IsShuttingDown => false;

            public bool IsUIThread => true;

            public event EventHandler<DeferringChangedEventArgs> DeferringChanged;

            /// <summary>
            /// Begins the activity and runs it until it completes; a fault or cancellation it recorded is thrown to the caller, as the
            /// host's activity manager (whose dispatcher hooks Mono lacks) completes the activity's task with it.
            /// </summary>
            public Task RunActivityAsync(ScheduledActivity activity) => Task.Run(async () =>
            {
                // The activity is begun through its non-public OnActivityBegin, with the arguments
                // shown, before any work is done.
                typeof(ScheduledActivity).GetMethod("OnActivityBegin", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(activity, new object[] { null, CancellationToken.None, true });
                // Each DoWorkAsync call does a step of the work; the loop ends when it returns
                // true.
                while (!await activity.DoWorkAsync())
                {
                }

                // A fault or cancellation is read from the activity's non-public recorded
                // exception field after the work ends.
                var fault = (Exception)typeof(ScheduledActivity).GetField("_recordedException", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
                if (fault != null)
                {
                    // ExceptionDispatchInfo rethrows with the original stack trace kept, so the
                    // Task.Run task faults and awaiting RunActivityAsync throws that exception.
                    ExceptionDispatchInfo.Capture(fault).Throw();
                }
            });

            /// <summary>
            /// The other scheduling members throw NotSupportedException.
            /// </summary>
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();

            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();

            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();

            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();

            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();

            public void FlushActivities() => throw new NotSupportedException();

            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();

            public void Shutdown() => throw new NotSupportedException();
        }
    }
}
