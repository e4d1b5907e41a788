/*
 * Turns a discovered VISA hardware resource into system model content by reading its property bag
 * and choosing a catalog item by bus type. CreateContentForResource skips resources without a bus
 * type, resources where VISA is not the highest weighted expert, absent resources and non-devices.
 * For the rest, it asks the context to create content named by the resource's driver item name.
 * Serial resources instead go to CreateContentForSerialPort, which binds the resource to existing
 * serial interface content, or, at system level, to a newly instantiated interface.
 */
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Creates content for the Visa Hardware Topology discovery resources.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "ni-visa" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class VisaDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public IEnumerable<string> SupportedTags
        {
            get { return new[] { "ni-visa" }; }
        }

        /// <inheritdoc />
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            // Resources with no bus type property get no content, and a null bag is handled the
            // same way.
            if (bag == null || !bag.ContainsProperty(AttributeTag.ConnectsToBusType))
                return;

            // The presence status defaults to 0 when unset, and content is skipped when VISA is
            // not the highest weighted expert for this bag or the status is Absent.
            var isPresent = (IsPresentStatus)bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, 0).Value;
            if (!bag.IsVisaHighestWeightedExpert() || isPresent == IsPresentStatus.Absent)
                return;

            var busType = (AttrBusType)bag.GetProperty(AttributeTag.ConnectsToBusType).Value;
            // Only resources flagged as devices get content; a missing flag counts as false, so
            // such a resource returns without creating anything.
            if ((bool)bag.GetPropertyOrDefault(AttributeTag.ItemIsDevice, false))
            {
                XName instrumentName;
                switch (busType)
                {
                    case AttrBusType.Pci:
                        // A PCI resource with a slot number other than the -1 default is skipped,
                        // so only slotless PCI resources become PCIe instrument content.
                        if ((int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1) != -1)
                            return;
                        instrumentName = VisaPcieInstrumentCatalogItem.Name;
                        break;
                    // Secondary bus resources, like any unlisted bus type, create nothing.
                    case AttrBusType.Secondary:
                        return;
                    case AttrBusType.Gpib:
                        instrumentName = VisaGpibInstrumentCatalogItem.Name;
                        break;
                    case AttrBusType.Serial:
                        // Serial ports attach to serial interface content rather than creating an
                        // instrument, so the generic creation after the switch is bypassed.
                        CreateContentForSerialPort(backEnd, resource, context, bag);
                        return;
                    case AttrBusType.Usb:
                        instrumentName = VisaUsbInstrumentCatalogItem.Name;
                        break;
                    case AttrBusType.Lxi:
                        instrumentName = VisaTcpipInstrumentCatalogItem.Name;
                        break;
                    default:
                        return;
                }
                // DriverItemName0 is read without a default and cast to string to name the created
                // content.
                var resourceName = bag.GetProperty(AttributeTag.DriverItemName0);
                context.CreateContentForResource(resource, instrumentName, (string)resourceName);
            }
        }

        // Finds serial interface content for a serial resource, looking under its link parent's
        // content when the context has some, otherwise under the system resource's content, where
        // a new interface may be instantiated.
        private void CreateContentForSerialPort(ISystemApiBackEnd backEnd, IDiscoveryResource resource,
            IDiscoveryCreationContext context, IReadOnlyPropertyBag bag)
        {
            var isRootContent = false;
            ISystemModelContent root = null;
            var parent = backEnd.GetLinkParentForResource(resource);
            if (parent != null)
            {
                root = context.GetAssociatedContentForResource(parent);
            }

            // With no parent content, this falls back to system-level content and marks the lookup
            // as root level; with neither, nothing is associated.
            if (root == null)
            {
                isRootContent = true;
                root = context.GetAssociatedContentForResource(backEnd.SystemResource);
                if (root == null)
                    return;
            }

            // Only the first serial connector process under the root is searched.
            var settingsProcess = root.SelfAndDescendantContent.OfType<IProcess>().OfKind<SerialConnectorKind>().FirstOrDefault();
            if (settingsProcess == null)
                return;
            var interfaces = settingsProcess.SelfAndDescendantContent.OfKind<SerialInterfaceKind>();
            ISystemModelContent matchingInterface = null;
            if (isRootContent)
            {
                if (interfaces != null)
                {
                    // At root level, this takes the first interface that is not yet associated and
                    // has no slot number, or instantiates a fresh serial interface catalog item
                    // under the settings process.
                    matchingInterface = interfaces.FirstOrDefault(intf => !context.IsContentAssociated(intf) && !intf.IsValueSet(Symbols.SlotNumber));
                }
                if (matchingInterface == null)
                    matchingInterface = context.Instantiate(SerialInterfaceCatalogItem.Name, settingsProcess);
            }
            else
            {
                if (interfaces != null)
                {
                    // Under a parent, the interface must carry the bag's slot; an unset bag slot
                    // becomes -1 and then only matches an interface whose slot value is -1. No
                    // interface is created in this branch.
                    var slot = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
                    matchingInterface = interfaces.FirstOrDefault(intf => !context.IsContentAssociated(intf) && intf.CheckValue(Symbols.SlotNumber, x => x == slot));
                }
            }
            if (matchingInterface != null)
            {
                // Links the resource to the chosen content under its driver item name.
                context.AssociateResourceWithExistingContent(resource, matchingInterface, (string)bag.GetProperty(AttributeTag.DriverItemName0));
            }
        }
    }
}
