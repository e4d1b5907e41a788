/*
 * Builds a composition host from the system design assembly, the power-supply plug-in's assembly
 * and the PXI and Desktop system model assemblies, keeping only types that load. It creates a
 * system design definition, attaches it to a source file registered in a new project, and returns
 * its system model facade. One test places two catalog items in a committed transaction and checks
 * their kind, hardware identifier and discovery values. The other drives the plug-in's resource
 * change service with a debug-session change and reads the resulting property bag through private
 * tags found by reflection.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.ZalvaRen.SystemDesigner.SystemModel;
using Xunit;

namespace NationalInstruments.ZalvaRen.SystemDesigner.Tests
{
    /// <summary>
    /// The power-supply plug-in's modules exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class PowerSupplyCatalogItemTests
    {
        [Fact]
        public void PowerSupplyModulesArePlacedWithTheirKindPxiIdentityAndCalibrationSupport()
        {
            // Each test builds its own host and model, so no state is shared between tests.
            var facade = CreateSystemModel();
            IProcess module4132, module4112;
            // The items are instantiated inside a user transaction and exist on the model only
            // once it is committed.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module4132 = facade.Instantiate(NIPXI4132CatalogItem.Name);
                module4112 = facade.Instantiate(JalmeTec4112CatalogItem.Name);
                transaction.Commit();
            }

            // Both items must be of the power-supply kind.
            Assert.Equal(2, new[] { module4132, module4112 }.OfKind<PowerSupplyKind>().Count());
            // The PXI items are matched to discovered hardware on the PCI/PXI bus under the vendor's PCI id.
            var identifier = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)module4132).GetMetadata()).HardwareIdentifier;
            Assert.Equal(HardwareIdentifier.PciPxiBusType, identifier.BusType);
            Assert.Equal(HardwareIdentifier.NiPciPxiVendorNumber, identifier.VendorId);
            Assert.Equal(29700, identifier.ProductId);
            // Only the 4132 declares self-calibration; both reset by reinitializing the hardware.
            Assert.True(module4132.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            Assert.False(module4112.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            Assert.Equal(1, module4132.GetValue(DiscoverySymbols.SupportedResetModes));
        }

        /// <summary>
        /// This subclass makes the protected ApplyChangeToBag callable, passing null for the
        /// arguments this test does not need.
        /// </summary>
        private sealed class ChangeService : DcPowerSystemApiResourceChangeService
        {
            public void Apply(ResourceChangeDescriptor changeDescriptor, PropertyBag bag) => ApplyChangeToBag(null, changeDescriptor, bag, null);
        }

        // The plug-in's attribute tags are private to its service.
        private static AttributeTag Tag(string name) => (AttributeTag)typeof(DcPowerSystemApiResourceChangeService)
            .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        [Fact]
        public void ADebugSessionChangeIsWrittenToTheDeviceBagAsItsUnsignedNumberAndNothingElseIs()
        {
            var bag = new PropertyBag();
            // A Complete change that moves the debug session configuration from Disabled to
            // Enabled.
            new ChangeService().Apply(ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Complete)
                .WithSymbolValueChange(ZalvaRenSymbols.DebugSessionConfiguration, DebugSessionConfigurationState.Disabled, DebugSessionConfigurationState.Enabled)
                .Build(), bag);

            // Enabled is stored as the unsigned value 1.
            Assert.Equal(1u, (uint)bag[Tag("DebugSessionConfigurationTag")].Value);
            // The change writes only its own tag, and the supported flag is not added.
            Assert.False(bag.ContainsProperty(Tag("IsDebugSessionSupportedTag")));
        }

        private static IFacade CreateSystemModel()
        {
            // Types are taken only from the listed assemblies, each filtered by LoadableTypes,
            // plus CompositionHost itself.
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's display infos (WPF images) stay out, as the other designers' tests take them.
                new TypeCatalog(LoadableTypes(typeof(PowerSupplyKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            // The definition is created first and then attached to a source file whose envoy is
            // registered in a project.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            // The project is created with null for its second and third arguments.
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            // The envoy is named and added inside a top-level transaction.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("System.gsd");
                project.AddEnvoy(envoy);
            });
            return envoy;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            // GetTypes throws when any type fails to load, so the partial list is taken from the
            // exception.
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // This array holds null wherever a type failed to load.
                types = e.Types;
            }
            // Drops null entries, types in ".Design" namespaces, types that fail Loads, and the
            // three named builder types.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            // Covers public and non-public, instance and static members.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            // Reading fields, properties, methods and attributes loads the types they refer to, so
            // a type that needs a missing assembly throws here.
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Any stops at the first method with an attribute, so later methods are not
                // checked.
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any failure while reading members leaves the type out.
                return false;
            }
        }
    }
}
