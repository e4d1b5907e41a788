/*
 * Tests the find panes and multi-category search using small test types defined here. NoteCall is
 * a dependency element that can resolve to a project envoy by name, and NamedDocumentation gives
 * test elements a title. RecordingHitActions records each hit a pane opens, together with the edit
 * site it was opened in, in a static list that the first test clears and reads. AddDocument puts a
 * document and its contents into a project as an embedded envoy in one transaction. Each test
 * composes only the parts its search needs, searches through SearchContentHelper or an initialized
 * session, and reads hit lists with Hits, which turns a missing list into an empty one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Reference;
using NationalInstruments.Restricted.Search.Plugins.UI.FindReplace;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>A note that calls another file of the project by name (an instance of that file).</summary>
    public sealed class NoteCall : DependencyContent
    {
        /// <summary>
        /// Label becomes the documentation name, which is the title the element's hits are listed
        /// under.
        /// </summary>
        public string Label { get; set; }

        public override IDocumentation Documentation => new NamedDocumentation(Label);

        /// <summary>
        /// Allows Target to resolve to an envoy that has no exported dependency target, so a call
        /// can name a plain document of the project.
        /// </summary>
        protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;
    }

    /// <summary>The documentation of a test element: its name.</summary>
    public sealed class NamedDocumentation : IDocumentation
    {
        public NamedDocumentation(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Test elements have no description; only the name is used.
        /// </summary>
        public string Description => string.Empty;

        public string InstanceName => Name;
    }

    /// <summary>Records the hits the find panes open (the designer's side of opening a hit, which needs WPF).</summary>
    [Export(typeof(HitActions))]
    [HitActionsMetadata("Document Text Content")]
    public sealed class RecordingHitActions : HitActions
    {
        /// <summary>
        /// Static so the test can read hits opened by an instance the composition creates; it lives
        /// for the whole process, so a test that counts entries has to clear it first.
        /// </summary>
        public static List<Tuple<IHit, DocumentEditSite>> Opened { get; } = new List<Tuple<IHit, DocumentEditSite>>();

        public override Task HitOpenAsync(IHit hit, OpenHitOptions options)
        {
            // Stores the hit with the first DocumentEditSite the open options provide, or null if
            // there is none, so the test can check which site each hit was opened in.
            Opened.Add(Tuple.Create(hit, options.QueryService<DocumentEditSite>().FirstOrDefault()));
            // Completes at once, so awaiting a pane step doesn't wait on any UI.
            return AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// The find and replace panes: find in document searches the root of the active editor and steps through its hits,
    /// find all instances finds the elements that call a file, and a query may search several categories at once.
    /// </summary>
    public class FindReplaceTests
    {
        /// <summary>
        /// The find settings part is internal to the plug-in assembly, so it is looked up by name;
        /// the true argument makes a missing type throw instead of returning null.
        /// </summary>
        private static readonly Type FindSettingsPart = typeof(FrequentSearchManager).Assembly.GetType("NationalInstruments.Restricted.Search.Plugins.UI.FindReplace.FindSettings", true);

        private static EmbeddedDefinitionReference AddDocument(Project project, string name, NoteDocument document, params Content[] contents)
        {
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)NoteDocument.TypeName };
            // Naming, adding, embedding the definition and adding the contents all run in one
            // top-level transaction, so each document is complete when AddDocument returns.
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(document);
                foreach (var content in contents)
                {
                    document.AddComponent(content);
                }
            });
            return envoy;
        }

        [Fact]
        public async Task FindInDocumentStepsThroughTheHitsOfTheShownDocumentAroundTheEndsOpeningEachInTheEditSite()
        {
            // Clears openings recorded by other tests so the count of three below covers only this
            // test.
            RecordingHitActions.Opened.Clear();
            // Only the document text index is composed here, with the recording hit actions,
            // TestNote and the find settings part that GetSearchResults reads.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(Session), typeof(DocumentContentIndexPluginForText),
                typeof(RecordingHitActions), typeof(TestNote), FindSettingsPart));
            var project = new Project(host, null, null);
            var shown = new NoteDocument();
            AddDocument(project, "Shown.gvi", shown, new Note { Label = "Cable", Text = "red wire" }, new Note { Label = "Fuse", Text = "blue" },
                new Note { Label = "Lamp", Text = "red light" });
            // A second document also holds "red"; a search rooted at the shown document must not
            // return its note.
            AddDocument(project, "Other.gvi", new NoteDocument(), new Note { Label = "Elsewhere", Text = "red" });

            var site = new DocumentEditSite(host);

            // The hits of the shown document's text (what the pane's search of the active editor's root gives).
            var helper = new SearchContentHelper(host, new Guid("{823C210B-5109-4591-BD22-5BEBF4A381C0}"));
            // The last argument roots the search at the shown document, so only Cable and Lamp
            // match "red"; Fuse's text lacks the word.
            var holder = await helper.TrySearchAsync("red", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, null, CancellationToken.None, shown);
            var found = SearchContentHelper.GetSearchResults(holder, DocumentContentIndexPluginForText.DocumentTextContentCategoryId, host.GetSharedExportedValue<IFindSettings>()).ToList();
            // Titles are sorted first because this assertion checks which hits came back, not
            // their order.
            Assert.Equal(new[] { "Cable", "Lamp" }, found.Select(hit => hit.Title).OrderBy(title => title).ToArray());

            // The pane lists them and opens the first in the edit site (its search raises a routed event on its
            // view, which Mono's WPF stand-ins can't load, so the hits are handed to it as results are).
            var find = new FindInDocumentViewModel(site);
            // Showing custom results selects the first hit without opening it, so the summary is
            // 1/2: the one-based position over the count.
            find.ShowCustomResultsInFindDialog("red", () => found);
            Assert.Equal("red", find.CustomResultTitle);
            Assert.Equal(0, find.CurrentIndex);
            Assert.Equal("1/2", find.ResultsSummary);

            // Next and previous go round the ends, each opening its hit in the edit site.
            await find.FindNextAsync();
            await find.FindNextAsync();
            Assert.Equal(0, find.CurrentIndex);
            await find.FindPreviousAsync();
            Assert.Equal(1, find.CurrentIndex);
            Assert.Equal(new[] { found[1], found[0], found[1] }, RecordingHitActions.Opened.Select(opened => opened.Item1).ToArray());
            Assert.All(RecordingHitActions.Opened, opened => Assert.Same(site, opened.Item2));

            // No results: nothing to step through.
            find.ShowCustomResultsInFindDialog("none", () => new List<IHit>());
            // An empty list selects no hit, which gives index -1 and an empty summary.
            Assert.Equal(-1, find.CurrentIndex);
            Assert.Equal(string.Empty, find.ResultsSummary);
            await find.FindNextAsync();
            // Stepping with no results opens nothing, so the count stays at the three openings
            // above.
            Assert.Equal(3, RecordingHitActions.Opened.Count);
        }

        [Fact]
        public async Task FindAllInstancesFindsTheElementsThatCallAFileUnderTheirOwnFiles()
        {
            // Only the reference search plug-in is composed; it finds the callers of the envoy
            // given as TargetEnvoy.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(Session), typeof(ReferenceSearchPlugin)));
            var project = new Project(host, null, null);
            // Target.gvi has no contents; it only serves as the file being called.
            var target = AddDocument(project, "Target.gvi", new NoteDocument());
            var first = new NoteCall { Label = "First call" };
            // This call will target Callers.gvi itself, so it is not an instance of Target.gvi.
            var renamed = new NoteCall { Label = "Call of another" };
            var callers = AddDocument(project, "Callers.gvi", new NoteDocument(), first, renamed);
            var second = new NoteCall { Label = "Second call" };
            AddDocument(project, "More.gvi", new NoteDocument(), second);
            // Targets are set in one transaction after every document has been added, so each name
            // refers to an envoy already in the project.
            project.TransactionManager.TransactTopLevel("Call", TransactionPurpose.User, () =>
            {
                first.Target = new QualifiedName("Target.gvi");
                second.Target = new QualifiedName("Target.gvi");
                renamed.Target = new QualifiedName("Callers.gvi");
            });

            var helper = new SearchContentHelper(host, new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"));
            // The query text is empty; the reference category selects by the TargetEnvoy option
            // rather than by words.
            var query = new Query(string.Empty, ReferenceSearchPlugin.ReferenceCategoryId);
            query.QueryOptions[ReferenceSearchPlugin.TargetEnvoy] = target;
            var hits = Hits((await helper.TrySearchWithOptionsAsync(query, null, CancellationToken.None)).TryGetHitList(ReferenceSearchPlugin.ReferenceCategoryId));

            // Each instance is grouped under the file that holds it and leads back to its element.
            Assert.Equal(new[] { "Callers.gvi:First call", "More.gvi:Second call" }, hits.Select(hit => hit.GetCategoryName() + ":" + hit.Title).OrderBy(text => text).ToArray());
            var hit = hits.Single(h => h.Title == "First call");
            // The category id is the encoded name of Callers.gvi, and Target is the parsable
            // identifier of the calling element.
            Assert.Equal(callers.GetEncodedAbsoluteName(), hit.GetCategoryId());
            Assert.Equal(first.Identifier.ToParsableString(), hit.Target);
            Assert.True(hit.IsInDocument());

            // A call moved to another file is no longer an instance.
            project.TransactionManager.TransactTopLevel("Retarget", TransactionPurpose.User, () => second.Target = new QualifiedName("Callers.gvi"));
            // The same query runs again after Second call is retargeted to Callers.gvi, which
            // leaves First call as the only instance.
            hits = Hits((await helper.TrySearchWithOptionsAsync(query, null, CancellationToken.None)).TryGetHitList(ReferenceSearchPlugin.ReferenceCategoryId));
            Assert.Equal(new[] { "First call" }, hits.Select(h => h.Title).ToArray());
        }

        [Fact]
        public async Task AQueryOfSeveralCategoriesGivesTheHitsOfEachAndAnUnknownCategoryFailsTheSearch()
        {
            // Composes both the project text index and the reference search, so one query can
            // address both categories.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(Session), typeof(NoteDocument),
                typeof(ProjectItemInfoDefaultServiceFactory), typeof(SearchableDirtyFileInfo), typeof(ProjectContentIndexPluginForText),
                typeof(SearchProjectFileStatusServiceFactory), typeof(ReferenceSearchPlugin)));
            var project = new Project(host, null, null);
            // The note's text contains "Target.gvi", so the text category finds it while the
            // reference category finds the call.
            var target = AddDocument(project, "Target.gvi", new NoteDocument(), new Note { Label = "Comment", Text = "Target.gvi is called" });
            var call = new NoteCall { Label = "Call" };
            AddDocument(project, "Caller.gvi", new NoteDocument(), call);
            project.TransactionManager.TransactTopLevel("Call", TransactionPurpose.User, () => call.Target = new QualifiedName("Target.gvi"));

            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"));
            // An exact query listing both category ids with no hit limit; the lowercase text still
            // finds the note written as "Target.gvi".
            var query = new Query("target.gvi", SuggestOption.NoSuggestion, int.MaxValue,
                new[] { ProjectContentIndexPluginForText.ProjectTextContentCategoryId, ReferenceSearchPlugin.ReferenceCategoryId }, QueryType.Exact);
            // Both options go on the one query: the target envoy for the reference category and
            // the search root for the project text category.
            query.QueryOptions[ReferenceSearchPlugin.TargetEnvoy] = target;
            query.QueryOptions["SearchRoot"] = project;
            var holder = await session.SearchAsync(query, null, CancellationToken.None);

            // Each category's hits are read from their own list in the same result holder.
            Assert.Equal(new[] { "Comment" }, Hits(holder.TryGetHitList(ProjectContentIndexPluginForText.ProjectTextContentCategoryId)).Select(hit => hit.Title).ToArray());
            Assert.Equal(new[] { "Call" }, Hits(holder.TryGetHitList(ReferenceSearchPlugin.ReferenceCategoryId)).Select(hit => hit.Title).ToArray());

            var unknown = new Query("target", SuggestOption.NoSuggestion, int.MaxValue, new[] { "Reference", "No such category" }, QueryType.Words);
            // An id that no composed plug-in provides makes the whole search throw
            // SearchException, even though it is listed alongside another id.
            await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(unknown, null, CancellationToken.None));
        }

        private static List<IHit> Hits(IHitList list)
        {
            // Reads every hit by index below TotalNumber; a null list gives an empty list, so
            // callers can compare results without a null check.
            return list == null ? new List<IHit>() : Enumerable.Range(0, list.TotalNumber).Select(list.TryGetHit).ToList();
        }
    }
}
