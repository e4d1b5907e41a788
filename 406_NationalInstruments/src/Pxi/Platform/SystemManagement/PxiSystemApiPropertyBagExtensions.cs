using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using System.Text.RegularExpressions;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    public static class PxiSystemApiPropertyBagExtensions
    {
        private const string LegacyPharLapArchitecture = "PharLap";

        /// <summary>
        /// Tests if this bag connects to the given bus type.
        /// </summary>
        /// <param name="bag">The bag to test.</param>
        /// <param name="busType">The bus type to match against.</param>
        public static bool ConnectsToBusType(this IReadOnlyPropertyBag bag, AttrBusType busType)
        {
            return bag.GetConnectsToBusType() == busType;
        }

        /// <summary>
        /// A bag with no slot count reads as one slot, so only an explicit zero yields 0.
        /// </summary>
        public static int GetSlotCount(this IReadOnlyPropertyBag bag)
        {
            return (int)bag.GetPropertyOrDefault(AttributeTag.ProvidesNumSlots, defValue: 1);
        }

        /// <summary>
        /// Tests if this resource is a generic chassis, meaning it:
        /// Connects to the PXI bus, has status normal, is not an NI product, and is a PXI or PXIe bus.
        /// </summary>
        public static bool IsGenericChassis(this IReadOnlyPropertyBag bag)
        {
            return bag.ConnectsToBusType(AttrBusType.Root) &&
                bag.ItemPresentStatusMatches(IsPresentStatus.Present) &&
                bag.IsThirdParty() &&
                (
                    bag.GetPxiObjectType().HasFlag(ObjectType.Pxi1ChassisObject) ||
                    bag.GetPxiObjectType().HasFlag(ObjectType.PxieChassisObject)
                );
        }

        /// <summary>
        /// Tests if this resource is a peripheral module, meaning it:
        /// Connects to the PXI chassis and is not in slot 1.
        /// </summary>
        public static bool IsPeripheralModule(this IReadOnlyPropertyBag bag)
        {
            // The link name must be PXI followed only by digits, for example PXI1; the anchors
            // reject PXI1a or xPXI1. Slot numbers of 1 or less, and the -1 default for a missing
            // slot, are excluded.
            return bag.ConnectsToBusType(AttrBusType.ComputerBus) &&
                bag.GetSlotNumber() > 1 &&
                Regex.IsMatch(bag.GetConnectsToLinkName(), @"^PXI\d+$") &&
                bag.ItemPresentStatusMatches(IsPresentStatus.Present);
        }

        /// <summary>
        /// Tests if this module can be a PXI system controller, based on:
        /// If the OS is neither empty nor PharLap, and its first service is a computer server.
        /// </summary>
        public static bool IsPossiblePxiSystemController(this IReadOnlyPropertyBag bag)
        {
            // A missing architecture reads as empty and is rejected like the PharLap value.
            string operatingSystemArchitecture = (string)bag.GetPropertyOrDefault(AttributeTag.OperatingSystemArch, string.Empty);

            return !string.IsNullOrEmpty(operatingSystemArchitecture) &&
                operatingSystemArchitecture != LegacyPharLapArchitecture &&
                bag.GetServiceType(index: 0) == ServiceType.ComputerServer;
        }

        /// <summary>
        /// Tests if this resource is restricted, meaning it:
        /// Has the same third-party id (parent path to chassis, slot number, connects to
        /// link name) as any other resource in the catalog.
        /// </summary>
        public static bool IsRestrictedModule(this IReadOnlyPropertyBag bag, ISystemApiBackEnd backEnd)
        {
            return bag.IsThirdParty() && bag.IsSharingSlot(backEnd);
        }

        /// <summary>
        /// Tests if this resource is third-party, meaning its vendor name is not national-instruments
        /// </summary>
        public static bool IsThirdParty(this IReadOnlyPropertyBag bag)
        {
            // Both tests must pass: a resource that names another vendor but flags itself as an NI
            // product is not third-party.
            return bag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty) != "National Instruments"
                && !(bool)bag.GetPropertyOrDefault(AttributeTag.IsProductNI, false);
        }

        /// <summary>
        /// Tests if this resource is an unidentified chassis, meaning it has the following
        /// properties: ModelName = "Unidentified Chassis", ProvidesNumSlots = 0, ProvidesBusType = 1
        /// </summary>
        public static bool IsUnidentifiedChassis(this IReadOnlyPropertyBag bag)
        {
            // All three conditions must hold; a missing slot count reads as 1, so it never matches
            // on its own.
            return bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty) == "Unidentified Chassis"
                && bag.GetSlotCount() == 0
                && bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0) == 1;
        }

        /// <summary>
        /// The count includes this bag itself when it is in the back end, so more than one match
        /// means at least one other resource shares the slot and link name.
        /// </summary>
        private static bool IsSharingSlot(this IReadOnlyPropertyBag bag, ISystemApiBackEnd backEnd)
        {
            int slotNumber = bag.GetSlotNumber();
            var connectsToLinkName = bag.GetConnectsToLinkName();

            // Two resources with no slot number and no link name both match on -1 and an empty
            // string and are reported as sharing.
            return backEnd.GetResourcesWhere(b => b.GetSlotNumber() == slotNumber && b.GetConnectsToLinkName() == connectsToLinkName).HasMoreThan(1);
        }

        private static string GetConnectsToLinkName(this IReadOnlyPropertyBag bag)
        {
            return (string)bag.GetPropertyOrDefault(AttributeTag.ConnectsToLinkName, string.Empty);
        }

        private static ObjectType GetPxiObjectType(this IReadOnlyPropertyBag bag)
        {
            // A missing object type reads as 0, so neither chassis flag is set.
            return (ObjectType)(uint)bag.GetPropertyOrDefault(PxiAttributeTag.PxiObjectType, 0u);
        }

        private static ServiceType GetServiceType(this IReadOnlyPropertyBag bag, int index)
        {
            // Service types are numbered tags counted up from ServiceType0; a missing one reads as
            // uint.MaxValue, which is never compared equal to ComputerServer here.
            return (ServiceType)(uint)bag.GetPropertyOrDefault(AttributeTag.ServiceType0 + index, uint.MaxValue);
        }

        private static int GetSlotNumber(this IReadOnlyPropertyBag bag)
        {
            return (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
        }
    }
}
