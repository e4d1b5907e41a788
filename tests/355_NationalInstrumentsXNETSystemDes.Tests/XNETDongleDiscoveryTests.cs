/*
 * Tests the cable discovery service exported by the plug-in, which is loaded through a MEF
 * composition container and asked to create content for mock discovery resources. The property bag
 * that the mock back end returns for each resource carries a dongle id, a model name and a serial
 * number. The service either asks the creation context to create a catalog item for a known id,
 * or, for a fixed-port cable, associates the resource with the matching port already on its parent
 * module.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using Moq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using Xunit;

namespace NationalInstruments.XNET.SystemDesigner.Tests
{
    /// <summary>
    /// The plug-in's exported discovery service for XNET cables: which discovered cable becomes which catalog item,
    /// and a fixed-port cable tied to the port of its parent module.
    /// </summary>
    public class XNETDongleDiscoveryTests
    {
        /// <summary>
        /// Attribute tag under which the bag carries the cable's dongle id; the tests write the id
        /// here for the service to read.
        /// </summary>
        private static readonly AttributeTag DongleId = new AttributeTag(0xA00A000);

        /// <summary>
        /// Builds a composition container over the discovery service type alone, found by name with
        /// throwOnError, and picks the single export whose supported tags include "xnet". Single
        /// throws if no export or several exports match.
        /// </summary>
        private static IDiscoveryCreationService<ISystemApiBackEnd> Service()
        {
            return new CompositionContainer(new TypeCatalog(typeof(XNETSymbols).Assembly.GetType("NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETDongleDiscoveryCreationService", true)))
                .GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>().Single(s => s.SupportedTags.Contains("xnet"));
        }

        /// <summary>
        /// Every bag gets model name "Cable" and serial "123", which appear together as the content
        /// name "Cable:123" in the verifications.
        /// </summary>
        private static PropertyBag CableBag(int dongleId)
        {
            var bag = new PropertyBag();
            bag[DongleId] = dongleId;
            bag[AttributeTag.ModelName] = "Cable";
            bag[AttributeTag.SerialNumber] = "123";
            return bag;
        }

        [Fact]
        public void ACableWithAKnownIdBecomesItsCatalogItemAndAnUnknownIdBecomesNothing()
        {
            var resource = Mock.Of<IDiscoveryResource>();
            var context = new Mock<IDiscoveryCreationContext>();

            // Each call uses a fresh service and a back end mock whose bag lookup returns a cable
            // bag for this resource; ids 4 and 5 share the one context mock.
            Service().CreateContentForResource(Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == CableBag(4)), resource, context.Object);
            Service().CreateContentForResource(Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == CableBag(5)), resource, context.Object);

            context.Verify(c => c.CreateContentForResource(resource, XName.Get("CANXS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), "Cable:123"), Times.Once());
            // Counting every create call proves that id 5 produced none: the single allowed call
            // is the one for id 4.
            context.Verify(c => c.CreateContentForResource(It.IsAny<IDiscoveryResource>(), It.IsAny<XName>(), It.IsAny<string>()), Times.Once());
        }

        [Fact]
        public void AFixedPortCableIsTiedToThePortOfItsSlotOnTheParentModule()
        {
            var facade = AutomotiveEthernetModuleCatalogItemTests.CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(NIPCI8512_2CatalogItem.Name);
                transaction.Commit();
            }
            var bag = CableBag(13);
            // Slot 2 on the bag selects which port of the parent module the cable is fixed to.
            bag[AttributeTag.SlotNumber] = 2;
            var resource = Mock.Of<IDiscoveryResource>();
            var parent = Mock.Of<IDiscoveryResource>();
            var backEnd = Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == bag && b.GetLinkParentForResource(resource) == parent);
            var context = new Mock<IDiscoveryCreationContext>();
            // The context maps the mock parent resource to the placed module, so the service can
            // go from the cable's link parent to the module's content.
            context.Setup(c => c.GetAssociatedContentForResource(parent)).Returns(module);

            Service().CreateContentForResource(backEnd, resource, context.Object);

            // The expected port is the connector whose name contains Port2, matching slot 2.
            var port2 = module.SelfAndDescendantContent.OfKind<SubD9ConnectorKind>().Single(c => c.Name.Contains("Port2"));
            context.Verify(c => c.AssociateResourceWithExistingContent(resource, port2, "Cable:123"));
            // A fixed-port cable creates no new content; it only links the resource to the
            // existing port.
            context.Verify(c => c.CreateContentForResource(It.IsAny<IDiscoveryResource>(), It.IsAny<XName>(), It.IsAny<string>()), Times.Never());
        }
    }
}
