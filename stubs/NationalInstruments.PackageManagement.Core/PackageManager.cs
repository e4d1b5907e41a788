// Stand-in for the package manager's client library (not in the tree): a session of the package manager.
// The machine's state (installed packages, registered feeds, configuration) is kept per configuration file:
// in memory for the process and, when the session names a file, written to that file as control stanzas.
// A feed is a folder whose Packages index lists its packages, beside the package files added to it. Nothing is
// downloaded or unpacked on disk: installing records the packages (and what they depend on) as installed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement.Core
{
    /// <summary>
    /// Each session shares one MachineState per configuration path through a static dictionary, so
    /// sessions given the same path, or none, see the same feeds, installed packages and
    /// configuration. Every request passes through Start, which checks the session, runs the work
    /// on the thread pool, and raises RequestCompleted once with the result. Exceptions are turned
    /// into error results rather than thrown to the caller. Queries go through Snapshot and changes
    /// through Update, both locked on the state, and Update rewrites the state file when one was
    /// given. Feed indexes are read from disk again on every query.
    /// </summary>
    public sealed class PackageManager : IDisposable
    {
        private const string FeedIndexFileName = "Packages";
        private static readonly Dictionary<string, MachineState> _machines = new Dictionary<string, MachineState>(StringComparer.OrdinalIgnoreCase);
        private MachineState _machine;
        private bool _disposed;

        public event EventHandler<PackageMetadataAvailableEventArgs> InstalledPackageMetadataAvailable;

        public event EventHandler<PackageMetadataAvailableEventArgs> PackageMetadataAvailable;

        public event EventHandler<PackageTransactionInfoAvailableEventArgs> PackageTransactionInfoAvailable;

        public event EventHandler<FeedConfigurationAvailableEventArgs> FeedConfigurationAvailable;

        public event EventHandler<NIPkgRequestCompletedEventArgs> RequestCompleted;

        public event EventHandler<NIPkgProgressEventArgs> RequestMadeProgress;

        public string ApplicationName { get; private set; }

        public string ApplicationVersion { get; private set; }

        public void InitializeSession(string applicationName, string applicationVersion, string configurationFilePath)
        {
            ApplicationName = applicationName;
            ApplicationVersion = applicationVersion;
            lock (_machines)
            {
                var key = configurationFilePath ?? string.Empty;
                if (!_machines.TryGetValue(key, out _machine))
                {
                    _machine = new MachineState(configurationFilePath);
                    _machines[key] = _machine;
                }
            }
        }

        /// <summary>
        /// Ends the session; the session's requests fail until it is initialized again.
        /// </summary>
        public void FinalizeSession()
        {
            VerifySession();
            _machine = null;
        }

        public ClientLibraryRequest SetConfiguration(string key, string value)
        {
            return Start(nameof(SetConfiguration), () => _machine.Update(() => _machine.Configuration[key] = value));
        }

        public string GetConfiguration(string key)
        {
            VerifySession();
            lock (_machine)
            {
                return _machine.Configuration.TryGetValue(key, out var value) ? value : null;
            }
        }

        public ClientLibraryRequest GetInstalledPackages(NIPkgTransactionFlag flags)
        {
            return Start(nameof(GetInstalledPackages), () => Raise(InstalledPackageMetadataAvailable, _machine.Snapshot(m => m.Installed.ToList())));
        }

        public ClientLibraryRequest GetAvailablePackages(IEnumerable<string> packageNames, NIPkgTransactionFlag flags)
        {
            return Start(nameof(GetAvailablePackages), () =>
            {
                var names = packageNames?.ToList();
                Raise(PackageMetadataAvailable, ReadAvailable().Where(p => names == null || names.Contains(p.PackageName)));
            });
        }

        public ClientLibraryRequest GetPackagesFromFeed(IEnumerable<string> feedDirectories, NIPkgTransactionFlag flags)
        {
            return Start(nameof(GetPackagesFromFeed), () => Raise(PackageMetadataAvailable, feedDirectories.SelectMany(ReadFeed).ToList()));
        }

        public ClientLibraryRequest ListDependencies(IEnumerable<string> packageNames, IEnumerable<string> hiddenPackages, bool ignoreImplicitlyInstalledPackages, string bitnessFilter, NIPkgTransactionFlag flags)
        {
            return Start(nameof(ListDependencies), () =>
            {
                var transaction = Resolve(packageNames, ReadAvailable());
                foreach (var package in transaction)
                {
                    PackageTransactionInfoAvailable?.Invoke(this, new PackageTransactionInfoAvailableEventArgs(new PackageTransactionInfo(package)));
                }
            });
        }

        public ClientLibraryRequest GetProviders(string provides, NIPkgTransactionFlag flags)
        {
            return Start(nameof(GetProviders), () => Raise(
                PackageMetadataAvailable,
                ReadAvailable().Where(p => p.PackageName == provides || ControlFile.GetRelationshipNames(p.Fields, "Provides").Contains(provides))));
        }

        public ClientLibraryRequest GetFeedConfigurations()
        {
            return Start(nameof(GetFeedConfigurations), () =>
            {
                foreach (var feed in _machine.Snapshot(m => m.Feeds.ToList()))
                {
                    FeedConfigurationAvailable?.Invoke(this, new FeedConfigurationAvailableEventArgs(feed));
                }
            });
        }

        public ClientLibraryRequest AddFeedConfiguration(string feedUri, string feedName, NIPkgTransactionFlag flags)
        {
            return Start(nameof(AddFeedConfiguration), () => _machine.Update(() =>
            {
                if (_machine.Feeds.Any(f => string.Equals(f.Name, feedName, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new NIPkgException(NIPkgResult.InvalidArgumentError, $"A feed named '{feedName}' is already registered.");
                }

                _machine.Feeds.Add(new NIPkgFeedConfiguration(feedName, feedUri));
            }));
        }

        public ClientLibraryRequest RemoveFeedConfiguration(string feedName, NIPkgTransactionFlag flags)
        {
            return Start(nameof(RemoveFeedConfiguration), () => _machine.Update(() =>
            {
                if (_machine.Feeds.RemoveAll(f => string.Equals(f.Name, feedName, StringComparison.OrdinalIgnoreCase)) == 0)
                {
                    throw new NIPkgException(NIPkgResult.FeedNotFoundError, $"No feed named '{feedName}' is registered.");
                }
            }));
        }

        public ClientLibraryRequest UpdateFeed(string feedName, NIPkgTransactionFlag flags)
        {
            return UpdateFeed(new[] { feedName }, flags);
        }

        /// <summary>
        /// Checks that each named feed (every registered feed when <paramref name="feedNames"/> is null) can be read.
        /// </summary>
        public ClientLibraryRequest UpdateFeed(IEnumerable<string> feedNames, NIPkgTransactionFlag flags)
        {
            return Start(nameof(UpdateFeed), () =>
            {
                var feeds = _machine.Snapshot(m => m.Feeds.ToList());
                foreach (var name in feedNames ?? feeds.Select(f => f.Name).ToList())
                {
                    var feed = feeds.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                        ?? throw new NIPkgException(NIPkgResult.FeedNotFoundError, $"No feed named '{name}' is registered.");
                    ReadFeed(feed.Uri);
                }
            });
        }

        public ClientLibraryRequest CreateFeed(string feedDirectory, NIPkgTransactionFlag flags)
        {
            return Start(nameof(CreateFeed), () =>
            {
                Directory.CreateDirectory(feedDirectory);
                var index = Path.Combine(feedDirectory, FeedIndexFileName);
                if (!File.Exists(index))
                {
                    File.WriteAllText(index, string.Empty);
                }
            });
        }

        /// <summary>
        /// Copies each package file into the feed folder and lists it in the feed's index (replacing the same
        /// package and version).
        /// </summary>
        public ClientLibraryRequest AddPackagesToFeed(string feedDirectory, IEnumerable<string> packagePaths, NIPkgTransactionFlag flags)
        {
            return Start(nameof(AddPackagesToFeed), () =>
            {
                var packages = ReadFeed(feedDirectory).ToList();
                foreach (var packagePath in packagePaths)
                {
                    var control = PackageFile.ReadControl(packagePath);
                    var fileName = Path.GetFileName(packagePath);
                    var target = Path.Combine(feedDirectory, fileName);
                    if (!string.Equals(Path.GetFullPath(packagePath), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                    {
                        File.Copy(packagePath, target, true);
                    }

                    control["Filename"] = new[] { fileName };
                    control["Size"] = new[] { new FileInfo(target).Length.ToString() };
                    var package = new PackageMetadata(control);
                    packages.RemoveAll(p => p.PackageName == package.PackageName && p.Version == package.Version);
                    packages.Add(package);
                }

                WriteFeed(feedDirectory, packages);
            });
        }

        /// <summary>
        /// Takes the package files (by file name) out of the feed folder and its index.
        /// </summary>
        public ClientLibraryRequest RemovePackagesFromFeed(string feedUri, IEnumerable<string> packagePaths, NIPkgTransactionFlag flags)
        {
            return Start(nameof(RemovePackagesFromFeed), () =>
            {
                var fileNames = packagePaths.Select(Path.GetFileName).ToList();
                var packages = ReadFeed(feedUri).ToList();
                packages.RemoveAll(p => fileNames.Contains(ControlFile.Get(p.Fields, "Filename")));
                foreach (var fileName in fileNames)
                {
                    File.Delete(Path.Combine(feedUri, fileName));
                }

                WriteFeed(feedUri, packages);
            });
        }

        public ClientLibraryRequest PackPackage(string packageStageDirectory, string destinationDirectory, string packageFileName, NIPkgTransactionFlag flags)
        {
            return Start(nameof(PackPackage), () => PackageFile.Pack(packageStageDirectory, destinationDirectory, packageFileName));
        }

        /// <summary>
        /// Records the newest available version of each named package, and of what it depends on, as installed.
        /// </summary>
        public ClientLibraryRequest InstallPackages(IEnumerable<string> packageNames, NIPkgTransactionFlag flags)
        {
            return Start(nameof(InstallPackages), () =>
            {
                var transaction = Resolve(packageNames, ReadAvailable());
                _machine.Update(() =>
                {
                    foreach (var package in transaction)
                    {
                        _machine.Installed.RemoveAll(p => p.PackageName == package.PackageName);
                        _machine.Installed.Add(package);
                    }
                });
            });
        }

        internal IReadOnlyList<PackageMetadata> ReadAvailable()
        {
            return _machine.Snapshot(m => m.Feeds.ToList()).SelectMany(f => ReadFeed(f.Uri)).ToList();
        }

        internal IReadOnlyList<NIPkgFeedConfiguration> RegisteredFeeds => _machine.Snapshot(m => m.Feeds.ToList());

        internal IReadOnlyList<PackageMetadata> InstalledPackages => _machine.Snapshot(m => m.Installed.ToList());

        internal static IReadOnlyList<PackageMetadata> ReadFeed(string feedDirectory)
        {
            var index = Path.Combine(feedDirectory ?? string.Empty, FeedIndexFileName);
            if (!File.Exists(index))
            {
                throw new NIPkgException(NIPkgResult.FeedNotFoundError, $"No feed at '{feedDirectory}'.");
            }

            return ControlFile.Read(index).Select(r => new PackageMetadata(r)).ToList();
        }

        internal static void WriteFeed(string feedDirectory, IEnumerable<PackageMetadata> packages)
        {
            Directory.CreateDirectory(feedDirectory);
            ControlFile.Write(Path.Combine(feedDirectory, FeedIndexFileName), packages.Select(p => p.Fields));
        }

        /// <summary>
        /// The named packages and everything they depend on (Depends and Pre-Depends), newest versions first found.
        /// </summary>
        internal static List<PackageMetadata> Resolve(IEnumerable<string> packageNames, IEnumerable<PackageMetadata> available)
        {
            var byName = available.GroupBy(p => p.PackageName).ToDictionary(g => g.Key, g => VersionOrder.Highest(g));
            var result = new List<PackageMetadata>();
            var pending = new Queue<string>(packageNames);
            var seen = new HashSet<string>();
            while (pending.Count > 0)
            {
                var name = pending.Dequeue();
                if (!seen.Add(name))
                {
                    continue;
                }

                if (!byName.TryGetValue(name, out var package))
                {
                    throw new NIPkgException(NIPkgResult.PackageNotFoundError, $"Package '{name}' is not on any registered feed.");
                }

                result.Add(package);
                foreach (var dependency in ControlFile.GetRelationshipNames(package.Fields, "Depends").Concat(ControlFile.GetRelationshipNames(package.Fields, "Pre-Depends")))
                {
                    pending.Enqueue(dependency);
                }
            }

            return result;
        }

        private void Raise(EventHandler<PackageMetadataAvailableEventArgs> handler, IEnumerable<PackageMetadata> packages)
        {
            foreach (var package in packages)
            {
                handler?.Invoke(this, new PackageMetadataAvailableEventArgs(package));
            }
        }

        private void VerifySession()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(PackageManager));
            }

            if (_machine == null)
            {
                throw new NIPkgException(NIPkgResult.SessionNotInitializedError, "The session is not initialized.");
            }
        }

        /// <summary>
        /// Runs the request's work in the background; the result is raised once through <see cref="RequestCompleted"/>.
        /// </summary>
        private ClientLibraryRequest Start(string name, Action work)
        {
            VerifySession();
            var request = new ClientLibraryRequest(name);
            Task.Run(() =>
            {
                var result = NIPkgResult.Success;
                try
                {
                    RequestMadeProgress?.Invoke(this, new NIPkgProgressEventArgs(request, name));
                    if (!request.IsCancelled)
                    {
                        work();
                    }
                }
                catch (NIPkgException e)
                {
                    request.ErrorInfo = e;
                    result = e.Result;
                }
                catch (Exception e)
                {
                    request.ErrorInfo = new NIPkgException(NIPkgResult.UnknownError, e.Message);
                    result = NIPkgResult.UnknownError;
                }

                if (request.IsCancelled)
                {
                    result = NIPkgResult.CancelledError;
                }

                RequestCompleted?.Invoke(this, new NIPkgRequestCompletedEventArgs(request, result));
            });
            return request;
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private sealed class MachineState
        {
            private readonly string _stateFilePath;

            public MachineState(string stateFilePath)
            {
                _stateFilePath = string.IsNullOrEmpty(stateFilePath) ? null : stateFilePath;
                if (_stateFilePath != null && File.Exists(_stateFilePath))
                {
                    foreach (var record in ControlFile.Read(_stateFilePath))
                    {
                        if (record.ContainsKey("Feed"))
                        {
                            Feeds.Add(new NIPkgFeedConfiguration(ControlFile.Get(record, "Feed"), ControlFile.Get(record, "Uri")));
                        }
                        else if (record.ContainsKey("Configuration"))
                        {
                            Configuration[ControlFile.Get(record, "Configuration")] = ControlFile.Get(record, "Value");
                        }
                        else
                        {
                            Installed.Add(new PackageMetadata(record));
                        }
                    }
                }
            }

            public List<PackageMetadata> Installed { get; } = new List<PackageMetadata>();

            public List<NIPkgFeedConfiguration> Feeds { get; } = new List<NIPkgFeedConfiguration>();

            public Dictionary<string, string> Configuration { get; } = new Dictionary<string, string>();

            public T Snapshot<T>(Func<MachineState, T> read)
            {
                lock (this)
                {
                    return read(this);
                }
            }

            public void Update(Action change)
            {
                lock (this)
                {
                    change();
                    if (_stateFilePath != null)
                    {
                        var records = Feeds.Select(f => Record("Feed", f.Name, "Uri", f.Uri))
                            .Concat(Configuration.Select(c => Record("Configuration", c.Key, "Value", c.Value)))
                            .Concat(Installed.Select(p => p.Fields));
                        ControlFile.Write(_stateFilePath, records);
                    }
                }
            }

            private static IDictionary<string, IEnumerable<string>> Record(string key1, string value1, string key2, string value2)
            {
                return new Dictionary<string, IEnumerable<string>> { [key1] = new[] { value1 }, [key2] = new[] { value2 } };
            }
        }
    }
}
