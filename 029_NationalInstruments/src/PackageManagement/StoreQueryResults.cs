using System.Collections.Generic;
using NationalInstruments.Restricted.PackageManagement;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// A store item found for a query: its name, version, feeds and whether it is installed here.
    /// </summary>
    public sealed class StoreQueryResults
    {
        /// <summary>Gets or sets the item's name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the version of the download found.</summary>
        public string DisplayVersion { get; set; }

        /// <summary>Gets or sets how the item's packages stand against the installed ones.</summary>
        public StoreItemInstallState StoreItemInstallState { get; set; }

        /// <summary>Gets or sets the release notes of the newest update.</summary>
        public string ReleaseNotes { get; set; }

        /// <summary>Gets or sets the feeds that hold the item's packages.</summary>
        public IEnumerable<StoreItemFeed> Feeds { get; set; }

        /// <summary>Gets or sets the installer's identifier.</summary>
        public string InstallerId { get; set; }

        /// <summary>Gets or sets the name of the package that installs the item: the chosen update's package.</summary>
        public string VirtualProductPackageName { get; set; }
    }

    /// <summary>
    /// A store item's name, description and identifier, as a search lists it.
    /// </summary>
    public sealed class StoreItemInfo
    {
        /// <summary>
        /// Creates the item information.
        /// </summary>
        public StoreItemInfo(string name, string shortDescription, string storeItemId)
        {
            Name = name;
            ShortDescription = shortDescription;
            StoreItemId = storeItemId;
        }

        /// <summary>Gets the item's name.</summary>
        public string Name { get; }

        /// <summary>Gets the item's short description.</summary>
        public string ShortDescription { get; }

        /// <summary>Gets the item's identifier in the store.</summary>
        public string StoreItemId { get; }
    }
}

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// A feed of a store item, named so that the package manager can register it.
    /// </summary>
    public sealed class StoreItemFeed
    {
        /// <summary>
        /// Creates the feed.
        /// </summary>
        public StoreItemFeed(string name, string repositoryPath)
        {
            Name = name;
            RepositoryPath = repositoryPath;
        }

        /// <summary>Gets the feed's name.</summary>
        public string Name { get; }

        /// <summary>Gets the feed's location.</summary>
        public string RepositoryPath { get; }
    }
}
