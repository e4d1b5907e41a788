/*
 * Extension methods that turn an infrastructure minion entry and its timestamped data properties
 * into the V0 AMQP model types. ConvertToMinionEntryV0 assembles the whole entry, building
 * activation data by hand and handing groups, feeds, grains, packages and the system API list to
 * the per-property converters below, each of which returns null for a null property. Keywords and
 * properties are passed as their bare data, without a timestamp wrapper.
 */
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Model.API.Amqp.V0;
using System.Linq;
using MinionEntry = NationalInstruments.SystemsManagementService.Infrastructure.Minion.MinionEntry;
using MinionStringListDataProperty = NationalInstruments.SystemsManagementService.Infrastructure.Minion.MinionStringListDataProperty;
using MinionDictionaryDataProperty = NationalInstruments.SystemsManagementService.Infrastructure.Minion.MinionDictionaryDataProperty;
using MinionObjectListDataProperty = NationalInstruments.SystemsManagementService.Infrastructure.Minion.MinionObjectListDataProperty;
using WebApiMinionEntryDataPropertyV1 = NationalInstruments.SystemsManagementService.Model.API.Amqp.V0.MinionDictionaryDataProperty;
using WebApiMinionEntryListDataPropertyV1 = NationalInstruments.SystemsManagementService.Model.API.Amqp.V0.MinionStringListDataProperty;
using WebApiMinionEntryObjectListDataPropertyV1 = NationalInstruments.SystemsManagementService.Model.API.Amqp.V0.MinionObjectListDataProperty;
using WebApiMinionEntryV1 = NationalInstruments.SystemsManagementService.Model.API.Amqp.V0.MinionEntry;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public static class MinionEntryConverter
    {
        /// <summary>
        /// Returns null for a null minion; Connected and Connected.Data are read without null
        /// checks, so any other minion must have both set or this throws NullReferenceException.
        /// </summary>
        public static WebApiMinionEntryV1 ConvertToMinionEntryV0(this MinionEntry minion)
        {
            if (minion == null)
            {
                return null;
            }

            // Activation stays null unless both Activation and its Data exist; an activation with
            // a timestamp but no data is dropped entirely.
            ActivationData activationData = null;
            if (minion.Activation != null)
            {
                if (minion.Activation.Data != null)
                {
                    activationData = new ActivationData()
                    {
                        LastUpdatedTimestamp = minion.Activation.LastUpdatedTimestamp,
                        Activated = minion.Activation.Data.Activated,
                        License = new LicenseData()
                        {
                            Name = minion.Activation.Data.LicenseName,
                            Version = minion.Activation.Data.LicenseVersion
                        }
                    };
                }
            }

            // The null-conditional calls make a missing optional property null in the V0 entry
            // rather than an empty one; the connection state is sent as its enum's integer value.
            return new WebApiMinionEntryV1()
            {
                Id = minion.Id,
                Groups = minion.Groups?.ToMinionStringListDataPropertyV0(),
                LastUpdatedTimestamp = minion.LastUpdatedTimestamp,
                Activation = activationData,
                Connected = new MinionConnection()
                {
                    LastUpdateTimestamp = minion.Connected.LastUpdatedTimestamp,
                    State = (int)minion.Connected.Data.State
                },
                CreatedTimestamp = minion.CreatedTimestamp,
                Feeds = minion.Feeds?.ToMinionDictionaryDataPropertyV0(),
                Grains = minion.Grains?.ToMinionDictionaryDataPropertyV0(),
                Keywords = minion.Keywords?.Data,
                Packages = minion.Packages?.ToMinionDictionaryDataPropertyV0(),
                Properties = minion.Properties?.Data,
                SysApi = minion.SysApi?.ToMinionObjectListDataPropertyV0()
            };
        }

        /// <summary>
        /// Keeps the timestamp and data of a string-list property; null in gives null out.
        /// </summary>
        public static WebApiMinionEntryListDataPropertyV1 ToMinionStringListDataPropertyV0(this MinionStringListDataProperty property) =>
            property == null
            ? null
            : new WebApiMinionEntryListDataPropertyV1()
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data,
            };


        /// <summary>
        /// Dictionary properties map straight across with their timestamp; null in gives null out.
        /// </summary>
        public static WebApiMinionEntryDataPropertyV1 ToMinionDictionaryDataPropertyV0(this MinionDictionaryDataProperty property) =>
            property == null
            ? null
            : new WebApiMinionEntryDataPropertyV1()
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data
            };

        /// <summary>
        /// Overload for package properties: the data is rebuilt as a new dictionary with each value
        /// typed as object to fit the V0 dictionary property, so Data must be non-null here.
        /// </summary>
        public static WebApiMinionEntryDataPropertyV1 ToMinionDictionaryDataPropertyV0(this MinionPackagesDataProperty property) =>
            property == null
            ? null
            : new WebApiMinionEntryDataPropertyV1()
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data.ToDictionary(kvp => kvp.Key, kvp => kvp.Value as object)
            };

        /// <summary>
        /// Object-list properties map straight across with their timestamp; null in gives null out.
        /// </summary>
        public static WebApiMinionEntryObjectListDataPropertyV1 ToMinionObjectListDataPropertyV0(this MinionObjectListDataProperty property) =>
            property == null
            ? null
            : new WebApiMinionEntryObjectListDataPropertyV1()
            {
                LastUpdatedTimestamp = property.LastUpdatedTimestamp,
                Data = property.Data
            };
    }
}
