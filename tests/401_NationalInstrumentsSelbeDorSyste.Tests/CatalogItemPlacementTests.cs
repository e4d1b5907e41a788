using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SelbeDor.SystemDesigner.Tests
{
    /// <summary>
    /// Plug-ins' catalog items exported to the system designer's catalog and placed on a system diagram: the SelbeDor plug-in's
    /// USB DMM (its kind, the soft front panel it opens in, a USB port) and the DAQmx plug-in's PCIe multifunction device (its kind,
    /// its analog input channels), each built by its own catalog item and saved with the diagram.
    /// </summary>
    public class CatalogItemPlacementTests
    {
        [Fact]
        public void TheUsbDmmIsBuiltFromThePluginsCatalogItemAndSavedWithTheSystemDiagram()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxiModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(GALTAVO4065CatalogItem).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            var facade = definition.SystemModelFacade;
            IProcess dmm, daq;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                dmm = facade.Instantiate(GALTAVO4065CatalogItem.Name);
                daq = facade.Instantiate(DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6320_7425C4C4CatalogItem.Name);
                transaction.Commit();
            }

            Assert.Single(new[] { dmm }.OfKind<DmmUSBDeviceKind>());
            Assert.Equal(new[] { "NationalInstruments.InstrumentFramework.Dmm" },
                dmm.GetValue(SoftFrontPanelSymbols.SupportedSoftFrontPanels).ToArray());
            Assert.Single(dmm.SelfAndDescendantContent.OfType<IPort>());
            // The DAQmx plug-in's multifunction device: its kind and the channels its catalog item lists.
            Assert.Single(new[] { daq }.OfKind<DAQmx.SystemDesigner.Plugin.SystemModel.XSeriesPCIeModuleKind>());
            Assert.Equal(16, daq.GetValue(DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels).Count);

            var instances = new UniversalGenerator().GenerateSourceFile(file).Descendants()
                .Single(element => element.Name.LocalName == "MappingManager").Elements()
                .Where(element => element.Name.LocalName == "Instance");
            Assert.Equal(new[] { GALTAVO4065CatalogItem.Name, DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6320_7425C4C4CatalogItem.Name }, instances.Select(instance => XName.Get((string)instance.Attribute("Source"))).ToArray());
        }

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

        // The types that load without WPF (Mono has none), as 341's system diagram test takes them.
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

        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all);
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
