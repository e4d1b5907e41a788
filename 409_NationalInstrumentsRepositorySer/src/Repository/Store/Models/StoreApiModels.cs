/*
 * Internal property classes (no access modifier) describing store API data. A paged
 * StoreItemResponse holds items, and each item holds download items, then installers, then suite
 * contents and repository paths. Compared with the Messages models, these use int IDs, keep
 * Bitnesses and Languages under a Configuration object, and carry extra fields such as visibility,
 * categories and installer size.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Store.Models
{
    /// <summary>
    /// PageNumber, PageSize, TotalItems and TotalPages are independent ints, so their consistency
    /// with each other and with Results is not enforced by this class.
    /// </summary>
    class StoreItemResponse
    {
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public int TotalItems { get; set; }

        public int TotalPages { get; set; }

        /// <summary>
        /// Typed as IEnumerable, so Results may be null or any sequence, and its length is not tied
        /// to PageSize.
        /// </summary>
        public IEnumerable<StoreItemApi> Results { get; set; }
    }

    class StoreIdValueApi
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
    
    class StoreItemApi
    {
        public List<StoreMetadataApi> Metadata { get; set; }

        public List<StoreIdValueApi> Categories { get; set; }

        public bool IsVisible { get; set; }

        public string Icon { get; set; }

        public string NipkgUrl { get; set; }

        public StoreIdValueApi Company { get; set; }

        public string ProductNonVersionedId { get; set; }

        public DateTime LastUpdated { get; set; }

        public string LongDescription { get; set; }

        public string ShortDescription { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public List<StoreItemDownloadApi> DownloadItems { get; set; }

        public bool IsSuite { get; set; }
    }

    class StoreMetadataApi
    {
        public string Name { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }

    class StoreItemDownloadApi
    {
        public string DownloadItemVersion { get; set; }

        public DateTime LastUpdated { get; set; }

        public string SupportInfoLink { get; set; }

        public string ReadMeLink { get; set; }

        public bool IsVisible { get; set; }

        public string ProductVersionedId { get; set; }

        public List<StoreItemInstallerApi> Installers { get; set; }
    }

    class StoreItemInstallerApi
    {
        public string Guid { get; set; }

        public StoreItemInstallerConfigurationApi Configuration { get; set; }

        public StoreItemFeedInstallerApi OnlineInstaller { get; set; }

        public List<StoreItemFeedApi> Repositories { get; set; }

        public List<StoreItemUpdateApi> Updates { get; set; }

        public List<StoreItemSuiteContentApi> SuiteContents { get; set; }
    }

    class StoreItemUpdateApi
    {
        public string PackageName { get; set; }
    }

    class StoreItemSuiteContentApi
    {
        /// <summary>
        /// This should only be used internally.
        /// </summary>
        public int StoreItemId { get; set; }

        public string ProductName { get; set; }

        public string ShortDescription { get; set; }

        public string DownloadItemVersion { get; set; }

        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        /// <summary>
        /// Preselected, Architecture, Categories and Bitnesses exist only on this suite-content
        /// shape, not on StoreItemSuiteContentEntry.
        /// </summary>
        public bool Preselected { get; set; }

        public string Architecture { get; set; }
        
        public List<StoreItemFeedApi> Repositories { get; set; }

        public List<StoreIdValueApi> Categories { get; set; }

        public List<StoreIdValueApi> Bitnesses { get; set; }
    }

    class StoreItemInstallerConfigurationApi
    {
        public List<StoreIdValueApi> Languages { get; set; }

        public List<StoreIdValueApi> Bitnesses { get; set; }
    }

    class StoreItemFeedInstallerApi
    {
        public string InstallerPath { get; set; }

        /// <summary>
        /// A long, so sizes beyond the int range fit; the value is 0 when unset.
        /// </summary>
        public long InstallerSize { get; set; }
    }

    class StoreItemFeedApi
    {
        public string PackageName { get; set; }

        public string RepositoryPath { get; set; }

        public string FeedType { get; set; }
    }
} 
