/*
 * Instantiates catalog items in a system model and reads DeviceSupportsReset and
 * DeviceSupportsSelfTest from each one. It also checks the size of a stored list, which shows that
 * the item's model data came with it. A PXI module answers yes to both and a terminal block
 * answers no to both. The second test covers three devices, and its comments give the reset and
 * self-test mode each one stores.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The reset and self-test the hardware commands offer, read from what each catalog item stores in its model.
    /// </summary>
    public class DaqResetSupportTests
    {
        [Fact]
        public void APxiModuleOffersResetAndSelfTestAndATerminalBlockOffersNeither()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess module, terminalBlock;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // Both items are created in one transaction and committed before any value is read
                // from them.
                module = facade.Instantiate(NIPXI6255_71E1CatalogItem.Name);
                terminalBlock = facade.Instantiate(NITB2715_7140CatalogItem.Name);
                transaction.Commit();
            }

            Assert.True(module.DeviceSupportsReset());
            Assert.True(module.DeviceSupportsSelfTest());
            // The expected count of 80 is the length of the analog input channel list this catalog
            // item carries.
            Assert.Equal(80, module.GetValue(DAQmxSymbols.AIChannels).Count);
            Assert.False(terminalBlock.DeviceSupportsReset());
            Assert.False(terminalBlock.DeviceSupportsSelfTest());
        }
        [Fact]
        public void ResetAndSelfTestAreOfferedAsEachCatalogItemNamesThemAndATerminalBlockThatNeedsNoResetOffersNeither()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess digitalBoard, usbDevice, terminalBlock;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                digitalBoard = facade.Instantiate(NIPCIe6536B_766ECatalogItem.Name);
                usbDevice = facade.Instantiate(GALTAVO6215_7271CatalogItem.Name);
                terminalBlock = facade.Instantiate(NITB2708_7277CatalogItem.Name);
                transaction.Commit();
            }

            // HardwareResetMode.NonDestructiveReset / HardwareSelfTestMode.SelfTest
            Assert.True(digitalBoard.DeviceSupportsReset());
            // This board pairs a non-destructive reset with self-test support, so both checks
            // pass.
            Assert.True(digitalBoard.DeviceSupportsSelfTest());
            // The expected count of 38 is the number of digital power-up state entries this
            // board's item stores.
            Assert.Equal(38, digitalBoard.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
            // HardwareResetMode.SoftwareResetNeeded / HardwareTestMode.SelfTestNotSupported
            Assert.True(usbDevice.DeviceSupportsReset());
            // For this USB device the two answers differ: a software reset is offered, but
            // self-test is not supported.
            Assert.False(usbDevice.DeviceSupportsSelfTest());
            // HardwareResetMode.NoResetNeeded / HardwareTestMode.NoSelfTestNeeded
            Assert.False(terminalBlock.DeviceSupportsReset());
            // NoSelfTestNeeded maps to false just as SelfTestNotSupported does, so the extension
            // answers no in both cases.
            Assert.False(terminalBlock.DeviceSupportsSelfTest());
        }
    }
}
