/*
 * Registers the design-time services for the XNET kinds, and exports a discovery service that
 * turns discovered "xnet" resources into system model content.
 * XNETSystemDiagramServiceBuilder.Build binds command, alias-display, hardware-content, connect
 * and resource-change services to port, connector, dongle and device kinds, reusing one instance
 * across several kinds where it can. XNETDongleDiscoveryCreationService reads a dongle id from
 * each resource's property bag. An id found in its dictionary creates new content for that catalog
 * item name. The static-port id instead links the resource to a SubD9 connector that already
 * exists under its link parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;


namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Holds several functions common to the XNET kind services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")]
    public class XNETSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, SubD9PortKind>(
               new SystemHardwareSelectablePortContentService());
            helper.RegisterService<CommandContentService, XNETDongleKind>(
               new SystemDiagram.Design.XNETDongleCommandContentService());
            helper.RegisterService<CommandContentService, SubD9ConnectorKind>(
               new SystemDiagram.Design.XNETPortCommandContentService());
            // The alias settings of those command content services are read by 341 from its alias display service.
            var portAliasDisplayService = new SystemDiagram.Design.XNETPortBaseHardwareAliasDisplayService();
            // One alias display instance serves the dongle, SubD9 connector and Automotive
            // Ethernet connector kinds, so any state it keeps is shared by all three.
            helper.RegisterService<HardwareAliasDisplayService, XNETDongleKind>(portAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, SubD9ConnectorKind>(portAliasDisplayService);
            helper.RegisterService<CommandContentService, AutomotiveEthernetConnectorKind>(
               new SystemDiagram.Design.AutomotiveEthernetPortCommandContentService());
            helper.RegisterService<HardwareAliasDisplayService, AutomotiveEthernetConnectorKind>(portAliasDisplayService);
            // The same resource change handler is registered for both the dongle and SubD9
            // connector kinds.
            var xnetHandler = new XNETSystemApiResourceChangeService();

            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<XNETDongleKind>(
                helper, xnetHandler);            
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<SubD9ConnectorKind>(
                helper, xnetHandler);

            // The service is built with the SubD9 port kind as its only entry in the kind list.
            helper.RegisterService<ICanPhysicallyConnectService, SubD9PortKind>(
                new CanPhysicallyConnectService(new[] { helper.GetKind<SubD9PortKind>() }, false));
            // Register Interface Adapter content commands.
            helper.RegisterService<CommandContentService, XNETUSBDeviceKind>(
                new SystemDiagram.Design.XNETDeviceCommandContentService());
            helper.RegisterService<CommandContentService, XNETcSeriesModuleKind>(
                new SystemDiagram.Design.XNETDeviceCommandContentService());
            helper.RegisterService<CommandContentService, XNETPCIModuleKind>(
                new SystemDiagram.Design.XNETDeviceCommandContentService());
            helper.RegisterService<CommandContentService, XNETPXIModuleKind>(
                new SystemDiagram.Design.XNETDeviceCommandContentService());
            // One instance covers all four device kinds: USB, C Series, PCI and PXI.
            var deviceAliasDisplayService = new SystemDiagram.Design.XNETDeviceHardwareAliasDisplayService();
            helper.RegisterService<HardwareAliasDisplayService, XNETUSBDeviceKind>(deviceAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, XNETcSeriesModuleKind>(deviceAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, XNETPCIModuleKind>(deviceAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, XNETPXIModuleKind>(deviceAliasDisplayService);
        }
	}

        /// <summary>
        /// This service handles populating resources in the configuration.ssm file.
        /// </summary>
        [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        [ExportMetadata("SupportedTags", new[] { "xnet" })]
        internal sealed class XNETDongleDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>, IWeightedService
        {
            private const string SysAPIExpert = "xnet";
			private const int StaticPortDongleID = 13;
			// The constructor fills this dictionary and CreateContentForResource reads it, so
			// BuildDongleDictionary has to run before any resource is handled.
			private Dictionary<int, XName> xnetDongleDictionary; 
            private readonly NationalInstruments.SystemApi.AttributeTag dongleID =  new NationalInstruments.SystemApi.AttributeTag(0xA00A000);
            public XNETDongleDiscoveryCreationService()
            {
                BuildDongleDictionary();
            }
            public IEnumerable<string> SupportedTags
            {
                get
                {
                    return new[] { SysAPIExpert };
                }
            }

            // The weight is the same constant whatever T is.
            public double GetWeight<T>()
            {
                return 0.6;
            }

            public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext helper)
            {
                var propertyBag = backEnd.GetBagForResource(resource);
                // Without a property bag or a dongle id attribute, the method neither creates nor
                // associates anything.
                if ((propertyBag == null) || !propertyBag.ContainsProperty(dongleID))
                {
                    return;
                }
                // An id missing from the dictionary that is also not the static-port id leaves the
                // resource without any content.
                var xnetDongleId = (int)propertyBag.GetPropertyOrDefault(dongleID, 0);
                XName result = null;
                // The static-port id is not a key in the dictionary, so it never creates new
                // content and only goes through the association branch below.
                if (xnetDongleDictionary.TryGetValue(xnetDongleId, out result))
                {
                    helper.CreateContentForResource(resource, result, propertyBag.GetDiscoveryAddressItemUniqueName());
                }

				if (xnetDongleId == StaticPortDongleID)
				{
				    // Association needs the link parent's content to exist already. If the parent
				    // has no content, or there is no parent, the method returns without linking
				    // anything.
				    ISystemModelContent systemModelContent = null;
                    var linkParentResource = backEnd.GetLinkParentForResource(resource);
                    if(linkParentResource == null) return;
				    systemModelContent = helper.GetAssociatedContentForResource(linkParentResource);					
				    if (systemModelContent == null)
				    {
				        return;
				    }
					// The slot number picks which port to use when the parent has more than one;
					// it falls back to 0 when the property is absent.
					var portNumber = (int)propertyBag.GetPropertyOrDefault(AttributeTag.SlotNumber, 0);
					var connectorList = systemModelContent.SelfAndDescendantContent.OfKind<SubD9ConnectorKind>();
				    ISystemModelContent connector = null;
                    // With exactly one SubD9 port, any connector whose name contains "Port" is
                    // taken. With more, the slot number is appended: slot 2 looks for a name
                    // containing "Port2", for example one such as CANHSPort2 on a two-port device.
                    if (systemModelContent.SelfAndDescendantContent.OfKind<SubD9PortKind>().Count() == 1)
                    {
                        connector = connectorList.FirstOrDefault(x => x.Name.Contains("Port"));
                    }
                    else
                    {
                        // FirstOrDefault gives null when no name matches, so the null check below
                        // skips a missing port.
                        connector = connectorList.FirstOrDefault(x => x.Name.Contains("Port" + portNumber));
                    }
                    
                    // Existing content gets the resource, and its unique address name, rather than
                    // a duplicate node.
                    if (connector != null)
						helper.AssociateResourceWithExistingContent(resource, connector, propertyBag.GetDiscoveryAddressItemUniqueName());
				}
            }

            private void BuildDongleDictionary()
            {
                // Only three ids map to cable catalog item names. Every other id, including the
                // static-port one, has no entry.
                xnetDongleDictionary = new Dictionary<int, XName>
					{{2,XName.Get("CANHS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")},
					 {4,XName.Get("CANXS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")},
					 {6,XName.Get("LIN_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")}};
            }
        }
}
