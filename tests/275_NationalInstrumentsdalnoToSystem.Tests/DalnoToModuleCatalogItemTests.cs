/*
 * Builds a system model from MEF catalogs of the loadable types of four assemblies plus
 * CompositionHost, places a system design definition in a source file of a new project, and
 * instantiates the timing module catalog item by name inside a user transaction. The placed module
 * is then checked for its kind, model name, hardware identifier, connector and slot span, and for
 * the example identifier it reaches through a service. LoadableTypes and Loads decide which types
 * may enter the catalogs, dropping any whose members or attributes fail to load.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.Tests
{
    /// <summary>
    /// The timing and synchronization plug-in's modules exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class DalnoToModuleCatalogItemTests
    {
        [Fact]
        public void ATimingModuleIsPlacedWithItsKindIdentityTimingSlotConnector()
        {
            var facade = CreateSystemModel();
            IProcess module;
            // Instantiate runs inside a user transaction that is committed, and the module is read
            // only after the transaction closes.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module = facade.Instantiate(Pxie6674TModuleCatalogItem.Name);
                transaction.Commit();
            }

            // OfKind filters a one-item sequence, so Single passes only if the module is of the
            // timing module kind.
            Assert.Single(new[] { module }.OfKind<dalnoToModuleKind>());
            Assert.Equal("JalmeTec6674T", module.GetValue(Symbols.ModelName));
            var metadata = ((ISystemModelContent)module).GetMetadata();
            Assert.Equal(0x7405, HardwareIdentifierMetadata.GetFrom(metadata).HardwareIdentifier.ProductId);
            Assert.Equal(NationalInstruments.Pxi.SystemModel.PxieTimingConnectorCatalogItem.Name, ModuleMetadata.GetFrom(metadata).ModuleConnectorName);
            // The module occupies a single slot.
            Assert.Equal(1, ModuleMetadata.GetFrom(metadata).ModuleSlotSpan);
        }

        [Fact]
        public void ATimingModuleGetsTheExampleOfItsDisplayInfo()
        {
            var facade = CreateSystemModel();
            IProcess module = null;
            // TransactTopLevel wraps the instantiation in its own transaction; the module is
            // captured by the lambda, which is why the variable starts as null.
            facade.TransactionManager.TransactTopLevel("Place", TransactionPurpose.User, () => module = facade.Instantiate(Pxie6674TModuleCatalogItem.Name));

            // The display info export's example identifier reaches the module through the hardware kind's example service.
            var examples = module.QueryService<ExampleIdentifierService>().Single();
            Assert.Equal(new Guid("27E0482D-338B-42BA-A097-0D96BFC00D1A"), examples.GetExampleIdentifier(module));
        }

        private static IFacade CreateSystemModel()
        {
            // The catalogs list each assembly's loadable types rather than whole assemblies, so
            // types that fail to load stay out of composition.
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(dalnoToModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            // The definition needs a source file whose envoy belongs to a project; the facade is
            // read from the definition once that file exists.
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            // Naming the envoy and adding it to the project happen in one top-level transaction on
            // the project.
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
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // When some types fail to load, ReflectionTypeLoadException.Types still holds the
                // ones that loaded, with null entries for the rest, which the filter below drops.
                types = e.Types;
            }
            // Besides nulls, types in namespaces containing ".Design", types that fail Loads, and
            // the three named service builder types or families are left out.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// A type counts as loadable if reading its fields, properties, method attributes and own
        /// custom attributes throws nothing; the results are discarded, as only a throw matters.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Any stops at the first method that has an attribute, so methods after it are not
                // inspected.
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
