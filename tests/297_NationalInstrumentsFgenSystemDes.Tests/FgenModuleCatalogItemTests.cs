/*
 * Builds a system design model from several assemblies' composition parts and checks what the
 * function-generator plug-in adds to it, plus one message translation. CreateSystemModel gathers
 * loadable types into a composition host, creates a system design definition in a source file tied
 * to a project envoy, and returns its facade. The first test instantiates two catalog items in one
 * committed transaction and inspects their kinds, metadata, values and services. LoadableTypes and
 * Loads drop any type whose members cannot be resolved, so one bad type does not break the whole
 * catalog.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.Fgen.SystemDesign.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Fgen.SystemDesign.Tests
{
    /// <summary>
    /// The function-generator plug-in's modules exported to the system designer's catalog and placed on a system diagram,
    /// and its warning texts as the designer's message translator reads them.
    /// </summary>
    public class FgenModuleCatalogItemTests
    {
        [Fact]
        public void FgenModulesArePlacedWithTheirKindsIdentityAndDiagnostics()
        {
            var facade = CreateSystemModel();
            IProcess pxiModule, desktopModule;
            // Both modules are created in one transaction, which is committed before any assertion
            // reads them.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                pxiModule = facade.Instantiate(JalmeTec5451CatalogItem.Name);
                desktopModule = facade.Instantiate(NIPCI5421CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind is applied to one-element arrays, so Single and Empty test whether that one
            // module is of the kind; the desktop module must not count as a PXI module.
            Assert.Single(new[] { pxiModule }.OfKind<FgenPxiModuleDAQmxKind>());
            Assert.Single(new[] { desktopModule }.OfKind<FgenDesktopModuleDAQmxKind>());
            Assert.Empty(new[] { desktopModule }.OfKind<FgenPxiModuleKind>());
            var identifier = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)pxiModule).GetMetadata()).HardwareIdentifier;
            Assert.Equal("NI PXIe-5451", identifier.ModelName);
            Assert.Equal((int)SupportedDeviceResetModes.ReinitializeHardware, desktopModule.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.True(pxiModule.GetValue(DiscoverySymbols.SupportsSelfCalibration));

            // The plug-in's service builder gives the DAQmx kinds their driver packages and the configuration pane's commands.
            var content = (ISystemModelContent)pxiModule;
            // Single throws unless the content has exactly one RequiredSoftwareService; the
            // assertions then require only that both package names appear among those it lists.
            var packages = content.QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages(content).Select(package => package.PackageName).ToList();
            Assert.Contains("ni-fgen-runtime-daqmx-devices", packages);
            Assert.Contains("ni-fgen-daqmx", packages);
            // The command service is identified by its type's name alone, and Single requires
            // exactly one such service.
            Assert.Equal("FgenCommandContentService", ((ISystemModelContent)desktopModule).QueryService<CommandContentService>().Single().GetType().Name);
        }

        [Fact]
        public void TheOnboardSignalProcessingWarningIsTranslatedFromThePluginsStringTable()
        {
            // The translator type is picked by name from the common model assembly's loadable
            // types, and the plug-in's provider is the only other part; GetExportedValue throws
            // unless exactly one translator export results.
            var container = new CompositionContainer(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(CommonModel.IStringResourceProvider).Assembly).Where(type => type.Name == "MessageDescriptorTranslator")),
                new TypeCatalog(typeof(FgenWarningAndErrorMessageProvider))));
            var translator = container.GetExportedValue<IMessageDescriptorTranslator>();

            Assert.Contains("not supported", translator.TranslateError(FgenWarningAndErrorMessageProvider.OnboardSignalProcessingNotSupported));
        }

        private static IFacade CreateSystemModel()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's system diagram pieces (its push command's WPF image) stay out, as the other designers' tests take them.
                new TypeCatalog(LoadableTypes(typeof(FgenPxiModuleKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false) || type.Name == "FgenServiceBuilder")),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            // The new source file is tied to an envoy that is already part of a project.
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        private static Envoy AddSystemDesignEnvoy(ICompositionHost host)
        {
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference();
            // The envoy's name is set before it is added, and both steps happen inside one
            // top-level transaction of the project.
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
                // On a partial load, the exception's Types array still holds the types that
                // loaded, with null for each one that failed; the filter below drops those nulls.
                types = e.Types;
            }
            // Besides nulls, this drops types in namespaces containing .Design, types whose
            // members fail to resolve, and three service builders named explicitly.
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
                // These calls make the runtime resolve the types of the members and attributes, so
                // a type that references an assembly that cannot load throws here.
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any exception counts as not loadable, and the type is left out of the catalog.
                return false;
            }
        }
    }
}
