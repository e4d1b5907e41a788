/*
 * Validates feed names and platforms, builds feed URIs, and reads remote package feeds to produce
 * import descriptors, package URIs or grouped version metadata with checksums. Each of the three
 * remote entry points normalizes the given URI with FeedUriParser and then calls DownloadFeed,
 * which gets a client from the factory, fetches the index inside a timing metric and parses it as
 * Debian package metadata. Failures come back as an ErrorModel in a tuple or result object rather
 * than as exceptions, and each entry point returns at its first error. Packages with no filename
 * are dropped before any package URI is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    /// A class that encapsulate the business logic of dealing with the Feed entity and its child packages for feeds being imported.
    /// </summary>
    public static class FeedSubsystem
    {
        /// <summary>
        /// Path from a feed's location to the shared packages directory, used when the feed is not
        /// inside a workspace.
        /// </summary>
        private const string RelativePackageUri = "../../packages";
        //Feed packages in workspace have an additional feeds directory in the relative path
        private const string RelativePackageUriFromFeedInWorkspace = "../../../packages";
        //Feeds in the repo v1 path are relative to the server domain and will need the path in the workspace added to them.
        private const string NiSkylineRepoV1Path = "/nirepo/v1/";
        private const string DefaultFeedUri = "files/feeds";
        private const string LinuxPlatform = "ni-linux-rt";
        private const string WindowsPlatform = "windows";
        /// <summary>
        /// The only platforms ValidatePlatform accepts, compared without regard to case.
        /// </summary>
        private static readonly IEnumerable<string> ValidPlatforms = new[] { LinuxPlatform, WindowsPlatform };

        internal static ErrorModel ValidateName(string feedName)
        {
            const string invalidChars = "?&^$#!()[],:;<>’'*";
            // A null, empty or whitespace-only name is rejected, and so is a name containing any
            // one of the listed characters anywhere in it.
            if (string.IsNullOrWhiteSpace(feedName) || feedName.IndexOfAny(invalidChars.ToCharArray()) != -1)
            {
                return ErrorSubsystem.MakeInvalidFeedNameError(feedName);
            }

            // A null result means the name passed validation.
            return null;
        }

        internal static bool ValidatePlatform(string platform)
        {
            return platform == null ? false : ValidPlatforms.Contains(platform, StringComparer.OrdinalIgnoreCase);
        }

        internal static string NormalizePlatform(string platform)
        {
            // Anything that is not the Linux platform name maps to the Windows name, including
            // null and unknown values. For example, "NI-Linux-RT" becomes "ni-linux-rt", and both
            // "foo" and null become "windows".
            return string.Equals(platform, LinuxPlatform, System.StringComparison.OrdinalIgnoreCase) ? LinuxPlatform : WindowsPlatform;
        }

        internal static string GetRelativeFeedUriWithAbsolutePath(string feedUri)
        {
            // Example: "files/feeds/my-feed" becomes "/nirepo/v1/files/feeds/my-feed".
            return NiSkylineRepoV1Path + feedUri;
        }

        internal static string GetPackageRelativeUriWithAbsolutePath(string uri)
        {
            return NiSkylineRepoV1Path + uri;
        }

        internal static string GetRelativePackageUri(bool feedInWorkspace)
        {
            // A feed inside a workspace sits one directory deeper, so it needs one more "../" to
            // reach the packages directory.
            return feedInWorkspace ? RelativePackageUriFromFeedInWorkspace : RelativePackageUri;
        }

        internal static string GetFeedUri(string feedName, string workspace, string defaultWorkspace)
        {
            var normalizedFeedName = NormalizeFeedName(feedName);
            // The workspace comparison is ordinal and case-sensitive. For example, feed "My Feed"
            // with workspace "ws1" gives "files/feeds/ws1/my-feed", while a null, empty or default
            // workspace gives "files/feeds/my-feed". The workspace itself is inserted as given,
            // without normalization.
            if (String.Equals(workspace, defaultWorkspace, System.StringComparison.Ordinal) || String.IsNullOrEmpty(workspace))
            {
                return DefaultFeedUri + "/" + normalizedFeedName;
            }

            return DefaultFeedUri + "/" + workspace + "/" + normalizedFeedName;
        }

        private static string NormalizeFeedName(string feedName)
        {
            // Only spaces are replaced, so tabs and other whitespace stay in the name. A null name
            // throws here.
            return feedName.Replace(" ", "-", System.StringComparison.InvariantCulture).ToLowerInvariant();
        }

        /// <summary>
        /// Returns whether a package extension is compatible with the Feed's platform.
        /// If the feed platform isn't one of the known supported platforms, it will return false.
        /// </summary>
        /// <returns>True if the Package is compatible with the Feed</returns>
        internal static bool IsCompatiblePackage(string feedPlatform, string packageExtension)
        {
            // The extension must appear in the extension list for the feed's own platform. For
            // example, a Windows feed rejects a Linux-only extension, and an unknown platform
            // matches neither branch.
            if (WindowsPlatform.Equals(feedPlatform, StringComparison.OrdinalIgnoreCase) &&
                PackageSubsystem.WindowsPlatformExtensions.Contains(packageExtension, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (LinuxPlatform.Equals(feedPlatform, StringComparison.OrdinalIgnoreCase) &&
                PackageSubsystem.LinuxPlatformExtensions.Contains(packageExtension, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        internal static async Task<(IEnumerable<PackageImportDescriptor>, ErrorModel)> GetRemotePackageImportDescriptors(
            ILogger logger, 
            IFeedClientFactory feedClientFactory,
            string uri)
        {
            // The normalized URI is used for the download and as the base for package URIs, while
            // the original URI is passed along only for error messages.
            var parsedUri = FeedUriParser.NormalizeUri(uri);
            var (packages, error) = await DownloadFeed(logger, feedClientFactory, uri, parsedUri);
            if (error != null)
            {
                return (null, error);
            }

            // Packages without a filename are skipped, as in the version and URI paths, because
            // no package URI can be built for them.
            var gatheredPackageDescriptors = packages.Where(IsValidPackage).Select(p => ConvertToPackageImportDescriptor(parsedUri, p)).ToList();

            return (gatheredPackageDescriptors, null);
        }

        private static PackageImportDescriptor ConvertToPackageImportDescriptor(string uri, Package package)
        {
            var packageUri = GetPackageUri(uri, package);
            // FeedUri holds the normalized URI, not the one the caller passed.
            return new PackageImportDescriptor
            {
                Architecture = package.Architecture,
                Description = package.Description,
                FeedUri = uri,
                PackageName = package.PackageName,
                PackageUri = packageUri,
                Version = package.PackageVersion,
            };
        }

        internal static async Task<ParseVersionInfoResult> GetRemoteFeedVersionInfo(ILogger logger, IFeedClientFactory feedClientFactory, string uri)
        {
            var parsedUri = FeedUriParser.NormalizeUri(uri);
            var (packages, error) = await DownloadFeed(logger, feedClientFactory, uri, parsedUri);
            if (error != null)
            {
                return new ParseVersionInfoResult(error);
            }

            var packageVersions = new PackageVersionGrouper();

            // Checksums are fetched one package at a time. A single failure discards everything
            // gathered so far and returns only that error.
            foreach (var package in packages.Where(IsValidPackage))
            {
                var remotePackageUri = GetPackageUri(parsedUri, package);
                var (checksum, checksumError) = await GetChecksum(parsedUri, package, logger, feedClientFactory);
                if (checksumError != null)
                {
                    return new ParseVersionInfoResult(checksumError);
                }

                var metadata = new PackageVersionMetadata(package.Architecture, package.PackageName, package.Filename,
                    package.PackageVersion, remotePackageUri, checksum);

                packageVersions.AddPackage(metadata);
            }

            return new ParseVersionInfoResult(packageVersions);
        }

        private static async Task<(string, ErrorModel)> GetChecksum(string feedUri, Package package, ILogger logger, IFeedClientFactory feedClientFactory)
        {
            // A checksum found in the package's attributes is used as is. Only when it is missing
            // or empty is the whole package downloaded and hashed.
            var checksum = PackageSubsystem.GetChecksum(package.Attributes);
            if (!string.IsNullOrEmpty(checksum))
            {
                return (checksum, null);
            }

            var packageUri = GetPackageUri(feedUri, package);

            return await CalculateRemoteChecksum(packageUri, logger, feedClientFactory);
        }

        private static async Task<(string, ErrorModel)> CalculateRemoteChecksum(string source, ILogger logger, IFeedClientFactory feedClientFactory)
        {
            IFeedClient client;
            try
            {
                client = feedClientFactory.GetFeedClient(source);
            }
            catch (NotSupportedException)
            {
                // The factory signals with NotSupportedException that it has no client for this
                // source, and that case is reported as a download error.
                return (null, ErrorSubsystem.MakeReplicationDownloadError(source));
            }

            using (new Metrics(logger, "Time-PackageDownload"))
            {
                var (packageContent, size) = await client.GetPackageContent(source).ConfigureAwait(false);

                if (packageContent == null)
                {
                    // A null stream means the package could not be fetched, so there is nothing to
                    // hash.
                    return (null, ErrorSubsystem.MakeReplicationDownloadError(source));
                }

                // The package stream is disposed once the checksum has been computed from it.
                using (packageContent)
                {
                    var checksum = await PackageSubsystem.CalculateChecksum(packageContent);
                    return (checksum, null);
                }
            }
        }

        internal static async Task<(IEnumerable<string>, ErrorModel)> GetPackageUrisFromFeed(ILogger logger, IFeedClientFactory feedClientFactory, string uri)
        {
            var parsedUri = FeedUriParser.NormalizeUri(uri);
            var (packages, error) = await DownloadFeed(logger, feedClientFactory, uri, parsedUri);
            if (error != null)
            {
                return (null, error);
            }
            var packageUris = GetPackageUris(parsedUri, packages);

            return (packageUris, null);
        }

        private static async Task<(IEnumerable<Package>, ErrorModel)> DownloadFeed(ILogger logger, IFeedClientFactory feedClientFactory, string originalUri, string parsedUri)
        {
            IFeedClient client;
            try
            {
                client = feedClientFactory.GetFeedClient(parsedUri);
            }
            catch (NotSupportedException)
            {
                // Errors cite the caller's original URI rather than the normalized one, so the
                // message matches what was requested.
                return (null, ErrorSubsystem.MakeCouldNotDownloadFeedIndexFileError(originalUri));
            }

            using (var metrics = new Metrics(logger, "Time-FeedDownload"))
            {
                var (feedContent, size) = await client.GetFeedContent(parsedUri).ConfigureAwait(false);

                if (feedContent == null)
                {
                    return (null, ErrorSubsystem.MakeCouldNotDownloadFeedIndexFileError(originalUri));
                }
                using (feedContent)
                {
                    var (packages, error) = ParsePackages(logger, originalUri, feedContent);
                    if (error != null)
                    {
                        return (null, error);
                    }

                    // Dimensions are attached only on success, before the using block disposes the
                    // metric. Failed downloads are therefore timed without this detail.
                    metrics.Dimensions = new { parsedUri, size };
                    return (packages, null);
                }
            }
        }

        private static (IEnumerable<Package>, ErrorModel) ParsePackages(ILogger logger, string uri, Stream feedContent)
        {
            var reader = new DebianPackageMetadataParser();
            try
            {
                // Any exception from the parser is caught, logged at info level with the feed URI,
                // and returned as a parse error instead of propagating.
                var packages = reader.Parse(feedContent);
                return (packages, null);
            }
            catch (Exception e)
            {
                logger.LogInfo($"Error reading the feed {uri} input stream: {e}");
                return (null, ErrorSubsystem.MakeParseError(uri));
            }
        }

        private static IEnumerable<string> GetPackageUris(string baseUri, IEnumerable<Package> packages)
        {
            // ToList runs the URI building immediately, so callers receive a finished list rather
            // than a deferred query.
            return packages.Where(IsValidPackage).Select(p => GetPackageUri(baseUri, p)).ToList();
        }

        private static bool IsValidPackage(Package package)
        {
            return !string.IsNullOrEmpty(package.Filename);
        }

        private static string GetPackageUri(string baseUri, Package package)
        {
            if(Uri.TryCreate(baseUri, UriKind.Absolute, out var baseUriUri)
                && Uri.TryCreate(baseUriUri, package.Filename, out var packageUri))
            {
                return packageUri.ToString();
            }
            // A base that is not an absolute URI, such as a file system path, is joined with
            // Path.Combine. If the filename is rooted, Path.Combine returns the filename alone.
            return Path.Combine(baseUri, package.Filename);
        }
    }
}
