/*
 * Checks the diagram services that an XNET module and its ports receive once placed in a system
 * model, and what those services put on the configuration pane. Each test builds a fresh system
 * model through the shared helper of the automotive Ethernet catalog tests and instantiates a
 * catalog item inside a committed user transaction. It then either queries the placed content for
 * services by their runtime type names or drives pane creation against a mock presentation
 * context. The command table and the command helpers are reached by reflection on the plug-in
 * assembly. Symbol values such as the port number, interface list and hardware alias are changed
 * only inside a transaction.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using Moq;
using Xunit;

namespace NationalInstruments.XNET.SystemDesigner.Tests
{
    /// <summary>
    /// The XNET diagram service builder, started by the kind service registry for an XNET PCI module and its CAN ports
    /// placed on a system diagram, and the alias rule of the port command content it registers.
    /// </summary>
    public class XNETDiagramServicesTests
    {
        /// <summary>
        /// Instantiates the two-port PCI catalog item in a new system model and returns the placed
        /// module. The facade is passed out so callers can open further transactions on the same
        /// model, and the transaction is committed before the using block disposes it.
        /// </summary>
        private static IProcess PlaceTwoPortPciModule(out IFacade facade)
        {
            facade = AutomotiveEthernetModuleCatalogItemTests.CreateSystemModel();
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                var module = facade.Instantiate(NIPCI8512_2CatalogItem.Name);
                transaction.Commit();
                return module;
            }
        }

        /// <summary>
        /// Wraps the static alias display query, so each test gets the display type and the choice
        /// list of one content item as two out variables.
        /// </summary>
        private static void GetAliasSettings(ISystemModelContent content, out SystemDocumentCommandHardwareNameDisplayType type, out ChoiceCommandParameter choices)
        {
            HardwareAliasDisplayService.GetHardwareAliasDisplaySettings(content, out type, out choices);
        }

        [Fact]
        public void APlacedXNETModuleAndItsPortsGetTheirCommandAndAliasServices()
        {
            var module = PlaceTwoPortPciModule(out _);
            // The ports are the module's descendant content of the SubD9 connector kind; the
            // two-port module must yield exactly two.
            var ports = module.SelfAndDescendantContent.OfKind<SubD9ConnectorKind>().ToList();

            Assert.Equal(2, ports.Count);
            // Services are matched by runtime type name rather than by type, and only the first
            // port is checked.
            Assert.Contains("XNETPortCommandContentService", ports[0].QueryService<CommandContentService>().Select(s => s.GetType().Name));
            Assert.Contains("XNETDeviceCommandContentService", module.QueryService<CommandContentService>().Select(s => s.GetType().Name));
            // A module shows its hardware id read-only and offers no alias choices.
            GetAliasSettings(module, out var type, out var choices);
            Assert.Contains("XNETDeviceHardwareAliasDisplayService", module.QueryService<HardwareAliasDisplayService>().Select(s => s.GetType().Name));
            Assert.Equal(SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox, type);
            Assert.Null(choices);
        }

        [Fact]
        public void ACablePaneShowsPortNumberAndProtocolButNoSerialNumber()
        {
            var facade = AutomotiveEthernetModuleCatalogItemTests.CreateSystemModel();
            IProcess cable;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                cable = facade.Instantiate(CANHS_XcvrCableCatalogItem.Name);
                transaction.Commit();
            }
            // DefaultValue.Mock makes every unset member of the context return a mock instead of
            // null, so pane creation can call into it. The verifications below then check which
            // calls it received.
            var context = new Mock<ICommandPresentationContext> { DefaultValue = DefaultValue.Mock };
            // The command table is looked up by full name with throwOnError true, so a missing
            // type fails the test here instead of as a null reference later.
            var commands = typeof(XNETSymbols).Assembly.GetType("NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design.XNETCommands", true);

            // Runs the static pane builder for the cable; the context mock records each Add and
            // Remove call it makes.
            CommandContentService.CreateConfigurationPaneCommandContent(context.Object, cable);

            foreach (var name in new[] { "PortNumber", "Protocol" })
            {
                // Each command is a static field of the table, read with a null target; the cast
                // fails if the field holds something other than an ICommandEx.
                var command = (ICommandEx)commands.GetField(name).GetValue(null);
                // Any visual factory is accepted here, unlike the Ethernet test below, which
                // requires the static text factory.
                context.Verify(c => c.Add(command, It.IsAny<ICommandVisualFactory>()));
            }
            // The serial number command must be explicitly removed from the cable's pane, not
            // merely left out.
            context.Verify(c => c.Remove(IdentityCommands.SerialNumber));
        }

        [Fact]
        public void AnAutomotiveEthernetPortPaneShowsItsAdapterAndOffersNoEditingWithoutDiscoveredHardware()
        {
            var facade = AutomotiveEthernetModuleCatalogItemTests.CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(JalmeTec8523CatalogItem.Name);
                transaction.Commit();
            }
            // The first automotive Ethernet connector of the module is the port under test.
            var port = module.SelfAndDescendantContent.OfKind<AutomotiveEthernetConnectorKind>().First();
            var context = new Mock<ICommandPresentationContext> { DefaultValue = DefaultValue.Mock };
            var commands = typeof(XNETSymbols).Assembly.GetType("NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design.XNETCommands", true);

            Assert.Contains("AutomotiveEthernetPortCommandContentService", port.QueryService<CommandContentService>().Select(s => s.GetType().Name));
            CommandContentService.CreateConfigurationPaneCommandContent(context.Object, port);

            // Each of the six port properties must be added with the pane's static text factory;
            // this is how the test checks that nothing is editable when no hardware has been
            // discovered.
            foreach (var name in new[] { "AdapterName", "MacAddress", "IPAddress", "PortMode", "PhyState", "LinkSpeedConfigured" })
            {
                var command = (ICommandEx)commands.GetField(name).GetValue(null);
                context.Verify(c => c.Add(command, StaticTextFactory.ForConfigurationPane));
            }
        }

        [Fact]
        public void APortNumberCommandShowsTheSelectedPortsNumberOrNotAvailable()
        {
            var module = PlaceTwoPortPciModule(out var facade);
            var port = module.SelfAndDescendantContent.OfKind<SubD9ConnectorKind>().First();
            using (var transaction = facade.TransactionManager.BeginTransaction("Set", TransactionPurpose.User))
            {
                // Port number 2 is stored on the first port, so the rule has a known value to
                // show.
                port.SetValue(XNETSymbols.XNET_PortNumber, 2);
                transaction.Commit();
            }
            // The rule the port number command runs on its selection (the command itself is a WPF relay command).
            var update = typeof(XNETSymbols).Assembly.GetType("NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design.XNETCommandHelpers", true)
                .GetMethod("UpdateCommandTextWithSymbol", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).MakeGenericMethod(typeof(int));
            // The selected view model is a mock that also implements the system document content
            // interface through As, returning the port as its content; this is how the rule
            // reaches the port's symbol value.
            var selected = new Mock<IViewModel>();
            selected.As<IProvideSystemDocumentContent>().Setup(v => v.SystemModelContent).Returns(port);
            var parameter = new TextCommandParameter();

            // Invoked as a static generic method over int, with the symbol, the parameter to fill
            // and the selection array. With one selected port, the text becomes the stored value,
            // "2".
            update.Invoke(null, new object[] { XNETSymbols.XNET_PortNumber, parameter, new[] { selected.Object } });
            Assert.Equal("2", parameter.Text);

            // An empty selection leaves no value to show, so the same parameter is overwritten
            // with the localized not-available text.
            update.Invoke(null, new object[] { XNETSymbols.XNET_PortNumber, parameter, new IViewModel[0] });
            Assert.Equal(Plugin.LocalizedStrings.Value_not_available, parameter.Text);
        }

        [Fact]
        public void APortOffersItsInterfacesWithoutTheDefaultMarkAndSelectsItsAlias()
        {
            var module = PlaceTwoPortPciModule(out var facade);
            var port = module.SelfAndDescendantContent.OfKind<SubD9ConnectorKind>().First();
            using (var transaction = facade.TransactionManager.BeginTransaction("Set", TransactionPurpose.User))
            {
                // The interface list is a comma-separated string in which an asterisk marks the
                // default interface; here CAN1 carries the mark.
                port.SetValue(XNETSymbols.XNET_interfaceList, "CAN1*,CAN2");
                port.SetValue(DiscoverySymbols.HardwareAlias, "CAN2");
                transaction.Commit();
            }

            // Trace: "CAN1*,CAN2" yields the labels CAN1 and CAN2 once the mark is stripped, and
            // the alias CAN2 matches the second label, which becomes the selected choice.
            GetAliasSettings(port, out var type, out var choices);
            Assert.Equal(SystemDocumentCommandHardwareNameDisplayType.ComboBox, type);
            Assert.Equal(new[] { "CAN1", "CAN2" }, choices.Choices.Cast<ChoiceCommandParameterChoice>().Select(c => c.Label));
            Assert.Equal("CAN2", ((ChoiceCommandParameterChoice)choices.SelectedChoice).Label);

            // An alias that names none of the interfaces selects no choice.
            using (var transaction = facade.TransactionManager.BeginTransaction("Set", TransactionPurpose.User))
            {
                port.SetValue(DiscoverySymbols.HardwareAlias, "CAN7");
                transaction.Commit();
            }
            // The settings are read again after the alias change; the choice list still exists,
            // and only its selection is null.
            GetAliasSettings(port, out type, out choices);
            Assert.Null(choices.SelectedChoice);
        }
    }
}
