/*
 * Places a PXIe-8523 module (catalog item JalmeTec8523) on a system model and checks its kind, its
 * link-speed settings and the number of Ethernet ports beneath it. CreateSystemModel is internal
 * so that FixedPortCableTests builds its model the same way. It keeps only the types of four
 * assemblies whose members and attributes resolve.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.XNET.SystemDesigner.Tests
{
    /// <summary>
    /// The XNET plug-in's Automotive Ethernet module exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class AutomotiveEthernetModuleCatalogItemTests
    {
        [Fact]
        public void APxie8523IsPlacedWithFourEthernetPortsAndItsSelectableLinkSpeed()
        {
            var facade = CreateSystemModel();
            IProcess module;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                // The module is created and committed in one user transaction before any of its
                // values are read.
                module = facade.Instantiate(JalmeTec8523CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind keeps the module only if it is of the PXI module kind, so Single fails if the
            // kind differs.
            Assert.Single(new[] { module }.OfKind<XNETPXIModuleKind>());
            Assert.True(module.GetValue(XNETSymbols.XNET_EnetSupportsMultipleLinkSpeeds));
            // Without any further setting the configured link speed is 1000 Mb/s.
            Assert.Equal(XNET_EnetLinkSpeedEnum.OneThousandMbs, module.GetValue(XNETSymbols.XNET_EnetLinkSpeedConfigured));
            // SelfAndDescendantContent includes the module itself, and only the port-kind content,
            // four items, is counted.
            Assert.Equal(4, module.SelfAndDescendantContent.OfKind<AutomotiveEthernetPortKind>().Count());
        }

        internal static IFacade CreateSystemModel()
        {
            // Four catalogs, each built from the loadable types of one assembly, make up the host.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(XNETSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)));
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
                // Null entries in e.Types stand for types that failed to load and are dropped by
                // the filter below.
                types = e.Types;
            }
            // Designer namespaces and the named service builders are excluded even when they load.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                // The results are discarded; any exception while resolving marks the type as not
                // loadable.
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
