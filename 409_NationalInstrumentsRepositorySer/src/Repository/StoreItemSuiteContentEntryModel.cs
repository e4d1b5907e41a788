/*
 * Describes one entry of a suite's contents: a store item with its product name, short
 * description, download item version, package name and version, and feeds. The constructor copies
 * these from the message type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreItemSuiteContentEntryModel
    {
        public StoreItemSuiteContentEntryModel()
        {
        }

        public StoreItemSuiteContentEntryModel(StoreItemSuiteContentEntry storeItemSuiteContentEntry)
        {
            StoreItemId = storeItemSuiteContentEntry.StoreItemId;
            ProductName = storeItemSuiteContentEntry.ProductName;
            ShortDescription = storeItemSuiteContentEntry.ShortDescription;
            DownloadItemVersion = storeItemSuiteContentEntry.DownloadItemVersion;
            PackageName = storeItemSuiteContentEntry.PackageName;
            PackageVersion = storeItemSuiteContentEntry.PackageVersion;
            // A null source Feeds stays null; otherwise each feed becomes a new
            // StoreItemFeedModel.
            Feeds = storeItemSuiteContentEntry.Feeds?.Select(feed => new StoreItemFeedModel(feed)).ToList();
        }

        public string StoreItemId { get; set; }
        public string ProductName { get; set; }
        public string ShortDescription { get; set; }
        public string DownloadItemVersion { get; set; }
        public string PackageName { get; set; }
        public string PackageVersion { get; set; }
        public List<StoreItemFeedModel> Feeds { get; set; }
    }
}
