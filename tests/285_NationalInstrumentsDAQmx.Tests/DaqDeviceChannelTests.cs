/*
 * Builds a system model from the DAQmx, desktop and PXI plug-in assemblies, places one catalog
 * item per test, and reads the resulting process. For the USB device it checks the channel and
 * port lists and the digital power-up states. For the two modules it checks the kind of the single
 * port on the named connector subprocess. The model's types are taken from each assembly after
 * dropping those whose members fail to reflect.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// A DAQmx device's channels in its model: a USB device placed on a system diagram through its catalog item.
    /// </summary>
    public class DaqDeviceChannelTests
    {
        [Fact]
        public void AnMSeriesUsbDevicePlacedOnASystemDiagramPairsEachDigitalLineWithItsPowerUpState()
        {
            var facade = CreateSystemModel();
            IProcess device;
            // Each item is placed inside a user transaction, which is committed before its values
            // are read.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                device = facade.Instantiate(GALTAVO6225_732FCatalogItem.Name);
                transaction.Commit();
            }

            // 80 analog input names, and index 12 holds "ai2", so the list does not simply count
            // up from ai0.
            Assert.Equal(80, device.GetValue(DAQmxSymbols.AIChannels).Count);
            Assert.Equal("ai2", device.GetValue(DAQmxSymbols.AIChannels)[12]);
            Assert.Equal(new[] { "port0", "port1", "port2" }, device.GetValue(DAQmxSymbols.DIPorts));
            Assert.True(device.GetValue(DAQmxSymbols.IsDigitalPowerUpStateSupported));
            // One power-up state per digital line, and every state is Tristate.
            Assert.Equal(device.GetValue(DAQmxSymbols.DigitalPowerUpStateLines).Count, device.GetValue(DAQmxSymbols.DigitalPowerUpStates).Count);
            Assert.All(device.GetValue(DAQmxSymbols.DigitalPowerUpStates), state => Assert.Equal(DigitalPowerUpStatesEnum.Tristate, state));
        }

        [Fact]
        public void ACSeriesModuleTakesItsSlotConnectorFromTheCompactDaqConnectorDefinition()
        {
            var facade = CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(NI9401_7165CatalogItem.Name);
                transaction.Commit();
            }

            // Exactly one subprocess named "cSeries", with exactly one port, whose kind is the
            // CompactDAQ kind.
            var connector = Assert.Single(module.Subprocesses.Where(process => process.Name == "cSeries"));
            Assert.True(Assert.Single(connector.Ports).Kind.IsKind(CompactDAQKind.Name));
        }

        [Fact]
        public void APxiExpressModuleTakesThePxiExpressPeripheralSlotConnector()
        {
            var facade = CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(JalmeTec6376_7882C4C4CatalogItem.Name);
                transaction.Commit();
            }

            var connector = Assert.Single(module.Subprocesses.Where(process => process.Name == "PXIe"));
            // The same pattern with the "PXIe" subprocess and the PXI Express peripheral connector
            // kind.
            Assert.True(Assert.Single(connector.Ports).Kind.IsKind(NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorPortKind.Name));
        }

        internal static IFacade CreateSystemModel()
        {
            // One type catalog per plug-in assembly, each filtered by LoadableTypes.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(DAQmxSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxiModuleKind).Assembly)));
            // The definition is created and written as a system design file before its facade is
            // used.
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
                // GetTypes throws when any type fails to load; e.Types holds the ones that did,
                // with nulls in place of the rest, which the filter below drops.
                types = e.Types;
            }
            // Keeps non-null types outside ".Design" namespaces that pass Loads, and leaves out
            // the property-mapper, unknown-resource and envoy-creation service builders by name.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Reflects over fields, properties, methods and their attributes, and the type's own
        /// attributes. Any exception marks the type as not loadable. The results are discarded;
        /// only whether they throw matters.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Any forces the lazy sequence to be evaluated, so the attribute reads actually
                // run.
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
