using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.Model.API
{
    /// <summary>
    /// The platform of a feed; the repository stores it as "windows" or "ni-linux-rt".
    /// </summary>
    public enum Platform
    {
        [EnumMember(Value = "WINDOWS")]
        Windows,

        [EnumMember(Value = "NI_LINUX_RT")]
        NiLinuxrt
    }

    /// <summary>
    /// A feed as the API returns it.
    /// </summary>
    public class Feed
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string FeedName { get; set; }

        public string DirectoryUri { get; set; }

        public string Description { get; set; }

        public Platform Platform { get; set; }

        public string Workspace { get; set; }

        public List<string> PackageReferences { get; set; }

        public List<string> PackageSources { get; set; }

        public DateTime LastUpdated { get; set; }

        public bool Ready { get; set; }
    }

    /// <summary>
    /// Name, description and workspace of a feed, as clone and update requests send them.
    /// </summary>
    public class FeedBasicData
    {
        public string Name { get; set; }

        public string FeedName { get; set; }

        public string Description { get; set; }

        public string Workspace { get; set; }
    }

    /// <summary>
    /// Body of a create-feed request.
    /// </summary>
    public class FeedData : FeedBasicData
    {
        public Platform? Platform { get; set; }
    }

    /// <summary>
    /// Body of a replicate-feed request: the feed to create and the URI of the feed to copy.
    /// </summary>
    public class FeedDataWithURI : FeedData
    {
        public string Uri { get; set; }
    }

    /// <summary>
    /// Source feeds of an import, by id in this service or by URI.
    /// </summary>
    public class FeedUrisAndIds
    {
        public List<string> FeedIds { get; set; }

        public List<string> FeedUris { get; set; }
    }

    public class FeedUriObject
    {
        public string FeedUri { get; set; }
    }

    public class PackageSourcesObject
    {
        public List<string> PackageSources { get; set; }
    }

    public class AddPackageReferencesRequest
    {
        public List<string> PackageReferences { get; set; }
    }

    public class RemovePackageReferencesRequest
    {
        public List<string> PackageReferences { get; set; }
    }

    public class ListFeedsResponse
    {
        public List<Feed> Feeds { get; set; }
    }

    public class GetFeedResponse
    {
        public Feed Feed { get; set; }
    }
}
