using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Media
{
    /// <summary>
    /// Static class that manages retrieving media used in config.
    /// </summary>
    public static class MediaManager
    {
        /// <summary>
        /// Gets an ID based on the type of an item, and the buses it uses.
        /// The ID will then get resolved by IMediaDictionary classes to get a correct image URL.
        /// </summary>
        /// <param name="bag">A part of the DOM, usually an element representing an item.</param>
        /// <returns>A string representing an ID.</returns>
        public static string GetDeviceImageId(PropertyBag bag)
        {
            // Missing bus attributes read as 0u. The unboxing cast needs the stored value to be
            // exactly a uint.
            var busType = (AttrBusType)(uint)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0u);
            var providesBusType = (AttrBusType)(uint)bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0u);
            // Presence is checked before indexing. Only the value 1 marks a sync device.
            var syncDevice = bag.ContainsProperty(AttributeTag.ProvidesSyncType) && ((uint)bag[AttributeTag.ProvidesSyncType]) == 1u;
            // The default of -1 makes a missing slot fail the slotNumber > 0 test below.
            int slotNumber = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
            string deviceClass = (string)bag.GetPropertyOrDefault(AttributeTag.SystemDeviceClass, string.Empty);

            string image;
            // The first matching branch wins. Service checks come before bus checks, so a
            // SystemConfig item on PXI gets "PXIController", not "PXI".
            if (bag.BagHasService(ServiceType.SystemConfig))
            {
                if (busType == AttrBusType.cRIO)
                {
                    image = "cRIOController";
                }
                else if (busType == AttrBusType.PXI)
                {
                    image = "PXIController";
                }
                else
                {
                    image = deviceClass == "VirtualBench" ? "VirtualBench" : "System";
                }
            }
            else if (bag.BagHasService(ServiceType.Fpga))
            {
                image = "FPGA";
            }
            else if (providesBusType == AttrBusType.CompactDAQ)
            {
                // A single-slot CompactDAQ chassis gives "cDAQ9191" when it connects over
                // Ethernet, otherwise "cDAQSingle". ProvidesNumSlots must be stored as an int.
                if ((int)bag.GetPropertyOrDefault(AttributeTag.ProvidesNumSlots, 0) == 1)
                {
                    image = busType == AttrBusType.Ethernet ? "cDAQ9191" : "cDAQSingle";
                }
                else
                {
                    image = "cDAQChassis";
                }
            }
            else if (providesBusType == AttrBusType.SwitchBlockIntfcs && (bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false))
            {
                image = "SwitchBlockChassis";
            }
            else if (providesBusType == AttrBusType.cRIO)
            {
                image = "cRIOBackplane";
            }
            else if (providesBusType == AttrBusType.PXI && (bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false))
            {
                // A PXI bus provider without ItemIsChassis skips this branch and continues to the
                // connects-to checks.
                image = "PXIChassis";
            }
            else if (providesBusType == AttrBusType.GPIB)
            {
                image = "GPIB";
            }
            else if (providesBusType == AttrBusType.SerialInterface)
            {
                image = "Serial";
            }
            else if (syncDevice)
            {
                image = "RTSICable";
            }
            else if (busType == AttrBusType.PXI)
            {
                //Legacy PXI does not have a BusTopology. Determine whether the item is a legacy PXI device by whether or not it has a slot number
                string modelName = (string)bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
                // Slot 3 gives "PXI". Slot -1 with "PXI" in the model name also gives "PXI".
                // Anything else gives "PCI". Contains is case-sensitive.
                image = (slotNumber > 0) || (modelName.Contains("PXI")) ? "PXI" : "PCI";
            }
            else if (busType == AttrBusType.USB)
            {
                string modelName = (string)bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
                if (modelName.Contains("myDAQ"))
                {
                    image = "myDAQ";
                }
                else
                {
                    image = deviceClass == "VirtualBench" ? "VirtualBenchUSB" : "USB";
                }
            }
            else if (busType == AttrBusType.Ethernet)
            {
                image = deviceClass == "VirtualBench" ? "VirtualBenchWLS" : "Network";
            }
            else if (busType == AttrBusType.Serial)
            {
                var serialPortBinding = (string)bag.GetPropertyOrDefault(AttributeTag.SerialPortBinding, string.Empty);
                // A binding such as "LPT1" gives "Parallel"; "COM1" or an empty binding gives
                // "Serial".
                image = !string.IsNullOrEmpty(serialPortBinding) && serialPortBinding.StartsWith("LPT") ? "Parallel" : "Serial";
            }
            else if (busType == AttrBusType.cRIO || busType == AttrBusType.CompactDAQ)
            {
                image = "cSeries";
            }
            else if (busType == AttrBusType.SwitchBlockIntfcs || busType == AttrBusType.SwitchBlockBistates)
            {
                image = "SwitchBlockCard";
            }
            else if (busType == AttrBusType.GPIB)
            {
                image = "GPIBDevice";
            }
            else if (busType == AttrBusType.Firewire)
            {
                image = "Firewire";
            }
            else if (busType == AttrBusType.VPX)
            {
                image = "FlexRIOModule";
            }
            else
            {
                // When no bus or service matches, only the IsProductNI flag decides.
                image = (bool)bag.GetPropertyOrDefault(AttributeTag.IsProductNI, false) ? "NIDevice" : "UnknownDevice";
            }

            return image;
        }

        /// <summary>
        /// Allows simple querying whether a property bag provides the given service.
        /// </summary>
        /// <param name="bag">the property bag to query.</param>
        /// <param name="service"><see cref="ServiceType"/> to query.</param>
        /// <returns>True if the service is present.</returns>
        private static bool BagHasService(this PropertyBag bag, ServiceType service)
        {
            // Services sit in consecutive tags from ServiceType0. A bag without a count has no
            // services, and every index below the count must be present.
            int numberOfServices = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfServices, 0);
            for (int serviceIndex = 0; serviceIndex < numberOfServices; serviceIndex++)
            {
                if (bag[AttributeTag.ServiceType0 + serviceIndex] == (SysProperty)(uint)service)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
