/*
 * Builds a system model from type catalogs of the system design, scope, PXI and desktop
 * assemblies. It places two scope modules in one transaction and checks their kinds, their
 * hardware identity, and their reset and calibration symbols. CreateSystemModel composes the host,
 * creates a system design definition, and binds it to a source file through an envoy added to a
 * fresh project. LoadableTypes and Loads cut each assembly down to the types whose members and
 * attributes can be reflected without an exception.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Scope.SystemDesign.Tests
{
    /// <summary>
    /// The scope plug-in's modules exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class ScopeModuleCatalogItemTests
    {
        [Fact]
        public void ScopeModulesArePlacedWithTheirKindsIdentityAndResetSupport()
        {
            var facade = CreateSystemModel();
            IProcess module5164, module5114;
            // Both modules are instantiated inside one user transaction from the model's own
            // transaction manager, then committed together.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module5164 = facade.Instantiate(JalmeTec5164CatalogItem.Name);
                module5114 = facade.Instantiate(NIPXI5114CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind filters by kind, so each Single checks that the module has the expected kind:
            // the 5164 has its own kind, and the 5114 has the DAQmx one.
            Assert.Single(new[] { module5164 }.OfKind<ScopePxiModule5164Kind>());
            Assert.Single(new[] { module5114 }.OfKind<ScopePxiModuleDAQmxKind>());
            // The hardware identifier is read from the 5164's system model metadata, not from its
            // symbol values.
            var identifier = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)module5164).GetMetadata()).HardwareIdentifier;
            Assert.Equal("NI PXIe-5164", identifier.ModelName);
            Assert.Equal(30752, identifier.ProductId);
            // The 5164 item builds its diagnostics without reset; the DAQmx items keep the default (reinitialize).
            Assert.Equal((int)SupportedDeviceResetModes.None, module5164.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.Equal((int)SupportedDeviceResetModes.ReinitializeHardware, module5114.GetValue(DiscoverySymbols.SupportedResetModes));
            // Self-calibration is still reported as supported on the 5164, even though its reset
            // modes are None.
            Assert.True(module5164.GetValue(DiscoverySymbols.SupportsSelfCalibration));
        }

        private static IFacade CreateSystemModel()
        {
            // Every assembly goes through LoadableTypes, so a type that fails to reflect is left
            // out instead of breaking catalog creation.
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's system diagram pieces (its push command's WPF image) stay out, as the other designers' tests take them.
                new TypeCatalog(LoadableTypes(typeof(ScopePxiModuleKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            // SourceFile.Create ties the new definition to the envoy added to a new project. The
            // facade returned is the definition's own system model.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            // The project is created with only the host. Just its transaction manager and envoy
            // list are used here.
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            // Naming and adding the envoy both happen inside one top-level user transaction.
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
            // GetTypes throws ReflectionTypeLoadException when some types can't load. The
            // exception's Types array keeps the loaded types and holds null for the rest, which
            // the filter below drops.
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Besides nulls and types in .Design namespaces, the filter drops types whose names
            // end in PropertyMapperServiceBuilder, plus two service builders named exactly.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Each reflection call runs only for any exception it raises when a dependency is missing.
        /// Any exception marks the type as not loadable, and returning normally marks it as
        /// loadable.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // IsDefined reads each method's attributes, and Any stops at the first method that
                // has one.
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
