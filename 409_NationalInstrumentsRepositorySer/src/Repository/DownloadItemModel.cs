namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.RepositoryService.WebApi.Repository.Messages;

    /// <summary>Details about the download item.</summary>
    public class DownloadItemModel
    {
        /// <summary>Initializes a new instance of the DownloadItemModel class.</summary>
        public DownloadItemModel()
        {
        }

        /// <summary>Initializes a new instance of the DownloadItemModel class.</summary>
        /// <param name="downloadItem">Maps the message object into a front-end model.</param>
        public DownloadItemModel(Repository.Messages.DownloadItem downloadItem)
        {
            DownloadItemVersion = downloadItem.DownloadItemVersion;
            ProductVersionedId = downloadItem.ProductVersionedId;
            // A null installer list stays null rather than becoming an empty list.
            StoreItemInstallers = downloadItem.StoreItemInstallers?.Select(storeItemInstaller => new StoreItemInstallerModel(storeItemInstaller)).ToList();
        }

        /// <summary>Gets or sets the download item version.</summary>
        public string DownloadItemVersion
        {
            get;
            set;
        }

        /// <summary>Gets or sets the product versioned ID, which consists of the product ID and product version joined by "|" characters.</summary>
        public string ProductVersionedId
        {
            get;
            set;
        }

        /// <summary>Gets or sets the list of store item installers.</summary>
        public List<StoreItemInstallerModel> StoreItemInstallers
        {
            get;
            set;
        }
    }
}
