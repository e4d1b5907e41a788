/*
 * Builds a system design model from the MXI, PXI and desktop assemblies' loadable types, places
 * PXIe MXI modules by catalog name, and drives their bank configurators. Every change, including
 * placement, goes through Transact, so each one runs inside a committed user transaction. The
 * tests then check what was built or removed by reading the module's descendant content and the
 * bank's queries (HasConnector, CanCreateConnector, GetMatchingConnector). The hardware-match test
 * places two modules of the same type, treats one as the discovered hardware, and compares them
 * with the module's comparer before and after the update service runs.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.Mxi.Tests
{
    /// <summary>
    /// The MXI part's reconfigurable banks on PXI MXI modules placed on a system diagram: the ports a user adds and removes,
    /// the bank's refusals, and a module matched to and updated from discovered hardware.
    /// </summary>
    public class MxiBankTests
    {
        [Fact]
        public void APortAddedToABankIsBuiltWithItsLanesAndOnceRemovedCanBeAddedAgain()
        {
            var facade = CreateSystemModel();
            var module = Place(facade, Pxie8398ModuleCatalogItem.Name);
            var bank = MxiDeviceConnectorConfigurator.GetFor(module).BankConfigurators.Single();
            // The 8398 has a single bank. Its downstream width-2 compatible connector is the port
            // that gets added and removed.
            var x8 = bank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Downstream && c.Width == 2);

            var connector = Transact(facade, () => bank.CreateConnector(x8));
            // GetMatchingConnector must hand back the very process CreateConnector returned, not
            // an equal copy.
            Assert.Same(connector, bank.GetMatchingConnector(module, x8));
            // The asserted values: an available link width of 2, which matches the chosen
            // connector's width, and a link offset of 2.
            Assert.Equal(2, connector.GetValue(MxiSymbols.AvailableLinkWidth));
            Assert.Equal(2, connector.GetValue(MxiSymbols.LinkOffset));
            Assert.Contains(connector, module.SelfAndDescendantContent.OfType<IProcess>());

            // RemoveConnector returns nothing, so the lambda returns null to fit Transact's
            // Func<IProcess>.
            Transact(facade, () => { bank.RemoveConnector(x8); return null; });
            Assert.False(bank.HasConnector(x8));
            Assert.DoesNotContain(connector, module.SelfAndDescendantContent.OfType<IProcess>());
            // Once the port is removed, its compatible connector can be created again, so removal
            // frees the slot.
            Assert.True(bank.CanCreateConnector(x8));
        }

        [Fact]
        public void ABankRefusesAPortItHoldsOrThatIsAnotherBanksAndRemovingAPortItLacks()
        {
            var facade = CreateSystemModel();
            // The 8399 has two banks. The first compatible connector of the first bank starts at
            // index 0 and that of the second at index 4, so each bank offers its own range.
            var banks = MxiDeviceConnectorConfigurator.GetFor(Place(facade, Pxie8399ModuleCatalogItem.Name)).BankConfigurators.ToList();
            Assert.Equal(new[] { 0, 4 }, banks.Select(bank => bank.CompatibleConnectors.First().StartIndex));
            var x4 = banks[0].CompatibleConnectors.First();

            // A connector belonging to the first bank is refused by the second bank with an
            // ArgumentException whose parameter name is "connector". CanCreateConnector below
            // gives the same answer.
            Assert.Equal("connector", Assert.Throws<ArgumentException>(() => banks[1].CreateConnector(x4)).ParamName);
            Assert.False(banks[1].CanCreateConnector(x4));
            // Removing a connector the bank does not hold throws before anything is created.
            Assert.Throws<ArgumentException>(() => banks[0].RemoveConnector(x4));
            Transact(facade, () => banks[0].CreateConnector(x4));
            // The connector was created once inside the transaction above, so creating it a second
            // time throws with the "Cannot create connector." message.
            Assert.StartsWith("Cannot create connector.", Assert.Throws<ArgumentException>(() => banks[0].CreateConnector(x4)).Message);
        }

        [Fact]
        public void AModuleWhosePortsDifferFromTheDiscoveredOnesMatchesPartlyAndIsUpdatedToThem()
        {
            var facade = CreateSystemModel();
            var diagram = Place(facade, Pxie8398ModuleCatalogItem.Name);
            var discovered = Place(facade, Pxie8398ModuleCatalogItem.Name);
            // The module's own comparer comes first, as the system's hardware matching takes it.
            var comparer = diagram.QueryService<IHardwareMatchComparer>().First();
            // Two freshly placed modules of one type, with no ports yet, match exactly.
            Assert.Equal(HardwareMatchType.Exact, comparer.Compare(diagram, discovered).MatchType);

            var diagramBank = MxiDeviceConnectorConfigurator.GetFor(diagram).BankConfigurators.Single();
            var discoveredBank = MxiDeviceConnectorConfigurator.GetFor(discovered).BankConfigurators.Single();
            // The diagram's bank gets the width-4 port, while the discovered bank gets an upstream
            // and a downstream width-2 port, so the match drops to Partial.
            Transact(facade, () => diagramBank.CreateConnector(diagramBank.CompatibleConnectors.Single(c => c.Width == 4)));
            Transact(facade, () => discoveredBank.CreateConnector(discoveredBank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Upstream && c.Width == 2)));
            Transact(facade, () => discoveredBank.CreateConnector(discoveredBank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Downstream && c.Width == 2)));
            Assert.Equal(HardwareMatchType.Partial, comparer.Compare(diagram, discovered).MatchType);

            // Discovery's update removes the diagram's full-width port and builds the two discovered ones.
            Transact(facade, () =>
            {
                // The update service takes the facade, then the discovered module, then the
                // diagram module. It runs inside a transaction because it changes the diagram.
                diagram.QueryService<IModuleUpdateCustomizationService>().First().UpdateDiagramProcessToMatchDiscovery(facade, discovered, diagram);
                return null;
            });
            // The ports each bank holds are compared in compatible-connector order, so the diagram
            // must end up with exactly the discovered set.
            Assert.Equal(discoveredBank.CompatibleConnectors.Where(discoveredBank.HasConnector), diagramBank.CompatibleConnectors.Where(diagramBank.HasConnector));
            Assert.Equal(2, diagram.SelfAndDescendantContent.OfKind<ReconfigurableMxiConnectorKind>().Count());
            Assert.Equal(HardwareMatchType.Exact, comparer.Compare(diagram, discovered).MatchType);
        }

        /// <summary>
        /// Opens a user transaction, runs the action, commits and returns the action's result. If
        /// the action throws, Commit is never reached and the using block disposes the transaction
        /// uncommitted.
        /// </summary>
        private static IProcess Transact(IFacade facade, Func<IProcess> action)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction("Configure", TransactionPurpose.User))
            {
                var result = action();
                transaction.Commit();
                return result;
            }
        }

        /// <summary>
        /// Each placement gets its own committed transaction.
        /// </summary>
        private static IProcess Place(IFacade facade, System.Xml.Linq.XName name) => Transact(facade, () => facade.Instantiate(name));

        /// <summary>
        /// Builds a host from the catalogs, creates a system design definition, puts it into a new
        /// system design file and only then returns the definition's system model facade.
        /// </summary>
        private static IFacade CreateSystemModel()
        {
            var host = SystemDesignHost.NewHost(
                // The shell's document manager, which the facade asks when it removes content.
                new TypeCatalog(typeof(NationalInstruments.Shell.DocumentManager)),
                new TypeCatalog(LoadableTypes(typeof(MxiSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(PxiSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.HostTargetKind).Assembly)));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        internal static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // A type with no namespace has a null Namespace, and "?? false" keeps such types.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder").ToArray();
        }
    }
}
