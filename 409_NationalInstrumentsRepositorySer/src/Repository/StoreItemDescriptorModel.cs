/*
 * Holds the three fields that identify a store item download and converts them both ways with
 * StoreItemDescriptor. The constructor copies values in and ToStoreItemDescriptor copies them out,
 * so a round trip gives equal field values.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreItemDescriptorModel
    {
        public StoreItemDescriptorModel()
        {
        }

        public string StoreItemId { get; set; }
        public string DownloadItemVersion { get; set; }
        public string StoreItemInstallerGuid { get; set; }

        /// <summary>
        /// storeItemDescriptor must not be null.
        /// </summary>
        public StoreItemDescriptorModel(StoreItemDescriptor storeItemDescriptor)
        {
            StoreItemId = storeItemDescriptor.StoreItemId;
            DownloadItemVersion = storeItemDescriptor.DownloadItemVersion;
            StoreItemInstallerGuid = storeItemDescriptor.StoreItemInstallerGuid;
        }

        public StoreItemDescriptor ToStoreItemDescriptor()
        {
            return new StoreItemDescriptor
            {
                StoreItemId = this.StoreItemId,
                DownloadItemVersion = this.DownloadItemVersion,
                StoreItemInstallerGuid = this.StoreItemInstallerGuid,
            };
        }
    }
}
