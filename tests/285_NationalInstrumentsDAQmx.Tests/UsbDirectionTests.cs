/*
 * Cables a mass-termination USB DAQ device to a desktop with DaqUsbCableValidationTests' helpers
 * and checks that the system diagram's error detector raises no direction error for that cable.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// A USB DAQ device's own USB port is the device side of its cable to a computer.
    /// </summary>
    public class UsbDirectionTests
    {
        [Fact]
        public void AMassTerminationUsbDeviceCabledToAComputerIsNotFlagged()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess host, device;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                host = facade.Instantiate(DesktopCatalogItem.Name);
                // This device type is placed where the other tests used different USB devices; the
                // same direction check must also pass for it.
                device = facade.Instantiate(GALTAVO6229MassTermination_72E6CatalogItem.Name);
                facade.CreateRootChannel(UsbCableCatalogItem.Name, new[] { DaqUsbCableValidationTests.UsbPort(host), DaqUsbCableValidationTests.UsbPort(device) });
                transaction.Commit();
            }

            // Errors runs the detector over both ends of the cable, so a wrong direction on either
            // connector would fail this check.
            Assert.DoesNotContain(SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration, DaqUsbCableValidationTests.Errors(host, device));
        }
    }
}
