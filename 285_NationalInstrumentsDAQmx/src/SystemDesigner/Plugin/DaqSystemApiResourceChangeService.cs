using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using DAQSysAPITags = NationalInstruments.DAQmx.SysAPI.Internal.DAQSysAPITags;
using DAQmxSymbols = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Supports syncing System Designer specific settings from a live device
    /// </summary>
    public class DaqSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Initializes a new instance of the DaqSystemApiResourceChangeService class
        /// </summary>
        public DaqSystemApiResourceChangeService()
        {
        }
        /// <summary>
        /// Updates a System Designer model content based on the contents of a Bag
        /// </summary>
        /// <param name="backEnd">SystemApi back end for symbol conversion</param>
        /// <param name="content">Model content</param>
        /// <param name="bag">Bag containing the Daq system settings</param>
        /// <param name="helper">Discovery helper to set chassis information</param>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationHelper helper)
        {
            // Each scalar setting is copied from the live device bag into the model symbol,
            // converting the raw property to the model's type or enum.
            helper.UpdateSymbolFromBag(bag, DAQSysAPITags.AccessoryCJCSensorEnabled, DAQmxSymbols.AccessoryCJCSensorEnabled, content, (SysProperty x) => (bool)x);
            helper.UpdateSymbolFromBag(bag, DAQSysAPITags.DigitalPowerUpStateLogicFamily, DAQmxSymbols.DigitalPowerUpStateLogicFamily, content, (SysProperty x) => (Plugin.SystemModel.DigitalPowerUpStateLogicFamilyEnum)(int)x.Value);
            helper.UpdateSymbolFromBag(bag, DAQSysAPITags.LastReservationStatus, DAQmxSymbols.LastReservationStatus, content, (SysProperty x) => (Plugin.SystemModel.ReservationStatusEnum)(int)x);
            // List settings are read as a count tag plus consecutive value tags starting at the
            // tag ending in 0; several lists share one count tag, so their entries line up by
            // index.
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.DigitalPowerUpState0, DAQSysAPITags.DigitalPowerUpStateCount, DAQmxSymbols.DigitalPowerUpStates, content, (SysProperty x) => (Plugin.SystemModel.DigitalPowerUpStatesEnum)(int)x.Value);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.DigitalPullUpPullDownState0, DAQSysAPITags.DigitalPullUpPullDownCount, DAQmxSymbols.DigitalPullUpPullDownStates, content, (SysProperty x) => (Plugin.SystemModel.DigitalPullUpPullDownEnum)(int)x.Value);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.StaticAOPowerUpStateValue0, DAQSysAPITags.StaticAOPowerUpStateCount, DAQmxSymbols.StaticAOPowerUpStates, content, (SysProperty x) => (double)x);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.StaticAOPowerUpStateType0, DAQSysAPITags.StaticAOPowerUpStateCount, DAQmxSymbols.StaticAOPowerUpStateTypes, content, (SysProperty x) => (Plugin.SystemModel.StaticAoPowerUpStatesEnum)(int)x.Value);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.PoweredSensorEnabled0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerEnabledStates, content, (SysProperty x) => (bool)x.Value);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.PoweredSensorStateValue0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerValues, content, (SysProperty x) => (double)x);
            UpdateListSymbolFromBag(helper, bag, DAQSysAPITags.PoweredSensorType0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerTypes, content, (SysProperty x) => (Plugin.SystemModel.SensorPowerTypesEnum)(int)x.Value);
        }
        /// <inheritdoc/>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only ordinary and factory-default deployments are supported for deployment changes;
            // other modes return false.
            return mode == ResourceChangeMode.Deployment || mode == ResourceChangeMode.FactoryDefaultDeployment;
        }
        /// <summary>
        /// Updates a bag based on a ResourceChangeDescriptor
        /// </summary>
        /// <param name="backEnd">SystemApiBackEnd for conversion</param>
        /// <param name="changeDescriptor">Change Descriptor containing information to be syned to the bag</param>
        /// <param name="bag">Bag reflecting the system state</param>
        /// <param name="helper">Change context that allows setting hardware state</param>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeHelper helper)
        {
            // Only a factory-default deployment counts as a full export here; a plain Deployment
            // is handled like any other incremental change.
            bool forDeployment = changeDescriptor.Mode == ResourceChangeMode.FactoryDefaultDeployment;
            bag.UpdateBagFromChangeDescriptor(DAQSysAPITags.AccessoryCJCSensorEnabled, DAQmxSymbols.AccessoryCJCSensorEnabled, changeDescriptor, x=> x, forDeployment);
            bag.UpdateBagFromChangeDescriptor(DAQSysAPITags.DigitalPowerUpStateLogicFamily, DAQmxSymbols.DigitalPowerUpStateLogicFamily, changeDescriptor, x => (int)x, forDeployment);
            // The alias prefixes each digital power-up line, so line "port0/line1" on alias "Dev1"
            // is written as "Dev1/port0/line1".
            string alias = changeDescriptor.Content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);
            // Line names are written without marking them as changed, and they share the count tag
            // with the power-up states below.
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.DigitalPowerUpStateCount, DAQSysAPITags.DigitalPowerUpPhysChan0, DAQmxSymbols.DigitalPowerUpStateLines, changeDescriptor, x => $"{alias}/{x}", false);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.DigitalPowerUpStateCount, DAQSysAPITags.DigitalPowerUpState0, DAQmxSymbols.DigitalPowerUpStates, changeDescriptor, x => (int)x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.DigitalPullUpPullDownCount, DAQSysAPITags.DigitalPullUpPullDownState0, DAQmxSymbols.DigitalPullUpPullDownStates, changeDescriptor, x => (int)x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.StaticAOPowerUpStateCount, DAQSysAPITags.StaticAOPowerUpStateValue0, DAQmxSymbols.StaticAOPowerUpStates, changeDescriptor, x => x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.StaticAOPowerUpStateCount, DAQSysAPITags.StaticAOPowerUpStateType0, DAQmxSymbols.StaticAOPowerUpStateTypes, changeDescriptor, x => (int)x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorEnabled0, DAQmxSymbols.SensorPowerEnabledStates, changeDescriptor, x => x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorStateValue0, DAQmxSymbols.SensorPowerValues, changeDescriptor, x => x);
            UpdateBagFromChangeDescriptorList(bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorType0, DAQmxSymbols.SensorPowerTypes, changeDescriptor, x => (int)x);
        }

        /// <summary>
        /// Builds a list of count entries from valueTag0, valueTag0+1, and so on; a missing entry
        /// becomes default(T), so indexes stay aligned with the count.
        /// </summary>
        private static void UpdateListSymbolFromBag<T>(IDiscoveryModificationHelper helper, IReadOnlyPropertyBag bag, AttributeTag valueTag0, AttributeTag countTag, DynamicPropertySymbol<IReadOnlyList<T>> symbol, ISystemModelContent content, System.Func<SysProperty, T> converter)
        {
            // A missing count reads as 0, which leaves the symbol untouched instead of clearing
            // it.
            int count = (int)bag.GetPropertyOrDefault(countTag, 0);
            var resultList = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                T val = bag.ContainsProperty(valueTag0 + i) ? converter(bag[valueTag0 + i]) : default(T);
                resultList.Add(val);
            }
            // An empty list is never written, so a device reporting zero entries keeps whatever
            // the model already holds.
            if (resultList.Count > 0)
            {
                helper.SetValue(content, symbol, resultList.AsReadOnly());
            }
        }

        /// <summary>
        /// Writes a model list symbol into the bag as a count plus consecutive value tags; does
        /// nothing when the descriptor has no change for the symbol and this is not an export.
        /// </summary>
        private static void UpdateBagFromChangeDescriptorList<T>(PropertyBag bag, AttributeTag countTag, AttributeTag valueTag0, DynamicPropertySymbol<IReadOnlyList<T>> symbol, ResourceChangeDescriptor changeDescriptor, System.Func<T, SysProperty> converter, bool markAsChangedIfExport = true)
        {
            bool forDeployment = changeDescriptor.Mode == ResourceChangeMode.FactoryDefaultDeployment;
            // if we have a symbol change for this it should have the most up to date value (no need to worry about copier issues)
            var symbolValue = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol)?.TargetValue as IReadOnlyList<T>;
            if (symbolValue == null)
            {
                // we didn't find anything based on symbol changes but if we're exporting take what's in the model content now (the symbol value may have actually already been applied but the bag is no longer known so no way to clear it)
                var content = changeDescriptor.Content;
                if (!forDeployment || !content.TryGetValue(symbol, out symbolValue))
                {
                    // we aren't exporting or didn't find it in the content
                    return;
                }
            }

            // Exporting pull in the count for the export
            if (forDeployment)
            {
                // The count is written only on export; on other changes the bag's existing count
                // stays as it is even if the list length differs.
                bag.SetProperty(countTag, (uint)symbolValue.Count);
            }

            // Entries beyond the list length are left in the bag; only the first symbolValue.Count
            // tags are overwritten.
            for (int i = 0; i < symbolValue.Count; i++)
            {
                // Only calculate equals for deployment, if we're not deploying we always want to mark as changed since you don't have any way to reset a value in the bag
                bool mark = markAsChangedIfExport && (forDeployment || !(bag.ContainsProperty(valueTag0 + i) ? bag[valueTag0 + i] : converter(default(T))).Equals(converter(symbolValue[i])));
                bag.SetProperty(valueTag0 + i, converter(symbolValue[i]), mark);
            }
        }
    }
}
