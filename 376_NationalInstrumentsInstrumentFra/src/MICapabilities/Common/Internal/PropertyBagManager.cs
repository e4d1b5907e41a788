using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// The class in which works with a given PropertyBag.
    /// </summary>
    internal sealed class PropertyBagManager
    {
        public const string DAQmxSystemApiExpertName = "daqmx";
        /// <summary>
        /// Sentinel returned instead of a System API status when no single matching item was found.
        /// </summary>
        public const int NotValidatedPropertyBagReturnCode = Int32.MaxValue;
        private const char ExpertNameSeparator = ',';

        private readonly Guid guid;
        private readonly IReadOnlyPropertyBag readBag;
        private readonly HardwareManager localhostManager = HardwareManager.LocalInstance;
        private bool propertyBagIsNotValidated;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PropertyBagManager"/> class by
        /// using the given expertName and deviceName.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="expertName">Name of the expert.</param>
        public PropertyBagManager(string deviceName, string expertName)
        {
            var deviceGuids = new List<Tuple<Guid, PropertyBag>>();
            localhostManager.ForEachItem((guid, bag) =>
            {
                var deviceNameMatches = bag[AttributeTag.DriverUserAlias0] == deviceName;
                var driverExperts = bag.GetExpertIndexedStringValues(AttributeTag.DriverProgName0).ToList();

                var expertNameMatches = expertName.Split(ExpertNameSeparator).Any(name => driverExperts.Contains(name)) || driverExperts.Contains(DAQmxSystemApiExpertName);
                if (deviceNameMatches && expertNameMatches)
                    deviceGuids.Add(Tuple.Create(guid, bag));
            });

            // Both no match and an ambiguous match leave guid and readBag unset; every read then
            // returns a default and every write returns the sentinel.
            if (deviceGuids.Count == 0)
            {
                this.propertyBagIsNotValidated = true;
                return;
            }

            if (deviceGuids.Count > 1)
            {
                this.propertyBagIsNotValidated = true;
                return;
            }

            var guidAndReadBag = deviceGuids.First();
            this.guid = guidAndReadBag.Item1;
            this.readBag = guidAndReadBag.Item2;
        }

        /// <summary>
        /// Gets the value of the attribute from the readBag.  If there is no attribute contained in the
        /// readBag, then the defaultValue is used.
        /// </summary>
        /// <param name="attributeTag">The attribute that corresponds to the property to be read from the bag.</param>
        /// <param name="defaultValue">The default value used to return if the attribute is not contained in the bag.</param>
        /// <returns>The value of the attribute if it exists, else the defaultValue.</returns>
        public T GetPropertyOrDefault<T>(AttributeTag attributeTag, T defaultValue)
        {
            if (propertyBagIsNotValidated || !readBag.ContainsProperty(attributeTag))
                return defaultValue;

            return GetProperty<T>(attributeTag);
        }

        /// <summary>
        /// Gets the property with the given tag from the Property Bag.
        /// </summary>
        /// <typeparam name="T">The desired return type.  Tags return values should be convertible to this type.</typeparam>
        /// <param name="attributeTag">The ASPT tag for the property in question.</param>
        /// <returns>The property desired as type T, or default(T) if the property bag is not validated.</returns>
        public T GetProperty<T>(AttributeTag attributeTag)
        {
            if (propertyBagIsNotValidated)
            {
                return default(T);
            }

            // A direct cast of the boxed value, so T has to match the stored type exactly; for
            // example a uint value read as int throws InvalidCastException.
            return (T)readBag.GetProperty(attributeTag).Value;
        }

        /// <summary>
        /// Gets the name of the DriverUserAlias (a.k.a Device Name) from the property bag.
        /// </summary>
        public string GetDeviceName()
        {
            return GetProperty<string>(AttributeTag.DriverUserAlias0);
        }

        public async Task<int> SetPropertyAsync(AttributeTag tagOfChangedAttribute, uint value)
        {
            return await SetPropertyAsync(tagOfChangedAttribute, new SysProperty(value));
        }

        public async Task<int> SetPropertyAsync(AttributeTag tagOfChangedAttribute, bool value)
        {
            return await SetPropertyAsync(tagOfChangedAttribute, new SysProperty(value));
        }

        /// <summary>
        /// Copies every existing attribute into a fresh bag, marking them unchanged, and marks only
        /// the target tag as changed so that the save writes just that one.
        /// </summary>
        private async Task<int> SetPropertyAsync(AttributeTag tagOfChangedAttribute, SysProperty sysProperty)
        {
            if (propertyBagIsNotValidated)
            {
                return NotValidatedPropertyBagReturnCode;
            }

            var saveBag = new PropertyBag();

            foreach (var readBagAttributeTag in readBag.AttributeTags)
            {
                saveBag.SetProperty(readBagAttributeTag, readBag[readBagAttributeTag], false);
            }

            saveBag.SetProperty(tagOfChangedAttribute, sysProperty, true);

            // The save status is returned even if it reports failure; the refresh still runs
            // afterwards.
            var returnCode = Save(saveBag);

            // Re-reads the changed tag from the store after saving.
            await RefreshAttributesAsync(tagOfChangedAttribute);

            return returnCode;
        }

        private int Save(PropertyBag saveBag)
        {
            const SaveRenameCallback NullSaveRenameCallback = null;
            const object NullUserState = null;

            var status = localhostManager.SaveItem(
                guid,
                saveBag,
                NullSaveRenameCallback,
                NullUserState,
                out _,
                out _);

            return status;
        }

        private async Task RefreshAttributesAsync(params AttributeTag[] tagsToRefresh)
        {
            await localhostManager.RefreshSingleItemAsync(guid, tagsToRefresh);
        }
    }
}
