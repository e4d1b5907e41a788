/*
 * Turns a decompressed feed stream into package entries. Each package read by
 * DebianPackageMetadataParser is copied field by field into a PackageEntry. A null stream or any
 * exception during parsing gives a result with no packages and the ParseError code, so one bad
 * feed never throws out of ParseFeed.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.IO;
    using System.Linq;
    using NationalInstruments.RepositoryService.WebApi.Errors;
    using NationalInstruments.SystemLink.Logging;

    public class FeedParser : IFeedParser
    {
        private readonly ILogger _logger;

        public FeedParser(ILogger logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public ParserResult ParseFeed(FeedLastUpdatedTimestampEntry feed, Stream? content)
        {
            // The feed clients return a null stream when content could not be fetched, and that
            // case is reported as a parse error.
            if (content == null)
            {
                return new ParserResult(
                    feed, Enumerable.Empty<PackageEntry>(),
                    RepositoryServiceErrorCodes.ParseError);
            }

            try
            {
                var parser = new DebianPackageMetadataParser();
                // ToList forces the whole parse inside the try, so errors raised lazily while
                // enumerating are still caught below.
                var packageEntries = parser
                    .Parse(content)
                    .Select(ConvertPackageToPackageEntry)
                    .ToList();

                return new ParserResult(feed, packageEntries);
            }
            catch (Exception e)
            {
                _logger.LogInfo($"Error reading the feed {feed.Uri} input stream: {e}");
                return new ParserResult(
                    feed, Enumerable.Empty<PackageEntry>(),
                    RepositoryServiceErrorCodes.ParseError);
            }
        }

        /// <summary>
        /// The names differ in places: Architecture becomes Arch, Filename becomes FileName,
        /// PackageName becomes Name and PackageVersion becomes Version.
        /// </summary>
        private PackageEntry ConvertPackageToPackageEntry(Package package)
        {
            return new PackageEntry
            {
                Arch = package.Architecture,
                Breaks = package.Breaks,
                Conflicts = package.Conflicts,
                Depends = package.Depends,
                Description = package.Description,
                DisplayName = package.DisplayName,
                DisplayVersion = package.DisplayVersion,
                Enhances = package.Enhances,
                Essential = package.Essential,
                FileName = package.Filename,
                HardwareSupport = package.HardwareSupport,
                Homepage = package.Homepage,
                InstalledSize = package.InstalledSize,
                Maintainer = package.Maintainer,
                Name = package.PackageName,
                Plugin = package.Plugin,
                PreDepends = package.PreDepends,
                Priority = package.Priority,
                Provides = package.Provides,
                Recommends = package.Recommends,
                ReleaseNotes = package.ReleaseNotes,
                Replaces = package.Replaces,
                Section = package.Section,
                Size = package.Size,
                Source = package.Source,
                StoreProduct = package.StoreProduct,
                Suggests = package.Suggests,
                Tags = package.Tags,
                UserVisible = package.UserVisible,
                Version = package.PackageVersion
            };
        }
    }
}
