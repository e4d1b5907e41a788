/*
 * Model form of a StoreItem. It can only be built from a source item, since no parameterless
 * constructor exists.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreItemModel
    {
        public string Id { get; set; }
        public string StoreItemName { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public string IconUri { get; set; }
        public bool IsSuite { get; set; }
        public List<DownloadItemModel> DownloadItems { get; set; }

        public StoreItemModel(StoreItem storeItem)
        {
            Id = storeItem.Id;
            StoreItemName = storeItem.StoreItemName;
            ShortDescription = storeItem.ShortDescription;
            LongDescription = storeItem.LongDescription;
            IconUri = storeItem.IconUri;
            IsSuite = storeItem.IsSuite;
            // Each download item becomes a DownloadItemModel in a new list; a null source list
            // stays null.
            DownloadItems = storeItem.DownloadItems?.Select(downloadItem => new DownloadItemModel(downloadItem)).ToList();
        }
    }
}
