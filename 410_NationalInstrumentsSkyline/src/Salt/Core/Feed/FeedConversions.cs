/*
 * Holds the small data carriers used while processing package feeds, plus one mapping helper.
 * FeedData pairs a feed URI with an integer error code. ParserResult bundles three lists, of feed
 * package rows, per-feed data and last-updated timestamps, into one object. FeedConversionHelper
 * copies a stored PackageEntry field by field into a PackageResponse. None of these types validate
 * their inputs.
 */
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;
using NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    public class FeedData
    {
        public FeedData(string uri, int errorCode)
        {
            Uri = uri;
            ErrorCode = errorCode;
        }

        public string Uri { get; set; }
        public int ErrorCode { get; set; }
    }


    public static class FeedConversionHelper
    {
        /// <summary>
        /// Extension method that copies each field straight across, with UserVisible mapped onto
        /// the differently cased Uservisible. There is no null check, so a null packageResult
        /// throws NullReferenceException when its first property is read.
        /// </summary>
        public static PackageResponse PackageEntryToPackageResponse(this PackageEntry packageResult)
        {
            return new PackageResponse
            {
                Arch = packageResult.Arch,
                Breaks = packageResult.Breaks,
                Conflicts = packageResult.Conflicts,
                Depends = packageResult.Depends,
                Description = packageResult.Description,
                DisplayName = packageResult.DisplayName,
                DisplayVersion = packageResult.DisplayVersion,
                Enhances = packageResult.Enhances,
                Essential = packageResult.Essential,
                FileName = packageResult.FileName,
                HardwareSupport = packageResult.HardwareSupport,
                Homepage = packageResult.Homepage,
                InstalledSize = packageResult.InstalledSize,
                Maintainer = packageResult.Maintainer,
                Name = packageResult.Name,
                Plugin = packageResult.Plugin,
                Predepends = packageResult.Predepends,
                Priority = packageResult.Priority,
                Provides = packageResult.Provides,
                Recommends = packageResult.Recommends,
                ReleaseNotes = packageResult.ReleaseNotes,
                Replaces = packageResult.Replaces,
                Section = packageResult.Section,
                Size = packageResult.Size,
                Source = packageResult.Source,
                StoreProduct = packageResult.StoreProduct,
                Suggests = packageResult.Suggests,
                Tags = packageResult.Tags,
                Uservisible = packageResult.UserVisible,
                Version = packageResult.Version
            };
        }
    }

    public class ParserResult
    {
        /// <summary>
        /// The lists are stored by reference, not copied, so later changes the caller makes to them
        /// show through these properties. Null lists are accepted as they are.
        /// </summary>
        public ParserResult(System.Collections.Generic.List<FeedPackageEntry> feedEntries, System.Collections.Generic.List<FeedData> feedDatas, System.Collections.Generic.List<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestampEntries)
        {
            FeedsPackagesEntries = feedEntries;
            FeedDatas = feedDatas;
            FeedLastUpdatedTimestampEntries = feedLastUpdatedTimestampEntries;
        }
        /// <summary>
        /// The constructor parameter is feedEntries, but the property is FeedsPackagesEntries.
        /// </summary>
        public System.Collections.Generic.List<FeedPackageEntry> FeedsPackagesEntries { get; set; }
        public System.Collections.Generic.List<FeedLastUpdatedTimestampEntry> FeedLastUpdatedTimestampEntries { get; set; }
        public System.Collections.Generic.List<FeedData> FeedDatas { get; set; }
    }
}
