/*
 * Builds a system model in a new composition host from type catalogs of several plug-in assemblies
 * and checks the DMM modules placed in it. CreateSystemModel puts the catalogs together and binds
 * a new system design definition to a source file whose envoy AddSystemDesignEnvoy adds to a new
 * project. Each test instantiates catalog items into the returned facade inside a user
 * transaction. The first test reads kinds, discovery values, soft front panels and required
 * packages from two modules; the second test asks two chassis slots which catalog items they would
 * adopt. LoadableTypes and Loads filter each assembly's types before it is cataloged.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dmm.SystemDesign.SystemDiagram;
using NationalInstruments.Dmm.SystemDesign.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Dmm.SystemDesign.Tests
{
    /// <summary>
    /// The DMM plug-in's modules exported to the system designer's catalog, placed on a system diagram, and the driver
    /// packages its process service builder requires for each family.
    /// </summary>
    public class DmmModuleCatalogItemTests
    {
        /// <summary>
        /// Places a DAQmx-family module and a 408x-family module, checks that each has its own
        /// kind, reads discovery and soft front panel values from the first, and compares the
        /// driver packages each family requires.
        /// </summary>
        [Fact]
        public void DmmModulesArePlacedWithTheirKindsDiagnosticsAndRequiredDrivers()
        {
            var facade = CreateSystemModel();
            IProcess daqmxModule, module408x;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                daqmxModule = facade.Instantiate(NIPXI4072CatalogItem.Name);
                // Both modules are created in one user transaction, committed before any assertion
                // reads them.
                module408x = facade.Instantiate(JalmeTec4081CatalogItem.Name);
                transaction.Commit();
            }

            // Assert.Single on OfKind shows that each module is of its family's kind; a module of
            // the wrong kind leaves the sequence empty and fails.
            Assert.Single(new[] { daqmxModule }.OfKind<DmmPxiModuleDAQmxKind>());
            Assert.Single(new[] { module408x }.OfKind<DmmPxiModule408xKind>());
            Assert.Equal("NI PXI-4072", HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)daqmxModule).GetMetadata()).HardwareIdentifier.ModelName);
            // The supported reset modes are stored as an int, so the enum value is cast before the
            // comparison.
            Assert.Equal((int)SupportedDeviceResetModes.ReinitializeHardware, daqmxModule.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.True(daqmxModule.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            // Only membership is checked: the soft front panel list must contain this identifier,
            // and it may hold others.
            Assert.Contains("NationalInstruments.InstrumentFramework.Dmm", daqmxModule.GetValue(SoftFrontPanelSymbols.SupportedSoftFrontPanels));

            // The DAQmx family needs the DAQmx runtime on Windows hosts; the 408x family needs its own, and its Linux package is for real-time targets.
            var daqmxPackages = ((ISystemModelContent)daqmxModule).QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages((ISystemModelContent)daqmxModule).ToList();
            var packages408x = ((ISystemModelContent)module408x).QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages((ISystemModelContent)module408x).ToList();
            // The DAQmx family's three package names must come in exactly this order, because the
            // next line reads the second one by index.
            Assert.Equal(new[] { "selbedor", "selbedor-runtime-daqmx-devices", "selbedor-daqmx" }, daqmxPackages.Select(package => package.PackageName));
            // Of the three DAQmx packages, only the second one's platform is checked.
            Assert.Equal(PlatformSupportType.WindowsHost, daqmxPackages[1].SupportedPlatforms);
            // Single picks the one 408x package by name and fails if none or more than one has
            // that name.
            Assert.Equal(PlatformSupportType.LinuxRealTime, packages408x.Single(package => package.PackageName == "selbedor-408x").SupportedPlatforms);
        }

        /// <summary>
        /// Places the chassis and compares which DMM catalog items two of its slots would adopt:
        /// the express slot takes the 4080 but not the 4071, the hybrid slot takes the 4071, and
        /// neither slot takes the PCI card.
        /// </summary>
        [Fact]
        public void AChassisSlotTakesOnlyTheDmmsWhoseModuleConnectorItHolds()
        {
            // The chassis type's assembly is cataloged only when it is passed here; the first test
            // passes nothing and gets an empty catalog.
            var facade = CreateSystemModel(typeof(NationalInstruments.Pxi.Platform.SystemModel.Pxie1095ChassisCatalogItem));
            IProcess chassis;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(NationalInstruments.Pxi.Platform.SystemModel.Pxie1095ChassisCatalogItem.Name);
                transaction.Commit();
            }

            // Slot 2 is PXI Express only, slot 7 a hybrid slot; the slot's own factory asks each module's connector.
            var slots = chassis.Subprocesses.OfKind<ChassisSlotKind>().ToList();
            // Indexes 1 and 6 are the second and seventh slots in the order Subprocesses returns
            // them, so the chassis needs at least seven slots.
            var express = slots[1].ProcessFactory.AdoptableCatalogItems(slots[1]).ToList();
            var hybrid = slots[6].ProcessFactory.AdoptableCatalogItems(slots[6]).ToList();
            Assert.Contains(JalmeTec4080CatalogItem.Name, express);
            Assert.DoesNotContain(NIPXI4071CatalogItem.Name, express);
            // The 4071 is refused only by the express slot, since the hybrid slot adopts it.
            Assert.Contains(NIPXI4071CatalogItem.Name, hybrid);
            // The PCI card's desktop connector fits no chassis slot.
            Assert.DoesNotContain(NIPCI4065CatalogItem.Name, express.Concat(hybrid));
        }

        /// <summary>
        /// Returns the system model facade of a new system design definition; with chassis null,
        /// the first catalog is given an empty type array.
        /// </summary>
        private static IFacade CreateSystemModel(Type chassis = null)
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(chassis == null ? new Type[0] : LoadableTypes(chassis.Assembly)),
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's system diagram pieces (its push command's WPF image) stay out, as the other designers' tests take them,
                // but for its process service builder.
                new TypeCatalog(LoadableTypes(typeof(DmmPxiModuleKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false) || type == typeof(DmmServiceBuilder))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            // The source file is created only after the definition, from the envoy
            // AddSystemDesignEnvoy returns, and only then is the facade read from the definition.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        /// <summary>
        /// Adds a source file reference named System.gsd to a new project in one top-level user
        /// transaction and returns it for SourceFile.Create.
        /// </summary>
        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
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
            Type[] types;
            try
            {
                // When some types fail to load, GetTypes throws; the handler below keeps the
                // partial result, which has nulls for the types that failed.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Keeps non-null types whose namespace does not contain ".Design" and that Loads
            // accepts, and leaves out any property mapper service builder and the two other named
            // service builders.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Reads a type's fields, properties, method attributes and its own attributes with all
        /// binding flags, so that a missing dependency surfaces here as an exception rather than
        /// later in composition.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Only a thrown exception matters here; the value of Any is ignored.
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any exception at all, not just a load failure, marks the type as unloadable.
                return false;
            }
        }
    }
}
