/*
 * Declares the package records of the repository API. These cover packages held in the pool with
 * their control-file metadata, descriptors of packages that remote feeds offer for import, and
 * update descriptors that add or upgrade packages in a feed, together with the request and
 * response envelopes around them. QueryAvailablePackagesRequest and PackageResponse form a
 * separate query, in which each SystemConfiguration lists the feed URIs and OS architectures of
 * one system. Lists and nullable values are null until set, so readers must check them before use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.Model.API
{
    /// <summary>
    /// A package in the repository's pool.
    /// </summary>
    public class Package
    {
        public string Id { get; set; }

        public string FileUri { get; set; }

        public List<string> FeedReferences { get; set; }

        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Metadata nests the control-file fields, whereas PackageResponse puts the same kinds of
        /// fields directly on the response.
        /// </summary>
        public PackageMetadata Metadata { get; set; }
    }

    /// <summary>
    /// The control-file fields of a package.
    /// </summary>
    public class PackageMetadata
    {
        public string PackageName { get; set; }

        public string Version { get; set; }

        public string Architecture { get; set; }

        /// <summary>
        /// Relationship fields such as Breaks, Depends and Provides hold one string per entry as a
        /// sequence rather than a list, so this type lets them be enumerated but not indexed or
        /// appended to.
        /// </summary>
        public IEnumerable<string> Breaks { get; set; }

        public IEnumerable<string> Conflicts { get; set; }

        public IEnumerable<string> Depends { get; set; }

        public string Description { get; set; }

        public IEnumerable<string> Enhances { get; set; }

        /// <summary>
        /// Essential, InstalledSize and Size are nullable so that an absent value stays distinct
        /// from false or zero.
        /// </summary>
        public bool? Essential { get; set; }

        public string FileName { get; set; }

        public string Homepage { get; set; }

        public long? InstalledSize { get; set; }

        public string Maintainer { get; set; }

        public IEnumerable<string> Predepends { get; set; }

        /// <summary>
        /// Priority is an int here but a string in PackageResponse, and Tags is a single string
        /// here but a sequence there; copying between the two types must map these fields by hand.
        /// </summary>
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

        public IDictionary<string, string> Attributes { get; set; }
    }

    /// <summary>
    /// A package that a remote feed offers for import.
    /// </summary>
    public class PackageImportDescriptor
    {
        public string Architecture { get; set; }

        public string Description { get; set; }

        public string FeedUri { get; set; }

        public string PackageName { get; set; }

        public string PackageUri { get; set; }

        public string Version { get; set; }
    }

    public class PackageImportRequest
    {
        public List<PackageImportDescriptor> PackageImportDescriptors { get; set; }
    }

    /// <summary>
    /// Whether an update adds a package to the feed or upgrades one it holds; the names match
    /// the repository's PackageUpdateType.
    /// </summary>
    public enum ApplyUpdateOperation
    {
        [EnumMember(Value = "ADD")]
        Add,

        [EnumMember(Value = "UPGRADE")]
        Upgrade
    }

    /// <summary>
    /// Names a package change: its source by PackageUri or PackageId, the versions it moves
    /// between, and the feed it targets. GetUpdateDescriptorsResponse returns a list of these and
    /// UpdateDescriptorRequest carries one.
    /// </summary>
    public class UpdateDescriptor
    {
        public string PackageName { get; set; }

        public ApplyUpdateOperation Operation { get; set; }

        public string FromVersion { get; set; }

        public string ToVersion { get; set; }

        public string PackageUri { get; set; }

        public string PackageId { get; set; }

        public string PackageToReplace { get; set; }

        public string DestinationFeedId { get; set; }

        /// <summary>
        /// IsLocal is nullable, so leaving it unset is distinct from false.
        /// </summary>
        public bool? IsLocal { get; set; }
    }

    public class UpdateDescriptorRequest
    {
        public List<UpdateDescriptor> UpdateDescriptors { get; set; }
    }

    public class ListPackagesResponse
    {
        public List<Package> Packages { get; set; }
    }

    public class GetPackageResponse
    {
        public Package Package { get; set; }
    }

    public class GetPackageImportDescriptorsResponse
    {
        public List<PackageImportDescriptor> PackageImportDescriptors { get; set; }
    }

    public class GetUpdateDescriptorsResponse
    {
        public List<UpdateDescriptor> UpdateDescriptors { get; set; }
    }

    /// <summary>
    /// The feeds and architectures of one system whose available packages are asked for.
    /// </summary>
    public class SystemConfiguration
    {
        public List<string> FeedUris { get; set; }

        public List<string> OsArchitectures { get; set; }

        public bool? UserVisible { get; set; }
    }

    public class QueryAvailablePackagesRequest
    {
        /// <summary>
        /// ReturnDuplicates is a plain bool and reads false unless set.
        /// </summary>
        public bool ReturnDuplicates { get; set; }

        /// <summary>
        /// Each SystemConfiguration describes one system, so one request can query several systems
        /// at once.
        /// </summary>
        public List<SystemConfiguration> SystemConfigurations { get; set; }

        /// <summary>
        /// Package fields to return; null returns them all.
        /// </summary>
        public List<string> Fields { get; set; }
    }

    /// <summary>
    /// A package that a system's feeds offer.
    /// </summary>
    public class PackageResponse
    {
        /// <summary>
        /// Arch, DisplayName, DisplayVersion, HardwareSupport, Plugin, StoreProduct and UserVisible
        /// have no counterpart in PackageMetadata, where the architecture is called Architecture
        /// and the name PackageName.
        /// </summary>
        public string Arch { get; set; }

        public IEnumerable<string> Breaks { get; set; }

        public IEnumerable<string> Conflicts { get; set; }

        public IEnumerable<string> Depends { get; set; }

        public string Description { get; set; }

        public string DisplayName { get; set; }

        public string DisplayVersion { get; set; }

        public IEnumerable<string> Enhances { get; set; }

        public bool? Essential { get; set; }

        public string FileName { get; set; }

        public IEnumerable<string> HardwareSupport { get; set; }

        public string Homepage { get; set; }

        public long? InstalledSize { get; set; }

        public string Maintainer { get; set; }

        public string Name { get; set; }

        public string Plugin { get; set; }

        public IEnumerable<string> Predepends { get; set; }

        public string Priority { get; set; }

        public IEnumerable<string> Provides { get; set; }

        public IEnumerable<string> Recommends { get; set; }

        public string ReleaseNotes { get; set; }

        public IEnumerable<string> Replaces { get; set; }

        public string Section { get; set; }

        public long? Size { get; set; }

        public string Source { get; set; }

        public bool? StoreProduct { get; set; }

        public IEnumerable<string> Suggests { get; set; }

        public IEnumerable<string> Tags { get; set; }

        public bool? UserVisible { get; set; }

        public string Version { get; set; }
    }
}
