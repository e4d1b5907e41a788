/*
 * Checks the services that the PXI view process service builder attaches to placed hardware. On a
 * chassis these are command content, required software and simulated-name choices; on a
 * controller, its default label; on a desktop, its configuration pane's manager rows; and on an
 * MXI module, port management. CreateSystemModel extends the shared builder with the MXI
 * assembly's loadable types and the builder type itself. Place puts one catalog item in its own
 * committed transaction. The desktop test rebuilds the pane before and after setting the selection
 * modes to compare the rows.
 */
using System.Linq;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.SystemDiagram.Design;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Pxi.Platform.Tests
{
    /// <summary>
    /// The PXI plug-in's view process service builder: the services it registers for the PXI kinds placed on a system diagram,
    /// with the reconfigurable MXI port services of the MXI plug-in.
    /// </summary>
    public class PxiViewServicesTests
    {
        private static IFacade CreateSystemModel()
        {
            // The builder is looked up by its full name in the PXI assembly and appended after the
            // MXI types, so they all go into the first catalog of the shared builder.
            var builder = typeof(PxiSymbols).Assembly.GetType("NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Design.PxiViewProcessServiceBuilder");
            return PxiChassisCatalogItemTests.CreateSystemModel(
                PxiChassisCatalogItemTests.LoadableTypes(typeof(MxiSymbols).Assembly).Concat(new[] { builder }).ToArray());
        }

        private static IProcess Place(IFacade facade, System.Xml.Linq.XName name)
        {
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // The process is returned from inside the using block after Commit, so the
                // transaction is disposed only once it is committed.
                var process = facade.Instantiate(name);
                transaction.Commit();
                return process;
            }
        }

        [Fact]
        public void APxieChassisGetsItsPaneWithoutFindExamplesAndThePxiRequiredSoftware()
        {
            var chassis = Place(CreateSystemModel(), Pxie1095ChassisCatalogItem.Name);

            // The service type names are sorted before comparing, so the order in which the
            // services were registered does not matter.
            Assert.Equal(new[] { "PxiChassisCommandContentService", "RemoveFindExamplesCommandContentService" },
                chassis.QueryService<CommandContentService>().Select(service => service.GetType().Name).OrderBy(name => name));
            Assert.Equal("PxiRequiredSoftwareService", chassis.QueryService<RequiredSoftwareService>().Single().GetType().Name);
            // Adding a simulated chassis offers the names that no discovered chassis of the system holds.
            var names = chassis.QueryService<SimulatedCreationSupportService>().Single().GetHardwareNameChoices("system", Pxie1095ChassisCatalogItem.Name);
            // This system holds no discovered chassis, so the whole list of 255 names comes back,
            // starting at PXIChassis1.
            Assert.Equal(255, names.Count);
            Assert.Equal("PXIChassis1", names[0]);
        }

        [Fact]
        public void APxiControllerIsLabelledByItsHostnameAndModelAndFallsBackToItsModelWithoutOne()
        {
            var controller = Place(CreateSystemModel(), Pxie8840ControllerCatalogItem.Name);

            // The default sub-label of a controller is the live hostname-and-model choice; the
            // next lines check what that choice renders to.
            var subLabel = LabelService.GetDefaultSubLabelValue(controller);
            Assert.Equal(SystemControllerLabelService.LiveHostnameAndModelName, subLabel);
            // Not matched to discovered hardware, the controller has no hostname: its model name alone.
            Assert.NotEmpty(controller.GetModelName());
            Assert.Equal(controller.GetModelName(), LabelService.GetLabelString(subLabel, controller));
        }

        // The desktop that controls a PXI system: its pane's PXI system settings, the manager to use shown only once the
        // method is user-specified with more than one manager to choose from.
        [Fact]
        public void ADesktopShowsThePxiManagerMethodsAndTheCurrentResourceManagerOnceUserSpecified()
        {
            var facade = CreateSystemModel();
            var desktop = (ISystemModelContent)Place(facade, NationalInstruments.Desktop.SystemModel.DesktopCatalogItem.Name);
            // Each call builds a fresh pane with no view models, fills it from the desktop,
            // flattens nested groups and keeps the ids of commands containing "Manager". Contents
            // with no command are skipped.
            var rows = new System.Func<string[]>(() =>
            {
                var pane = new NationalInstruments.Shell.CommandContentBuilder(new NationalInstruments.Core.IViewModel[0], null);
                CommandContentService.CreateConfigurationPaneCommandContent(pane, desktop);
                return Flatten(pane.CommandContents).Select(content => content.Command?.UniqueId).Where(id => id != null && id.Contains("Manager")).ToArray();
            });
            var methods = new[] { PxiControllerCommands.ResourceManagerMethod.UniqueId, PxiControllerCommands.TriggerManagerMethod.UniqueId };
            // Before anything is set, only the two method rows appear, resource first.
            Assert.Equal(methods, rows());

            // The resource side gets user-specified selection with two choices, so its
            // current-manager row appears. The trigger side gets only one choice, so no trigger
            // manager row is added.
            using (var transaction = facade.TransactionManager.BeginTransaction("Set", TransactionPurpose.User))
            {
                facade.SetValue(desktop, PxiSymbols.ResourceManagerSelectionMode, ManagerSelectionMode.UserSpecified);
                facade.SetValue(desktop, PxiSymbols.ResourceManagerChoices, (System.Collections.Generic.IReadOnlyList<string>)new[] { "PXI1", "PXI2" });
                facade.SetValue(desktop, PxiSymbols.TriggerManagerSelectionMode, ManagerSelectionMode.UserSpecified);
                facade.SetValue(desktop, PxiSymbols.TriggerManagerChoices, (System.Collections.Generic.IReadOnlyList<string>)new[] { "PXI1" });
                transaction.Commit();
            }
            // The current resource manager row sits right after its method row and before the
            // trigger method row.
            Assert.Equal(new[] { methods[0], PxiControllerCommands.CurrentResourceManager.UniqueId, methods[1] }, rows());
        }

        private static System.Collections.Generic.IEnumerable<NationalInstruments.Shell.CommandContent> Flatten(System.Collections.Generic.IEnumerable<NationalInstruments.Shell.CommandContent> contents)
        {
            // Walks depth first, each content followed at once by the flattened contents of a
            // layout group it holds, so rows keep their pane order.
            return contents.SelectMany(content => new[] { content }.Concat(content is NationalInstruments.Shell.VisualLayoutCommandContent group ? Flatten(group.Content) : Enumerable.Empty<NationalInstruments.Shell.CommandContent>()));
        }

        [Fact]
        public void AReconfigurableMxiModuleOffersEachFreeBankConfigurationAsAPotentialPort()
        {
            var facade = CreateSystemModel();
            var module = Place(facade, Pxie8398ModuleCatalogItem.Name);
            var ports = module.QueryService<PortManagementService>().Single();
            var facilitator = module.QueryService<PotentialPortsConnectionFacilitatorService>().Single();
            // A single object serves as both the port management service and the potential-ports
            // facilitator.
            Assert.Same(ports, facilitator);

            // One 4-lane bank: the upstream x4, x2 and x1 at lane 1, the downstream x2 at lanes 3-4 and x1 at lanes 2, 3 and 4.
            Assert.Equal(7, facilitator.GetFacilitatorEndpointsForPotentialPorts(module).Count());
            Assert.True(ports.ShouldShowManagePortsButton(module));

            // The module has a single bank; Single throws otherwise.
            var bank = MxiDeviceConnectorConfigurator.GetFor(module).BankConfigurators.Single();
            // The downstream connector of width 2 is picked from the bank's compatible connectors
            // and created in a committed transaction.
            var x8 = bank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Downstream && c.Width == 2);
            using (var transaction = facade.TransactionManager.BeginTransaction("Configure", TransactionPurpose.User))
            {
                bank.CreateConnector(x8);
                transaction.Commit();
            }

            // Creating it takes the potential endpoint count from 7 to 6.
            Assert.Equal(6, facilitator.GetFacilitatorEndpointsForPotentialPorts(module).Count());
            // The upstream x1 at lane 1 would force an x4/x4/x8 split beside the x8: refused.
            Assert.False(bank.CanCreateConnector(bank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Upstream && c.Width == 1)));
        }

        [Fact]
        public void AReconfigurableMxiBankFilledByItsFullWidthUpstreamConnectorHidesTheManagePortsButton()
        {
            var facade = CreateSystemModel();
            var module = Place(facade, Pxie8398ModuleCatalogItem.Name);
            var bank = MxiDeviceConnectorConfigurator.GetFor(module).BankConfigurators.Single();
            using (var transaction = facade.TransactionManager.BeginTransaction("Configure", TransactionPurpose.User))
            {
                // The upstream connector of width 4 takes the whole bank, after which the
                // manage-ports button is hidden.
                bank.CreateConnector(bank.CompatibleConnectors.Single(c => c.Direction == ConnectorDirection.Upstream && c.Width == 4));
                transaction.Commit();
            }

            Assert.False(module.QueryService<PortManagementService>().Single().ShouldShowManagePortsButton(module));
        }
    }
}
