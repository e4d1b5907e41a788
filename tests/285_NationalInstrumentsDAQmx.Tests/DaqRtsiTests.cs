using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The RTSI variant of an X series USB device, as the catalog exports it and the system diagram places it.
    /// </summary>
    public class DaqRtsiTests
    {
        [Fact]
        public void TheRtsiVariantOfAUsbDeviceIsPlacedUnderItsOwnProductIdentifierBesideItsPlainTwin()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess rtsi, plain;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                rtsi = facade.Instantiate(GALTAVO635632MSRTSI_7562CatalogItem.Name);
                plain = facade.Instantiate(GALTAVO635632MS_7561CatalogItem.Name);
                transaction.Commit();
            }

            var rtsiId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)rtsi).GetMetadata()).HardwareIdentifier;
            var plainId = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)plain).GetMetadata()).HardwareIdentifier;
            Assert.Equal(0x7562, rtsiId.ProductId);
            Assert.Equal(0x7561, plainId.ProductId);
            Assert.Equal(plainId.VendorId, rtsiId.VendorId);
            Assert.True(rtsi.DeviceSupportsReset());
            Assert.True(rtsi.DeviceSupportsSelfTest());
            Assert.Equal(rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count, rtsi.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
        }
    }
}
