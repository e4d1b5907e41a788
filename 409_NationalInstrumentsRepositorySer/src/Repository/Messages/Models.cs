/*
 * Property classes for repository data: feeds, packages and their metadata, jobs with nested
 * errors, update descriptors, and store items. Store items nest as item, then download items, then
 * installers, then suite contents and feeds. FeedEntry, Job, PackageEntry and UpdateDescriptorList
 * mark Id with BsonId, so the MongoDB driver maps it to the document _id; the other classes have
 * no BsonId key of their own.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Messages
{
    public class DownloadItem
    {
        public string DownloadItemVersion { get; set; }

        public string ProductVersionedId { get; set; }

        public List<StoreItemInstaller> StoreItemInstallers { get; set; }
    }

    public class ErrorEntry
    {
        public string Name { get; set; }

        public string Message { get; set; }

        public List<string> Args { get; set; }

        /// <summary>
        /// Each inner entry can hold its own InnerErrors, so an error forms a tree of any depth.
        /// </summary>
        public List<ErrorEntry> InnerErrors { get; set; }
    }

    public class FeedEntry
    {
        /// <summary>
        /// Mapped to the MongoDB _id field, so each value must be unique within its collection.
        /// </summary>
        [BsonId]
        public string Id { get; set; }

        public string OrgId { get; set; }

        public string FeedName { get; set; }

        public string DirectoryUri { get; set; }

        public string Description { get; set; }

        public string Platform { get; set; }

        public string Workspace { get; set; }

        /// <summary>
        /// No collection property in these classes has an initializer, so each stays null until it
        /// is assigned or deserialized; callers should check before enumerating.
        /// </summary>
        public List<string> PackageReferences { get; set; }

        public List<string> PackageSources { get; set; }

        /// <summary>
        /// An unset DateTime property holds DateTime.MinValue, not null.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        public bool Ready { get; set; }
    }

    public class Job
    {
        [BsonId]
        public string Id { get; set; }

        /// <summary>
        /// Operation and Status are enums, so an unset value is the enum's zero value.
        /// </summary>
        public JobOperation Operation { get; set; }

        public JobStatus Status { get; set; }

        public ErrorEntry Error { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// Job has both a single ResourceId and a ResourceIds list, and the two are set
        /// independently.
        /// </summary>
        public string ResourceId { get; set; }

        public List<string> ResourceIds { get; set; }

        public JobReturnType ReturnType { get; set; }
    }

    public class PackageEntry
    {
        [BsonId]
        public string Id { get; set; }

        public string FileUri { get; set; }

        public string FileId { get; set; }

        public List<string> FeedReferences { get; set; }

        public DateTime LastUpdated { get; set; }

        public PackageEntryMetadata Metadata { get; set; }
    }

    public class PackageEntryMetadata
    {
        public string PackageName { get; set; }

        public string Version { get; set; }

        public string Architecture { get; set; }

        /// <summary>
        /// The relation properties (Breaks, Conflicts, Depends and the others) are IEnumerable
        /// rather than List, so they accept any sequence, including lazy ones.
        /// </summary>
        public IEnumerable<string> Breaks { get; set; }

        public IEnumerable<string> Conflicts { get; set; }

        public IEnumerable<string> Depends { get; set; }

        public string Description { get; set; }

        public IEnumerable<string> Enhances { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null and can be told apart from false. InstalledSize
        /// and Size work the same way, while Priority is a plain int and is 0 when unset.
        /// </summary>
        public bool? Essential { get; set; }

        public string FileName { get; set; }

        public string Homepage { get; set; }

        public long? InstalledSize { get; set; }

        public string Maintainer { get; set; }

        public IEnumerable<string> Predepends { get; set; }

        public int Priority { get; set; }

        public IEnumerable<string> Provides { get; set; }

        public IEnumerable<string> Recommends { get; set; }

        public string ReleaseNotes { get; set; }

        public IEnumerable<string> Replaces { get; set; }

        public string Section { get; set; }

        public long? Size { get; set; }

        public string Source { get; set; }

        public IEnumerable<string> Suggests { get; set; }

        public string Tags { get; set; }

        /// <summary>
        /// Extra string pairs beyond the named metadata properties.
        /// </summary>
        public IDictionary<string, string> Attributes { get; set; }
    }

    public class PackageImportDescriptor
    {
        public string Architecture { get; set; }

        public string Description { get; set; }

        public string FeedUri { get; set; }

        public string PackageName { get; set; }

        public string PackageUri { get; set; }

        public string Version { get; set; }
    }

    public class StoreIdValue
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Id is a string here, whereas StoreItemApi uses an int Id.
    /// </summary>
    public class StoreItem
    {
        public string Id { get; set; }

        public string StoreItemName { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public string IconUri { get; set; }

        public bool IsSuite { get; set; }

        public List<DownloadItem> DownloadItems { get; set; }
    }

    public class StoreItemDescriptor
    {
        public string StoreItemId { get; set; }

        public string DownloadItemVersion { get; set; }

        public string StoreItemInstallerGuid { get; set; }
    }

    public class StoreItemFeed
    {
        public string FeedName { get; set; }

        public string Uri { get; set; }
    }

    /// <summary>
    /// Bitnesses and Languages sit directly on this installer, while StoreItemInstallerApi nests
    /// them under Configuration. This class holds Feeds of StoreItemFeed, where
    /// StoreItemInstallerApi holds Repositories of StoreItemFeedApi.
    /// </summary>
    public class StoreItemInstaller
    {        
        public string Guid { get; set; }

        public List<StoreIdValue> Bitnesses { get; set; }

        public List<StoreIdValue> Languages { get; set; }

        public List<StoreItemSuiteContentEntry> SuiteContents { get; set; }

        public List<StoreItemFeed> Feeds { get; set; }
    }

    /// <summary>
    /// StoreItemId is a string here but an int in StoreItemSuiteContentApi.
    /// </summary>
    public class StoreItemSuiteContentEntry
    {
        /// <summary>
        /// This should only be used internally.
        /// </summary>
        public string StoreItemId { get; set; }

        public string ProductName { get; set; }

        public string ShortDescription { get; set; }

        public string DownloadItemVersion { get; set; }

        public string PackageName { get; set; }

        public string PackageVersion { get; set; }
        
        public List<StoreItemFeed> Feeds { get; set; }
    }

    public class UpdateDescriptor
    {
        public string PackageName { get; set; }

        public PackageUpdateType Operation { get; set; }

        public string FromVersion { get; set; }

        public string ToVersion { get; set; }

        public string PackageUri { get; set; }

        public string PackageId { get; set; }

        public string PackageToReplace { get; set; }

        public string DestinationFeedId { get; set; }

        public bool IsLocal { get; set; }
    }

    public class UpdateDescriptorList
    {
        [BsonId]
        public string Id { get; set; }

        public List<UpdateDescriptor> UpdateDescriptors { get; set; }

        public DateTime Created { get; set; }
    }
}
