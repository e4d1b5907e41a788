/*
 * Instantiates X series USB catalog items next to a desktop and cables one of them to the desktop
 * using DaqUsbCableValidationTests' helpers. It checks that device's channel count and that the
 * cable raises no direction error. It then compares the RTSI variant's hardware identifier with
 * its plain twin's: the product id differs, while bus type and vendor id match, and each power-up
 * line has one state.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// X series USB devices that only the plug-in's other version describes, placed on a system diagram from the catalog.
    /// </summary>
    public class DaqXSeriesUsbTests
    {
        [Fact]
        public void TheOtherVersionsUsbDevicesAreIdentifiedAndCabledAsTheirTwins()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess host, device, rtsi, twin;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                host = facade.Instantiate(DesktopCatalogItem.Name);
                device = facade.Instantiate(GALTAVO6343_74F7CatalogItem.Name);
                rtsi = facade.Instantiate(GALTAVO636664MSRTSI_756ACatalogItem.Name);
                twin = facade.Instantiate(GALTAVO636664MS_7569CatalogItem.Name);
                facade.CreateRootChannel(UsbCableCatalogItem.Name, new[] { DaqUsbCableValidationTests.UsbPort(host), DaqUsbCableValidationTests.UsbPort(device) });
                transaction.Commit();
            }

            // The expected 32 is the length of the analog input channel list this item carries.
            Assert.Equal(32, device.GetValue(DAQmxSymbols.AIChannels).Count);
            Assert.DoesNotContain(SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration, DaqUsbCableValidationTests.Errors(host, device));

            var rtsiId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)rtsi).GetMetadata()).HardwareIdentifier;
            var twinId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)twin).GetMetadata()).HardwareIdentifier;
            // Only the RTSI variant's product id is pinned; the twin's id is used just for the bus
            // type and vendor comparisons.
            Assert.Equal(0x756A, rtsiId.ProductId);
            Assert.Equal(twinId.BusType, rtsiId.BusType);
            Assert.Equal(twinId.VendorId, rtsiId.VendorId);
            Assert.Equal(rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count, rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
        }
    }
}
