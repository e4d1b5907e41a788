/*
 * Builds a system design model from the MXI devices, MXI, PXI and desktop assemblies and checks a
 * switchbox placed from its catalog item. It also checks that the MXI connector helper refuses bad
 * downstream index lists. The helper tests need no model: they only call CreateMxiPorts on a new
 * helper and compare the start of each exception's message.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Mxi.Devices.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.Mxi.Devices.Tests
{
    /// <summary>
    /// The MXI devices' plug-in's catalog items exported to the system designer's catalog and placed on a system diagram, their ports built by the MXI connectors' helper.
    /// </summary>
    public class MxiDeviceCatalogItemTests
    {
        [Fact]
        public void ASwitchboxIsPlacedWithItsUpstreamPortAndEightDownstreamPorts()
        {
            var facade = CreateSystemModel();
            IProcess switchbox;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // The switchbox is instantiated by its catalog name inside a committed user
                // transaction.
                switchbox = facade.Instantiate(Cps8910DeviceCatalogItem.Name);
                transaction.Commit();
            }

            // OfKind is applied to a one-item array so that the switchbox's kind can be asserted.
            Assert.Single(new[] { switchbox }.OfKind<SwitchboxKind>());
            Assert.Equal("NI-CPS-8910", switchbox.GetValue(Symbols.ModelName));
            // Only direct children of the switchbox are counted, with the switchbox itself
            // excluded. The expected 9 is one upstream port plus eight downstream ports.
            Assert.Equal(9, switchbox.SelfAndDescendantContent.OfType<IProcess>().Count(process => process != switchbox && process.Parent == switchbox));
        }

        [Fact]
        public void MxiPortsWhoseDownstreamIndexesSkipOrRepeatAreRefused()
        {
            var helper = new NationalInstruments.Mxi.SystemModel.MxiConnectorHighLevelHelper();
            // Indexes 0 and 2 skip 1, which must trip the start-at-0 rule.
            var skipped = Assert.Throws<ArgumentException>(() => helper.CreateMxiPorts(new[] { Downstream(0), Downstream(2) }));
            Assert.StartsWith("Downstream MXI port indices should start at 0", skipped.Message);
            // The list 1, 0, 1 contains 0 but repeats 1, so the uniqueness message is expected
            // instead of the start message.
            var repeated = Assert.Throws<ArgumentException>(() => helper.CreateMxiPorts(new[] { Downstream(1), Downstream(0), Downstream(1) }));
            Assert.StartsWith("Downstream MXI port indices should be unique", repeated.Message);
        }

        /// <summary>
        /// A downstream config for a CopperG1X4 connector at the given index.
        /// </summary>
        private static NationalInstruments.Mxi.SystemModel.MxiConnectorConfigData Downstream(int index) =>
            new NationalInstruments.Mxi.SystemModel.DownstreamMxiConnectorConfigData(NationalInstruments.Mxi.SystemModel.CopperG1X4ConnectorCatalogItem.Name, index);

        private static IFacade CreateSystemModel()
        {
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(SwitchboxKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Mxi.SystemModel.MxiConnectorHighLevelHelper).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)));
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
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Touches the type's fields, properties and custom attributes, and its methods'
        /// attributes, across all binding flags. Any exception from these reflection calls makes
        /// the type count as not loadable. Any stops at the first method that has an attribute, so
        /// methods after it are not inspected.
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
