/*
 * Translates between the SystemAPI property-bag view of a hardware resource and the system-model
 * discovery view, in both directions. UpdateContentFromBag reads attribute tags from a discovered
 * resource's bag and writes matching discovery symbols onto the content, with separate helpers for
 * local-system, calibration, driver/operational-state and firmware details. ApplyChangeToBag goes
 * the other way: for a Create, Modify or Export change it fills a bag from the change descriptor,
 * the catalog metadata and the bags of related resources. Create and Export share helpers whose
 * markAsChanged flag is true for Create and false for Export, and Export ends by filling
 * design-only defaults that discovery would normally supply.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Default resource change service: every attribute tag and symbol mapping it knows is fixed in
    /// the methods below, so supporting a new attribute means adding a line in the matching
    /// direction.
    /// </summary>
    internal class DefaultSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <inheritdoc />
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Each call copies one bag attribute onto one discovery symbol through the context;
            // the tag is the SystemAPI key and the symbol is the model key, so the pairs here must
            // stay in step with the reverse mappings in ApplyModificationChange and
            // ApplyExportChange.
            context.UpdateSymbolFromBag(bag, AttributeTag.DriverUserAlias0, DiscoverySymbols.HardwareAlias, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.SerialNumber, DiscoverySymbols.SerialNumber, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.VendorName, DiscoverySymbols.VendorName, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.ModelName, Symbols.ModelName, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.FirmwareRevision, DiscoverySymbols.FirmwareVersion, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.AssemblyPartNumber, DiscoverySymbols.AssemblyPartNumber, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.HardwareRevision, DiscoverySymbols.HardwareRevision, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.SimulatedVirtual, DiscoverySymbols.IsSimulated, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.SystemUserComment, DiscoverySymbols.SystemUserComment, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.SupportItemDelete, DiscoverySymbols.SupportsItemDelete, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.TcpPrimaryHostname, DiscoverySymbols.ConnectionHostname, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.SerialPortBinding, DiscoverySymbols.SerialPortBinding, content);
            // IP addresses use the overload that takes a base tag, a count tag and a converter, so
            // the symbol receives a list built from the indexed TcpAddrIP tags rather than a
            // single value.
            context.UpdateSymbolFromBag(bag, AttributeTag.TcpAddrIP0, AttributeTag.TcpNumberOfAddr, DiscoverySymbols.ConnectionIPAddress, content, ParseIpAddress);

            // The helpers below run after the flat mappings; each decides from flags in the bag
            // whether its group of symbols applies at all.
            UpdateLocalSystemInformationFromBag(backEnd, content, bag, context);
            UpdateCalibrationSymbolsFromBag(content, bag, context);
            UpdateDriverStatusAndOperationalStateFromBag(content, bag, context);
            UpdateFirmwareSymbolsFromBag(content, bag, context);
        }

        /// <summary>
        /// Fills system-controller symbols, but only for a bag that advertises the LocalSystem
        /// service; other resources are left untouched by this method.
        /// </summary>
        private void UpdateLocalSystemInformationFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            if (bag.HasService(ServiceType.LocalSystem))
            {
                context.SetValue(content, DiscoverySymbols.IsSystemController, true);

                // PlatformType comes from the back end rather than the bag, so it is written only
                // when the back end also implements IDiscoveryBackEnd.
                var discoveryBackEnd = backEnd as IDiscoveryBackEnd;
                if (discoveryBackEnd != null)
                {
                    context.SetValue(content, SystemControllerSymbols.PlatformType, discoveryBackEnd.PlatformType);
                }

                // Unlike the UpdateSymbolFromBag calls, this writes the description
                // unconditionally, storing an empty string when the bag has no OperatingSystemDesc
                // property.
                context.SetValue(content, SystemControllerSymbols.OperatingSystemDescription, (string)bag.GetPropertyOrDefault(AttributeTag.OperatingSystemDesc, string.Empty));

                context.UpdateSymbolFromBag(bag, SystemAttribute.TcpFullDnsName, DiscoverySymbols.FullDnsName, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemBootTime, SystemControllerSymbols.SystemBootTime, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemBootSafeMode, SystemControllerSymbols.IsSystemBootSafeMode, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemBootDetails, SystemControllerSymbols.SystemBootDetails, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemCpuModelName, SystemControllerSymbols.SystemCpuModelName, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemCpuCoreCount, SystemControllerSymbols.SystemCpuCoreCount, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.SystemCpuCount, SystemControllerSymbols.SystemCpuCount, content);
            }
        }

        /// <summary>
        /// Self-calibration symbols are written only when CalIntSupport is true, and a missing flag
        /// counts as false; external calibration is handled the same way except that its support
        /// flag itself is always written.
        /// </summary>
        private void UpdateCalibrationSymbolsFromBag(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            if ((bool)bag.GetPropertyOrDefault(AttributeTag.CalIntSupport, false))
            {
                context.UpdateSymbolFromBag(bag, AttributeTag.CalIntLastTime, DiscoverySymbols.SelfCalibrationDate, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.CalIntLastTempC, DiscoverySymbols.SelfCalibrationTemperature, content);

                // Builds one CalibrationData per self-calibration entry; an empty list leaves the
                // SelfCalibrationData symbol unwritten.
                var calibrationData = CopyCalibrationData(bag);
                if (calibrationData.Any())
                {
                    context.SetValue(content, DiscoverySymbols.SelfCalibrationData, calibrationData);
                }
            }

            var supportsExternalCalibration = (bool)bag.GetPropertyOrDefault(AttributeTag.CalExtSupport, false);
            // Writing false here as well as true lets the content show that external calibration
            // is unsupported, instead of keeping whatever value it had.
            context.SetValue(content, DiscoverySymbols.SupportsExternalCalibration, supportsExternalCalibration);
            if (supportsExternalCalibration)
            {
                context.UpdateSymbolFromBag(bag, AttributeTag.CalExtNextTime, DiscoverySymbols.ExternalCalibrationDueDate, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.CalExtLastTime, DiscoverySymbols.ExternalCalibrationDate, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.CalExtLastTempC, DiscoverySymbols.ExternalCalibrationTemperature, content);
            }
        }


        /// <summary>
        /// Reads the indexed self-calibration entries; the tag for entry i is the base tag offset
        /// by i, so the per-entry tags are read as a consecutive run starting at each 0 tag.
        /// </summary>
        private IReadOnlyList<CalibrationData> CopyCalibrationData(IReadOnlyPropertyBag bag)
        {
            var detailsCount = GetSelfCalibrationDetailsCount(bag);
            if (detailsCount == 0)
            {
                return Array.Empty<CalibrationData>();
            }

            var calibrationList = new List<CalibrationData>();
            for (int i = 0; i < detailsCount; i++)
            {
                // Missing per-entry values fall back to an empty name, NaN temperature and
                // DateTime.MinValue, so an entry is always produced for each index below the
                // count.
                var programName = (string)bag.GetPropertyOrDefault(AttributeTag.CalIntName0 + i, string.Empty);
                var lastTemperature = (double)bag.GetPropertyOrDefault(AttributeTag.CalIntLastTempC0 + i, double.NaN);
                var lastTime = (DateTime)bag.GetPropertyOrDefault(AttributeTag.CalIntLastTime0 + i, DateTime.MinValue);
                calibrationList.Add(new CalibrationData(programName, lastTemperature, lastTime));
            }
            return calibrationList;
        }

        /// <summary>
        /// Prefers the explicit CalIntDetailsCount; without it, a bag that has a CalIntLastTempC0
        /// property is treated as holding exactly one entry, and otherwise zero.
        /// </summary>
        private int GetSelfCalibrationDetailsCount(IReadOnlyPropertyBag bag)
        {
            if (bag.ContainsProperty(AttributeTag.CalIntDetailsCount))
            {
                return (int)bag[AttributeTag.CalIntDetailsCount];
            }

            return bag.ContainsProperty(AttributeTag.CalIntLastTempC0) ? 1 : 0;
        }

        /// <summary>
        /// Writes DriverNotInstalled, OperationalState and IsReadyForUse; the operational state is
        /// adjusted using the driver-not-installed result, so that result is computed first.
        /// </summary>
        private void UpdateDriverStatusAndOperationalStateFromBag(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            var isDriverNotInstalled = IsPciPxiUsbDeviceDetectedOnlyByBuiltInExpert(bag);
            context.SetValue(content, DiscoverySymbols.DriverNotInstalled, isDriverNotInstalled);

            // The bag value is read as a uint and cast to the enum, defaulting to Unknown when the
            // attribute is absent.
            var operationalState = (OperationalState)(uint)bag.GetPropertyOrDefault(AttributeTag.OperationalState, (uint)OperationalState.Unknown);

            // A device with no installed driver reporting NotAccessible is shown as Unknown
            // instead, so the missing driver is not reported as an access failure.
            if (isDriverNotInstalled && operationalState == OperationalState.NotAccessible)
            {
                operationalState = OperationalState.Unknown;
            }

            // The state is converted by numeric cast to the NationalInstruments.SystemManagement
            // enum that the symbol expects, so both enums must keep the same numeric values.
            context.SetValue(content, DiscoverySymbols.OperationalState, (NationalInstruments.SystemManagement.OperationalState)operationalState);

            context.SetValue(content, DiscoverySymbols.IsReadyForUse, bag.ItemPresentStatusIsReadyForUse());
        }

        /// <summary>
        /// Returns true only when the bag lists at most one driver, the first driver's program name
        /// equals the compared literal, and the resource connects over PXI or USB.
        /// </summary>
        private static bool IsPciPxiUsbDeviceDetectedOnlyByBuiltInExpert(IReadOnlyPropertyBag bag)
        {
            var numDrivers = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfDrivers, 0);
            var driverProgName = (string)bag.GetPropertyOrDefault(AttributeTag.DriverProgName0, string.Empty);

            // Any second driver, or a first driver with another program name (including the empty
            // default when none is listed), means a real driver is present, so the result is
            // false.
            if (numDrivers > 1 || driverProgName != "nisyscfg")
            {
                return false;
            }

            // A missing ConnectsToBusType defaults to 0, which is neither PXI nor USB here, giving
            // false.
            var connectsToBusType = (int)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, default(int));
            return connectsToBusType == (int)AttrBusType.Pxi || connectsToBusType == (int)AttrBusType.Usb;
        }

        private void UpdateFirmwareSymbolsFromBag(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // The support flag is always written; the remaining firmware symbols are read only
            // when updates are supported.
            var supportsFirmwareUpdate = (bool)bag.GetPropertyOrDefault(AttributeTag.FirmwareSupportUpdate, false);
            context.SetValue(content, DiscoverySymbols.SupportsFirmwareUpdate, supportsFirmwareUpdate);
            if (supportsFirmwareUpdate)
            {
                // Both update-mode attributes hold the raw numeric value, which is cast to the
                // FirmwareUpdateModes flags enum.
                context.UpdateSymbolFromBag(bag, AttributeTag.FirmwareUpdateMode, DiscoverySymbols.FirmwareUpdateMode, content, x => (FirmwareUpdateModes)x.Value);
                context.UpdateSymbolFromBag(bag, AttributeTag.SupportFirmwareUpdateModes, DiscoverySymbols.SupportedFirmwareUpdateModes, content, x => (FirmwareUpdateModes)x.Value);
                context.UpdateSymbolFromBag(bag, AttributeTag.FirmwareFilePattern, DiscoverySymbols.FirmwareFilePattern, content);
                context.UpdateSymbolFromBag(bag, AttributeTag.FirmwareDeviceCategory, DiscoverySymbols.FirmwareDeviceCategory, content);
                // Available firmware versions use the indexed overload: FirmwareAvailVer0 onward,
                // with the count taken from FirmwareAvailVerCount, each entry converted to a
                // string.
                context.UpdateSymbolFromBag(bag, AttributeTag.FirmwareAvailVer0, AttributeTag.FirmwareAvailVerCount, DiscoverySymbols.AvailableFirmwareVersions, content, x => (string)x);
            }
        }

        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only these three modes are supported; ApplyChangeToBag below has no branch for any
            // other mode, so other modes would leave the bag unchanged.
            return mode == ResourceChangeMode.Modify || mode == ResourceChangeMode.Create || mode == ResourceChangeMode.Export;
        }

        /// <inheritdoc />
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Dispatches on the change mode; Create and Export share helpers but pass
            // markAsChanged true and false respectively.
            if (changeDescriptor.Mode == ResourceChangeMode.Create)
            {
                ApplyCreationChange(bag, backEnd, changeDescriptor, context);
            }
            else if (changeDescriptor.Mode == ResourceChangeMode.Modify)
            {
                ApplyModificationChange(bag, changeDescriptor);
            }
            else if (changeDescriptor.Mode == ResourceChangeMode.Export)
            {
                ApplyExportChange(bag, backEnd, changeDescriptor, context);
            }
        }

        /// <summary>
        /// Applies a creation change to the bag.
        /// </summary>
        /// <param name="bag">The property bag being updated.</param>
        /// <param name="changeDescriptor">The change descriptor being used to construct the property bag.</param>
        /// <param name="context">The DiscoveryProvider change context.</param>
        protected void ApplyCreationChange(PropertyBag bag, ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IResourceChangeContext context)
        {
            // Order matters: product identification may set ConnectsToBusType from the catalog,
            // and the link-name step only copies the parent's provided bus type when that property
            // is still absent.
            CopyProductIdentificationProperties(bag, changeDescriptor, context, true);
            CopyLinkNameFromAncestorProductChangeDescriptor(bag, changeDescriptor, backEnd, context, true);
            CopySlotNumberFromParentSlotChangeDescriptor(bag, changeDescriptor, true);
            // The custom alias and the simulated flag are copied only on creation; Modify and
            // Export take the alias through UpdateBagFromChangeDescriptor instead.
            CopyCustomHardwareAlias(bag, changeDescriptor);
            CopyIsSimulated(bag, changeDescriptor);
        }

        /// <summary>
        /// Applies a modification change to the bag.
        /// </summary>
        /// <param name="bag">The property bag being updated.</param>
        /// <param name="changeDescriptor">The change descriptor being used to construct the property bag.</param>
        protected void ApplyModificationChange(PropertyBag bag, ResourceChangeDescriptor changeDescriptor)
        {
            // Modify writes back only the user-editable attributes (alias, comment, firmware
            // update mode); every other change in the descriptor is ignored in this mode.
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.DriverUserAlias0, DiscoverySymbols.HardwareAlias, changeDescriptor, x => (SysProperty)x);
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.SystemUserComment, DiscoverySymbols.SystemUserComment, changeDescriptor, x => (SysProperty)x);
            // FirmwareUpdateModes is converted to uint before wrapping in SysProperty, matching
            // the numeric form read back at the firmware update mode symbol.
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<FirmwareUpdateModes>(bag, AttributeTag.FirmwareUpdateMode, DiscoverySymbols.FirmwareUpdateMode, changeDescriptor, x => (SysProperty)(uint)x);
        }

        /// <summary>
        /// Applies an export change to the bag.
        /// </summary>
        /// <param name="bag">The property bag being updated.</param>
        /// <param name="changeDescriptor">The change descriptor being used to construct the property bag.</param>
        /// <param name="context">The DiscoveryProvider change context.</param>
        protected void ApplyExportChange(PropertyBag bag,ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IResourceChangeContext context)
        {
            // When the exported item corresponds to an existing resource, its ProvidesBusType and
            // ProvidesLinkName are carried over first, so CopyDesignOnlyProperties later finds
            // ProvidesLinkName present and does not generate a new one.
            var origResource = context.GetAssociatedResourceForDifference(changeDescriptor);
            if (origResource != null)
            {
                var originalBag = backEnd.GetBagForResource(origResource);
                UpdateBagFromOriginalBag(AttributeTag.ProvidesBusType, bag, originalBag);
                UpdateBagFromOriginalBag(AttributeTag.ProvidesLinkName, bag, originalBag);
            }

            // Export writes the identity attributes from the descriptor; product identification at
            // the end may then overwrite vendor and model names from the catalog.
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.ModelName, Symbols.ModelName, changeDescriptor, x => (SysProperty)x);
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.VendorName, DiscoverySymbols.VendorName, changeDescriptor, x => (SysProperty)x);
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.SerialNumber, DiscoverySymbols.SerialNumber, changeDescriptor, x => (SysProperty)x);
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<bool>(bag, AttributeTag.SimulatedVirtual, DiscoverySymbols.IsSimulated, changeDescriptor, x => (SysProperty)x);

            // The flag is true when the bag has the LocalSystem service, the content's alias is
            // read-only, or the driver reports alias renaming as false (a missing value defaults
            // to true); its negation is passed as the final argument of the alias update.
            var driverSupportsRenamingAlias = bag.HasService(ServiceType.LocalSystem) ||
                DiscoveryUtilities.IsHardwareAliasReadOnly(changeDescriptor.Content) ||
                bag.GetPropertyOrDefault(AttributeTag.DriverSupportRenameAlias0, true) == (SysProperty)false;
            SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<string>(bag, AttributeTag.DriverUserAlias0, DiscoverySymbols.HardwareAlias, changeDescriptor, x => (SysProperty)x, !driverSupportsRenamingAlias);

            // Same helpers as creation but with markAsChanged false, so values copied for export
            // are not flagged as changes.
            CopyProductIdentificationProperties(bag, changeDescriptor, context, false);
            CopyLinkNameFromAncestorProductChangeDescriptor(bag, changeDescriptor, backEnd, context, false);
            CopySlotNumberFromParentSlotChangeDescriptor(bag, changeDescriptor, false);
            CopyDesignOnlyProperties(bag, changeDescriptor);
        }

        /// <summary>
        /// Fills attributes that a discovered resource would report but a design-only item lacks;
        /// every step skips a property the bag already has.
        /// </summary>
        private void CopyDesignOnlyProperties(PropertyBag bag, ResourceChangeDescriptor changeDescriptor)
        {
            var content = changeDescriptor.Content;

            if (!bag.ContainsProperty(AttributeTag.ItemIsDevice))
            {
                // Bus type comes from the single upstream connected port or the catalog metadata;
                // 0 means unknown and is not written.
                var connectsToBusType = (uint)GetConnectsToBusType(content);

                // Example: content that is not DeviceKind, with bus type PxiModule, gives false;
                // the same content with Usb gives true; with 0 it gives false.
                var itemIsDevice = content.IsKind<DeviceKind>() || (connectsToBusType != 0 && connectsToBusType != (int)AttrBusType.PxiModule); // PXI Modules (Embedded Controllers) are not devices.
                bag.SetProperty(AttributeTag.ItemIsDevice, itemIsDevice, false);

                if (connectsToBusType != 0)
                {
                    bag.SetProperty(AttributeTag.ConnectsToBusType, connectsToBusType, false);
                }
            }

            if (!bag.ContainsProperty(AttributeTag.ItemIsChassis))
            {
                bag.SetProperty(AttributeTag.ItemIsChassis, content.IsKind<ChassisKind>(), false);
            }

            // A system controller with no listed services is given one service entry, LocalSystem
            // at index 0, so the bag describes a local system like a discovered controller would.
            if (content.IsSystemController() && (SysProperty)bag.GetPropertyOrDefault(AttributeTag.NumberOfServices, 0) == (SysProperty)0)
            {
                bag.SetProperty(AttributeTag.NumberOfServices, 1, false);
                bag.SetProperty(AttributeTag.ServiceType0, (uint)ServiceType.LocalSystem, false);
            }

            if (!bag.ContainsProperty(AttributeTag.SimulatedVirtual))
            {
                bag.SetProperty(AttributeTag.SimulatedVirtual, false, false);
            }

            // A new link name is generated only when none exists, for example one carried over
            // from the original resource, and when the item can host children.
            if (!bag.ContainsProperty(AttributeTag.ProvidesLinkName) && ShouldGenerateProvidesLinkName(changeDescriptor))
            {
                // The "B" format gives a GUID in braces with hyphens, and the invariant culture
                // keeps the text independent of locale; children later copy this value as their
                // ConnectsToLinkName.
                bag.SetProperty(AttributeTag.ProvidesLinkName, Guid.NewGuid().ToString("B", CultureInfo.InvariantCulture), false);
                var providesBusType = (uint)FindBusTypeFromDescendants(content);
                bag.SetProperty(AttributeTag.ProvidesBusType, providesBusType, false);
            }
        }

        private bool ShouldGenerateProvidesLinkName(ResourceChangeDescriptor changeDescriptor)
        {
            var content = changeDescriptor.Content;
            // Content that is not a process, or that already matches discovered content, never
            // gets a generated link name.
            if (content is not IProcess process || DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(process) != null)
            {
                return false;
            }

            // Otherwise a link name is needed when the item is a device with child change
            // descriptors or when it has slot subprocesses.
            return (content.IsKind<DeviceKind>() && changeDescriptor.Children.Any()) || GetChildSlots(process).Any();
        }

        /// <summary>
        /// Takes the first non-zero bus type among hardware items placed in the content's slots;
        /// FirstOrDefault yields 0 when none is found.
        /// </summary>
        private int FindBusTypeFromDescendants(ISystemModelContent content)
        {
            return GetChildSlots(content)
                .SelectMany(c => c.Subprocesses).OfKind<HardwareKind>()
                .Select(c => GetConnectsToBusType(c))
                .FirstOrDefault(bt => bt != 0);
        }

        private IEnumerable<IProcess> GetChildSlots(ISystemModelContent parent)
        {
            // The cast to IProcess throws for content that is not a process; the call from
            // CopyDesignOnlyProperties is only reached after ShouldGenerateProvidesLinkName has
            // confirmed the content is an IProcess.
            return ((IProcess)parent).Subprocesses.OfKind<SlotKind>();
        }

        private int GetConnectsToBusType(ISystemModelContent content)
        {
            // Only an upstream connection can tell how this item is attached, so downstream ports
            // are filtered out.
            var ports = content.GetDescendantConnectedPorts().Where(ConnectorHelpers.IsConnectorUpstream);
            // The port rule applies only with exactly one upstream port; zero or several ports, or
            // one port of an unlisted kind, fall through to catalog metadata.
            if (ports.Count() == 1 )
            {
                // If there is one upstream connected port, use that to determine the bus type
                var port = ports.First();
                if (port.IsKind<EthernetConnectorPortKind>())
                {
                    return (int)AttrBusType.Lan;
                }
                if (port.IsKind<GpibConnectorPortKind>())
                {
                    return (int)AttrBusType.Gpib;
                }
                if (port.IsKind<SerialConnectorPortKind>())
                {
                    return (int)AttrBusType.Serial;
                }
                if (port.IsKind<UsbConnectorPortKind>())
                {
                    return (int)AttrBusType.Usb;
                }
            }

            // Catalog metadata is consulted only when the content is the root of a catalog item;
            // any other content yields 0.
            var hardwareIdentifierMetadata = content.IsContentRootOfCatalogItem()
                ? HardwareIdentifierMetadata.GetFrom(content.GetMetadata())
                : null;
            if (hardwareIdentifierMetadata == null)
            {
                return 0;
            }
            return hardwareIdentifierMetadata.HardwareIdentifier.BusType;
        }

        /// <summary>
        /// Copies one attribute when the original bag has it; an attribute missing there leaves the
        /// target bag as it was.
        /// </summary>
        private void UpdateBagFromOriginalBag(AttributeTag tag, PropertyBag bag, IReadOnlyPropertyBag originalBag)
        {
            if (originalBag.ContainsProperty(tag))
            {
                bag.SetProperty(tag, originalBag[tag], false);
            }
        }

        /// <summary>
        /// Uses the catalog entry named by the descriptor, not the content's own metadata; content
        /// that is not hardware, or has no catalog entry, adds nothing.
        /// </summary>
        private void CopyProductIdentificationProperties(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, IResourceChangeContext context, bool markAsChanged)
        {
            if (!changeDescriptor.Content.IsKind<HardwareKind>())
            {
                return;
            }

            var metadata = HardwareIdentifierMetadata.GetFrom(context.Catalog.GetMetadata(changeDescriptor.CatalogName));
            if (metadata == null)
            {
                return; // Cannot copy since content is not associated with a catalog item
            }

            var hardwareIdentifier = metadata.HardwareIdentifier;

            if (hardwareIdentifier.HasValidNumericIdentifiers())
            {
                // The bus type is never marked as changed, while the vendor and model numbers
                // follow markAsChanged; numeric and name identifiers are each copied only when
                // valid.
                bag.SetProperty(AttributeTag.ConnectsToBusType, (uint)hardwareIdentifier.BusType, false);
                bag.SetProperty(AttributeTag.VendorNumber, (uint)hardwareIdentifier.VendorId, markAsChanged);
                bag.SetProperty(AttributeTag.ModelNumber, (uint)hardwareIdentifier.ProductId, markAsChanged);
            }

            if (hardwareIdentifier.HasValidNameIdentifiers())
            {
                bag.SetProperty(AttributeTag.VendorName, hardwareIdentifier.VendorName, markAsChanged);
                bag.SetProperty(AttributeTag.ModelName, hardwareIdentifier.ModelName, markAsChanged);
            }
        }

        /// <summary>
        /// Links a child to its nearest hardware ancestor by copying that ancestor's
        /// ProvidesLinkName into ConnectsToLinkName.
        /// </summary>
        private void CopyLinkNameFromAncestorProductChangeDescriptor(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, ISystemApiBackEnd backEnd, IResourceChangeContext context, bool markAsChanged)
        {
            var parentProductHardwareResource = GetFirstAncestorProductResource(changeDescriptor, context);
            if (parentProductHardwareResource == null)
            {
                return; // No parent product descriptor found
            }

            var parentProductHardwareResourceBag = backEnd.GetBagForResource(parentProductHardwareResource);
            // With no bag for the ancestor the value is null and, like an empty link name, makes
            // the method skip the copy.
            var parentProductProvidesLinkName = parentProductHardwareResourceBag?.GetPropertyOrDefault(AttributeTag.ProvidesLinkName, string.Empty);

            if (!string.IsNullOrEmpty((string)parentProductProvidesLinkName))
            {
                bag.SetProperty(AttributeTag.ConnectsToLinkName, parentProductProvidesLinkName, markAsChanged);
                // A bus type set earlier, for example from the catalog in
                // CopyProductIdentificationProperties, takes priority over the ancestor's provided
                // bus type, which defaults to 0 when absent.
                if (!bag.ContainsProperty(AttributeTag.ConnectsToBusType))
                {
                    var parentProductProvidesBusType = parentProductHardwareResourceBag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, (uint)0);
                    bag.SetProperty(AttributeTag.ConnectsToBusType, parentProductProvidesBusType, false);
                }
            }
        }

        private IDiscoveryResource GetFirstAncestorProductResource(ResourceChangeDescriptor changeDescriptor, IResourceChangeContext context)
        {
            // The search starts at the parent, so the descriptor's own content is never chosen
            // even when it is hardware.
            var parentProductChangeDescriptor = GetFirstAncestorProductChangeDescriptor(changeDescriptor.Parent);

            if (parentProductChangeDescriptor != null)
            {
                // The resource for the matching discovered content is tried first, then the
                // resource recorded for the ancestor's difference; null is returned when neither
                // exists.
                var parentContent = parentProductChangeDescriptor.Content.GetMatchingDiscoveryContentOrSelf();
                return context.GetAssociatedResourceForContent(parentContent) ??
                    context.GetAssociatedResourceForDifference(parentProductChangeDescriptor);
            }

            return null;
        }

        private ResourceChangeDescriptor GetFirstAncestorProductChangeDescriptor(ResourceChangeDescriptor changeDescriptor)
        {
            if (changeDescriptor == null)
                return null;

            // Walks up the parent chain recursively and returns the first descriptor whose content
            // is HardwareKind; a descriptor with null content is passed over, and the root's null
            // parent ends the walk.
            if (changeDescriptor.Content?.IsKind<HardwareKind>() == true)
                return changeDescriptor;

            return GetFirstAncestorProductChangeDescriptor(changeDescriptor.Parent);
        }

        /// <summary>
        /// Only a direct parent that is a slot supplies a slot number; a grandparent slot is not
        /// considered.
        /// </summary>
        private void CopySlotNumberFromParentSlotChangeDescriptor(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, bool markAsChanged)
        {
            var contentOfParentChangeSet = changeDescriptor.Parent?.Content;
            if (contentOfParentChangeSet == null)
            {
                return; // No parent
            }
            if (!contentOfParentChangeSet.IsKind<SlotKind>())
            {
                return; // Not a slot
            }

            // A slot number of -1 is treated as unset, so no SlotNumber attribute is written for
            // it.
            if(contentOfParentChangeSet.TryGetValue<int>(Symbols.SlotNumber, out var slotNumber) &&
                slotNumber != -1)
            {
                bag.SetProperty(AttributeTag.SlotNumber, slotNumber, markAsChanged);
            }
        }

        private void CopyCustomHardwareAlias(PropertyBag bagForCreation, ResourceChangeDescriptor changeDescriptor)
        {
            var symbolChanges = changeDescriptor.SymbolChanges;
            if (symbolChanges == null)
            {
                return;
            }

            // The first HardwareAlias symbol change is used; a non-string or empty target value
            // leaves the driver-assigned alias in place.
            var hardwareAliasDifference = symbolChanges.FirstOrDefault(x => x.Symbol == DiscoverySymbols.HardwareAlias);
            var customHardwareAlias = hardwareAliasDifference?.TargetValue as string;
            if (!string.IsNullOrEmpty(customHardwareAlias))
            {
                // Written through the indexer, which takes no markAsChanged argument, unlike the
                // SetProperty calls elsewhere.
                bagForCreation[AttributeTag.DriverUserAlias0] = customHardwareAlias;
            }
        }

        private void CopyIsSimulated(PropertyBag bagForCreation, ResourceChangeDescriptor changeDescriptor)
        {
            // If some ancestor has a value for the IsSimulated symbol, use that value for this resource
            for (var current = changeDescriptor; current != null; current = current.Parent)
            {
                // The descriptor itself is checked first, so the nearest value in the chain wins
                // and the loop stops at the first descriptor that has one.
                if(current.TryGetTargetValue(DiscoverySymbols.IsSimulated, out bool isSimulated))
                {
                    SystemApiModificationServiceContextExtensions.UpdateBagFromChangeDescriptor<bool>(bagForCreation, AttributeTag.SimulatedVirtual, DiscoverySymbols.IsSimulated, current, x => (SysProperty)x);
                    break;
                }
            }
        }
    }
}
