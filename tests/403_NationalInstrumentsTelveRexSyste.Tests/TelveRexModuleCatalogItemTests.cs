/*
 * Places two digitizer modules from their catalog items on a system model and checks their kinds,
 * the identity and discovery values they carry, and the display info joined to one module's
 * metadata. CreateSystemModel builds a composition host from filtered catalogs, creates a system
 * design definition in it and attaches that definition to a source file under a project's
 * System.gsd reference before the facade is used. Both modules are instantiated in one user
 * transaction, committed before anything is read. LoadableTypes and Loads drop types whose
 * reflection throws, so partly loadable assemblies still contribute their other types.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.TelveRex.SystemDesigner.SystemDiagram;
using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
using Xunit;

namespace NationalInstruments.TelveRex.SystemDesigner.Tests
{
    /// <summary>
    /// The digitizer plug-in's modules exported to the system designer's catalog, with their display infos, and placed on a system diagram.
    /// </summary>
    public class TelveRexModuleCatalogItemTests
    {
        [Fact]
        public void DigitizerModulesArePlacedWithTheirKindsIdentityAndDisplayInfo()
        {
            var facade = CreateSystemModel();
            IProcess module5185, module5105;
            // Both placements share one transaction, so they are committed together before the
            // checks.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module5185 = facade.Instantiate(JalmeTec5185CatalogItem.Name);
                module5105 = facade.Instantiate(NIPCI5105CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind keeps only processes of the given kind; the two single results show one
            // module is of the PXI oscilloscope kind and the other of the PCI kind.
            Assert.Single(new[] { module5185 }.OfKind<OscilloscopePXIModuleKind>());
            Assert.Single(new[] { module5105 }.OfKind<OscilloscopePCIModuleKind>());
            // Only the first module's metadata is checked; it is read through its
            // ISystemModelContent view.
            var metadata = ((ISystemModelContent)module5185).GetMetadata();
            Assert.Equal(0x7468C4C4, HardwareIdentifierMetadata.GetFrom(metadata).HardwareIdentifier.ProductId);
            // The reset modes and self-calibration support are discovery values set on the second
            // module itself.
            Assert.Equal(1, module5105.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.True(module5105.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            // The display info (an addendum of the plug-in's system diagram) joins the catalog item's own metadata.
            Assert.Equal("PXIe-5185", ContextHelpMetadata.GetFrom(metadata).Domain);
            Assert.Equal(0.37, PaletteDisplayInfoMetadata.GetFrom(metadata).Weight);
            // Category names are compared as strings, so the check holds whatever type
            // ParentCategories stores them as, as long as the oscilloscopes category's name
            // renders the same.
            Assert.Contains(TelveRexOscilloscopesPaletteCategory.Name.ToString(), PaletteDisplayInfoMetadata.GetFrom(metadata).ParentCategories.Select(name => name.ToString()));
        }

        private static IFacade CreateSystemModel()
        {
            // The last catalog holds only CompositionHost and is taken unfiltered; each other
            // assembly is reached through one of its types and passes through LoadableTypes.
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(OscilloscopePXIModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            // The definition is created in the same host, so its facade sees these catalogs'
            // exports.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            // The created file is not kept, since the facade is reached through the definition.
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        /// <summary>
        /// Creates a project in the same host, adds to it a source file reference named System.gsd
        /// in one top-level transaction, and returns that reference for the file to be created
        /// under.
        /// </summary>
        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            // The name is set before the envoy is added, in the same transaction, so the project
            // never holds it unnamed.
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
                // A partial load throws, and the exception's Types array keeps the loaded types
                // with null for each failed one; the filter below removes the nulls.
                types = e.Types;
            }
            // Also dropped are types in a namespace containing .Design, types whose reflection
            // throws, and the three service builders named here.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Returns false when any of the reflection calls below throws, so a type with unloadable
        /// members or attributes is left out of the catalog.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Asking each method whether it carries any attribute can make method attributes
                // that fail to resolve throw here, so such a type is dropped too.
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
