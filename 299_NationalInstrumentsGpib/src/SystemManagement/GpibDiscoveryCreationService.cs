/*
 * Builds system model content for discovered GPIB resources. The resource's property bag supplies
 * a hardware identifier, which is looked up first in the numeric table and then in the name table.
 * A missing bag or an unknown identifier creates nothing. A PCI GPIB board under a PXI embedded
 * controller is handled by slot number, and any other board gets content from its own catalog
 * item. In both cases the GPIB connector that results is bound to the same resource.
 */
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Gpib.SystemManagement
{
    /// <summary>
    /// Shared MEF part, so one instance serves every discovery call; it declares no fields and
    /// keeps no state between calls.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "ni-488.2", "nisyscfg", "ni-pxi" })]
    sealed internal class GpibDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        public IEnumerable<string> SupportedTags => new[] { "ni-488.2", "nisyscfg", "ni-pxi" };

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext helper)
        {
            var bag = backEnd.GetBagForResource(resource);
            if (bag == null)
                return;

            if (!TryGetGpibHardwareInfo(bag, out IGpibHardwareInfo gpibHardwareInfo))
                return;

            CreateContentForResource(resource, helper, bag, gpibHardwareInfo);
        }

        private static bool TryGetGpibHardwareInfo(IReadOnlyPropertyBag bag, out IGpibHardwareInfo gpibHardwareInfo)
        {
            gpibHardwareInfo = null;
            var hardwareIdentifier = bag.GetHardwareIdentifier();
            if (hardwareIdentifier == null)
                return false;
            // The numeric table is tried first and the name table only when it has no entry, so an
            // identifier present in both resolves to the numeric entry.
            var stringFound = GpibConstants.GpibHardwareByNumericInfo.TryGetValue(hardwareIdentifier, out gpibHardwareInfo);
            if (stringFound)
                return stringFound;
            return GpibConstants.GpibHardwareByNameInfo.TryGetValue(hardwareIdentifier, out gpibHardwareInfo);
        }

        static private void CreateContentForResource(
            IDiscoveryResource resource,
            IDiscoveryCreationContext context,
            IReadOnlyPropertyBag bag,
            IGpibHardwareInfo gpibHardwareInfo)
        {
            //Update GPIB PCI content in PXI systems.
            var systemControllerContent = context.GetControllerOfSystem();
            // Only the PCI hardware info type under a PXI embedded controller takes the slot-based
            // path; the same board in any other system falls through to normal catalog creation.
            if (gpibHardwareInfo is GpibPciInfo && systemControllerContent.IsKind<PxiEmbeddedControllerKind>())
                HandlePciGpibInPxiSystem(resource, context, bag, systemControllerContent);
            else
            {
                XName catalogItemName = XName.Get(gpibHardwareInfo.ShortName, "http://www.ni.com/Gpib/SystemModel");
                CreateGpibHardware(resource, context, bag, catalogItemName);
            }
        }

        static private void HandlePciGpibInPxiSystem(
            IDiscoveryResource resource,
            IDiscoveryCreationContext context,
            IReadOnlyPropertyBag bag,
            ISystemModelContent systemControllerContent)
        {
            // A missing slot number reads as -1; any slot below 1, including that default, creates
            // and associates nothing.
            var slotNumber = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
            if (slotNumber == 1)
                AssociateResourceWithGpibConnector(systemControllerContent, resource, context, bag);
            else if (slotNumber > 1)
                CreateGpibHardware(resource, context, bag, GpibPxiCatalogItem.Name);
        }

        static private void AssociateResourceWithGpibConnector(ISystemModelContent contentWithGpibConnector,
            IDiscoveryResource resource, IDiscoveryCreationContext context, IReadOnlyPropertyBag bag)
        {
            var gpibConnector = contentWithGpibConnector.SelfAndDescendantContent.OfKind<GpibConnectorKind>().FirstOrDefault();
            // Content without a GPIB connector, or whose connector is already tied to a resource,
            // is left unchanged, so a repeated call cannot rebind it.
            if (gpibConnector == null || context.IsContentAssociated(gpibConnector))
                return;
            // The association name is the resource's unique discovery name plus a connector
            // suffix, which keeps it distinct from hardware content created under the plain unique
            // name.
            context.AssociateResourceWithExistingContent(resource, gpibConnector, bag.GetDiscoveryAddressItemUniqueName() + "-GPIBConnector");
            context.SetValue(gpibConnector, DiscoverySymbols.SupportedResetModes, 3);
            context.SetValue(gpibConnector, DiscoverySymbols.SupportedSelfTestModes, 1);
            // The hardware identifier is copied onto the connector only when its owner is a PXI
            // embedded controller, as on the slot-1 path.
            if (contentWithGpibConnector.IsKind<PxiEmbeddedControllerKind>())
                context.SetValue(gpibConnector, Symbols.HardwareIdentifier, bag.GetHardwareIdentifier());
        }

        static private void CreateGpibHardware(IDiscoveryResource resource, IDiscoveryCreationContext context, IReadOnlyPropertyBag bag, XName catalogItemName)
        {
            var gpibHardwareContent = context.CreateContentForResource(resource, catalogItemName, bag.GetDiscoveryAddressItemUniqueName());
            AssociateResourceWithGpibConnector(gpibHardwareContent, resource, context, bag);
        }
    }
}
