using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "ni-visa" } )]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class VisaDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        private readonly HardwareIdentifierToCatalogItemMap _identifierToCatalogItemMap;
        private readonly ICatalog _catalog;

        [ImportingConstructor]
        public VisaDiscoveryCreationService(HardwareIdentifierToCatalogItemMap identifierToCatalogItemMap, ICatalog catalog)
        {
            _identifierToCatalogItemMap = identifierToCatalogItemMap;
            _catalog = catalog;
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedTags => "ni-visa".ToEnumerable();

        // Creates catalog content for a VISA resource, but only when VISA is the highest weighted
        // expert and the device is present. All other resources are left to other services.
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource) as IReadOnlyPropertyBag;
            // Without a bus type there is no catalog item to pick, so the resource is skipped.
            if (bag is null || !bag.ContainsProperty(AttributeTag.ConnectsToBusType))
            {
                return;
            }

            // A missing present status counts as NotPresent, so such resources are skipped.
            var presentStatus = (IsPresentStatus)bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, (int)IsPresentStatus.NotPresent).Value;
            if (!VisaSystemManagementUtilities.IsVisaHighestWeightedExpert(bag) || presentStatus == IsPresentStatus.NotPresent)
            {
                return;
            }

            // The VISA resource name becomes the name of the created or associated content.
            var visaResourceName = (string)bag.GetProperty(AttributeTag.DriverItemName0);

            if (MatchesDerivedCatalogItem(bag, visaResourceName))
            {
                // Found existing content which matches the identifier (e.g. static configuration item).
                // Let VISA discovery ignore this since map discovery or factory discovery will take care of it.
                return;
            }

            var busConnectionType = ((AttrBusType)bag.GetProperty(AttributeTag.ConnectsToBusType).Value);
            // Non-device resources fall through without creating anything.
            var isDevice = (bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false);

            if (isDevice)
            {
                XName catalogItemName;

                switch (busConnectionType)
                {
                    case AttrBusType.Gpib:
                        catalogItemName = VisaGpibInstrumentCatalogItem.Name;
                        break;
                    case AttrBusType.Pxi:
                        // A slot number of -1, or no slot number at all, means a PCI instrument
                        // without a slot. Only those are created here.
                        if (bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1) != (SysProperty)(-1))
                        {
                            // For PCI instruments, ignore instruments which include a valid slot number,
                            // they will get discovered by crawling all systems in the DiscoveryRoot.
                            return;
                        }
                        catalogItemName = VisaPcieInstrumentCatalogItem.Name;
                        break;
                    case AttrBusType.Serial:
                        // Serial resources are attached to existing or new serial interface
                        // content instead of getting their own catalog item.
                        CreateContentForSerialPort(backEnd, resource, context, bag);

                        // Serial ports can have Unknown as a discovery tag, so return.
                        // This still uses the generic tag before static configuration is created.
                        return;
                    case AttrBusType.Lan:
                        catalogItemName = VisaTcpInstrumentCatalogItem.Name;
                        break;
                    case AttrBusType.Usb:
                        catalogItemName = VisaUsbInstrumentCatalogItem.Name;
                        break;
                    // Unknown and unlisted bus types create no content.
                    case AttrBusType.Unknown:
                        return;
                    default:
                        return;
                }

                context.CreateContentForResource(resource, catalogItemName, visaResourceName);
            }

        }

        // Returns true whenever the hardware identifier maps to a catalog item. The catalog
        // lookup's kind result is not used to decide.
        private bool MatchesDerivedCatalogItem(IReadOnlyPropertyBag bag, string visaResourceName)
        {
            var identifier = bag.GetHardwareIdentifier();
            if (!(identifier is null) && _identifierToCatalogItemMap.TryGetCatalogItemName(identifier, out var catalogItemName))
            {
                var kind = _catalog.GetMetadata(catalogItemName).Kind;

                return true;
            }
            return false;
        }

        // Binds a serial resource to a serial interface under the nearest serial connector. It
        // uses the link parent's content first, then the root system content.
        private void CreateContentForSerialPort(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context, IReadOnlyPropertyBag bag)
        {
            var parentIsRootForSerialInterface = false;
            ISystemModelContent parentPortContent = null;
            var parentResource = backEnd.GetLinkParentForResource(resource);

            if (!(parentResource is null))
            {
                parentPortContent = context.GetAssociatedContentForResource(parentResource);
            }

            if (parentPortContent is null)
            {
                // Add the root system content as a the parent port if none exists, since some serial ports are
                // connected to the root system directly
                parentPortContent = context.GetAssociatedContentForResource(backEnd.SystemResource);
                if (parentPortContent is null)
                {
                    // The resource or resource parent may not have content because:
                    // 1. The Serial Port is not connected to the root system (example: serial port exists on a compatible third party device.)
                    // 2. The Serial Port does not have a BusKind root.
                    return;
                }
                // Serial interfaces under the root are matched without a slot, while those under a
                // port module are matched by slot.
                parentIsRootForSerialInterface = true;
            }
            var serialConnectorContent = parentPortContent.SelfAndDescendantContent
                .OfType<IProcess>()
                .OfKind<SerialConnectorKind>()
                .FirstOrDefault();

            if (serialConnectorContent is null)
            {
                return;
            }

            var serialInterfaces = serialConnectorContent.SelfAndDescendantContent.OfKind<SerialInterfaceKind>();

            ISystemModelContent usableContent = null;

            // Under the root, the first unassociated interface without a slot number is reused. If
            // there is none, a new interface is instantiated, so each root serial port gets its
            // own interface.
            if (parentIsRootForSerialInterface)
            {
                // Find unused existing serial interface content, find by slot number or find create new content
                if (!(serialInterfaces is null))
                {
                    usableContent = serialInterfaces
                    .FirstOrDefault(intf => !context.IsContentAssociated(intf) && !intf.IsValueSet<int>(Symbols.SlotNumber));
                }

                if (usableContent is null)
                {
                    usableContent = context.Instantiate(SerialInterfaceCatalogItem.Name, serialConnectorContent);
                }
            }
            else
            {
                if (!(serialInterfaces is null))
                {
                    // A missing slot reads as -1, which matches only an interface whose slot
                    // number is -1.
                    var slot = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
                    usableContent = serialInterfaces
                    .FirstOrDefault(intf => !context.IsContentAssociated(intf) && intf.CheckValue<int>(Symbols.SlotNumber, x => x == slot));
                }
            }

            // Under a port module, no interface is created. If no unassociated interface has the
            // matching slot, the resource stays unassociated.
            if (!(usableContent is null))
            {
                context.AssociateResourceWithExistingContent(resource, usableContent,
                    (string)bag.GetProperty(AttributeTag.DriverItemName0));
            }
        }
    }
}
