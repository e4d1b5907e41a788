using System.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SelbeDor.SystemDesigner.Tests
{
    /// <summary>
    /// A DAQmx device placed on a system diagram from the DAQmx plug-in's catalog item: its digital lines' power-up states
    /// in the model and as saved with the diagram and read back, and the system designer's name validation on it.
    /// </summary>
    public class DAQmxDeviceTests
    {
        [Fact]
        public void ALinesPowerUpStateIsTheDevicesOwnAndIsSavedAndReadBackLineByLine()
        {
            var file = SystemDiagramHost.CreateSystemDiagram();
            var facade = SystemDiagramHost.Facade(file);
            IProcess changed, other;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                changed = facade.Instantiate(NIPCIe6320_7425C4C4CatalogItem.Name);
                other = facade.Instantiate(NIPCIe6320_7425C4C4CatalogItem.Name);
                transaction.Commit();
            }

            // The catalog item lists 24 lines, each with its power-up state; what it doesn't set reads the symbols' defaults.
            var lines = changed.GetValue(DAQmxSymbols.DigitalPowerUpStateLines);
            Assert.Equal(24, lines.Count);
            Assert.True(AllTristate(changed.GetValue(DAQmxSymbols.DigitalPowerUpStates)));
            Assert.Equal(DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V, changed.GetValueOrProvidedSymbolDefault(DAQmxSymbols.DigitalPowerUpStateLogicFamily));
            Assert.Equal(DigitalPullUpPullDownEnum.PullDown, changed.GetValueOrProvidedSymbolDefault(DAQmxSymbols.DigitalPullUpPullDownStates).Single());

            var states = Enumerable.Repeat(DigitalPowerUpStatesEnum.Tristate, 24).ToArray();
            states[0] = DigitalPowerUpStatesEnum.High;
            states[23] = DigitalPowerUpStatesEnum.Low;
            using (var transaction = facade.TransactionManager.BeginTransaction("Power-up states", TransactionPurpose.User))
            {
                facade.SetValue(changed, DAQmxSymbols.DigitalPowerUpStates, states);
                transaction.Commit();
            }
            Assert.True(changed.GetValue(DAQmxSymbols.DigitalPowerUpStates).SequenceEqual(states));
            // The other device of the same catalog item keeps the item's states.
            Assert.True(AllTristate(other.GetValue(DAQmxSymbols.DigitalPowerUpStates)));

            var devices = SystemDiagramHost.Facade(SystemDiagramHost.SaveAndReadBack(file)).RootTree.SelfAndDescendantContent
                .OfKind<XSeriesPCIeModuleKind>().Select(device => device.GetValue(DAQmxSymbols.DigitalPowerUpStates).ToArray()).ToArray();
            Assert.Equal(2, devices.Length);
            Assert.Contains(devices, read => read.SequenceEqual(states));
            Assert.Contains(devices, AllTristate);
        }

        private static bool AllTristate(System.Collections.Generic.IEnumerable<DigitalPowerUpStatesEnum> states) =>
            states.Count() == 24 && states.All(state => state == DigitalPowerUpStatesEnum.Tristate);

        [Fact]
        public void TheDesignerRefusesADeviceNameWithCharactersHardwareNamesCannotHold()
        {
            var file = SystemDiagramHost.CreateSystemDiagram();
            var facade = SystemDiagramHost.Facade(file);
            IProcess daq;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                daq = facade.Instantiate(NIPCIe6320_7425C4C4CatalogItem.Name);
                transaction.Commit();
            }

            // The hardware-name rule every hardware instance is registered with (a DAQ device's first validator is the
            // DAQ plug-in's alias validation, which leaves its names to the error detector).
            var validator = daq.QueryService<IValidateNameService>().OfType<CheckForInvalidCharactersService>().Single();
            Assert.True(validator.ValidateName("PCIe-6320_1", daq, out var message));
            Assert.Equal(string.Empty, message);
            Assert.False(validator.ValidateName("Dev:1", daq, out message));
            Assert.Contains("Dev:1", message);
            Assert.Contains(ValidateNameServiceBuilder.HardwareInvalidCharacters, message);
        }
    }
}
