/*
 * Holds the values of a store item replication request, all set through the single constructor.
 * FeedName, Description and Workspace describe the target, and the two flags control overwriting
 * and splitting.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class RepositoryReplicateStoreItemRequestModel
    {
        public string StoreItemId { get; set; }
        public string DownloadItemVersion { get; set; }
        public string StoreItemInstallerGuid { get; set; }
        public string FeedName  { get; set; }
        public string Description { get; set; }
        public string Workspace  { get; set; }
        public bool Split { get; set; }
        public bool ShouldOverwrite {get;set;}
        /// <summary>
        /// Parameter order puts shouldOverwrite before split, the reverse of the property order, so
        /// positional callers must follow this list to avoid swapping the two flags.
        /// </summary>
        public RepositoryReplicateStoreItemRequestModel(
            string storeItemId,
            string downloadItemVersion,
            string storeItemInstallerGuid,
            string feedName,
            string description,
            string workspace,
            bool shouldOverwrite,
            bool split)
        {
            StoreItemId = storeItemId;
            DownloadItemVersion = downloadItemVersion;
            StoreItemInstallerGuid = storeItemInstallerGuid;
            FeedName = feedName;
            Description = description;
            Workspace = workspace;
            Split = split;
            ShouldOverwrite = shouldOverwrite;
        }
    }
}
