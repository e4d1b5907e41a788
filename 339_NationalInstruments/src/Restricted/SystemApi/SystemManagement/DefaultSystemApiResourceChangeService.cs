/*
 * Moves data in both directions between system API property bags and system-model content.
 * UpdateContentFromBag reads device attributes from a bag into discovery symbols on the content.
 * It writes the controller group only when the bag reports a controller service, and each
 * calibration group only when its support flag is set. ApplyChangeToBag goes the other way: it
 * picks a creation, modification or export handler by change mode, and that handler writes
 * descriptor values into a bag. Creation and export share helpers that copy catalog identifiers,
 * the nearest hardware ancestor's link name and the parent slot number; creation marks these
 * writes as changed, export does not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SystemApiSymbols = NationalInstruments.SystemApi.AttributeTag;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    internal class DefaultSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Attributes with no special handling are mapped one to one first; the later blocks add or
        /// adjust values that depend on other bag properties.
        /// </summary>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationHelper helper)
        {
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.DriverUserAlias0, DiscoverySymbols.HardwareAlias, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.SerialNumber, DiscoverySymbols.SerialNumber, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.VendorName, DiscoverySymbols.VendorName, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.ModelName, SystemModel.Symbols.ModelName, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.FirmwareRevision, DiscoverySymbols.FirmwareVersion, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.HardwareRevision, DiscoverySymbols.HardwareRevision, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.SimulatedVirtual, DiscoverySymbols.IsSimulated, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.SystemUserComment, DiscoverySymbols.SystemUserComment, content);
            helper.UpdateSymbolFromBag(bag, SystemApiSymbols.SupportItemDelete, DiscoverySymbols.SupportsItemDelete, content);

            // Operating system, boot time and DNS name are copied only for a bag that offers the
            // system controller service; a missing OS description becomes an empty string.
            if (bag.HasService(ServiceType.SystemController))
            {
                helper.SetValue(content, DiscoverySymbols.IsSystemController, true);
                helper.SetValue(content, DiscoverySymbols.OperatingSystemDescription, (string)bag.GetPropertyOrDefault(SystemApiSymbols.OperatingSystemDesc, string.Empty));
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.SystemBootTime, DiscoverySymbols.SystemBootDate, content);
                helper.UpdateSymbolFromBag(bag, SystemAttribute.TcpFullDnsName, DiscoverySymbols.FullDnsName, content);
            }

            // Self-calibration date and temperature are read only when CalIntSupport is true; a
            // bag without that property counts as unsupported.
            if ((bool)(bag.GetPropertyOrDefault(SystemApiSymbols.CalIntSupport, false)))
            {
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.CalIntLastTime, DiscoverySymbols.SelfCalibrationDate, content);
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.CalIntLastTempC, DiscoverySymbols.SelfCalibrationTemperature, content);
            }

            // Unlike the self-calibration flag, the external-calibration flag is always written to
            // the content, as false when the bag lacks it; the three calibration values follow
            // only when it is true.
            var supportsCalibration = (bool)(bag.GetPropertyOrDefault(SystemApiSymbols.CalExtSupport, false));
            helper.SetValue(content, DiscoverySymbols.SupportsExternalCalibration, supportsCalibration);
            if (supportsCalibration)
            {
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.CalExtNextTime, DiscoverySymbols.ExternalCalibrationDueDate, content);
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.CalExtLastTime, DiscoverySymbols.ExternalCalibrationDate, content);
                helper.UpdateSymbolFromBag(bag, SystemApiSymbols.CalExtLastTempC, DiscoverySymbols.ExternalCalibrationTemperature, content);
            }

            // The DriverNotInstalled symbol receives the result of the built-in-expert check
            // directly, so the local holds true in exactly the case reported as "driver not
            // installed".
            bool isDriverInstalled = IsPciPxiUsbDeviceDetectedOnlyByBuiltInExpert(bag);
            helper.SetValue(content, DiscoverySymbols.DriverNotInstalled, isDriverInstalled);

            // The bag stores the state as an unsigned number; it is cast through uint to the enum,
            // with Normal as the default when absent.
            var operationalState = (OperationalState)(uint)bag.GetPropertyOrDefault(SystemApiSymbols.OperationalState, (uint)OperationalState.Normal);
            // A device in the built-in-expert-only case would otherwise show as Missing, so that
            // state alone is rewritten to Normal; other states pass through unchanged.
            if (isDriverInstalled && operationalState == OperationalState.Missing)
            {
                operationalState = OperationalState.Normal;
            }

            helper.SetValue(content, DiscoverySymbols.OperationalState, operationalState);
        }

        /// <summary>
        /// Returns true only when at most one driver is listed, the first driver program name is
        /// exactly "nisyscfg" and the bus is PCI or USB. For example, NumberOfDrivers 1,
        /// DriverProgName0 "nisyscfg" and a USB bus type give true. Zero drivers also passes the
        /// first test, but an absent program name reads as an empty string and then fails it.
        /// </summary>
        private static bool IsPciPxiUsbDeviceDetectedOnlyByBuiltInExpert(IReadOnlyPropertyBag bag)
        {
            int numberOfDrivers = (int)bag.GetPropertyOrDefault(SystemApiSymbols.NumberOfDrivers, 0);
            string driverProgName = (string)bag.GetPropertyOrDefault(SystemApiSymbols.DriverProgName0, string.Empty);

            if (numberOfDrivers > 1 || driverProgName != "nisyscfg")
            {
                return false;
            }

            int busType = (int)bag.GetPropertyOrDefault(SystemApiSymbols.ConnectsToBusType, 0);
            return busType == (int)BusType.PciBus || busType == (int)BusType.UsbBus;
        }

        /// <summary>
        /// Only these three modes reach ApplyChangeToBag for deployment; its handlers cover exactly
        /// the same set.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.Exported || mode == ResourceChangeMode.Created || mode == ResourceChangeMode.Modified;
        }

        /// <summary>
        /// Any mode other than the three checked here leaves the bag untouched.
        /// </summary>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeHelper helper)
        {
            if (changeDescriptor.Mode == ResourceChangeMode.Created)
            {
                ApplyCreationChange(bag, backEnd, changeDescriptor, helper);
            }
            else if (changeDescriptor.Mode == ResourceChangeMode.Modified)
            {
                ApplyModificationChange(bag, changeDescriptor);
            }
            else if (changeDescriptor.Mode == ResourceChangeMode.Exported)
            {
                ApplyExportChange(bag, backEnd, changeDescriptor, helper);
            }
        }

        /// <summary>
        /// Creation passes markAsChanged true, so the identification, link name and slot number
        /// written here count as changes in the bag. Alias and simulation state come from the
        /// descriptor's own edits.
        /// </summary>
        protected void ApplyCreationChange(PropertyBag bag, ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IResourceChangeHelper helper)
        {
            CopyProductIdentificationProperties(bag, changeDescriptor, helper, markAsChanged: true);
            CopyLinkNameFromAncestorProductChangeDescriptor(bag, changeDescriptor, backEnd, helper, markAsChanged: true);
            CopySlotNumberFromParentSlotChangeDescriptor(bag, changeDescriptor, markAsChanged: true);
            CopyCustomHardwareAlias(bag, changeDescriptor);
            CopyIsSimulated(bag, changeDescriptor);
        }

        /// <summary>
        /// A modification writes back only the two user-editable values, the alias and the comment.
        /// </summary>
        protected void ApplyModificationChange(PropertyBag bag, ResourceChangeDescriptor changeDescriptor)
        {
            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.DriverUserAlias0, DiscoverySymbols.HardwareAlias, changeDescriptor, x => (SysProperty)x);
            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.SystemUserComment, DiscoverySymbols.SystemUserComment, changeDescriptor, x => (SysProperty)x);
        }

        /// <summary>
        /// Order matters. Bus type and link name from an already associated resource are copied
        /// first. Descriptor values and catalog identification come next. CopyDesignOnlyProperties
        /// fills only properties still absent, so it must run last to keep everything set before
        /// it.
        /// </summary>
        protected void ApplyExportChange(PropertyBag bag, ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IResourceChangeHelper helper)
        {
            var existingResource = helper.GetAssociatedResourceForDifference(changeDescriptor);
            if (existingResource != null)
            {
                var originalBag = backEnd.GetBagForResource(existingResource);
                UpdateBagFromOriginalBag(SystemApiSymbols.ProvidesBusType, bag, originalBag);
                UpdateBagFromOriginalBag(SystemApiSymbols.ProvidesLinkName, bag, originalBag);
            }

            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.ModelName, SystemModel.Symbols.ModelName, changeDescriptor, x => (SysProperty)x);
            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.VendorName, DiscoverySymbols.VendorName, changeDescriptor, x => (SysProperty)x);
            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.SerialNumber, DiscoverySymbols.SerialNumber, changeDescriptor, x => (SysProperty)x);
            bag.UpdateBagFromChangeDescriptor<bool>(SystemApiSymbols.SimulatedVirtual, DiscoverySymbols.IsSimulated, changeDescriptor, x => (SysProperty)x);

            // The alias counts as read-only for a controller, for content that DiscoveryUtilities
            // reports as read-only, or when the driver says renaming is unsupported. A missing
            // rename flag defaults to true, meaning renaming is allowed.
            var hardwareAliasIsReadOnly = bag.HasService(ServiceType.SystemController)
                                            || DiscoveryUtilities.IsHardwareAliasReadOnly(changeDescriptor.Content)
                                            || bag.GetPropertyOrDefault(SystemApiSymbols.DriverSupportRenameAlias0, true) == false;
            // The final argument is true only when the alias may be written.
            bag.UpdateBagFromChangeDescriptor<string>(SystemApiSymbols.DriverUserAlias0, DiscoverySymbols.HardwareAlias, changeDescriptor, x => (SysProperty)x, !hardwareAliasIsReadOnly);

            CopyProductIdentificationProperties(bag, changeDescriptor, helper, markAsChanged: false);
            CopyLinkNameFromAncestorProductChangeDescriptor(bag, changeDescriptor, backEnd, helper, markAsChanged: false);
            CopySlotNumberFromParentSlotChangeDescriptor(bag, changeDescriptor, markAsChanged: false);

            CopyDesignOnlyProperties(bag, changeDescriptor);
        }

        /// <summary>
        /// Every write here uses markAsChanged false and is guarded so an existing bag value is
        /// never replaced. These defaults give exported design content the basic device, chassis,
        /// controller and model attributes.
        /// </summary>
        private void CopyDesignOnlyProperties(PropertyBag bag, ResourceChangeDescriptor changeDescriptor)
        {
            var content = changeDescriptor.Content;
            if (!bag.ContainsProperty(SystemApiSymbols.ItemIsDevice))
            {
                // GetConnectsToBusType returns an int and is stored as uint. Content counts as a
                // device if it is of device kind or has a nonzero bus type other than PXI. For
                // example, a single upstream Ethernet port gives TcpipBus and so a device.
                var busType = (uint)GetConnectsToBusType(content);
                var isDevice = KindUtilities.IsKind<DeviceKind>(content)
                                    || ((busType != 0) && (busType != (uint)BusType.PxiiBus));

                bag.SetProperty(SystemApiSymbols.ItemIsDevice, isDevice, markAsChanged: false);
                // A zero bus type is not written, leaving ConnectsToBusType absent rather than
                // zero.
                if (busType != 0)
                {
                    bag.SetProperty(SystemApiSymbols.ConnectsToBusType, busType, markAsChanged: false);
                }
            }

            if (!bag.ContainsProperty(SystemApiSymbols.ItemIsChassis))
            {
                bag.SetProperty(SystemApiSymbols.ItemIsChassis, KindUtilities.IsKind<ChassisKind>(content), markAsChanged: false);
            }

            // A controller with no services listed gets exactly one, the system controller
            // service, so later HasService checks on this bag recognise it.
            if (DiscoveryUtilities.IsSystemController(content) && bag.GetPropertyOrDefault(SystemApiSymbols.NumberOfServices, 0) == 0)
            {
                bag.SetProperty(SystemApiSymbols.NumberOfServices, 1, markAsChanged: false);
                bag.SetProperty(SystemApiSymbols.ServiceType0, (uint)ServiceType.SystemController, markAsChanged: false);
            }

            if (!bag.ContainsProperty(SystemApiSymbols.SimulatedVirtual))
            {
                bag.SetProperty(SystemApiSymbols.SimulatedVirtual, false, markAsChanged: false);
            }

            if (!bag.ContainsProperty(SystemApiSymbols.ModelName))
            {
                bag.SetProperty(SystemApiSymbols.ModelName, SystemDocumentContentUtilities.GetModelName(content), markAsChanged: false);
            }

            // A new link name is generated only for content with slots and no matching discovered
            // content. Children created under it later pick this name up as their
            // ConnectsToLinkName.
            if (!bag.ContainsProperty(SystemApiSymbols.ProvidesLinkName)
                && ShouldGenerateProvidesLinkName(content))
            {
                // Format "B" gives the GUID in braces with hyphens; the invariant culture keeps
                // the text independent of locale.
                bag.SetProperty(SystemApiSymbols.ProvidesLinkName, Guid.NewGuid().ToString("B", CultureInfo.InvariantCulture), markAsChanged: false);
                // The provided bus type comes from the first hardware found in the child slots;
                // when none has a nonzero bus type, FirstOrDefault yields 0.
                var busType = (uint)FindBusTypeFromDescendants(content);
                bag.SetProperty(SystemApiSymbols.ProvidesBusType, busType, markAsChanged: false);
            }
        }

        /// <summary>
        /// Content matched to discovered hardware returns false, since a real link name is expected
        /// to come from the original bag. Otherwise it returns true when at least one direct child
        /// is a slot.
        /// </summary>
        private bool ShouldGenerateProvidesLinkName(ISystemModelContent content)
        {
            if (content.FindMatchingDiscoveryContent() != null)
            {
                return false;
            }

            var childSlots = ((IProcess)content).Subprocesses.OfKind<SlotKind>();
            return childSlots.Any();
        }

        /// <summary>
        /// Only hardware directly inside a direct child slot is examined, in order. Deeper
        /// descendants are not searched.
        /// </summary>
        private int FindBusTypeFromDescendants(ISystemModelContent content)
        {
            return GetChildSlots(content)
                .SelectMany(c => c.Subprocesses)
                .OfKind<HardwareKind>()
                .Select(c => GetConnectsToBusType(c))
                .FirstOrDefault(bt => bt != 0);
        }

        private IEnumerable<IProcess> GetChildSlots(ISystemModelContent parent)
        {
            return ((IProcess)parent).Subprocesses.OfKind<SlotKind>();
        }

        /// <summary>
        /// The connector kind decides only when exactly one connected upstream port exists. Ports
        /// of other kinds, or several or no such ports, fall through to the bus type recorded in
        /// the hardware identifier metadata, and then to Unknown.
        /// </summary>
        private int GetConnectsToBusType(ISystemModelContent content)
        {
            var connectedPorts = content.GetDescendantConnectedPorts().Where(p => p.IsConnectorUpstream());
            if (connectedPorts.Count() == 1)
            {
                var connectedPort = connectedPorts.First();
                if (connectedPort.IsKind<EthernetConnectorPortKind>())
                {
                    return (int)BusType.TcpipBus;
                }
                if (connectedPort.IsKind<GpibConnectorPortKind>())
                {
                    return (int)BusType.GpibBus;
                }
                if (connectedPort.IsKind<SerialConnectorPortKind>())
                {
                    return (int)BusType.SerialBus;
                }
                if (connectedPort.IsKind<UsbConnectorPortKind>())
                {
                    return (int)BusType.UsbBus;
                }
            }

            return HardwareIdentifierMetadata.GetFrom(content.GetMetadata())?.HardwareIdentifier.BusType ?? (int)BusType.Unknown;
        }

        /// <summary>
        /// Copies a property only when the original bag has it. The copy is not marked as changed,
        /// since it reproduces a value the resource already had.
        /// </summary>
        private void UpdateBagFromOriginalBag(AttributeTag tag, PropertyBag bag, IReadOnlyPropertyBag originalBag)
        {
            if (originalBag.ContainsProperty(tag))
            {
                bag.SetProperty(tag, originalBag[tag], markAsChanged: false);
            }
        }

        /// <summary>
        /// Identifiers come from the catalog metadata named by the descriptor. Content without such
        /// metadata gets nothing. The numeric group (bus, vendor and model numbers, as uint) and
        /// the name group are written independently, each only when valid.
        /// </summary>
        private void CopyProductIdentificationProperties(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, IResourceChangeHelper helper, bool markAsChanged)
        {
            var hardwareIdentifierMetadata = HardwareIdentifierMetadata.GetFrom(helper.Catalog.GetMetadata(changeDescriptor.CatalogName));
            if (hardwareIdentifierMetadata == null)
            {
                return;
            }

            var hardwareIdentifier = hardwareIdentifierMetadata.HardwareIdentifier;
            if (hardwareIdentifier.HasValidNumericIdentifiers())
            {
                bag.SetProperty(SystemApiSymbols.ConnectsToBusType, (uint)hardwareIdentifier.BusType, markAsChanged);
                bag.SetProperty(SystemApiSymbols.VendorNumber, (uint)hardwareIdentifier.VendorId, markAsChanged);
                bag.SetProperty(SystemApiSymbols.ModelNumber, (uint)hardwareIdentifier.ProductId, markAsChanged);
            }

            if (hardwareIdentifier.HasValidNameIdentifiers())
            {
                bag.SetProperty(SystemApiSymbols.VendorName, hardwareIdentifier.VendorName, markAsChanged);
                bag.SetProperty(SystemApiSymbols.ModelName, hardwareIdentifier.ModelName, markAsChanged);
            }
        }

        /// <summary>
        /// Links the new or exported item to the hardware that contains it by copying that
        /// product's ProvidesLinkName into ConnectsToLinkName. A missing product bag leaves
        /// linkName null, which is skipped like an empty name.
        /// </summary>
        private void CopyLinkNameFromAncestorProductChangeDescriptor(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, ISystemApiBackEnd backEnd, IResourceChangeHelper helper, bool markAsChanged)
        {
            var productResource = GetFirstAncestorProductResource(changeDescriptor, helper);
            if (productResource == null)
            {
                return;
            }

            var productBag = backEnd.GetBagForResource(productResource);
            var linkName = productBag?.GetPropertyOrDefault(SystemApiSymbols.ProvidesLinkName, string.Empty);
            if (!string.IsNullOrEmpty((string)linkName))
            {
                bag.SetProperty(SystemApiSymbols.ConnectsToLinkName, linkName, markAsChanged);
            }
        }

        /// <summary>
        /// The search starts at the parent, so the descriptor's own content is never treated as its
        /// product. Lookup by content is tried first, using discovered content if matched, and the
        /// difference association is the fallback.
        /// </summary>
        private IDiscoveryResource GetFirstAncestorProductResource(ResourceChangeDescriptor changeDescriptor, IResourceChangeHelper helper)
        {
            var productChangeDescriptor = GetFirstAncestorProductChangeDescriptor(changeDescriptor.Parent);
            if (productChangeDescriptor != null)
            {
                var productContent = productChangeDescriptor.Content.GetMatchingDiscoveryContentOrSelf();
                return helper.GetAssociatedResourceForContent(productContent) ?? helper.GetAssociatedResourceForDifference(productChangeDescriptor);
            }

            return null;
        }

        /// <summary>
        /// Walks up the Parent chain recursively until a descriptor whose content is of hardware
        /// kind. Null content counts as not hardware, and running off the top returns null.
        /// </summary>
        private ResourceChangeDescriptor GetFirstAncestorProductChangeDescriptor(ResourceChangeDescriptor changeDescriptor)
        {
            if (changeDescriptor == null)
            {
                return null;
            }

            if (changeDescriptor.Content?.IsKind<HardwareKind>() != true)
            {
                return GetFirstAncestorProductChangeDescriptor(changeDescriptor.Parent);
            }

            return changeDescriptor;
        }

        /// <summary>
        /// Only the immediate parent is checked, and it must be a slot. A slot number of -1 or one
        /// that cannot be read leaves the bag's SlotNumber unset.
        /// </summary>
        private void CopySlotNumberFromParentSlotChangeDescriptor(PropertyBag bag, ResourceChangeDescriptor changeDescriptor, bool markAsChanged)
        {
            var parentContent = changeDescriptor.Parent?.Content;
            if (parentContent == null)
            {
                return;
            }

            if (!parentContent.IsKind<SlotKind>())
            {
                return;
            }

            if (parentContent.TryGetValue(SystemModel.Symbols.SlotNumber, out int slotNumber)
                && slotNumber != -1)
            {
                bag.SetProperty(SystemApiSymbols.SlotNumber, slotNumber, markAsChanged);
            }
        }

        /// <summary>
        /// Uses the first symbol change that targets the hardware alias. A target value that is not
        /// a string, or is empty, is ignored. The value is set through the indexer, not through
        /// SetProperty with a markAsChanged flag.
        /// </summary>
        private void CopyCustomHardwareAlias(PropertyBag bagForCreation, ResourceChangeDescriptor changeDescriptor)
        {
            var symbolChanges = changeDescriptor.SymbolChanges;
            if (symbolChanges == null)
            {
                return;
            }

            var customHardwareAlias = symbolChanges.FirstOrDefault(x => x.Symbol == DiscoverySymbols.HardwareAlias)?.TargetValue as string;
            if (!string.IsNullOrEmpty(customHardwareAlias))
            {
                bagForCreation[SystemApiSymbols.DriverUserAlias0] = customHardwareAlias;
            }
        }

        private void CopyIsSimulated(PropertyBag bagForCreation, ResourceChangeDescriptor changeDescriptor)
        {
            bagForCreation.UpdateBagFromChangeDescriptor<bool>(SystemApiSymbols.SimulatedVirtual, DiscoverySymbols.IsSimulated, changeDescriptor, x => (SysProperty)x);
        }
    }
}
