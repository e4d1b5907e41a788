// Stand-in for the package manager's client library (not in the tree): deployments (a product and the
// packages it needs, exported as a feed folder) and the strategies that locate the feed a package comes from.
// No proxy is met (feeds are local folders), and no credentials dialog can be shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement.Core;
using NationalInstruments.PackageManagement.Store;

namespace NationalInstruments.PackageManagement.Deployment
{
    public enum SourceOutputType
    {
        SelfContained,
        Partial,
        AbsolutePartial,
    }

    public sealed class PackageId
    {
        public PackageId(string name, string version, string architecture)
        {
            Name = name;
            Version = version;
            Architecture = architecture;
        }

        public string Name { get; }

        public string Version { get; }

        public string Architecture { get; }

        internal bool Matches(PackageMetadata package)
        {
            return package.PackageName == Name && (string.IsNullOrEmpty(Version) || package.Version == Version);
        }
    }

    public class PackageDeploymentOptions
    {
        /// <summary>
        /// Gets or sets whether the package manager's own packages go with the deployment as partial packages.
        /// </summary>
        public bool PartialPackageManagerPackages { get; set; }
    }

    public abstract class DeploymentSource
    {
        protected DeploymentSource(SourceOutputType outputType)
        {
            OutputType = outputType;
        }

        public SourceOutputType OutputType { get; }
    }

    /// <summary>
    /// A package file given to the deployment, with the other package files it may depend on.
    /// </summary>
    public sealed class InlinePackageDependenciesSource : DeploymentSource
    {
        public InlinePackageDependenciesSource(string packageFilePath, PackageManager packageManager, SourceOutputType outputType)
            : base(outputType)
        {
            PackageFilePath = packageFilePath;
            PackageManager = packageManager;
        }

        public string PackageFilePath { get; }

        public PackageManager PackageManager { get; }

        public bool InstalledDependenciesOnly { get; set; }

        public SourceDependencies SourceDependenciesHandler { get; } = new SourceDependencies();
    }

    /// <summary>
    /// The other package files that an inline source may take its dependencies from.
    /// </summary>
    public sealed class SourceDependencies
    {
        private readonly List<InlinePackageDependenciesSource> _sources = new List<InlinePackageDependenciesSource>();

        public IReadOnlyList<InlinePackageDependenciesSource> Sources => _sources;

        public void Add(IEnumerable<InlinePackageDependenciesSource> sources)
        {
            _sources.AddRange(sources);
        }
    }

    /// <summary>
    /// A package on a registered feed that the deployment carries.
    /// </summary>
    public sealed class AvailablePackageDependenciesSource : DeploymentSource
    {
        public AvailablePackageDependenciesSource(PackageId packageId, SourceOutputType outputType)
            : base(outputType)
        {
            PackageId = packageId;
        }

        public PackageId PackageId { get; }
    }

    public sealed class DynamicProduct
    {
        public DynamicProduct(string displayName, string description, string displayVersion, PackageId packageId, IEnumerable<DeploymentSource> sources)
        {
            DisplayName = displayName;
            Description = description;
            DisplayVersion = displayVersion;
            PackageId = packageId;
            Sources = sources.ToList();
        }

        public string DisplayName { get; }

        public string Description { get; }

        public string DisplayVersion { get; }

        public PackageId PackageId { get; }

        public IReadOnlyList<DeploymentSource> Sources { get; }

        public bool ForceVersion { get; set; }
    }

    public sealed class ProxyAuthenticationRequiredEventArgs : EventArgs
    {
        public ProxyAuthenticationRequiredEventArgs(string proxyUrl)
        {
            ProxyUrl = proxyUrl;
        }

        public string ProxyUrl { get; }

        public bool Handled { get; set; }
    }

    public static class ProxyCredentialsHelper
    {
        /// <summary>
        /// No credentials dialog exists here: the credentials are never given.
        /// </summary>
        public static bool PromptForCredentials(string proxyUrl, string caption, CultureInfo culture, IntPtr ownerWindow)
        {
            return false;
        }
    }

    /// <summary>
    /// Exports a product: a feed folder holding the product's package (depending on every source), the records
    /// of its available sources and their dependencies, and copies of its package files.
    /// </summary>
    public sealed class PackageDeployment : IDisposable
    {
        private readonly PackageManager _packageManager;

        public PackageDeployment(string displayName, string shortDescription, DynamicProduct product, PackageManager packageManager, PackageDeploymentOptions options)
        {
            DisplayName = displayName;
            ShortDescription = shortDescription;
            Product = product;
            _packageManager = packageManager;
            Options = options;
        }

        public event EventHandler<ProxyAuthenticationRequiredEventArgs> ProxyAuthenticationRequired;

        public string DisplayName { get; }

        public string ShortDescription { get; }

        public DynamicProduct Product { get; }

        public PackageDeploymentOptions Options { get; }

        public Task Export(string exportDirectory, CancellationToken cancellationToken = default)
        {
            return Task.Run(
                () =>
                {
                    var available = _packageManager.ReadAvailable();
                    var sourcePackages = Product.Sources.OfType<AvailablePackageDependenciesSource>()
                        .Select(s => available.FirstOrDefault(s.PackageId.Matches)
                            ?? throw new NIPkgException(NIPkgResult.PackageNotFoundError, $"Package '{s.PackageId.Name}' {s.PackageId.Version} is not on any registered feed."))
                        .ToList();
                    var carried = PackageManager.Resolve(sourcePackages.Select(p => p.PackageName), available);
                    cancellationToken.ThrowIfCancellationRequested();

                    Directory.CreateDirectory(exportDirectory);
                    foreach (var inline in Product.Sources.OfType<InlinePackageDependenciesSource>())
                    {
                        File.Copy(inline.PackageFilePath, Path.Combine(exportDirectory, Path.GetFileName(inline.PackageFilePath)), true);
                    }

                    var product = new Dictionary<string, IEnumerable<string>>
                    {
                        ["Package"] = new[] { Product.PackageId.Name },
                        ["Version"] = new[] { Product.PackageId.Version },
                        ["Architecture"] = new[] { Product.PackageId.Architecture },
                        ["DisplayName"] = new[] { Product.DisplayName },
                        ["DisplayVersion"] = new[] { Product.DisplayVersion },
                        ["Description"] = new[] { ShortDescription ?? string.Empty }.Concat((Product.Description ?? string.Empty).Split('\n').Where(l => l.Length > 0)).ToList(),
                        ["Depends"] = new[] { string.Join(", ", sourcePackages.Select(p => Product.ForceVersion ? $"{p.PackageName} (= {p.Version})" : p.PackageName)) },
                    };
                    PackageManager.WriteFeed(exportDirectory, new[] { new PackageMetadata(product) }.Concat(carried));
                },
                cancellationToken);
        }

        public void Dispose()
        {
        }
    }

    public class RequestFailedException : Exception
    {
        public RequestFailedException(string message)
            : base(message)
        {
        }
    }

    public sealed class FeedDefinition
    {
        public FeedDefinition(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; }

        public string Path { get; }
    }

    public interface IFeedLocatorInformation
    {
        PackageManager PackageManager { get; }

        StoreApi StoreApi { get; }
    }

    public sealed class FeedLocatorInformation : IFeedLocatorInformation
    {
        public FeedLocatorInformation(PackageManager packageManager, StoreApi storeApi)
        {
            PackageManager = packageManager;
            StoreApi = storeApi;
        }

        public PackageManager PackageManager { get; }

        public StoreApi StoreApi { get; }
    }

    public interface IPackageLocatorStrategy
    {
        Task<IEnumerable<FeedDefinition>> GetFeeds(PackageId packageId, IFeedLocatorInformation locatorInformation);
    }

    /// <summary>
    /// The registered feeds that list the package.
    /// </summary>
    public sealed class PackageFromAvailableStrategy : IPackageLocatorStrategy
    {
        public Task<IEnumerable<FeedDefinition>> GetFeeds(PackageId packageId, IFeedLocatorInformation locatorInformation)
        {
            return Task.Run(() => (IEnumerable<FeedDefinition>)locatorInformation.PackageManager.RegisteredFeeds
                .Where(feed => PackageManager.ReadFeed(feed.Uri).Any(packageId.Matches))
                .Select(feed => new FeedDefinition(feed.Name, feed.Uri))
                .ToList());
        }
    }

    /// <summary>
    /// The feed folders beside an installed copy of the package: registered feeds on local or removable
    /// media (with <c>isMediaOnly</c>) or anywhere, that list the installed version.
    /// </summary>
    public sealed class PackageFromOriginalSourceStrategy : IPackageLocatorStrategy
    {
        private readonly bool _isMediaOnly;

        public PackageFromOriginalSourceStrategy(bool isMediaOnly)
        {
            _isMediaOnly = isMediaOnly;
        }

        public Task<IEnumerable<FeedDefinition>> GetFeeds(PackageId packageId, IFeedLocatorInformation locatorInformation)
        {
            return Task.Run(() =>
            {
                var installed = locatorInformation.PackageManager.InstalledPackages.FirstOrDefault(packageId.Matches);
                if (installed == null)
                {
                    return Enumerable.Empty<FeedDefinition>();
                }

                return locatorInformation.PackageManager.RegisteredFeeds
                    .Where(feed => !_isMediaOnly || Uri.TryCreate(feed.Uri, UriKind.Absolute, out var uri) && uri.IsFile)
                    .Where(feed => PackageManager.ReadFeed(feed.Uri).Any(p => p.PackageName == installed.PackageName && p.Version == installed.Version))
                    .Select(feed => new FeedDefinition(feed.Name, feed.Uri))
                    .ToList();
            });
        }
    }

    /// <summary>
    /// The store's feeds for the package; the store can't be reached, so a client that was made fails the request.
    /// </summary>
    public sealed class PackageFromStoreStrategy : IPackageLocatorStrategy
    {
        public Task<IEnumerable<FeedDefinition>> GetFeeds(PackageId packageId, IFeedLocatorInformation locatorInformation)
        {
            if (locatorInformation.StoreApi == null)
            {
                return Task.FromResult(Enumerable.Empty<FeedDefinition>());
            }

            return Task.FromException<IEnumerable<FeedDefinition>>(new RequestFailedException("The package store service is not reachable."));
        }
    }
}
