/*
 * Checks palette definitions in two ways. First, a definition built in a source file, with a modes
 * category holding two leaves and a plain category with synonyms, is written to memory and parsed
 * into a new source file, and the copy is compared field by field. Second, a palette document's
 * envoy in a project is asked for its palette service, which must report the definition's base
 * name while an ordinary envoy beside it has none. A shared host serves the round trip; the envoy
 * test builds its own host with only the palette service factory.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// Palette documents: a palette definition is saved and read back with its categories (a modes palette's mode
    /// categories too) and leaves in order, and a palette document's envoy gives the palette its definition adds to.
    /// (Turning a definition into palette elements makes WPF render data for each element, which Mono can't load.)
    /// </summary>
    public class PaletteDefinitionTests
    {
        /// <summary>
        /// Used by the round-trip test; it lists the definition and content types that test builds
        /// and reads back.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(PaletteDefinition), typeof(PaletteContentCategory), typeof(PaletteContentLeaf),
            typeof(ModesPaletteContentCategory)));

        /// <summary>
        /// Builds an unattached leaf. The display defaults to null, which the second leaf of the
        /// modes category relies on.
        /// </summary>
        private static PaletteContentLeaf Leaf(string target, double weight, string display = null) => new PaletteContentLeaf
        {
            MethodTarget = new QualifiedName(target),
            Weight = weight,
            Display = display,
        };

        [Fact]
        public void APaletteDefinitionSavedAndReadBackKeepsItsCategoriesLeavesAndOrder()
        {
            var definition = (PaletteDefinition)PaletteDefinition.Create(ElementCreateInfo.ForNew);
            var file = SourceFile.Create(Host, definition);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.PaletteBaseName = "Diagram";
                var mode = ModesPaletteContentCategory.Create(ElementCreateInfo.ForNew);
                mode.ModeDisplay = "Add mode";
                mode.AddChild(Leaf("Add.gvi", 2, "Add"));
                mode.AddChild(Leaf("Subtract.gvi", 1));
                definition.AddChild(mode);
                definition.AddChild(new PaletteContentCategory { Display = "Other", Synonyms = "misc; more" });
            });

            var stream = new MemoryStream();
            // Writing leaves the memory stream positioned at its end, so it is rewound for the
            // parser to read from the start.
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(Host, null);
            // Parsing runs with transaction recording off, so reading the file adds nothing to the
            // loaded file's undo history.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Palette.gpal", true).ParseSourceFile(loaded, out _);
            }

            var read = Assert.IsType<PaletteDefinition>(loaded.MainDefinition);
            Assert.Equal("Diagram", read.PaletteBaseName);
            var items = read.RootItems.ToList();
            var readMode = Assert.IsType<ModesPaletteContentCategory>(items[0]);
            Assert.Equal("Add mode", readMode.ModeDisplay);
            // Leaves come back in the order they were added, not by weight: Add with weight 2
            // comes before Subtract with weight 1.
            Assert.Equal(new[] { "Add.gvi", "Subtract.gvi" }, readMode.ChildPaletteItems.Cast<PaletteContentLeaf>().Select(l => l.MethodTarget.Last));
            Assert.Equal(new[] { 2.0, 1.0 }, readMode.ChildPaletteItems.Select(l => l.Weight));
            // The synonyms string "misc; more" is split at the semicolon and the space dropped,
            // giving two entries.
            Assert.Equal(new[] { "misc", "more" }, items[1].SynonymsList);
        }

        [Fact]
        public void APaletteDocumentsEnvoyGivesThePaletteOfItsDefinitionThroughItsPaletteService()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PaletteDefinitionServiceFactory)));
            var project = new Project(host, null, null);
            var definition = (PaletteDefinition)PaletteDefinition.Create(ElementCreateInfo.ForNew);
            var envoy = new EmbeddedDefinitionReference
            {
                ModelDefinitionType = "NationalInstruments.SourceModel.PaletteDocument",
                Name = new QualifiedName("Numeric.gpal"),
            };
            var other = new EmbeddedDefinitionReference { Name = new QualifiedName("Other.gvi") };
            project.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                project.AddEnvoy(envoy);
                project.AddEnvoy(other);
                // The definition is embedded after the envoy is in the project, and its base name
                // is set after that, all within one transaction.
                envoy.SetEmbeddedDefinition(definition);
                definition.PaletteBaseName = "Diagram";
            });

            // Binding the services tells the palette service that the definition has loaded.
            PaletteModelTests.BindPaletteServices(envoy);
            // The cast and Single expect exactly one palette service, of the concrete
            // definition-service type.
            var service = (PaletteDefinitionService)envoy.QueryService<IPaletteService>().Single();
            Assert.Equal("Diagram", service.PaletteIdentifier);
            // The service was told that the definition loaded: it registers the palette under the definition's name.
            Assert.Equal("Diagram", service.RegistrationMetadata["PaletteIdentifier"]);
            // Other documents have no palette service.
            Assert.Empty(other.QueryService<IPaletteService>());
        }
    }
}
