/*
 * Keeps GPIB system model content and System API property bags in step in both directions.
 * UpdateContentFromBag first checks the bag's operational state and self-test result for
 * counterfeit hardware. Counterfeit content loses an NI prefix on its model name and gets
 * counterfeit vendor text, a maintenance state and no reset modes. Genuine content gets ENET/1000
 * network details, a PXI model-name fix, names or connector details, and every mapped GPIB
 * setting. ApplyChangeToBag goes the other way: a deploy rebuilds the bag from scratch, and other
 * changes write the mapped settings back.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Net;
using G = NationalInstruments.Gpib.SystemModel.GpibSymbols;
using OperationalState = NationalInstruments.SystemManagement.OperationalState;

namespace NationalInstruments.Gpib.SystemManagement
{
    /// <summary>
    /// Fills in the base class overrides; its only declared state is the three static maps below,
    /// which nothing in this class modifies after initialization.
    /// </summary>
    internal class GpibSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Raw attribute values used in the bag: ApplyChangeToBag writes the two bus types, and
        /// TryGetCounterfeitErrorMessage reads the two operational state values as a default and a
        /// bit mask.
        /// </summary>
        private const uint GpibBusType = 3u;
        private const uint TcpIpBusType = 6u;
        private const uint BagOperationalStateNoError = 1u;
        private const uint BagOperationalStateCounterfeit = 512u;

        /// <summary>
        /// Each map pairs a bag tag with a content symbol of one value type. Both directions
        /// iterate these maps, so adding a GPIB setting to the right map makes it flow from bag to
        /// content and from content to bag.
        /// </summary>
        static private readonly Dictionary<AttributeTag, DynamicPropertySymbol<int>> GpibTagToSymbolMapTypeInt = new Dictionary<AttributeTag, DynamicPropertySymbol<int>>()
        {
            { AttributeTag.GpibPrimary                , G.PrimaryAddress},
            { AttributeTag.GpibSecondary              , G.SecondaryAddress},
        };

        static private readonly Dictionary<AttributeTag, DynamicPropertySymbol<bool>> GpibTagToSymbolMapTypeBool = new Dictionary<AttributeTag, DynamicPropertySymbol<bool>>()
        {
            { GpibCustomTags.SystemController         , G.SystemController},
            { GpibCustomTags.Autopolling              , G.Autopolling},
            { GpibCustomTags.SendEoiAtEndOfWrite      , G.SendEoiAtEndOfWrite},
            { GpibCustomTags.TerminateReadOnEos       , G.TerminateReadOnEos},
            { GpibCustomTags.EightBitEosCompare       , G.EightBitEosCompare},
            { GpibCustomTags.SetEoiWithEosOnWrite     , G.SetEoiWithEosOnWrite},
            { GpibCustomTags.AssertRenWhenSc          , G.AssertRenWhenSc},
        };

        static private readonly Dictionary<AttributeTag, DynamicPropertySymbol<uint>> GpibTagToSymbolMapTypeUInt = new Dictionary<AttributeTag, DynamicPropertySymbol<uint>>()
        {
            { GpibCustomTags.IoTimeout                , G.IoTimeout},
            { GpibCustomTags.EosByte                  , G.EosByte},
            { GpibCustomTags.Hs488CableLength         , G.Hs488CableLength},
            { GpibCustomTags.ParallelPollDuration     , G.ParallelPollDuration},
            { GpibCustomTags.BusTiming                , G.BusTiming},
        };

        /// <summary>
        /// Counterfeit detection runs first and excludes the genuine path, so counterfeit content
        /// never receives the mapped GPIB settings or the cleared not-genuine flag.
        /// </summary>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            if (TryGetCounterfeitErrorMessage(bag, out MessageDescriptor messageDescriptor))
                UpdateContentForCounterfeitHardware(content, context, messageDescriptor);
            else
                UpdateContentForGenuineHardware(content, context, bag);
        }

        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext context)
        {
            // Deploy starts from an empty bag and writes only identity attributes; the GPIB
            // setting maps are not written in this branch.
            if (changeDescriptor.Mode == ResourceChangeMode.Deploy)
            {
                // Clear out existing information
                bag.Clear();

                // Discoverable Non-CPU bus type
                bag[AttributeTag.ProvidesBusType] = GpibBusType;
                bag[AttributeTag.ItemIsDevice] = true;

                // Only ENET/1000 devices also get a network bus type and their hostname, which is
                // copied from the content unchanged.
                if (changeDescriptor.Content.IsKind<GpibEnet1000DeviceKind>())
                {
                    // Discoverable Network bus type
                    bag[AttributeTag.ConnectsToBusType] = TcpIpBusType;

                    // Enet/1000 info
                    bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpPrimaryHostname, GpibSymbols.EnetHostname, changeDescriptor, val => val);
                }
            }
            else
            {
                // Only moves mark the written attributes as changed; Replace and any other mode
                // that reaches this branch write values without that mark.
                var markBagAsChanged = changeDescriptor.Mode == ResourceChangeMode.Move;

                var gpibConnectorContent = changeDescriptor.Content;
                // The alias is written only for a GPIB connector whose parent is a PXI embedded
                // controller; other content skips this step.
                if (gpibConnectorContent.IsKind<GpibConnectorKind>() && ((ISystemModelContent)changeDescriptor.Content.Parent).IsKind<PxiEmbeddedControllerKind>())
                {
                    bag.UpdateBagFromChangeDescriptor<string>(
                        AttributeTag.DriverUserAlias0,
                        DiscoverySymbols.HardwareAlias,
                        changeDescriptor,
                        val => val,
                        markBagAsChanged);
                }

                // Update the bag for the various GPIB settings
                ModifyResourceForContentHelper(bag, GpibTagToSymbolMapTypeInt,  changeDescriptor, x => x, markBagAsChanged);
                // The identity converter compiles because int, bool and uint convert implicitly to
                // SysProperty; UpdateContentForGenuineHardware reads the same maps back with
                // casts.
                ModifyResourceForContentHelper(bag, GpibTagToSymbolMapTypeBool, changeDescriptor, x => x, markBagAsChanged);
                ModifyResourceForContentHelper(bag, GpibTagToSymbolMapTypeUInt, changeDescriptor, x => x, markBagAsChanged);

                // Special case for moved hardware without matching discovered content: set the bag items so that it shows up in discovery.
                if (markBagAsChanged && changeDescriptor.Content.FindMatchingDiscoveryContent() == null)
                {
                    // This program name matches the ni-488.2 tag handled by the GPIB discovery
                    // creation service.
                    bag.SetProperty(AttributeTag.DriverProgName0, "ni-488.2", false);
                    bag.SetProperty(AttributeTag.ProvidesBusType, GpibBusType, false);
                }
            }
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Replace and Move reach the non-deploy branch of ApplyChangeToBag; no other mode is
            // offered for deployment.
            return mode == ResourceChangeMode.Deploy || mode == ResourceChangeMode.Replace || mode == ResourceChangeMode.Move;
        }

        #region Helper functions
        /// <summary>
        /// Copies each mapped bag attribute to its symbol, converting the raw SysProperty with the
        /// caller's cast.
        /// </summary>
        static private void ModifyContentForResourceHelper<T>(
            IDiscoveryModificationContext context,
            IReadOnlyPropertyBag bag,
            Dictionary<AttributeTag, DynamicPropertySymbol<T>> mappingData,
            ISystemModelContent content,
            Func<SysProperty, T> converter)
        {
            foreach (KeyValuePair<AttributeTag, DynamicPropertySymbol<T>> pairData in mappingData)
                context.UpdateSymbolFromBag(bag, pairData.Key, pairData.Value, content, converter);
        }

        /// <summary>
        /// Reverse of the helper above: writes each mapped symbol from the change descriptor into
        /// the bag and passes markAsChanged through, so a move flags every mapped setting.
        /// </summary>
        static private void ModifyResourceForContentHelper<T>(PropertyBag bag,
            Dictionary<AttributeTag, DynamicPropertySymbol<T>> mappingData,
            ResourceChangeDescriptor changeDescriptor, Func<T, SysProperty> converter, bool markAsChanged = false)
        {
            foreach (KeyValuePair<AttributeTag, DynamicPropertySymbol<T>> pairData in mappingData)
                bag.UpdateBagFromChangeDescriptor(pairData.Key, pairData.Value, changeDescriptor, converter, markAsChanged);
        }

        static private IPAddress ParseIpAddress(string source)
        {
            IPAddress tempAddress;
            // Unparseable text, such as a hostname instead of a dotted address, yields
            // IPAddress.Any rather than an exception.
            if (!IPAddress.TryParse(source, out tempAddress))
                return IPAddress.Any;
            return tempAddress;
        }

        static private void UpdateVendorNameAndModelNameSymbols(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Only bags whose DriverProgName0 is nisyscfg are handled; for any other bag, both
            // symbols are left untouched here.
            if (bag.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty) == "nisyscfg")
            {
                var hardwareIdentifier = bag.GetHardwareIdentifier();
                if (hardwareIdentifier == null)
                    return;
                // Unlike discovery, only the numeric table is consulted, so an identifier known
                // only by name changes neither symbol.
                if (!GpibConstants.GpibHardwareByNumericInfo.TryGetValue(hardwareIdentifier, out IGpibHardwareInfo gpibhardwareInfo))
                    return;
                // Both converters ignore the bag value: the model name comes from the table
                // entry's DisplayName and the vendor from a fixed string.
                context.UpdateSymbolFromBag(
                    bag,
                    AttributeTag.ModelName,
                    NationalInstruments.SystemModel.Symbols.ModelName,
                    content,
                    x => gpibhardwareInfo.DisplayName);
                context.UpdateSymbolFromBag(
                    bag,
                    AttributeTag.VendorName,
                    DiscoverySymbols.VendorName,
                    content,
                    x => "National Instruments");
            }
        }

        static private void UpdateContentForCounterfeitHardware(
            ISystemModelContent content,
            IDiscoveryModificationContext context,
            MessageDescriptor counterfeitMessageDescriptor)
        {
            // A leading "NI " is removed, so a model name "NI ABC" becomes "ABC"; other names are
            // kept as they are.
            if (content.TryGetValue<string>(NationalInstruments.SystemModel.Symbols.ModelName, out string modelName) && modelName.StartsWith("NI "))
            {
                context.SetValue(content, NationalInstruments.SystemModel.Symbols.ModelName, modelName.Substring("NI ".Length));
            }

            context.SetValue(content, DiscoverySymbols.VendorName, Resources.LocalizedStrings.GpibDisplayName_Counterfeit);
            // This flag is set here and cleared on every genuine update in
            // UpdateContentForGenuineHardware, so it reflects the latest bag.
            context.SetValue(content, GpibSymbols.GpibHardwareNotGenuine, true);

            OperationalState operationalState = OperationalState.RequiresMaintenanceCounterfeit;
            context.SetValue(content, DiscoverySymbols.OperationalState, operationalState);
            // The state and its message descriptor are set together, so the displayed reason
            // matches the self-test result that triggered it.
            context.SetValue(content, DiscoverySymbols.OperationalStateMessageDescriptor, counterfeitMessageDescriptor);

            // Counterfeit modules do not support soft-resets, hard-resets, or power cycle.
            context.SetValue(content, DiscoverySymbols.SupportedResetModes, (int)DiscoveryResetFlags.None);
        }

        private void UpdateContentForGenuineHardware(ISystemModelContent content, IDiscoveryModificationContext context, IReadOnlyPropertyBag bag)
        {
            if (content.IsKind<GpibEnet1000DeviceKind>())
            {
                UpdateHostnameAndIpForEnet(content, bag, context);
            }

            // Correct wrong model names reported for PXI modules.
            if (content.IsKind<GpibPxiModuleKind>() && bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty) != GpibPxiInfo.DisplayName)
            {
                // Any bag model name other than the PXI display name is overwritten, including a
                // missing one, which is read as empty.
                context.SetValue(content, NationalInstruments.SystemModel.Symbols.ModelName, GpibPxiInfo.DisplayName);
            }

            // Hardware items get vendor and model names. Connectors get alias and serial number
            // instead, and a driver state when under a PXI embedded controller.
            if (!content.IsKind<GpibConnectorKind>())
                UpdateVendorNameAndModelNameSymbols(content, bag, context);
            else
            {
                context.UpdateSymbolFromBag(
                    bag,
                    AttributeTag.DriverUserAlias0,
                    DiscoverySymbols.HardwareAlias,
                    content);

                context.UpdateSymbolFromBag(
                    bag,
                    AttributeTag.SerialNumber,
                    DiscoverySymbols.SerialNumber,
                    content);

                // PXI Embedded controller CONTAINS a GPIB connector, we need
                // to update driver missing state from that.
                if (content.Parent != null &&
                    ((ISystemModelContent)content.Parent).IsKind<PxiEmbeddedControllerKind>())
                {
                    // A missing HasDriver attribute is read as -1; any value other than
                    // ReportsDriverInstalled marks the driver as not installed.
                    var hasDriverAttributeValue = (HasDriver)(int)bag.GetPropertyOrDefault(
                        AttributeTag.HasDriver, -1);
                    context.SetValue(
                        content,
                        DiscoverySymbols.DriverNotInstalled,
                        (hasDriverAttributeValue != HasDriver.ReportsDriverInstalled));
                }
            }

            // We updated the content, clear the counterfeit flag.
            context.SetValue(content, GpibSymbols.GpibHardwareNotGenuine, false);

            // The mapped GPIB settings are applied last, after the not-genuine flag is cleared;
            // each cast turns the SysProperty into the map's value type.
            ModifyContentForResourceHelper(context, bag, GpibTagToSymbolMapTypeInt,  content, x => (int)x);
            ModifyContentForResourceHelper(context, bag, GpibTagToSymbolMapTypeBool, content, x => (bool)x);
            ModifyContentForResourceHelper(context, bag, GpibTagToSymbolMapTypeUInt, content, x => (uint)x);
        }

        static private void UpdateHostnameAndIpForEnet(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            context.UpdateSymbolFromBag(
                bag,
                AttributeTag.TcpPrimaryHostname,
                GpibSymbols.EnetHostname,
                content);
            // The IP attribute is read as a string and parsed, so an unparseable address becomes
            // IPAddress.Any on the content.
            context.UpdateSymbolFromBag(
                bag,
                AttributeTag.TcpAddrIP0,
                NationalInstruments.SystemModel.NetworkConfigurationSymbols.IPv4Address,
                content,
                x => ParseIpAddress((string)x));
        }

        static private bool TryGetCounterfeitErrorMessage(IReadOnlyPropertyBag bag, out MessageDescriptor messageDescriptor)
        {
            messageDescriptor = default(MessageDescriptor);
            // A bag with no operational state reads as no error, so the check fails and the
            // hardware is treated as genuine.
            var operationalState = (uint)bag.GetPropertyOrDefault(AttributeTag.OperationalState, BagOperationalStateNoError);
            // The counterfeit bit must be set, and other bits may be set too: a state of 513
            // passes, while 1 does not.
            if ((operationalState & BagOperationalStateCounterfeit) != BagOperationalStateCounterfeit)
                return false;

            // A missing self-test result defaults to Passed, which falls to the default case.
            var gpibSelfTestResult = (GpibInterfaceSelfTestResult)(uint)bag.GetPropertyOrDefault(GpibCustomTags.GPIBInterfaceSelfTestResult, (int)GpibInterfaceSelfTestResult.Passed);
            switch (gpibSelfTestResult)
            {
                case GpibInterfaceSelfTestResult.IcNotNi:
                    messageDescriptor = GpibErrorMessageProvider.CounterfeitErrorMessage0;
                    return true;
                case GpibInterfaceSelfTestResult.UnknownIcCounterfeit:
                    messageDescriptor = GpibErrorMessageProvider.CounterfeitErrorMessage1;
                    return true;
                case GpibInterfaceSelfTestResult.ClockFrequencyPllFail:
                    messageDescriptor = GpibErrorMessageProvider.CounterfeitErrorMessage2;
                    return true;
                // A counterfeit state with any other self-test result returns false, so
                // UpdateContentFromBag takes the genuine path.
                default:
                    return false;
            }
        }
        #endregion
    }
}
