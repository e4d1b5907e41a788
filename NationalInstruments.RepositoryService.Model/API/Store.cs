/*
 * Describes software-store items for the repository API. Each StoreItem lists download items by
 * version, each version lists installers, and each installer names the feeds that hold it along
 * with its bitnesses and languages. StoreItemDescriptor picks one installer by those three keys.
 * StoreItemRequest adds the name, feed name, description and workspace of the feed to create from
 * that installer. StoreItemsExtendedResponse returns items together with paging figures.
 */
using System.Collections.Generic;
using NationalInstruments.SystemLink.ServiceBase;

namespace NationalInstruments.RepositoryService.Model.API
{
    /// <summary>
    /// An item of the public software store, with its versions and installers.
    /// </summary>
    public class StoreItem
    {
        public string Id { get; set; }

        public string StoreItemName { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public string IconUri { get; set; }

        public bool IsSuite { get; set; }

        public List<StoreDownloadItems> DownloadItems { get; set; }
    }

    public class StoreDownloadItems
    {
        public string DownloadItemVersion { get; set; }

        public string ProductVersionedId { get; set; }

        public List<StoreItemInstaller> StoreItemInstallers { get; set; }
    }

    public class StoreItemInstaller
    {
        public string Guid { get; set; }

        /// <summary>
        /// Bitnesses and Languages hold id-value pairs; ArchitectureInformation and
        /// LanguageInformation have the same two string fields.
        /// </summary>
        public List<ArchitectureInformation> Bitnesses { get; set; }

        public List<LanguageInformation> Languages { get; set; }

        public List<FeedNameAndUri> Feeds { get; set; }

        /// <summary>
        /// Set for suites only.
        /// </summary>
        public List<SoftwareInformation> SuiteContents { get; set; }
    }

    public class ArchitectureInformation
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }

    public class LanguageInformation
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }

    public class FeedNameAndUri
    {
        public string FeedName { get; set; }

        public string Uri { get; set; }
    }

    /// <summary>
    /// One product of a suite.
    /// </summary>
    public class SoftwareInformation
    {
        public string StoreItemId { get; set; }

        public string ProductName { get; set; }

        public string ShortDescription { get; set; }

        public string DownloadItemVersion { get; set; }

        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        /// <summary>
        /// Each suite product carries its own package name, package version and feeds alongside the
        /// id of the store item it refers to.
        /// </summary>
        public List<FeedNameAndUri> Feeds { get; set; }
    }

    /// <summary>
    /// Picks one installer by store item, version and installer Guid.
    /// </summary>
    public class StoreItemDescriptor
    {
        public string StoreItemId { get; set; }

        public string DownloadItemVersion { get; set; }

        public string StoreItemInstallerGuid { get; set; }
    }

    public class StoreItemDescriptorsObject
    {
        public List<StoreItemDescriptor> StoreItemDescriptors { get; set; }
    }

    /// <summary>
    /// Body of a replicate-store-item request: the installer to copy and the feed to create.
    /// </summary>
    public class StoreItemRequest : StoreItemDescriptor
    {
        /// <summary>
        /// These four fields match FeedBasicData by name but are declared here, because the class
        /// already inherits StoreItemDescriptor and C# allows only one base class.
        /// </summary>
        public string Name { get; set; }

        public string FeedName { get; set; }

        public string Description { get; set; }

        public string Workspace { get; set; }
    }

    public class StoreItemResponse
    {
        public StoreItem StoreItem { get; set; }
    }

    /// <summary>
    /// The paging fields are nullable ints, so each stays null unless set; the rest of the response
    /// comes from BaseResponse.
    /// </summary>
    public class StoreItemsExtendedResponse : BaseResponse
    {
        public List<StoreItem> Items { get; set; }

        public int? PageNumber { get; set; }

        public int? PageSize { get; set; }

        public int? TotalItems { get; set; }

        public int? TotalPages { get; set; }
    }
}
