/*
 * Places a target and a device, and sets the device's adapter mode to TCP/IP Ethernet and its IPv4
 * request mode to static. It then edits the address through a fresh network interface view model
 * and expects the built change to hold exactly one symbol change, to the IPv4 address.
 */
using System.Linq;
using System.Net;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system diagram's network interface settings: an address edited on an interface becomes a change of its
    /// discovered content, whether or not its mode was read first.
    /// </summary>
    public class NetworkInterfaceMendTests
    {
        [Fact]
        public void AnAddressEditedBeforeTheModeWasReadBecomesAChangeOfTheInterface()
        {
            var host = SystemDiagramPersistenceTests.NewHost();
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDiagramPersistenceTests.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            IProcess device;
            // The device and its settings are placed in one committed transaction, so the view
            // model reads settings that are already stored.
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                device = facade.Instantiate(TestDeviceCatalogItem.Name, facade.Instantiate(TestTargetCatalogItem.Name));
                device.SetValue(NetworkConfigurationSymbols.AdapterMode, NetworkAdapterModes.TcpIpEthernet);
                device.SetValue(NetworkConfigurationSymbols.IPv4RequestMode, TcpIpv4RequestModes.Static);
                transaction.Commit();
            }

            // The address is set right after construction, before anything reads the mode from the
            // view model.
            var networkInterface = new NetworkInterfaceViewModel(device);
            networkInterface.IPAddressString = "10.0.0.2";
            var change = networkInterface.GetResourceChanges().Build();

            // Single requires exactly one symbol change, so nothing besides the address may be
            // emitted.
            var addressChange = change.SymbolChanges.Single();
            Assert.Same(NetworkConfigurationSymbols.IPv4Address, addressChange.Symbol);
            // The target value is compared as a parsed IPAddress, not as the string that was
            // typed.
            Assert.Equal(IPAddress.Parse("10.0.0.2"), addressChange.TargetValue);
        }
    }
}
