/*
 * Runs system model core file upgrades on XML built by hand. Most upgrades come from a fresh
 * SystemModelCoreNamespaceSchema, chosen by type name; one is constructed directly with a module
 * name and its two symbol paths. Each upgrade is driven through Mutate, which calls MutateForward
 * and returns whether it reported a change. The first test runs one instance on two files in turn,
 * so whatever the first run leaves behind must not make the second run report a change. The other
 * tests check where envoys and alias symbols end up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system model core's file upgrades, run as the namespace schema lists them (one shared instance for every file
    /// it loads) on the saved XML of older files.
    /// </summary>
    public class SystemModelFileMutationMendTests
    {
        /// <summary>
        /// Namespace URIs that the saved elements use, for building XNames by hand.
        /// </summary>
        private const string Core = "http://www.ni.com/SystemDesigner/SystemModelCore";
        private const string Framework = "http://www.ni.com/PlatformFramework";
        private const string Model = "http://www.ni.com/SystemDesigner/SystemModel";

        [Fact]
        public void TheRootSegmentUpgradeReportsAnUnchangedFileAsUnchangedAfterItChangedAnEarlierOne()
        {
            // SchemaMutation uses Single, so the schema must list exactly one upgrade of this type
            // name.
            var mutation = SchemaMutation("SystemModelPathRootSegmentMutation");
            // In the older form the Parent path starts with the superimposition's own Id, "abc",
            // where the current form has ":/".
            var older = SuperimpositionFile("{abc/Target");
            var current = SuperimpositionFile("{:/Target");

            Assert.True(Mutate(mutation, older));
            Assert.Equal("{:/Target", (string)older.Descendants(XName.Get("Superimpose", Core)).Single().Attribute("Parent"));
            // The same instance, run again on a file already in the current form, must report no
            // change.
            Assert.False(Mutate(mutation, current));
        }

        [Fact]
        public void ACardAProjectWithNoDesktopSoftwareKeepsItsBuildSpecificationUnderTheDevSystem()
        {
            var envoy = XName.Get("NameScopingEnvoy", Framework);
            // DevSystem envoy 10 and Desktop envoy 20, which holds build specification 21, are
            // linked through AssociatedIdentifier to instances 1 and 2, and both instances are
            // superimposed in one superimposition.
            var project = new XElement("SourceFile",
                new XElement(XName.Get("SourceModelFeatureSet", Framework),
                    new XElement(XName.Get("ApplicationVersionInfo", Framework), new XAttribute("Name", "LabVIEW NXG"), new XAttribute("Version", "1.0.0.0"))),
                new XElement(XName.Get("Project", Framework),
                    new XElement(XName.Get("EmbeddedDefinitionReference", Framework),
                        new XAttribute("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"),
                        new XElement(envoy, new XAttribute("Id", "10"), new XAttribute("Name", "DevSystem")),
                        new XElement(envoy, new XAttribute("Id", "20"), new XAttribute("Name", "Desktop"),
                            new XElement(envoy, new XAttribute("Id", "21"), new XAttribute("Name", "Build"), new XAttribute("ModelDefinitionType", "BuildSpecification"))),
                        new XElement(XName.Get("MappingManager", Core),
                            Instance("1", "DevSystem", "10"),
                            Instance("2", "Desktop", "20"),
                            new XElement(XName.Get("Superimposition", Core), new XAttribute("Id", "5"),
                                new XElement(XName.Get("Superimpose", Core), new XAttribute("Source", "1")),
                                new XElement(XName.Get("Superimpose", Core), new XAttribute("Source", "2")))))));

            Assert.True(Mutate(SchemaMutation("DevSystemMutationForCardAProject"), project));

            var targets = project.Descendants(XName.Get("EmbeddedDefinitionReference", Framework)).Single().Elements(envoy).ToArray();
            // Only envoy 10 is expected to remain at the top level, so the Desktop envoy 20 must
            // be gone from it.
            Assert.Equal(new[] { "10" }, targets.Select(target => (string)target.Attribute("Id")));
            // The build specification 21 must now sit under the DevSystem envoy.
            Assert.Equal(new[] { "21" }, targets[0].Elements(envoy).Select(buildSpec => (string)buildSpec.Attribute("Id")));
        }

        [Fact]
        public void AModuleAliasIsCopiedOntoItsExistingInternalsSymbolsInsteadOfASecondOne()
        {
            var module = XName.Get("Module", "http://www.ni.com/SystemDesigner/Test");
            var path = XName.Get("Path", "http://www.ni.com/Core/Proxy");
            var alias = XName.Get("Process.AliasName", Model);
            // The module's own symbols carry the alias "Slot 3"; its internals symbols already
            // exist, with the alias "Module".
            var instance = new XElement(XName.Get("Instance", Core), new XAttribute("Source", module.ToString()),
                new XElement(XName.Get("Symbols", Core), new XAttribute(path, "[" + module + "]Module"), new XAttribute(alias, "Slot 3")),
                new XElement(XName.Get("Symbols", Core), new XAttribute(path, "[" + module + "]Module/Internals"), new XAttribute(alias, "Module")));
            var project = new XElement("Project", instance);
            // Each tuple gives the module's XName, the path of the module, and the path of its
            // internals.
            var mutation = new SynchronizeModuleAliasToInternalsCustomAliasMutation(new Version(1, 0), new DateTime(2018, 1, 1),
                new[] { Tuple.Create(module, "Module", "Module/Internals") });

            Assert.True(Mutate(mutation, project));

            // The ordinal EndsWith picks out symbols whose path ends in "/Internals"; finding
            // exactly one means the existing entry was updated rather than a second one added.
            var internals = instance.Elements(XName.Get("Symbols", Core)).Where(symbols => ((string)symbols.Attribute(path)).EndsWith("/Internals", StringComparison.Ordinal)).ToArray();
            Assert.Single(internals);
            Assert.Equal("Slot 3", (string)internals[0].Attribute(alias));
        }

        private static IXmlMutation SchemaMutation(string typeName)
        {
            // Each call builds a new schema and picks the single upgrade whose runtime type name
            // matches.
            return new SystemModelCoreNamespaceSchema().Mutations.Single(mutation => mutation.GetType().Name == typeName);
        }

        private static bool Mutate(IXmlMutation mutation, XElement root)
        {
            // Only the changed flag is returned; the out dictionary of versions is discarded.
            return mutation.MutateForward(ref root, out IDictionary<string, Version> _);
        }

        private static XElement SuperimpositionFile(string parent)
        {
            // The file holds one superimposition with Id "abc" and one Superimpose whose Parent
            // path is the one given.
            return new XElement("SourceFile",
                new XElement(XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement"),
                    new XElement(XName.Get("MappingManager", Core),
                        new XElement(XName.Get("Superimposition", Core), new XAttribute("Id", "abc"),
                            new XElement(XName.Get("Superimpose", Core), new XAttribute("Source", "1"), new XAttribute("Parent", parent))))));
        }

        private static XElement Instance(string id, string catalogItem, string target)
        {
            // Source is the catalog item's XName under the desktop namespace, and
            // AssociatedIdentifier holds the Id of the envoy the instance belongs to.
            return new XElement(XName.Get("Instance", Core), new XAttribute("Id", id),
                new XAttribute("Source", XName.Get(catalogItem, "http://www.ni.com/SystemDesigner/Desktop/SystemModel").ToString()),
                new XElement(XName.Get("Symbols", Core), new XAttribute(XName.Get("Process.AssociatedIdentifier", Model), target)));
        }
    }
}
