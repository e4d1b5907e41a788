using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemApi.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using SysApiPropertyBag = NationalInstruments.SystemApi.PropertyBag;
using IReadonlySysApiPropertyBag = NationalInstruments.SystemApi.IReadOnlyPropertyBag;
using SystemApiAttributeTag = NationalInstruments.SystemApi.AttributeTag;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Provides read and write access to drivers' property bags.
    /// </summary>
    /// <remarks>
    /// This implementation relies on use of driver's user aliases.
    /// It should handle drivers that use the multi-instrument SystemApi framework.
    /// </remarks>
    internal sealed class PropertyBagManager
    {
        /// <summary>
        /// An expert name may list several experts, separated by commas, such as "a,b"; a bag
        /// matches if it supports any one of them.
        /// </summary>
        private const char ExpertNameSeparator = ',';
        public const string DAQmxSystemApiExpertName = "daqmx";
        private readonly Guid guid;
        private readonly IReadonlySysApiPropertyBag readBag;
        private readonly HardwareManager localhostManager = HardwareManager.LocalInstance;

        private bool propertyBagIsNotValidated;
        /// <summary>
        /// Returned instead of a driver code, so callers can tell "no single matching bag" apart
        /// from a save failure.
        /// </summary>
        public const int NotValidatedPropertyBagReturnCode = int.MaxValue;

        /// <summary>
        /// Initializes a new instance of PropertyBagManager class
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="expertName">Expert name</param>
        /// <remarks>
        /// If design-time and run-time code are trying to open the same instrument
        /// PropertyBagManager will not be available.
        /// This is due to the fact there are two IVI drivers loaded that are using the same SysApi resources; they are trying to obtain
        /// the same remote debug server socket by registering the same debug code, expert name and attribute namespace.
        /// Example: if design-time code is used to open NI-RFSG Virtual 1, run-time code will not have access to property bag identified by that name.
        /// That the reverse order is also true: if run-time code has opened NI-RFSG Virtual 1, design-time code will not have access to property
        /// bag identified by that name.
        /// </remarks>
        public PropertyBagManager(string deviceName, string expertName)
        {
            List<Tuple<Guid, SysApiPropertyBag>>
                deviceGuids = new List<Tuple<Guid, SysApiPropertyBag>>();

            IEnumerable<string> driverExperts;

            // Scans every local item; a bag qualifies only if its first user alias equals the
            // device name and it supports one of the experts, or the DAQmx expert.
            this.localhostManager.ForEachItem((guid, bag) =>
            {
                bool bagHasMatchingAlias = bag[NationalInstruments.SystemApi.AttributeTag.DriverUserAlias0] == deviceName;
                driverExperts = bag.GetExpertIndexedStringValues(NationalInstruments.SystemApi.AttributeTag.DriverProgName0).ToList();
                bool bagSupportsExperts = expertName.Split(ExpertNameSeparator).Any(name => driverExperts.Contains(name)) || driverExperts.Contains(DAQmxSystemApiExpertName);

                if (bagHasMatchingAlias && bagSupportsExperts)
                {
                    deviceGuids.Add(Tuple.Create(guid, bag));
                }
            });

            // No match and several matches are treated alike: the manager stays unusable, so reads
            // return defaults and writes return NotValidatedPropertyBagReturnCode.
            if (deviceGuids.Count == 0)
            {
                this.propertyBagIsNotValidated = true;
                return;
            }
            else if (deviceGuids.Count > 1)
            {
                this.propertyBagIsNotValidated = true;
                return;
            }

            // Exactly one bag matched, so guid and readBag are only assigned on this path;
            // elsewhere they keep their default values.
            var guidBagTuple = deviceGuids.First();
            this.guid = guidBagTuple.Item1;
            this.readBag = guidBagTuple.Item2;
        }

        /// <summary>
        /// Gets the value of the specified property from the read property bag if the attribute exists; otherwise returns the given default value
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="attributeTag">Attribute tag to read</param>
        /// <param name="defaultValue">Default value to be returned when the attribute does not exist</param>
        /// <returns>Atribute value or the default value</returns>
        public T GetPropertyOrDefault<T>(SystemApiAttributeTag attributeTag, T defaultValue)
        {
            // Reads of a missing attribute fall back to the default instead of throwing.
            if (this.propertyBagIsNotValidated || !this.readBag.ContainsProperty(attributeTag))
            {
                return defaultValue;
            }

            return GetProperty<T>(attributeTag);
        }

        /// <summary>
        /// Gets the value of the specified property from the read property bag
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="attributeTag">Attribute tag to read</param>
        /// <returns>Atribute value or the default value</returns>
        /// <remarks>Throws an exception when the atribute does not exist in the read property bag</remarks>
        public T GetProperty<T>(SystemApiAttributeTag attributeTag)
        {
            // Returns default(T), such as null or false, when no single bag matched, instead of
            // throwing.
            if (this.propertyBagIsNotValidated)
            {
                return default(T);
            }

            // The cast is unchecked against T; if the stored value has another type, an
            // InvalidCastException is thrown.
            return (T) readBag.GetProperty(attributeTag).Value;
        }

        /// <summary>
        /// Gets the device name from property bag
        /// </summary>
        /// <returns>Device name</returns>
        public string GetDeviceName()
        {
            return GetProperty<string>(NationalInstruments.SystemApi.AttributeTag.DriverUserAlias0);
        }

        /// <summary>
        /// Writes the specified 32-bit unsigned property into property bag
        /// </summary>
        /// <param name="tagOfChangedAttribute">Attribute tag</param>
        /// <param name="value">Attribute value</param>
        /// <returns>0 when saving succeeded; otherwise a non-zero error code</returns>
        public async Task<int> SetPropertyAsync(SystemApiAttributeTag tagOfChangedAttribute, uint value)
        {
            return await SetPropertyAsync(tagOfChangedAttribute, new NationalInstruments.SystemApi.SysProperty(value));
        }

        /// <summary>
        /// Writes the specified boolean property into property bag
        /// </summary>
        /// <param name="tagOfChangedAttribute">Attribute tag</param>
        /// <param name="value">Attribute value</param>
        /// <returns>0 when saving succeeded; otherwise a non-zero error code</returns>
        public async Task<int> SetPropertyAsync(SystemApiAttributeTag tagOfChangedAttribute, bool value)
        {
            return await SetPropertyAsync(tagOfChangedAttribute, new NationalInstruments.SystemApi.SysProperty(value));
        }

        /// <summary>
        /// The save sends a full copy of the bag, not just the changed attribute.
        /// </summary>
        private async Task<int> SetPropertyAsync(SystemApiAttributeTag tagOfChangedAttribute, NationalInstruments.SystemApi.SysProperty sysProperty)
        {
            if (this.propertyBagIsNotValidated)
            {
                return PropertyBagManager.NotValidatedPropertyBagReturnCode;
            }

            SysApiPropertyBag saveBag = new SysApiPropertyBag();

            // Each existing attribute is copied with the flag false and only the changed one is
            // set with true; the flag presumably marks what changed, but the shown code does not
            // define it.
            foreach (var tag in this.readBag.AttributeTags)
            {
                saveBag.SetProperty(tag, this.readBag[tag], false);
            }

            saveBag.SetProperty(tagOfChangedAttribute, sysProperty, true);

            // The refresh runs even if the save failed, so the cached item is re-read either way.
            int returnCode = Save(saveBag);

            await RefreshAttributesAsync(tagOfChangedAttribute);

            return returnCode;
        }

        private int Save(SysApiPropertyBag saveBag)
        {
            bool success = false;

            // Only the return code is passed on; the success flag and failure reason are dropped.
            int returnCode = this.localhostManager.SaveItem(this.guid, saveBag, null, null, out success, out string failureReason);
            return returnCode;
        }

        private async Task RefreshAttributesAsync(params SystemApiAttributeTag[] tagsToRefresh)
        {
            await this.localhostManager.RefreshSingleItemAsync(this.guid, tagsToRefresh);
        }
    }
}
