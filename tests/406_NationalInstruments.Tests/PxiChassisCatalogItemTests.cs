/*
 * Builds a system model whose composition host holds the loadable types of the PXI, PXIe and
 * desktop plug-in assemblies. It places catalog items (a chassis and two controllers) inside a
 * committed user transaction, then checks the values and child processes they end up with.
 * CreateSystemModel and LoadableTypes are shared with the other PXI test classes, which pass their
 * own extra types. LoadableTypes keeps only the types whose members and attributes reflect without
 * throwing, so the host can compose from assemblies that reference types it cannot load.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Pxi.Platform.Tests
{
    /// <summary>
    /// The PXI plug-in's chassis catalog items exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class PxiChassisCatalogItemTests
    {
        [Fact]
        public void APxie1095ChassisPlacedOnASystemDiagramCountsItsSlotsAndReportsBasicSelfTest()
        {
            var facade = CreateSystemModel();
            IProcess chassis;
            // Placement runs inside a user transaction that is committed before any value is read
            // back from the placed process.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(Pxie1095ChassisCatalogItem.Name);
                transaction.Commit();
            }

            // The slot count and the self-test modes are read straight off the chassis process
            // itself, not off any of its children.
            Assert.Equal(18, chassis.GetValue(PxiSymbols.SlotCount));
            Assert.Equal(1, chassis.GetValue(DiscoverySymbols.SupportedSelfTestModes));
        }

        [Fact]
        public void APxie8840ControllerBuildsItsPortsWithTheGpibPortOfferingBothResetModes()
        {
            var facade = CreateSystemModel();
            IProcess controller;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                controller = facade.Instantiate(Pxie8840ControllerCatalogItem.Name);
                transaction.Commit();
            }

            // Searches the controller and all its descendants for processes whose alias equals the
            // GPIB connector's display name; Single throws when there is none or more than one, so
            // the port list must hold exactly one GPIB port.
            var gpib = controller.SelfAndDescendantContent.OfType<IProcess>()
                .Single(process => process.GetValue(Symbols.AliasName) == GpibConnectorCatalogItem.DisplayName);
            Assert.Equal(3, gpib.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.Equal(1, gpib.GetValue(DiscoverySymbols.SupportedSelfTestModes));
        }

        [Fact]
        public void APxie8839WindowsControllerHoldsAHostProcessAndLocksItsAliasAndNetworkPort()
        {
            var facade = CreateSystemModel();
            IProcess controller;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                controller = facade.Instantiate(Pxie8839ControllerCatalogItem.Name);
                transaction.Commit();
            }

            Assert.True(controller.GetValue(DiscoverySymbols.IsHardwareAliasReadOnly));
            var processes = controller.SelfAndDescendantContent.OfType<IProcess>().ToList();
            // Each predicate tests IsValueSet first, so only processes that set the value
            // explicitly count. Exactly one process must be a host platform, and exactly one must
            // explicitly turn network configuration off.
            Assert.Single(processes, process => process.IsValueSet(PlatformSymbols.PlatformType) && process.GetValue(PlatformSymbols.PlatformType) == PlatformTypeConstants.HostPlatformXName);
            Assert.Single(processes, process => process.IsValueSet(NetworkConfigurationSymbols.SupportsConfiguration)
                && !process.GetValue(NetworkConfigurationSymbols.SupportsConfiguration));
        }

        /// <summary>
        /// The extra types in more form the first catalog, ahead of the three plug-in assemblies;
        /// with no arguments the first catalog is empty.
        /// </summary>
        internal static IFacade CreateSystemModel(params Type[] more)
        {
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(more),
                new TypeCatalog(LoadableTypes(typeof(PxiSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.HostTargetKind).Assembly)));
            // The definition is created on the host and given a system design file before its
            // facade is handed out; tests use only the facade afterward.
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
                // GetTypes throws when any type of the assembly fails to load, taking the whole
                // result with it.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // The exception still carries the types that did load, with null entries where
                // loading failed; the null check below drops those entries.
                types = e.Types;
            }
            // Besides the null and unloadable types, this drops every namespace containing
            // ".Design" and the property-mapper, unknown-resource and envoy-creation service
            // builders, matched by type name.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Touches every field, property, method attribute and type attribute. Any exception, such
        /// as a referenced assembly that cannot be resolved, marks the type as not loadable rather
        /// than failing the host. Any stops at the first method that carries an attribute.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
