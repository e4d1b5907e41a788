/*
 * Builds a system model in a new composition host from type catalogs of several plug-in
 * assemblies, then checks the digital modules placed in it. CreateSystemModel puts the catalogs
 * together, creates a system design definition, and binds it to a source file whose envoy
 * AddSystemDesignEnvoy adds to a new project. The facade it returns is what each test instantiates
 * into, inside a user transaction. LoadableTypes and Loads filter each assembly's types before its
 * catalog is built, and only the catalog holding CompositionHost itself skips that filter.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Digital.SystemDesign.SystemDiagram;
using NationalInstruments.Digital.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Digital.SystemDesign.Tests
{
    /// <summary>
    /// The digital plug-in's modules exported to the system designer's catalog, placed on a system diagram, with the driver
    /// packages and the pattern editor command that its process service builder registers for them.
    /// </summary>
    public class DigitalModuleCatalogItemTests
    {
        /// <summary>
        /// Places one module from each of the two digital catalog items and checks what the plug-in
        /// attaches to them: both are of the 657x kind, their hardware identifiers differ by
        /// product id, the second reports discovery values, and the first's content answers for
        /// required software and for commands.
        /// </summary>
        [Fact]
        public void DigitalModulesArePlacedWithTheirKindIdentityDiagnosticsDriversAndEditorCommand()
        {
            var facade = CreateSystemModel();
            IProcess module6570, module6571;
            // Both modules are instantiated in one user transaction, which is committed before
            // either of them is inspected.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                module6570 = facade.Instantiate(JalmeTec6570CatalogItem.Name);
                module6571 = facade.Instantiate(JalmeTec6571CatalogItem.Name);
                transaction.Commit();
            }

            // OfKind keeps only the processes of the 657x kind, so a count of 2 shows that both
            // catalog items produce that kind, not just one of them.
            Assert.Equal(2, new[] { module6570, module6571 }.OfKind<DigitalPxiModule657xKind>().Count());
            // Auto-detection tells the two modules apart by their product ids.
            var identifier6570 = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)module6570).GetMetadata()).HardwareIdentifier;
            var identifier6571 = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)module6571).GetMetadata()).HardwareIdentifier;
            Assert.Equal("NI PXIe-6570", identifier6570.ModelName);
            // Only the first module's model name is checked; the two product ids are compared as a
            // pair, in the order the modules were instantiated.
            Assert.Equal(new[] { 30781, 31224 }, new[] { identifier6570.ProductId, identifier6571.ProductId });
            // The second module reports a reset modes value of 1 and self-calibration support,
            // both read as discovery values on the process.
            Assert.Equal(1, module6571.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.True(module6571.GetValue(DiscoverySymbols.SupportsSelfCalibration));

            // Both driver packages, each with its display name from the plug-in's string table, are required on Windows hosts.
            var content = (ISystemModelContent)module6570;
            // Single requires exactly one RequiredSoftwareService on the content; the list keeps
            // the order of the packages it returns, and the next assertion compares that order.
            var packages = content.QueryService<RequiredSoftwareService>().Single().GetAssociatedPackages(content).ToList();
            // The names are compared as a sequence, so both their count and their order must
            // match.
            Assert.Equal(new[] { "ni-digital", "ni-digital-runtime-657x-devices" }, packages.Select(package => package.PackageName));
            Assert.All(packages, package => Assert.Equal(PlatformSupportType.WindowsHost, package.SupportedPlatforms));
            // Display names are only checked for being present and non-empty, not for their text.
            Assert.All(packages, package => Assert.False(string.IsNullOrEmpty(package.DisplayName)));
            // The base digital kind carries the pattern editor's soft front panel command.
            Assert.Equal("DigitalCommandContentService", content.QueryService<CommandContentService>().Single().GetType().Name);
        }

        /// <summary>
        /// Instantiates the chassis catalog item and asks its last two slots' factories which
        /// catalog items they would adopt: the last slot takes the 6571 but not the 6570, and the
        /// slot before it does take the 6570.
        /// </summary>
        [Fact]
        public void TheTwoSlotPatternModuleIsRefusedByAChassisLastSlotThatTakesTheOneSlotModule()
        {
            // Passing the chassis type fills the first catalog with its assembly's loadable types;
            // with no argument that catalog is empty.
            var facade = CreateSystemModel(typeof(NationalInstruments.Pxi.Platform.SystemModel.Pxie1095ChassisCatalogItem));
            IProcess chassis;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(NationalInstruments.Pxi.Platform.SystemModel.Pxie1095ChassisCatalogItem.Name);
                transaction.Commit();
            }

            // The slot's own factory, as the add-hardware list and drag and drop ask it, reads each module's slot span.
            var slots = chassis.Subprocesses.OfKind<ChassisSlotKind>().ToList();
            // The slots are indexed from the end of the list in the order Subprocesses yields
            // them, so the chassis must have at least two slots.
            var last = slots[slots.Count - 1].ProcessFactory.AdoptableCatalogItems(slots[slots.Count - 1]).ToList();
            var beforeLast = slots[slots.Count - 2].ProcessFactory.AdoptableCatalogItems(slots[slots.Count - 2]).ToList();
            Assert.Contains(JalmeTec6571CatalogItem.Name, last);
            Assert.DoesNotContain(JalmeTec6570CatalogItem.Name, last);
            // The 6570 is adoptable one slot earlier, so its absence from the last slot comes from
            // that slot and not from the 6570 missing from the catalog.
            Assert.Contains(JalmeTec6570CatalogItem.Name, beforeLast);
        }

        /// <summary>
        /// Returns the system model facade of a new system design definition; with chassis null the
        /// first catalog gets an empty type array.
        /// </summary>
        private static IFacade CreateSystemModel(Type chassis = null)
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(chassis == null ? new Type[0] : LoadableTypes(chassis.Assembly)),
                new TypeCatalog(LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                // The plug-in's display infos (WPF pack URIs) stay out, as the other designers' tests take them, but for its service builder.
                new TypeCatalog(LoadableTypes(typeof(DigitalPxiModuleKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false) || type == typeof(DigitalServiceBuilder))),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxieChassisKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopKind).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));
            // The definition is created against the host and then wrapped in a source file bound
            // to the project envoy, and the facade is read only after both steps.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, definition, AddSystemDesignEnvoy(host));
            return definition.SystemModelFacade;
        }

        /// <summary>
        /// Makes a project with null for its last two constructor arguments and, in one top-level
        /// user transaction, names a source file reference System.gsd and adds it as an envoy;
        /// SourceFile.Create takes that envoy.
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
                // GetTypes throws ReflectionTypeLoadException when some types cannot be loaded;
                // the exception's Types array then holds the types that did load, with null in
                // place of the others.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Null entries from a partial load are dropped first; then a type is dropped if its
            // namespace contains ".Design", if Loads fails on it, or if its name matches one of
            // the three service builder names.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Makes reflection read every field, property and method of a type, and its custom
        /// attributes, returning false if any of these throws, so such a type stays out of the
        /// catalogs.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // The result of Any is discarded; what matters is whether IsDefined throws while
                // it reads method attributes.
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                // Any exception counts as a failure here, not only a type load failure.
                return false;
            }
        }
    }
}
