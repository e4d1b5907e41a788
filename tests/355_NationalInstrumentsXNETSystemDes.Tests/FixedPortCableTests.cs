/*
 * Feeds the XNET discovery creation service one fixed-port cable resource, through mocks, whose
 * parent is a placed PCI-8512/2 module, and checks that nothing is associated with existing
 * content. Service loads that one service type by name and picks its export with the "xnet" tag.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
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
    public class FixedPortCableTests
    {
        private static IDiscoveryCreationService<ISystemApiBackEnd> Service()
        {
            // The type is looked up with throwOnError set to true, so a renamed type fails here
            // instead of yielding an empty container.
            return new CompositionContainer(new TypeCatalog(typeof(XNETSymbols).Assembly.GetType("NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel.XNETDongleDiscoveryCreationService", true)))
                .GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>().Single(s => s.SupportedTags.Contains("xnet"));
        }

        [Fact]
        public void AFixedPortCableWhoseSlotMatchesNoPortIsSkipped()
        {
            var facade = AutomotiveEthernetModuleCatalogItemTests.CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(NIPCI8512_2CatalogItem.Name);
                transaction.Commit();
            }
            var bag = new PropertyBag();
            // The bag carries exactly the attributes set here; no others are present.
            bag[new AttributeTag(0xA00A000)] = 13;
            bag[AttributeTag.ModelName] = "Cable";
            bag[AttributeTag.SerialNumber] = "123";
            // Slot 5 matches no port of the placed module.
            bag[AttributeTag.SlotNumber] = 5;
            var resource = Mock.Of<IDiscoveryResource>();
            var parent = Mock.Of<IDiscoveryResource>();
            // The back end hands out this bag and this parent only for the mocked resource.
            var backEnd = Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == bag && b.GetLinkParentForResource(resource) == parent);
            var context = new Mock<IDiscoveryCreationContext>();
            // The parent resource is mapped to the placed module, so the service finds the module
            // whose ports it compares the slot against.
            context.Setup(c => c.GetAssociatedContentForResource(parent)).Returns(module);

            Service().CreateContentForResource(backEnd, resource, context.Object);

            // No association must be made for any resource, content or name, and the call above
            // must return without throwing.
            context.Verify(c => c.AssociateResourceWithExistingContent(It.IsAny<IDiscoveryResource>(), It.IsAny<ISystemModelContent>(), It.IsAny<string>()), Times.Never());
        }
    }
}
