/*
 * Runs the plug-in's exported discovery creation services against a mocked back end whose property
 * bag describes one present device with driver item name cam0. The services are found through a
 * MEF container over the plug-in assembly and narrowed to those supporting the niimaqdx tag. Every
 * service is run on the same resource and the same mocked creation context. The tests then verify
 * which catalog item the context was asked to create, by name and namespace, or that no creation
 * was asked for at all.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using Moq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using Xunit;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The plug-in's exported discovery service for other makers' cameras: which discovered resources become which catalog items.
    /// </summary>
    public class VisionDiscoveryTests
    {
        /// <summary>
        /// Non-NI USB and LAN cameras map to UsbCamera and EthernetCamera; a non-NI PXI device and
        /// any NI product map to nothing.
        /// </summary>
        [Theory]
        [InlineData(false, AttrBusType.Usb, "UsbCamera")]
        [InlineData(false, AttrBusType.Lan, "EthernetCamera")]
        [InlineData(false, AttrBusType.Pxi, null)]
        [InlineData(true, AttrBusType.Usb, null)]
        public void ThirdPartyCamerasBecomeUsbOrEthernetCameras(bool isProductNI, AttrBusType bus, string expectedItem)
        {
            // Every service the discovery runs for the resource's tag (the built-in and the third-party one).
            var services = new CompositionContainer(new TypeCatalog(typeof(UsbCameraCatalogItem).Assembly.GetTypes()))
                .GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>()
                .Where(export => export.SupportedTags.Contains("niimaqdx")).ToList();
            var bag = new PropertyBag();
            bag[AttributeTag.IsProductNI] = isProductNI;
            bag[AttributeTag.IsPresentStatus] = (int)IsPresentStatus.Present;
            bag[AttributeTag.ConnectsToBusType] = (uint)bus;
            bag[AttributeTag.ItemIsDevice] = true;
            bag[AttributeTag.DriverItemName0] = "cam0";
            var resource = Mock.Of<IDiscoveryResource>();
            // Moq's Of with a predicate sets up GetBagForResource to return this bag for this
            // resource.
            var backEnd = Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == bag);
            var context = new Mock<IDiscoveryCreationContext>();

            // Exactly two services must support the tag, and the test runs both of them.
            Assert.Equal(2, services.Count);
            services.ForEach(service => service.CreateContentForResource(backEnd, resource, context.Object));

            if (expectedItem == null)
            {
                // No create call at all, whatever the resource, item name or driver name.
                context.Verify(c => c.CreateContentForResource(It.IsAny<IDiscoveryResource>(), It.IsAny<XName>(), It.IsAny<string>()), Times.Never());
            }
            else
            {
                // The item name is qualified by the plug-in's system model namespace, and cam0 is
                // passed as the driver name.
                context.Verify(c => c.CreateContentForResource(resource, XName.Get(expectedItem, VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), "cam0"));
            }
        }

        [Fact]
        public void ACameraWhoseMakerIsNotKnownIsSkippedByTheBuiltInService()
        {
            var services = new CompositionContainer(new TypeCatalog(typeof(UsbCameraCatalogItem).Assembly.GetTypes()))
                .GetExportedValues<IDiscoveryCreationService<ISystemApiBackEnd>>()
                .Where(export => export.SupportedTags.Contains("niimaqdx")).ToList();
            // Unlike the theory, this bag sets no IsProductNI entry and gives the bus type as
            // Unknown.
            var bag = new PropertyBag();
            bag[AttributeTag.IsPresentStatus] = (int)IsPresentStatus.Present;
            bag[AttributeTag.ConnectsToBusType] = (uint)AttrBusType.Unknown;
            bag[AttributeTag.ItemIsDevice] = true;
            bag[AttributeTag.DriverItemName0] = "cam0";
            bag[(AttributeTag)0x07009000] = 0; // the plug-in's own bus type tag (VisionCustomTags.ImaqDxBusType)
            var resource = Mock.Of<IDiscoveryResource>();
            var backEnd = Mock.Of<ISystemApiBackEnd>(b => b.GetBagForResource(resource) == bag);
            var context = new Mock<IDiscoveryCreationContext>();

            services.ForEach(service => service.CreateContentForResource(backEnd, resource, context.Object));

            // The verification covers calls from every service that ran, so none of them may
            // create content for this resource.
            context.Verify(c => c.CreateContentForResource(It.IsAny<IDiscoveryResource>(), It.IsAny<XName>(), It.IsAny<string>()), Times.Never());
        }
    }
}
