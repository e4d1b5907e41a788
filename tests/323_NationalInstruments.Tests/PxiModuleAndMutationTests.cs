/*
 * Builds a system model from a system design host with the PXI and switch plug-in types, and
 * checks three things. These are the slot connector each kind of module gets, the help ids of a
 * chassis and one of its slots, and two legacy schema mutations run on project XML and on
 * non-project XML. CreateSystemModel composes the catalogs and returns the model facade, and
 * LoadableTypes narrows each assembly's types to those the catalogs take. Each instantiation runs
 * in a transaction that is committed before its result is checked.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.Pxi.Tests
{
    /// <summary>
    /// The PXI part's module helper as a designer's catalog items use it, placed on a system diagram, the help id of a PXI
    /// chassis's slot, and the legacy PXI namespace's mutations of an older project file.
    /// </summary>
    public class PxiModuleAndMutationTests
    {
        [Fact]
        public void PxiAndPxieModulesArePlacedWithTheirOwnSlotConnector()
        {
            var facade = CreateSystemModel();
            IProcess pxie, pxi;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                pxie = facade.Instantiate(JalmeTec2540CatalogItem.Name);
                pxi = facade.Instantiate(NIPXI2512CatalogItem.Name);
                transaction.Commit();
            }

            // The PXIe module gets one connector with a PXIe peripheral port. The PXI module's
            // connector has a hybrid port and no PXIe peripheral port.
            var pxieConnector = Assert.Single(pxie.Subprocesses.OfKind<ConnectorKind>());
            Assert.Single(pxieConnector.Ports.OfKind<PxiePeripheralConnectorPortKind>());
            var pxiConnector = Assert.Single(pxi.Subprocesses.OfKind<ConnectorKind>());
            Assert.Single(pxiConnector.Ports.OfKind<PxiHybridConnectorPortKind>());
            Assert.Empty(pxiConnector.Ports.OfKind<PxiePeripheralConnectorPortKind>());
        }

        /// <summary>
        /// These are the XML namespaces of the path attribute and of the symbols element, followed
        /// by a module path segment in the older file's form.
        /// </summary>
        private const string Proxy = "http://www.ni.com/Core/Proxy";
        private const string Core = "http://www.ni.com/SystemDesigner/SystemModelCore";
        private const string OldTimingBoard = "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-6674T]PXIe-6674T";

        [Fact]
        public void AnOlderProjectFileGetsItsModulePathsRenamedAndTheExtensionNamespacesOtherFilesAreLeftAlone()
        {
            // Sorted by version so that mutations[0] is the earlier mutation and mutations[1] the
            // later.
            var mutations = new LegacyPxiSystemModelNamespaceSchema().Mutations.OrderBy(mutation => mutation.Version).ToList();
            // The project has a symbols element whose path runs under the old timing board
            // segment; other is a copy with its Project element renamed to Document.
            var project = new XElement("SourceFile", new XElement("Project",
                new XElement(XName.Get("Symbols", Core), new XAttribute(XName.Get("Path", Proxy), OldTimingBoard + "/Clock"))));
            var other = new XElement(project);
            other.Element("Project").Name = "Document";

            // The first mutation inserts the module name after the old segment, turning
            // OldTimingBoard + "/Clock" into OldTimingBoard + "/PXIe-6674T/Clock", and reports no
            // added namespaces.
            Assert.True(mutations[0].MutateForward(ref project, out var added));
            Assert.Null(added);
            Assert.Equal(OldTimingBoard + "/PXIe-6674T/Clock", project.Descendants(XName.Get("Symbols", Core)).Single().Attribute(XName.Get("Path", Proxy)).Value);
            // The second mutation reports two extension namespaces as added, keyed by namespace
            // name.
            Assert.True(mutations[1].MutateForward(ref project, out added));
            Assert.Equal(new[] { "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel", "http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel" }, added.Keys);

            // Without a Project element neither mutation applies: both return false, no namespaces
            // are reported and the path keeps its old form.
            Assert.False(mutations[0].MutateForward(ref other, out _));
            Assert.False(mutations[1].MutateForward(ref other, out added));
            Assert.Null(added);
            Assert.Equal(OldTimingBoard + "/Clock", other.Descendants(XName.Get("Symbols", Core)).Single().Attribute(XName.Get("Path", Proxy)).Value);
        }

        [Fact]
        public void AChassisSlotsHelpIdIsItsSlotNumberInTheChassissHelpDomain()
        {
            // Adds the PXI platform assembly's loadable types, the chassis slot help service
            // builder and the context help service builder. The last is loaded by name from the
            // system design assembly, and passing true makes GetType throw if the type is absent.
            var facade = CreateSystemModel(new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.Platform.SystemModel.PxiSymbols).Assembly)
                .Concat(new[] { typeof(NationalInstruments.Restricted.Pxi.SystemDiagram.Design.PxiChassisSlotHelpProcessServiceBuilder),
                    typeof(SystemDesignDefinition).Assembly.GetType("NationalInstruments.SystemDiagram.Design.ContextHelpServiceBuilder", true) })));
            IProcess chassis;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                chassis = facade.Instantiate(NationalInstruments.Pxi.Platform.SystemModel.Pxie1095ChassisCatalogItem.Name);
                transaction.Commit();
            }

            // Single picks the slot numbered 3 and throws if the chassis has no such slot or more
            // than one.
            var slot = chassis.Subprocesses.OfKind<ChassisSlotKind>().Single(s => s.GetValue(Symbols.SlotNumber) == 3);
            var chassisId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.GetContextHelpIdInfo(null, null, chassis).GetHelpId();
            var slotId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.GetContextHelpIdInfo(null, null, slot).GetHelpId();
            // The slot's help comes from the PXI chassis's parent service: the chassis's help domain and the slot's number.
            Assert.Equal("PXIe-1095:Model", chassisId);
            Assert.Equal("PXIe-1095:Slot3", slotId);
        }

        private static IFacade CreateSystemModel(params System.ComponentModel.Composition.Primitives.ComposablePartCatalog[] more)
        {
            // The extra catalogs come first, followed by the switch plug-in's filtered types and
            // the PXI system model's types. A type with no namespace passes the filter, since the
            // null check yields false.
            var host = SystemDesignHost.NewHost(more.Concat(new[] {
                // The switch plug-in's system diagram pieces stay out, as its own tests take them.
                new TypeCatalog(LoadableTypes(typeof(SwitchPxiModuleDAQmxKind).Assembly).Where(type => !(type.Namespace?.EndsWith(".SystemDiagram") ?? false))),
                new TypeCatalog(LoadableTypes(typeof(PxieChassisKind).Assembly)) }).ToArray());
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            // When some types fail to load, GetTypes throws ReflectionTypeLoadException, whose
            // Types array holds the loaded types with null in place of each failed one.
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Drops those nulls, any type whose namespace contains .Design, and two service
            // builders by name.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder").ToArray();
        }
    }
}
