/*
 * Copies a StoreItemInstaller into model form, turning each element of its nested lists into the
 * matching model type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreItemInstallerModel
    {
        public StoreItemInstallerModel()
        {
        }

        public StoreItemInstallerModel(StoreItemInstaller storeItemInstaller)
        {
            Guid = storeItemInstaller.Guid;
            // Because of the null-conditional operator, a null source list stays null rather than
            // becoming empty, so readers must handle null. A non-null list is rebuilt as a new
            // list of converted elements.
            Bitnesses = storeItemInstaller.Bitnesses?.Select(bitness => new StoreIdValueModel(bitness)).ToList();
            Languages = storeItemInstaller.Languages?.Select(language => new StoreIdValueModel(language)).ToList();
            SuiteContents = storeItemInstaller.SuiteContents?.Select(suiteContent => new StoreItemSuiteContentEntryModel(suiteContent)).ToList();
            Feeds = storeItemInstaller.Feeds?.Select(feed => new StoreItemFeedModel(feed)).ToList();
        }

        public string Guid { get; set; }
        public List<StoreIdValueModel> Bitnesses { get; set; }
        public List<StoreIdValueModel> Languages { get; set; }
        public List<StoreItemSuiteContentEntryModel> SuiteContents { get; set; }
        public List<StoreItemFeedModel> Feeds { get; set; }
    }
}
