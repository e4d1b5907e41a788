/*
 * Instantiates one BNC USB device and checks that it has 48 power-up lines, one state per line,
 * and that every state is High.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// A USB device's digital power-up states, read by line index, as placed from the catalog.
    /// </summary>
    public class PowerUpStateTests
    {
        [Fact]
        public void EveryPowerUpLineOfTheBncUsbDeviceHasItsHighState()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess device;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                device = facade.Instantiate(GALTAVO6363BNC_75DDCatalogItem.Name);
                transaction.Commit();
            }

            // The line list fixes the expected count; the next assertion ties the state list to
            // that same length.
            Assert.Equal(48, device.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count);
            Assert.Equal(device.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count, device.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
            // All requires every entry to be High, so a single Low or Tristate entry fails the
            // test.
            Assert.All(device.GetValue(DAQmxSymbols.DigitalPowerUpStates), state => Assert.Equal(DigitalPowerUpStatesEnum.High, state));
        }
    }
}
