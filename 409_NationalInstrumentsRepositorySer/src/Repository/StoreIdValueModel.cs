/*
 * An id/value pair copied from StoreIdValue; StoreItemInstallerModel uses it for bitnesses and
 * languages. The parameterless constructor leaves both values null.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class StoreIdValueModel
    {
        public StoreIdValueModel()
        {
        }

        public StoreIdValueModel(StoreIdValue storeIdValue)
        {
            Id = storeIdValue.Id;
            Value = storeIdValue.Value;
        }

        public string Id { get; set; }
        public string Value { get; set; }
    }
}
