/*
 * Builds a system design from the DC power plug-in's loadable types plus the PXI chassis and
 * desktop model assemblies. It instantiates modules by catalog item name inside committed
 * transactions, then checks kinds, discovery values and services on the resulting processes. One
 * test skips the model and drives the plug-in's resource change service through a nested subclass
 * that exposes its protected bag writer, reading the internal attribute tags by reflection.
 * CreateSystemModel gathers its types through LoadableTypes. That filter keeps only types whose
 * members and attributes reflect without throwing, and it drops design namespaces and a few
 * service builders by name.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DCPower.SystemDesign.SystemDiagram;
using NationalInstruments.DCPower.SystemDesign.SystemManagement;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.DCPower.SystemDesign.Tests
{
    /// <summary>
    /// The DC power plug-in's modules exported to the system designer's catalog, placed on a system diagram, and the
    /// driver packages its process service builder requires for each family; its resource change service writing a
    /// setting to the device's property bag.
    /// </summary>
    public class DCPowerModuleCatalogItemTests
    {
        [Fact]
        public void DCPowerModulesArePlacedWithTheirKindsDiagnosticsAndRequiredDrivers()
        {
            // Each test builds its own host and system design, so modules made here do not carry
            // over into other tests.
            var facade = CreateSystemModel();
            IProcess daqmxModule, atomModule;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // Both modules are instantiated inside one transaction, and Commit adds them to
                // the model before any assertion reads them.
                daqmxModule = facade.Instantiate(NIPXI4110CatalogItem.Name);
                atomModule = facade.Instantiate(JalmeTec4051CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind filters by kind; Single asserts that each module got exactly the kind of its
            // driver family.
            Assert.Single(new[] { daqmxModule }.OfKind<DCPowerPxiModuleDAQmxKind>());
            Assert.Single(new[] { atomModule }.OfKind<DCPowerPxiModuleAtomKind>());
            Assert.Equal("NI PXIe-4051", HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)atomModule).GetMetadata()).HardwareIdentifier.ModelName);
            // Supported reset modes are stored as an int, so the enum is cast to compare.
            Assert.Equal((int)SupportedDeviceResetModes.ReinitializeHardware, atomModule.GetValue(DiscoverySymbols.SupportedResetModes));
            // Only the 4051 offers self-calibration; the PXI-4110 leaves it unset.
            Assert.True(atomModule.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            // TryGetValue tells an unset value apart from a false one; here it must report the
            // value as absent.
            Assert.False(((ISystemModelContent)daqmxModule).TryGetValue(DiscoverySymbols.SupportsSelfCalibration, out bool _));
            Assert.Contains("NationalInstruments.InstrumentFramework.Vps", daqmxModule.GetValue(SoftFrontPanelSymbols.SupportedSoftFrontPanels));

            // The DAQmx family needs the DAQmx runtime; the atom family needs a newer driver and its 416x packages, Linux only on real-time targets.
            var daqmxPackages = ((ISystemModelContent)daqmxModule).QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages((ISystemModelContent)daqmxModule).ToList();
            var atomPackages = ((ISystemModelContent)atomModule).QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages((ISystemModelContent)atomModule).ToList();
            Assert.Equal(new[] { "ni-dcpower", "ni-dcpower-runtime-daqmx-devices", "ni-dcpower-daqmx" }, daqmxPackages.Select(package => package.PackageName));
            Assert.Equal(new[] { "ni-dcpower", "ni-dcpower-runtime-416x-devices", "ni-dcpower-416x" }, atomPackages.Select(package => package.PackageName));
            // Index 1 is the DAQmx runtime package and index 2 the 416x driver package, following
            // the sequences asserted above.
            Assert.Equal(PlatformSupportType.WindowsHost, daqmxPackages[1].SupportedPlatforms);
            Assert.Equal(PlatformSupportType.LinuxRealTime, atomPackages[2].SupportedPlatforms);
        }

        /// <summary>
        /// Exists only to make the protected ApplyChangeToBag callable; it passes null for the
        /// first and last arguments, and the debug-session change below is applied with those
        /// nulls.
        /// </summary>
        private sealed class ChangeService : DCPowerSystemApiResourceChangeService
        {
            public void Apply(ResourceChangeDescriptor changeDescriptor, PropertyBag bag) => ApplyChangeToBag(null, changeDescriptor, bag, null);
        }

        // The plug-in's attribute tags are internal to it.
        private static AttributeTag Tag(string name) => (AttributeTag)typeof(DCPowerSystemApiResourceChangeService)
            .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        [Fact]
        public void ADebugSessionChangeIsWrittenToTheDeviceBagAsItsUnsignedNumberAndNothingElseIs()
        {
            // The bag starts empty, so any property found afterwards was written by the change.
            var bag = new PropertyBag();
            // VerifyMatch mode with the debug session symbol changing from Disabled to Enabled.
            new ChangeService().Apply(ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.VerifyMatch)
                .WithSymbolValueChange(DCPowerSymbols.DebugSessionConfiguration, DebugSessionConfigurationState.Disabled, DebugSessionConfigurationState.Enabled)
                .Build(), bag);

            // The Enabled state is stored as unsigned 1 under the internal tag and marked changed;
            // the separate support tag must stay out of the bag.
            Assert.Equal(1u, (uint)bag[Tag("DebugSessionConfigurationTag")].Value);
            Assert.True(bag.IsPropertyChanged(Tag("DebugSessionConfigurationTag")));
            Assert.False(bag.ContainsProperty(Tag("IsDebugSessionSupportedTag")));
        }

        [Fact]
        public void ASourceMeasureUnitsOutputSlotTakesOnlyItsOwnCalibrationAccessories()
        {
            var facade = CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // The module is instantiated on its own, so its accessory slot is the only
                // AccessorySlotKind among its subprocesses.
                module = facade.Instantiate(JalmeTec4162CatalogItem.Name);
                transaction.Commit();
            }

            // The slot's own factory, as the add-hardware list and drag and drop ask it, matches the slot's tags with the accessory's.
            var output = module.Subprocesses.OfKind<AccessorySlotKind>().Single();
            // AdoptableCatalogItems returns the catalog item names the slot's factory accepts; two
            // accessories of one series must be offered and two of the other must not.
            var offered = output.ProcessFactory.AdoptableCatalogItems(output).ToList();
            Assert.Contains(NIACC41621CatalogItem.Name, offered);
            Assert.Contains(NIACC41623CatalogItem.Name, offered);
            Assert.DoesNotContain(NIACC41631CatalogItem.Name, offered);
            Assert.DoesNotContain(NIACC41633CatalogItem.Name, offered);
        }

        private static IFacade CreateSystemModel()
        {
            var host = SystemDesignHost.NewHost(
                // The plug-in's system diagram pieces stay out, as the other designers' tests take them, but for its process service builder.
                new TypeCatalog(LoadableTypes(typeof(DCPowerPxiModuleKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false) || type == typeof(DCPowerServiceBuilder))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)));
            // The definition is created on the new host and then registered as a system design
            // file; its facade is what the tests transact on and instantiate into.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // GetTypes throws if any type fails to load; the exception's Types array holds the
                // ones that loaded, with null for each failure, which the filter below drops.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Keeps non-null types outside any .Design namespace that pass Loads, and leaves out
            // every property mapper service builder and two builders named outright.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            // Public and non-public, instance and static members are all probed, so a load failure
            // hidden in any of them is caught here.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Any forces the query to run, and IsDefined reads each method's attributes, which
                // throws when an attribute's type cannot load.
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any exception drops the type from the catalog, so the host build itself does not
                // fail.
                return false;
            }
        }
    }
}
