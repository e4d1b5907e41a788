/*
 * Builds a system model from the given catalog item types plus the loadable types of the remote
 * native and real-time target assemblies. Tests instantiate the test catalog items at the bottom
 * of the file and check the target processes that the real-time high-level helper adds to them.
 * Where a test reads the new processes, it instantiates inside a committed user transaction. The
 * refusal test calls Instantiate bare and looks for an ArgumentException anywhere in the
 * inner-exception chain. The two saved-file mutations are run against small hand-built XML trees,
 * one shaped as a project file and one not.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RealTime.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.RealTime.Tests
{
    /// <summary>
    /// The real-time target's system model: a target placed on a system diagram through its high-level helper, as a
    /// hardware plug-in's catalog item adds it to a chassis or a module, the helper's refusals, and the saved-file
    /// mutations (process names, the diagnostics namespace) that apply to project files only.
    /// </summary>
    public class RealTimeTargetTests
    {
        [Fact]
        public void ATargetOnAChassisIsItsSubprocessAndOnAModuleItsInternalsWithTheTargetsDefaults()
        {
            // Both catalog item types are passed so that both names resolve; CreateSystemModel
            // puts them in the host's first type catalog.
            var facade = CreateSystemModel(typeof(ChassisWithTargetCatalogItem), typeof(ModuleWithTargetCatalogItem));
            IProcess chassis, module;
            // The chassis and module are created and the transaction committed before their
            // subprocesses are read.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(ChassisWithTargetCatalogItem.Name);
                module = facade.Instantiate(ModuleWithTargetCatalogItem.Name);
                transaction.Commit();
            }

            // Single also checks that each catalog item's helper call added exactly one real-time
            // target.
            var arm = chassis.Subprocesses.OfKind<RealTimeTargetKind>().Single();
            var x64 = module.Subprocesses.OfKind<RealTimeTargetKind>().Single();
            // The same process also matches the remote native target kind, so the remote native
            // symbols below can be read from it.
            Assert.Single(new[] { arm }.OfKind<RemoteNativeTargetKind>());
            // Name and alias come from the helper's last two arguments: the catalog item passes
            // "Target" then "RT Target", giving alias "Target" and name "RT Target".
            Assert.Equal("RT Target", arm.Name);
            Assert.Equal("Target", arm.GetValue(Symbols.AliasName));
            // Operating system and processor follow the helper method called:
            // AddRealTimeLinuxArmTarget gives Linux32 and Arm, while AddRealTimeLinuxX64Target
            // gives Linux64 and X64.
            Assert.Equal(TargetOperatingSystem.Linux32, arm.GetValue(RemoteNativeTargetSymbols.OperatingSystem));
            Assert.Equal(TargetProcessor.Arm, arm.GetValue(RemoteNativeTargetSymbols.Processor));
            Assert.Equal(TargetOperatingSystem.Linux64, x64.GetValue(RemoteNativeTargetSymbols.OperatingSystem));
            Assert.Equal(TargetProcessor.X64, x64.GetValue(RemoteNativeTargetSymbols.Processor));
            Assert.Equal("0.0.0.0", arm.GetValue(RemoteNativeTargetSymbols.TargetAddress));
            Assert.Equal(RealTimeConstants.RealTimePlatformCatalogXName, arm.GetValue(PlatformSymbols.PlatformType));
            Assert.Equal(Cardinality.Many, arm.GetValue(Symbols.TopLevelCardinality));
            // Only the module's target is its internals process.
            Assert.True(x64.GetValue(Symbols.IsInternals));
            // The IsValueSet guard lets the ARM target pass whether IsInternals was never set or
            // was set to false.
            Assert.False(arm.IsValueSet(Symbols.IsInternals) && arm.GetValue(Symbols.IsInternals));
        }

        [Fact]
        public void ThePlacedTargetShowsTheRealTimeTargetsIconFromItsProcessServiceBuilder()
        {
            // The service builder is fetched by name because it sits in a ".Design" namespace,
            // which LoadableTypes filters out; the true argument makes GetType throw rather than
            // return null if it is absent.
            var facade = CreateSystemModel(typeof(ChassisWithTargetCatalogItem),
                typeof(RealTimeTargetKind).Assembly.GetType("NationalInstruments.RealTime.SystemDiagram.Design.RealTimeServiceBuilder", true));
            IProcess chassis;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(ChassisWithTargetCatalogItem.Name);
                transaction.Commit();
            }

            var target = chassis.Subprocesses.OfKind<RealTimeTargetKind>().Single();
            // The chassis itself gets no icon (null below), so the icon is resolved for the target
            // process alone.
            Assert.Equal("pack://application:,,,/NationalInstruments.RealTime.SystemDesign;component/Resources/PartsView_RealTimeTarget_24x24.xml",
                NationalInstruments.SystemDiagram.SourceModel.SystemDiagramIconService.GetPartsViewIconUriForContent(target)?.OriginalString);
            Assert.Null(NationalInstruments.SystemDiagram.SourceModel.SystemDiagramIconService.GetPartsViewIconUriForContent(chassis));
        }

        [Fact]
        public void TheHelperRefusesAParentThatIsNoChassisOrDeviceAndAKindThatIsNoRealTimeTarget()
        {
            // Each catalog item misuses the helper once: one passes a real-time target as the
            // parent, the other passes TargetKind as the kind.
            var facade = CreateSystemModel(typeof(TargetUnderATargetCatalogItem), typeof(ChassisWithAHostCatalogItem));

            // Record.Exception captures each failure instead of throwing, so both calls run and
            // are checked afterwards.
            var underTarget = Record.Exception(() => facade.Instantiate(TargetUnderATargetCatalogItem.Name));
            var notRealTime = Record.Exception(() => facade.Instantiate(ChassisWithAHostCatalogItem.Name));

            // ParamName tells which of the helper's argument checks refused; a null from Argument
            // fails these asserts rather than raising NullReferenceException.
            Assert.Equal("parent", Argument(underTarget)?.ParamName);
            Assert.Equal("realTimeTargetKind", Argument(notRealTime)?.ParamName);
        }

        /// <summary>
        /// The namespace of the Superimpose elements that both mutations look for.
        /// </summary>
        private static readonly XNamespace SystemModelCore = "http://www.ni.com/SystemDesigner/SystemModelCore";

        /// <summary>
        /// Builds a root of the given name holding Project, which holds one Superimpose whose
        /// Parent attribute is the given path; rootName lets each test choose the root element
        /// name.
        /// </summary>
        private static XElement SavedFile(string rootName, string parentPath) => new XElement(rootName,
            new XElement("Project", new XElement(SystemModelCore + "Superimpose", new XAttribute("Parent", parentPath))));

        [Fact]
        public void TheGenericTargetsOldProcessNamesAreRenamedInAProjectFileOnly()
        {
            // An old process path: a bracketed namespace-qualified kind name followed by the
            // process name.
            const string oldName = "[{http://www.ni.com/LabVIEW.RealTime}Linux-ARM]Linux-ARM";
            // The Superimpose sits under a Project element, which makes this a project file; in
            // other, below, it sits directly under the root.
            var project = SavedFile("SourceFile", oldName + "/Ethernet");
            var other = new XElement("SourceFile", new XElement(SystemModelCore + "Superimpose", new XAttribute("Parent", oldName)));
            var mutation = new GenericRealTimeTargetProcessNameMutation();

            // MutateForward returns true because it changed the element; added stays null because
            // a rename adds no namespace.
            Assert.True(mutation.MutateForward(ref project, out var added));
            Assert.Null(added);
            // Only the old trailing process name is replaced, by a chassis and target pair; the
            // bracketed prefix and the child segment "/Ethernet" are kept.
            Assert.Equal("[{http://www.ni.com/LabVIEW.RealTime}Linux-ARM]RT Generic Chassis/RT Generic Target/Ethernet",
                (string)project.Descendants(SystemModelCore + "Superimpose").Single().Attribute("Parent"));
            // Read again, the renamed file has nothing left to rename.
            Assert.False(mutation.MutateForward(ref project, out added));
            // The non-project file is reported unchanged and its Parent keeps the old name.
            Assert.False(mutation.MutateForward(ref other, out added));
            Assert.Equal(oldName, (string)other.Element(SystemModelCore + "Superimpose").Attribute("Parent"));
            // The rename goes forward only; reading back to the old form is refused.
            Assert.Throws<NotSupportedException>(() => mutation.MutateBackward(ref project, out added));
        }

        [Fact]
        public void TheDiagnosticsNamespaceIsAddedToAProjectFileOnly()
        {
            // The Parent value plays no part here; only the Project element matters.
            var project = SavedFile("Project", "x");
            var other = new XElement("SourceFile");
            var mutation = new AddDiagnosticAssemblyForGenericTargetMutation();

            Assert.True(mutation.MutateForward(ref project, out var added));
            // added maps the diagnostic targets' namespace to the mutation's own Version.
            Assert.Equal(mutation.Version, added["http://www.ni.com/Internal/RealTimeDiagnosticTargets"]);
            // A root with no Project child is left alone and adds nothing.
            Assert.False(mutation.MutateForward(ref other, out added));
            Assert.Null(added);
        }

        /// <summary>
        /// Walks the InnerException chain and returns the first ArgumentException, subclasses
        /// included, or null when the chain has none.
        /// </summary>
        private static ArgumentException Argument(Exception error)
        {
            for (; error != null; error = error.InnerException)
            {
                if (error is ArgumentException argument)
                {
                    return argument;
                }
            }
            return null;
        }

        /// <summary>
        /// The host is composed of three type catalogs: the caller's types first, then the loadable
        /// types of the remote native and the real-time target assemblies. A new system design file
        /// is created on the host for the definition before its facade is returned.
        /// </summary>
        private static IFacade CreateSystemModel(params Type[] more)
        {
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(more),
                new TypeCatalog(LoadableTypes(typeof(RemoteNativeTargetKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(RealTimeTargetKind).Assembly)));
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
                // GetTypes throws ReflectionTypeLoadException when some types fail to load; its
                // Types array holds the ones that loaded and nulls for the rest.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Drops the nulls left by a partial load, every type in a namespace containing
            // ".Design", and any type that Loads rejects.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)).ToArray();
        }

        /// <summary>
        /// Touching fields, properties and attributes can throw when a type refers to something
        /// that cannot be loaded; any exception here excludes the type.
        /// </summary>
        private static bool Loads(Type type)
        {
            try
            {
                type.GetFields();
                type.GetProperties();
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    // Catalog items as a hardware plug-in writes them: its hardware with a real-time target added by the helper.
    [ExportItemToCatalog(typeof(ChassisWithTargetCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class ChassisWithTargetCatalogItem : ICatalogItemExport<ChassisKind>
    {
        /// <summary>
        /// Its LocalName serves as both the catalog item name and the root process name.
        /// </summary>
        public static readonly XName Name = XName.Get("Chassis", "urn:tests:RealTime");

        public void Build(ICatalogItemBuilder builder)
        {
            var chassis = builder.CreateRootProcess<ChassisKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            // Adds an ARM target under the chassis with alias "Target" and name "RT Target".
            builder.GetHighLevelHelper<IRealTimeTargetHighLevelHelper>().AddRealTimeLinuxArmTarget(chassis, builder.GetKind<RealTimeTargetKind>(), "Target", "RT Target");
        }
    }

    [ExportItemToCatalog(typeof(ModuleWithTargetCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class ModuleWithTargetCatalogItem : ICatalogItemExport<ModuleKind>
    {
        public static readonly XName Name = XName.Get("Controller", "urn:tests:RealTime");

        public void Build(ICatalogItemBuilder builder)
        {
            // The module root is made through the module helper rather than CreateRootProcess.
            var module = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(ModuleKind.Name, "Controller", Name.LocalName, null);
            builder.GetHighLevelHelper<IRealTimeTargetHighLevelHelper>().AddRealTimeLinuxX64Target(module, builder.GetKind<RealTimeTargetKind>(), "Target", "RT Target");
        }
    }

    [ExportItemToCatalog(typeof(TargetUnderATargetCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class TargetUnderATargetCatalogItem : ICatalogItemExport<RealTimeTargetKind>
    {
        public static readonly XName Name = XName.Get("Nested", "urn:tests:RealTime");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root is itself a real-time target, so the helper below is given a parent that is
            // no chassis or device and refuses it under "parent".
            var target = builder.CreateRootProcess<RealTimeTargetKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            builder.GetHighLevelHelper<IRealTimeTargetHighLevelHelper>().AddRealTimeLinuxX64Target(target, builder.GetKind<RealTimeTargetKind>(), "Target", "RT Target");
        }
    }

    [ExportItemToCatalog(typeof(ChassisWithAHostCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class ChassisWithAHostCatalogItem : ICatalogItemExport<ChassisKind>
    {
        public static readonly XName Name = XName.Get("HostChassis", "urn:tests:RealTime");

        public void Build(ICatalogItemBuilder builder)
        {
            var chassis = builder.CreateRootProcess<ChassisKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
            // TargetKind is passed where a real-time target kind is expected, so the helper
            // refuses it under "realTimeTargetKind".
            builder.GetHighLevelHelper<IRealTimeTargetHighLevelHelper>().AddRealTimeLinuxX64Target(chassis, builder.GetKind<TargetKind>(), "Target", "RT Target");
        }
    }
}
