/*
 * Exercises the palette controller and the modes palette against hosts built from a fixed catalog.
 * The catalog holds three exported loaders for the Diagram palette and a Diagram palette type: one
 * loader is static and unbound, one is static and bound to the Modes keyword, and one follows the
 * document. Each test adds the further parts it needs. AddEnvoy puts envoys into a project or a
 * scope, each in its own transaction, and BindPaletteServices binds a palette document's services.
 * The nested observer, cache subclass, loaders, palette type and merge-script parts supply what
 * the assertions read back.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The palettes the palette controller makes from the exported palette loaders (chosen by identifier, binding
    /// keywords and whether they need a document), the palette's observers, and the modes palette: its document type,
    /// its envoy services, its cache, and the modes palette editor, which offers the project's items that are not
    /// modes yet and follows the project and the modes palette.
    /// </summary>
    public class PaletteModelTests
    {
        /// <summary>
        /// The model definition type of the test items. The merge-script factory is bound to it, so
        /// only envoys of this type have merge scripts.
        /// </summary>
        private const string VIType = "Tests.VI";

        /// <summary>
        /// Every host gets the composition host, the controller, the three Diagram loaders and the
        /// Diagram palette type, followed by whatever types the caller adds.
        /// </summary>
        private static ICompositionHost CreateHost(params System.Type[] types)
        {
            return CompositionHost.InitializeNew(new TypeCatalog(new[]
            {
                typeof(CompositionHost), typeof(PaletteController), typeof(DiagramLoader), typeof(DiagramModesLoader),
                typeof(DocumentLoader), typeof(DiagramPaletteType),
            }.Concat(types)));
        }

        /// <summary>
        /// The parent is either an envoy, such as a target scope, or must be an envoy manager such
        /// as a project; any other element fails the cast. A given definition is embedded after the
        /// envoy is added, in the same transaction, and the envoy is returned for later queries.
        /// </summary>
        private static EmbeddedDefinitionReference AddEnvoy(Element parent, string name, string modelDefinitionType, Definition definition = null)
        {
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = modelDefinitionType, Name = new QualifiedName(name) };
            parent.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                if (parent is Envoy target)
                {
                    target.AddEnvoy(envoy);
                }
                else
                {
                    ((EnvoyManager)parent).AddEnvoy(envoy);
                }
                if (definition != null)
                {
                    envoy.SetEmbeddedDefinition(definition);
                }
            });
            return envoy;
        }

        /// <summary>
        /// Binds the services of a palette document's envoy. Told that its definition is loaded, the palette service
        /// starts the converter that fills its palette; the converter listens to the service through WPF's weak event
        /// manager, which Mono's WindowsBase leaves unimplemented, so under Mono that last step fails (the services stay
        /// bound, the palette unfilled).
        /// </summary>
        internal static void BindPaletteServices(Envoy envoy)
        {
            try
            {
                // The returned services are discarded; the query itself does the binding.
                envoy.QueryService<IPaletteService>();
            }
            catch (System.NotImplementedException) when (System.Type.GetType("Mono.Runtime") != null)
            {
            }
        }

        /// <summary>
        /// A new palette definition whose base name, Diagram, is the identifier the service and
        /// cache tests read back.
        /// </summary>
        private static PaletteDefinition ModesDefinition()
        {
            var definition = (PaletteDefinition)PaletteDefinition.Create(ElementCreateInfo.ForNew);
            definition.PaletteBaseName = "Diagram";
            return definition;
        }

        [Fact]
        public void ACategoryKeepsItsElementsInItsSortingOrderAndACloneStandsInNoCategory()
        {
            var category = new PaletteElementCategory("C", null, "c", 0);
            category.AddElements(new PaletteElement[]
            {
                new PaletteElementLeaf("b", null, "b", 1), new PaletteElementCategory("z", null, "z", 2), new PaletteElementLeaf("a", null, "a", 3),
            });
            // The three elements keep the order in which they were added.
            Assert.Equal(new[] { "b", "z", "a" }, category.Elements.Select(e => e.Display));

            category.SortingDisplayMethod = SortingMethod.Alphabetically;
            Assert.Equal(new[] { "a", "b", "z" }, category.Elements.Select(e => e.Display));
            category.SortingDisplayMethod = SortingMethod.AlphabeticWithCategoriesFirst;
            // Categories-first puts the one category, z, before the leaves a and b.
            Assert.Equal(new[] { "z", "a", "b" }, category.Elements.Select(e => e.Display));
            category.AddElement(new PaletteElementLeaf("aa", null, "aa", 0));
            // A new leaf with weight 0 still lands by name, between a and b.
            Assert.Equal(new[] { "z", "a", "aa", "b" }, category.Elements.Select(e => e.Display));

            // The clone has no parent and copies its children: the element at index 1 is a
            // different object.
            var copy = category.Clone();
            Assert.Null(copy.Parent);
            Assert.Equal(4, ((PaletteElementCategory)copy).Elements.Count);
            Assert.NotSame(category.Elements[1], ((PaletteElementCategory)copy).Elements[1]);
        }

        [Fact]
        public void AControllersPaletteHoldsTheLoadersOfItsIdentifierThatBindToItsKeywords()
        {
            var host = CreateHost();
            var controller = host.GetSharedExportedValue<PaletteController>();

            // Without a document only the static loaders that bind to no keyword fill the palette.
            var palette = controller.GetPalette("Diagram");
            Assert.Equal(new[] { "Add" }, palette.PaletteElements.Select(e => e.UniqueId));
            // Asking again through the full overload, with no envoy and no keywords, returns the
            // same palette object.
            Assert.Same(palette, controller.GetPalette(null, "Diagram", null));

            // The modes palette adds the loaders bound to the Modes keyword; it is another palette.
            var modes = ModesHelpers.GetModePalette(host, "Diagram", null);
            Assert.NotSame(palette, modes);
            // The ids are sorted before comparing, so the order in which the loaders contribute
            // does not matter.
            Assert.Equal(new[] { "Add", "Target::Add.gvi" }, modes.PaletteElements.Select(e => e.UniqueId).OrderBy(id => id));

            // A document's palette adds the loaders that follow the document.
            var project = new Project(host, null, null);
            var envoy = AddEnvoy(project, "Main.gvi", VIType);
            // DocumentLoader names its leaf after the last part of the envoy's name, giving For
            // Main.gvi.
            Assert.Contains("For Main.gvi", controller.GetPalette(envoy, "Diagram", null).PaletteElements.Select(e => e.UniqueId));
            // No loader is exported for Panel, so its palette is empty.
            Assert.Empty(controller.GetPalette("Panel").PaletteElements);

            // UserPalettes maps the identifier to the PaletteName metadata of DiagramPaletteType.
            Assert.Equal("Diagram palette", controller.UserPalettes["Diagram"]);
        }

        [Fact]
        public void APalettesObserversHearOfTheChangesInThePartTheyWatch()
        {
            var palette = new Palette("Diagram");
            var numeric = new PaletteElementCategory("Numeric", null, "Numeric", 1);
            var strings = new PaletteElementCategory("String", null, "String", 2);
            palette.TopElement.AddElement(strings);
            palette.TopElement.AddElement(numeric);
            var all = new Observer();
            var numericOnly = new Observer();
            // A null element watches the whole palette; numeric watches only that category and
            // what lies under it.
            palette.NotificationManager.AddObserver(null, all);
            palette.NotificationManager.AddObserver(numeric, numericOnly);

            var add = new PaletteElementLeaf("Add", null, "Add", 0);
            numeric.AddElement(add);
            strings.AddElement(new PaletteElementLeaf("Concatenate", null, "Concatenate", 0));
            // Both observers hear the display change because add is under numeric at that point,
            // and the later removal message already uses the new display.
            add.Display = "Add numbers";
            numeric.RemoveElement(add, true);

            Assert.Equal(new[] { "added Add to Numeric at 0", "added Concatenate to String at 0", "Add numbers: Display", "removed Add numbers from Numeric" }, all.Heard);
            Assert.Equal(new[] { "added Add to Numeric at 0", "Add numbers: Display", "removed Add numbers from Numeric" }, numericOnly.Heard);

            palette.NotificationManager.RemoveObserver(null, all);
            // Re-adding after the observer is removed no longer reaches all, which stays at 4
            // messages.
            numeric.AddElement(add);
            Assert.Equal(4, all.Heard.Count);

            // Shown level by level, the categories in the order of their weights; the root is not one of the elements.
            Assert.Equal(new[] { "Diagram", "Numeric", "String", "Add", "Concatenate" }, palette.TopElement.FindDisplayDescendantsBreadthFirst().Select(e => e.UniqueId));
            Assert.DoesNotContain(palette.TopElement, palette.PaletteElements);
            Assert.True(palette.PaletteElementExists("Concatenate"));
        }

        [Fact]
        public void AModesPaletteFileIsOpenedInItsDocumentAndANewOneStartsWithOneModeBoundToModes()
        {
            var host = CreateHost(typeof(FileTypeManager), typeof(ModesPaletteDocumentType), typeof(ModesPaletteDefinitionServiceFactory), typeof(ModesPaletteInitializationServiceFactory));
            var fileTypes = host.GetSharedExportedValue<IFileTypeManager>();
            // The .gmme extension resolves to the modes palette model definition type, and that
            // type's file info carries the name Multi Mode Editor.
            Assert.Equal(ModesPaletteDocumentType.ModelDefinitionTypeString, fileTypes.GetModelDefinitionTypeForFile("Adders.gmme").ToString());
            Assert.Equal("Multi Mode Editor", fileTypes.GetFileTypeInfo(ModesPaletteDocumentType.ModelDefinitionTypeString).Name);

            var project = new Project(host, null, null);
            var definition = ModesDefinition();
            var envoy = AddEnvoy(project, "Adders.gmme", ModesPaletteDocumentType.ModelDefinitionTypeString, definition);
            // The document is created straight from the document type for the loaded envoy, and it
            // reports the same host and the ModesPaletteEditor palette identifier.
            var document = Assert.IsType<ModesPaletteDocument>(new ModesPaletteDocumentType().CreateDocument(envoy));
            Assert.Same(host, document.Host);
            Assert.Equal("ModesPaletteEditor", document.PaletteIdentifier);

            // The initialization service of the modes palettes' envoys, taken from one whose definition is not loaded yet
            // (the services of a loaded one start the palette's converter, see BindPaletteServices).
            var initialization = AddEnvoy(project, "New.gmme", ModesPaletteDocumentType.ModelDefinitionTypeString).QueryService<IInitializeEnvoy>().Single();
            // InitializeItem names the definition type a new modes palette envoy gets.
            Assert.Equal("NationalInstruments.SourceModel.PaletteDefinition", initialization.InitializeItem(envoy, new List<BindingKeyword>(), new List<BindingKeyword>(), true).ToString());
            // A loaded definition is left as it is.
            initialization.FinalizeInitialization(envoy, false);
            Assert.Empty(definition.RootItems);
            // Passed true inside a transaction, finalization adds one modes category and binds the
            // definition to the Modes keyword, which then shows among the envoy's full binding
            // keywords.
            project.TransactionManager.TransactTopLevel("New", TransactionPurpose.User, () => initialization.FinalizeInitialization(envoy, true));
            Assert.IsType<ModesPaletteContentCategory>(definition.RootItems.Single());
            Assert.Equal(new[] { "Modes" }, definition.BindingKeywords.Select(k => k.ToString()));
            Assert.Contains(new BindingKeyword("Modes"), envoy.FullBindingKeywords);

            // Once bound, the envoy's palette service is a ModesPaletteService, and it takes its
            // identifier, Diagram, from the definition's base name.
            BindPaletteServices(envoy);
            var service = Assert.IsType<ModesPaletteService>(envoy.QueryService<IPaletteService>().Single());
            Assert.Equal("Diagram", service.PaletteIdentifier);
        }

        [Fact]
        public void APaletteDefinitionsCacheTakesThePaletteIdentifierOfItsDefinition()
        {
            // The subclass only exposes the protected InitializeFromModel.
            var cache = new TestPaletteCache();
            cache.Fill(ModesDefinition());
            Assert.Equal("Diagram", cache.PaletteIdentifier);
            // Filling the cache from the definition makes it valid, and the cache disallows
            // recursion.
            Assert.True(cache.IsValid);
            Assert.Equal(RecursionSupport.DisallowsRecursion, cache.Recursion);
        }

        [Fact]
        public void TheModesPaletteEditorOffersTheProjectsItemsThatAreNotModesAndFollowsTheProjectAndTheModes()
        {
            // TargetScopeServiceFactory is found by its full name in the assembly that holds
            // Project and is added alongside the editor loader and the test merge scripts.
            var host = CreateHost(typeof(ModesPaletteDefinitionServiceFactory), typeof(ModesPaletteEditorLoader), typeof(MergeScriptServiceFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"));
            var project = new Project(host, null, null);
            // The editor offers the items of the targets (not those of the null target or of no target).
            Envoy target = null;
            // The scope is created with the ScopingEnvoy keyword under the name Target, matching
            // the Target in the modes loader's unique id Target::Add.gvi.
            project.TransactionManager.TransactTopLevel("Add target", TransactionPurpose.User, () => target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")).Envoy);
            AddEnvoy(target, "Add.gvi", VIType);
            AddEnvoy(target, "Subtract.gvi", VIType);
            var modesEnvoy = AddEnvoy(target, "Adders.gmme", ModesPaletteDocumentType.ModelDefinitionTypeString, ModesDefinition());
            BindPaletteServices(modesEnvoy);

            // The editor palette is requested with the modes envoy as its document, and its single
            // category holds the offered items.
            var editorPalette = host.GetSharedExportedValue<PaletteController>().GetPalette(modesEnvoy, "ModesPaletteEditor", null);
            var sourceCode = (PaletteElementCategory)editorPalette.PaletteElements.Single(e => e is PaletteElementCategory);
            // Written as a local function, so each call reads the category afresh and sorts the
            // displays; the later assertions therefore see the palette's updates.
            IEnumerable<string> Offered() => sourceCode.Elements.Select(e => e.Display).OrderBy(d => d);

            // Add.gvi is a mode of the Diagram palette already; the items drop their modes palette editor merge script.
            Assert.Equal(new[] { "Subtract.gvi" }, Offered());
            // Adders.gmme is not offered either. The one offered item's target is its editor merge
            // script, not its Diagram one.
            Assert.Equal("<editor Subtract.gvi>", sourceCode.Elements.Single().Target);

            var modes = ModesHelpers.GetModePalette(host, "Diagram", null);
            // Removing the mode from the shared modes palette makes the editor offer Add.gvi
            // again.
            modes.RemovePaletteElement(modes.GetPaletteElement("Target::Add.gvi"));
            Assert.Equal(new[] { "Add.gvi", "Subtract.gvi" }, Offered());

            // A new item added to the target shows up in the offered list without asking for the
            // palette again.
            AddEnvoy(target, "Multiply.gvi", VIType);
            Assert.Equal(new[] { "Add.gvi", "Multiply.gvi", "Subtract.gvi" }, Offered());
        }

        /// <summary>
        /// Records each notification as a string, in arrival order, in the formats the assertions
        /// compare.
        /// </summary>
        private sealed class Observer : IPaletteObserver
        {
            public List<string> Heard { get; } = new List<string>();

            public void PaletteItemPropertyChanged(PaletteElement item, string propertyName) => Heard.Add(item.Display + ": " + propertyName);

            public void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex) => Heard.Add("added " + newChild.Display + " to " + owner.Display + " at " + insertedAtIndex);

            public void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild) => Heard.Add("removed " + oldChild.Display + " from " + owner.Display);
        }

        /// <summary>
        /// Exposes the cache's protected initializer to the test.
        /// </summary>
        private sealed class TestPaletteCache : PaletteDefinitionCache
        {
            public void Fill(Element model) => InitializeFromModel(model);
        }

        /// <summary>A static loader of the Diagram palettes of every document.</summary>
        [ExportPaletteLoader("Diagram")]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class DiagramLoader : IPaletteLoader
        {
            /// <summary>
            /// Static and bound to no keyword, so its leaf also fills the palette that has no
            /// document.
            /// </summary>
            public bool IsStatic => true;

            public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
                => Task.FromResult<IEnumerable<PaletteElement>>(new[] { new PaletteElementLeaf("Add", null, "Add", 1) });
        }

        /// <summary>The modes of the Diagram palette: Add.gvi of the target Target is one.</summary>
        [ExportPaletteLoader("Diagram")]
        [BindsToKeyword("Modes")]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class DiagramModesLoader : IPaletteLoader
        {
            public bool IsStatic => true;

            /// <summary>
            /// The unique id is built from the qualified name Target, Add.gvi, which the tests read
            /// as Target::Add.gvi.
            /// </summary>
            public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
                => Task.FromResult<IEnumerable<PaletteElement>>(new[] { new PaletteElementLeaf("Add mode", null, ModesHelpers.GetUniqueIdFromQualifiedName(new QualifiedName("Target", "Add.gvi")), 1) });
        }

        /// <summary>A loader that follows the document.</summary>
        [ExportPaletteLoader("Diagram")]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class DocumentLoader : IPaletteLoader
        {
            /// <summary>
            /// Not static: the controller test finds its leaf only in a document's palette, named
            /// after that document.
            /// </summary>
            public bool IsStatic => false;

            public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
                => Task.FromResult<IEnumerable<PaletteElement>>(new[] { new PaletteElementLeaf("Mine", null, "For " + envoyForPalette.Name.Last, 2) });
        }

        [Export(typeof(IPaletteType))]
        [ExportMetadata("PaletteIdentifier", "Diagram")]
        [ExportMetadata("PaletteTypeIdentifier", "DiagramPaletteType")]
        [ExportMetadata("PaletteName", "Diagram palette")]
        public sealed class DiagramPaletteType : IPaletteType
        {
            /// <summary>
            /// Needs no keywords for palette creation and creates no content; the tests read only
            /// its export metadata.
            /// </summary>
            public IEnumerable<BindingKeyword> KeywordsForPaletteCreation => Enumerable.Empty<BindingKeyword>();

            public Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition) => Task.FromResult<PaletteContent>(null);
        }

        /// <summary>The merge scripts of the test items: one for the Diagram palette, one for the modes palette editor.</summary>
        [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
        [BindsToModelDefinitionType(VIType)]
        public sealed class MergeScriptServiceFactory : EnvoyServiceFactory
        {
            protected override EnvoyService CreateService() => new MergeScriptService();
        }

        private sealed class MergeScriptService : EnvoyService, IProvideMergeScriptData
        {
            /// <summary>
            /// The third argument is the palette identifier each script belongs to, and each
            /// script's text names the envoy so the tests can tell whose it is.
            /// </summary>
            public IEnumerable<MergeScriptData> MergeScriptData => new[]
            {
                new MergeScriptData("<diagram " + AssociatedEnvoy.Name.Last + ">", "Tests", "Diagram"),
                new MergeScriptData("<editor " + AssociatedEnvoy.Name.Last + ">", "Tests", "ModesPaletteEditor"),
            };

            /// <summary>
            /// Filtering is handed to the extension on the script sequence, applied to this
            /// service's two scripts.
            /// </summary>
            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter) => MergeScriptData.GetFilteredMergeScriptsAsync(filter);
        }
    }
}
