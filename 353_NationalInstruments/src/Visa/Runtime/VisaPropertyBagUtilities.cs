using System;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// VISA Known Attribute Data.
    /// </summary>
    public static class VisaPropertyBagUtilities
    {
        /// <summary>
        /// Get a string from one of VISA's multi-instance indexed attributes.
        /// </summary>
        /// <param name="bag">NI-SystemApi property bag provided by <see cref="IReadOnlyPropertyBag" />.</param>
        /// <param name="tag">The attribute whose string contents to query.
        /// This must be a multi-instance indexed attribute from the System Api.</param>
        public static string GetVisaString(IReadOnlyPropertyBag bag, AttributeTag tag)
        {
            // Driver attributes are indexed per driver: DriverProgName0 + i names driver i and tag
            // + i holds its value, e.g. with three drivers and VISA at index 2 the value is read
            // from tag + 2.
            var numberOfDrivers = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfDrivers, 0);
            for (var i = 0; i < numberOfDrivers; i++)
            {
                if (bag.GetProperty(AttributeTag.DriverProgName0 + i) == (SysProperty)"ni-visa")
                {
                    // Returns an empty string when VISA is present but the attribute is unset, and
                    // null when no driver is VISA.
                    return (string)bag.GetPropertyOrDefault(tag + i, string.Empty);
                }
            }
            //If we didn't find VISA, return null
            return null;
        }

        /// <summary>
        /// Determines if a property bag corresponds to a VISA resource.
        /// </summary>
        /// <param name="bag">NI-SystemApi property bag provided by <see cref="IReadOnlyPropertyBag" />.</param>
        public static bool IsVisaResource(this IReadOnlyPropertyBag bag)
        {
            // An item counts as a VISA resource only when its VISA item name is non-empty.
            return bag != null && !string.IsNullOrEmpty(GetVisaString(bag, AttributeTag.DriverItemName0));
        }

        private static bool IsVisaInstanceData(InstanceDataDictionary dictionary)
        {
            return (dictionary?.UdrNamespace == VisaRefnumInformation.Namespace);
        }

        /// <summary>
        /// Determines if a property bag corresponds to a VISA resource that matches the user's filter in dictionary.
        /// </summary>
        /// <param name="bag">NI-SystemApi property bag provided by <see cref="IReadOnlyPropertyBag" />.</param>
        /// <param name="dictionary">The instance data dictionary that provides filtering information for the bag being filtered.</param>
        /// <returns>True if the resource matches the filter, False if it should be excluded.</returns>
        /// <exception cref="ArgumentException">If bag is not a VISA resource, or dictionary is not VISA instance data.</exception>
        public static bool DoesVisaResourceMatchFilter(this IReadOnlyPropertyBag bag, InstanceDataDictionary dictionary)
        {
            // Both inputs are checked first because the lookups below assume a VISA bag and VISA
            // instance data.
            if (!IsVisaResource(bag) || !IsVisaInstanceData(dictionary))
            {
                throw new ArgumentException("Expected input to be VISA's bag and dictionary");
            }

            //If the resource doesn't have an alias and the filter hasn't included resources without aliases, then stop here
            var mode = LookupAliasMode(dictionary);
            // A null alias counts as missing, the same as an empty one.
            if (!mode.GetShowResourcesWithoutAlias() &&
                string.IsNullOrEmpty(GetVisaString(bag, AttributeTag.DriverUserAlias0)))
            {
                return false;
            }

            //If we didn't want detected resources, then filter out any resource that is either device or chassis.
            //This is a produceable bag creator limitation, hence the manual filtering.
            if (mode.GetAliasMode() != LimitAliasesAndResources.AllConfiguredAliasesForClass &&
                !(bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false) && !(bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false))
            {
                return false;
            }

            // The bus it connects to is the interface type; the bus it provides marks backplanes.
            // Items lacking either attribute count as Unknown.
            var resourceInterfaceType = (AttrBusType)(uint)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, (uint)AttrBusType.Unknown);
            var resourceBus = (AttrBusType)(uint)bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, (uint)AttrBusType.Unknown);

            switch (dictionary.UdrClass)
            {
                case VisaRefnumInformation.PxiBackplaneClassName:
                    return (resourceBus == AttrBusType.Pxi);
                case VisaRefnumInformation.VxiBackplaneClassName:
                    return (resourceBus == AttrBusType.Vxi);
                // An instrument provides no bus, so anything providing one is not an instrument.
                case VisaRefnumInformation.AlrirenClassName:
                    //Only return instruments and make sure we have the correct interface type
                    if (resourceBus != AttrBusType.Unknown)
                    {
                        return false;
                    }
                    break;
                // Classes other than the backplanes and Alriren never match.
                default:
                    return false;
            }

            var limitResourceTypes = LookupBoolean(dictionary, VisaRefnumInformation.LimitInterfaceTypesKey);
            // With no interface limit set, every remaining instrument matches.
            if (!limitResourceTypes)
                return true;
            switch (resourceInterfaceType)
            {
                case AttrBusType.Gpib:
                    return LookupBoolean(dictionary, VisaRefnumInformation.GpibAlrirenKey);
                case AttrBusType.Pxi:
                    return LookupBoolean(dictionary, VisaRefnumInformation.PxiAlrirenKey);
                case AttrBusType.Serial:
                    return LookupBoolean(dictionary, VisaRefnumInformation.SerialAlrirenKey);
                case AttrBusType.Lan:
                    return LookupBoolean(dictionary, VisaRefnumInformation.TcpipAlrirenKey);
                case AttrBusType.Usb:
                    return LookupBoolean(dictionary, VisaRefnumInformation.UsbAlrirenKey);
                case AttrBusType.Vxi:
                    return LookupBoolean(dictionary, VisaRefnumInformation.VxiAlrirenKey);
                // Interface types without a key here, including Unknown, are excluded whenever the
                // limit is on.
                default:
                    return false;
            }
        }

        private static bool LookupBoolean(InstanceDataDictionary dictionary, string instanceKey)
        {
            object match;
            // A missing key counts as false.
            return dictionary.TryGetValue(instanceKey, out match) && (bool)match;
        }

        private static LimitAliasesAndResources LookupAliasMode(InstanceDataDictionary dictionary)
        {
            object mode;
            // Without a stored mode, FilterDefault is used.
            return dictionary.TryGetValue(VisaRefnumInformation.LimitAliasesAndResourcesKey, out mode)
                ? (LimitAliasesAndResources)mode
                : LimitAliasesAndResources.FilterDefault;
        }

        /// <summary>
        /// Computes the name of the resource to add to the filter list.
        /// </summary>
        /// <param name="bag">NI-SystemApi property bag provided by <see cref="IReadOnlyPropertyBag" />.</param>
        /// <param name="dictionary">The instance data dictionary that provides filtering information for the bag being filtered.</param>
        /// <returns>The name of the bag with the right filter.</returns>
        /// <exception cref="ArgumentException">If bag is not a VISA resource, or dictionary is not VISA instance data.</exception>
        public static string GetVisaResourceNameForFilter(this IReadOnlyPropertyBag bag, InstanceDataDictionary dictionary)
        {
            if (!IsVisaResource(bag) || !IsVisaInstanceData(dictionary))
            {
                throw new ArgumentException("Expected input to be VISA's bag and dictionary");
            }
            var mode = LookupAliasMode(dictionary);
            var alias = GetVisaString(bag, AttributeTag.DriverUserAlias0);
            // The item name is used when aliases are turned off or no alias exists; otherwise the
            // alias replaces it.
            return ((mode.GetAliasMode() == LimitAliasesAndResources.NoAliases) || string.IsNullOrEmpty(alias))
                ? GetVisaString(bag, AttributeTag.DriverItemName0) : alias;
        }

        /// <summary>
        /// Returns true if an instance match creation supports gpib instruments.
        /// This is a helper method for Refresh, when only a dictionary is passed.
        /// </summary>
        /// <param name="dictionary">The instance dictionary to lookup into.</param>
        public static bool DoesInstanceSupportGpibInstruments(InstanceDataDictionary dictionary)
        {
            // Only the Alriren class lists GPIB instruments.
            if (dictionary.UdrClass != VisaRefnumInformation.AlrirenClassName)
            {
                return false;
            }

            // GPIB is supported when interface types are unlimited or the GPIB key is set.
            return !LookupBoolean(dictionary, VisaRefnumInformation.LimitInterfaceTypesKey) ||
                LookupBoolean(dictionary, VisaRefnumInformation.GpibAlrirenKey);
        }
    }
}
