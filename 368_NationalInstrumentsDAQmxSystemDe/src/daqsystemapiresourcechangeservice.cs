using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SysAPI.Internal;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Copies DAQmx device settings between the system configuration bag and the design model
    /// content, in both directions.
    /// </summary>
    public class DaqSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        // 890165: Update the content with what's inside the bag
        protected override void UpdateContentFromBag(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, NationalInstruments.SystemManagement.IDiscoveryModificationContext context)
        {
            // Each call reads one tag from the bag and writes it to the matching model symbol
            // through the converter lambda.
            context.UpdateSymbolFromBag(bag, DAQSysAPITags.AccessoryCJCSensorEnabled, DAQmxSymbols.AccessoryCJCSensorEnabled, content, x => (bool)x);
            // Enum-valued tags arrive as integers, so they are cast to int before the enum cast.
            context.UpdateSymbolFromBag(bag, DAQSysAPITags.DigitalPowerUpStateLogicFamily, DAQmxSymbols.DigitalPowerUpStateLogicFamily, content, x => (DigitalPowerUpStateLogicFamilyEnum)(int)x.Value);
            context.UpdateSymbolFromBag(bag, DAQSysAPITags.LastReservationStatus, DAQmxSymbols.LastReservationStatus, content, x => (ReservationStatusEnum)(int)x);
            // List symbols are read from consecutive tags starting at the "0" tag, with the
            // element count taken from the count tag.
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<DigitalPowerUpStatesEnum>(context, bag, DAQSysAPITags.DigitalPowerUpState0, DAQSysAPITags.DigitalPowerUpStateCount, DAQmxSymbols.DigitalPowerUpStates, content, x => (DigitalPowerUpStatesEnum)(int)x.Value);
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<DigitalPullUpPullDownEnum>(context, bag, DAQSysAPITags.DigitalPullUpPullDownState0, DAQSysAPITags.DigitalPullUpPullDownCount, DAQmxSymbols.DigitalPullUpPullDownStates, content, x => (DigitalPullUpPullDownEnum)(int)x.Value);
            // The static AO values and types share one count tag, so both lists are read with the
            // same length.
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<double>(context, bag, DAQSysAPITags.StaticAOPowerUpStateValue0, DAQSysAPITags.StaticAOPowerUpStateCount, DAQmxSymbols.StaticAOPowerUpStates, content, x => (double)x);
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<StaticAoPowerUpStatesEnum>(context, bag, DAQSysAPITags.StaticAOPowerUpStateType0, DAQSysAPITags.StaticAOPowerUpStateCount, DAQmxSymbols.StaticAOPowerUpStateTypes, content, x => (StaticAoPowerUpStatesEnum)(int)x.Value);
            // The three powered-sensor lists share one count tag, so their elements line up by
            // index.
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<bool>(context, bag, DAQSysAPITags.PoweredSensorEnabled0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerEnabledStates, content, x => (bool)x.Value);
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<double>(context, bag, DAQSysAPITags.PoweredSensorStateValue0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerValues, content, x => (double)x);
            ResourceChangeServiceUtilities.UpdateListSymbolFromBag<SensorPowerTypesEnum>(context, bag, DAQSysAPITags.PoweredSensorType0, DAQSysAPITags.PoweredSensorCount, DAQmxSymbols.SensorPowerTypes, content, x => (SensorPowerTypesEnum)(int)x.Value);
            // MAC address is saved as the primary MAC address for the discovered device.  We should be able to match MAC addresses to update the MAC. 
            context.UpdateSymbolFromBag(bag, AttributeTag.TcpDefaultPrimaryMAC, DAQmxSymbols.MACAddress, content, x => (string)x);
        }

        // 890165: Support the three modes we know about
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only create, create-and-delete and delete changes are handled for deployment; any
            // other mode is reported as unsupported.
            return (mode == ResourceChangeMode.Create || mode == ResourceChangeMode.CreateAndDelete || mode == ResourceChangeMode.Delete);
        }

        // 890165: Update the bag with what the changes to the content are
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Only Rewrite for Change descriptors
            var rewriteMode = changeDescriptor.Mode == ResourceChangeMode.CreateAndDelete;

            // Update all symbols; required for rewrite mode. The extension methods only really apply the symbols if they're present in the change descriptor, so this should be safe to do in every update.
            bag.UpdateBagFromChangeDescriptor(DAQSysAPITags.AccessoryCJCSensorEnabled, DAQmxSymbols.AccessoryCJCSensorEnabled, changeDescriptor, x => (SysProperty)x, rewriteMode);
            // The enum is cast to int before it becomes a SysProperty, matching the integer read
            // in UpdateContentFromBag.
            bag.UpdateBagFromChangeDescriptor(
                DAQSysAPITags.DigitalPowerUpStateLogicFamily, DAQmxSymbols.DigitalPowerUpStateLogicFamily, changeDescriptor, x => (SysProperty)(int)x, rewriteMode);

            // Read once here because every digital power-up line below is written with this alias
            // as its prefix.
            var resourceAlias = changeDescriptor.Content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);

            // Lines are stored as "alias/line"; for example, alias "Dev1" and line "port0/line3"
            // become "Dev1/port0/line3". Null lines are dropped.
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.DigitalPowerUpStateCount, DAQSysAPITags.DigitalPowerUpPhysChan0, DAQmxSymbols.DigitalPowerUpStateLines, changeDescriptor, x => (SysProperty)(resourceAlias + "/" + x), includeNullElements: false); 
            // This list shares its count tag with the line list above, so the two must keep the
            // same element order.
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.DigitalPowerUpStateCount, DAQSysAPITags.DigitalPowerUpState0, DAQmxSymbols.DigitalPowerUpStates, changeDescriptor, x => (SysProperty)(int)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.DigitalPullUpPullDownCount, DAQSysAPITags.DigitalPullUpPullDownState0, DAQmxSymbols.DigitalPullUpPullDownStates, changeDescriptor, x => (SysProperty)(int)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.StaticAOPowerUpStateCount, DAQSysAPITags.StaticAOPowerUpStateValue0, DAQmxSymbols.StaticAOPowerUpStates, changeDescriptor, x => (SysProperty)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.StaticAOPowerUpStateCount, DAQSysAPITags.StaticAOPowerUpStateType0, DAQmxSymbols.StaticAOPowerUpStateTypes, changeDescriptor, x => (SysProperty)(int)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorEnabled0, DAQmxSymbols.SensorPowerEnabledStates, changeDescriptor, x => (SysProperty)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorStateValue0, DAQmxSymbols.SensorPowerValues, changeDescriptor, x => (SysProperty)x);
            ResourceChangeServiceUtilities.UpdateBagFromChangeDescriptorList(
                bag, DAQSysAPITags.PoweredSensorCount, DAQSysAPITags.PoweredSensorType0, DAQmxSymbols.SensorPowerTypes, changeDescriptor, x => (SysProperty)(int)x);

            // Driver, alias and network settings are written only when a resource is created.
            if (changeDescriptor.Mode == ResourceChangeMode.Create)
            {
                // One driver is registered, in slot 0, and the alias below is written to the same
                // slot.
                bag.SetProperty(AttributeTag.NumberOfDrivers, 1);
                bag.SetProperty(AttributeTag.DriverProgName0, "daqmx");
                string aliasValue = string.Empty;
                // The alias is written only if the change itself alters it; an alias already on
                // the content is not picked up here.
                if (TryGetSymbolChangeValue(changeDescriptor, DiscoverySymbols.HardwareAlias, out aliasValue))
                {
                    bag.SetProperty(AttributeTag.DriverUserAlias0, aliasValue);
                }
                // Try Ethernet Address
                // slot 0 will be the primary address
                IReadOnlyList<System.Net.IPAddress> currentIPAddresses;
                // The address count is written before the indexed addresses so readers know how
                // many slots to read.
                if (TryGetSymbolChangeValue(changeDescriptor, DiscoverySymbols.ConnectionIPAddress, out currentIPAddresses))
                {
                    // Slot 0 receives the first address in the list, which is treated as the
                    // primary address.
                    bag.SetProperty(AttributeTag.TcpNumberOfAddr, currentIPAddresses.Count);
                    int index = 0;
                    foreach (System.Net.IPAddress address in currentIPAddresses)
                    {
                        // Address tags are consecutive, so tag arithmetic selects each slot; two
                        // addresses fill slots 0 and 1.
                        bag.SetProperty(AttributeTag.TcpAddrIP0 + index, address.ToString());
                        index++;
                    }
                }
                // The MAC is written with markAsChanged set to false.
                bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpDefaultPrimaryMAC, DAQmxSymbols.MACAddress, changeDescriptor, x => (SysProperty)x, false);

                // Try Ethernet Hostname. We only really support one management mode at a time, so this expects that if we have a hostname, we wouldn't have an IP address
                string hostnameValue;
                // This can run after the addresses above; both are written if the change carries
                // both.
                if (TryGetSymbolChangeValue(changeDescriptor, DiscoverySymbols.ConnectionHostname, out hostnameValue))
                {
                    bag.SetProperty(AttributeTag.TcpPrimaryHostname, hostnameValue);
                }
            }

            // On delete, only the requested reservation status is sent.
            if (changeDescriptor.Mode == ResourceChangeMode.Delete)
            {
                // The enum goes to int and then to uint because the tag stores an unsigned value.
                bag.UpdateBagFromChangeDescriptor(DAQSysAPITags.RequestedReservationStatus, DAQmxSymbols.RequestedReservationStatus, changeDescriptor, x => (SysProperty)((uint)(int)x), true);
            }

            // We need this when we reserve DAQmx CompactDAQ Modules for Create 
            if (changeDescriptor.Mode == ResourceChangeMode.CreateAndDelete && changeDescriptor.Content.IsKind<CompactDAQModuleKind>())
            {
                // A module under a DAQ chassis, at any depth, uses the DAQmx backplane; any other
                // module uses the System Designer backplane.
                var connectionToChassis = (IsInDaqChassis(changeDescriptor)) ? AttrBusType.DaqmxBackplane : AttrBusType.SystemDesignerBackplane;
                bag.SetProperty(AttributeTag.ConnectsToBusType, (uint)connectionToChassis);
            }
        }

        /// <summary>
        /// Walks up the parent chain until it finds a DAQ chassis or runs out of parents.
        /// </summary>
        private bool IsInDaqChassis(ResourceChangeDescriptor changeDescriptor)
        {
            ResourceChangeDescriptor parent = changeDescriptor.Parent;
            if (parent == null)
                return false;

            // A parent with null content is skipped and the search goes on to its own parent.
            if (parent.Content?.IsKind<DAQChassisKind>() ?? false)
                return true;
            return IsInDaqChassis(parent);
        }

        /// <summary>
        /// Tries to get the symbol change value from the change descriptor
        /// WARNING this returns FALSE when the deployment mode does not reflect changes in the symbological data of the change descriptor
        ///         I.E. - Symbolic changes do not exist in the deployment mode
        /// </summary>
        /// <typeparam name="T">the type of the symbol</typeparam>
        /// <param name="changeDescriptor">the change descriptor to query for symbol changes</param>
        /// <param name="symbol">the symbol to attempt to query</param>
        /// <param name="value">the value of the symbol</param>
        private static bool TryGetSymbolChangeValue<T>(ResourceChangeDescriptor changeDescriptor, DynamicPropertySymbol<T> symbol, out T value)
        {
            // Only the first change for the symbol is used.
            DynamicPropertySymbolValueDifference symbolChange = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol);
            if (symbolChange != null)
            {
                // The target value is cast to T without a check, so a mismatched symbol type
                // throws here.
                value = (T)symbolChange.TargetValue;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
