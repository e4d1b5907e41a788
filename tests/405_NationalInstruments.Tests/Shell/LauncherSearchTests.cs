/*
 * Covers the launcher's content reading and search. XML content definitions become page models
 * with weight-ordered project packs, and search index plug-ins index those pages. A Session runs
 * queries across index generators whose metadata names one category and the client ids it serves.
 * FixedIndex shapes each search through queued updates or a set failure. Later tests check how the
 * session wraps errors, how hits with equal titles are told apart, hit equality, and how search
 * exceptions are kept per category. A session's categories are set by Initialize with a client id,
 * or through the launcher search view model's InitializeLauncherSearch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The launcher's content and its search: a content definition read into a page model, the page indexed by the
    /// launcher's index plug-ins, searched through a session from the launcher's search view model, and a hit opened
    /// on its page.
    /// </summary>
    public class LauncherSearchTests
    {
        /// <summary>
        /// Client ids placed in index metadata. Only generators that list the client a session is
        /// initialized for are searched.
        /// </summary>
        private const string LauncherClient = "{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}";
        private const string OtherClient = "{C4421260-2122-48A1-B7A8-3910667D2D0A}";

        /// <summary>
        /// The basics pack has a numeric weight, and the signals pack has the non-numeric "zero".
        /// Basics holds two usable references, one reference with no path, one marked Internal, and
        /// a special case word. Signals holds three filter projects, a complete hyperlink, one
        /// without a description, and a nested category.
        /// </summary>
        private const string LearningContent =
            "<ContentDefinition xmlns='http://www.ni.com/PlatformFramework' Type='Learning' Version='1.0'>" +
            "  <ContentCategory Identifier='basics' Title='Basics' Description='Getting started' Weight='0.7'>" +
            "    <ProjectFileReference StoragePath='Blink/Blink.lvproj' Identifier='blink' Weight='0.5' />" +
            "    <ProjectFileReference StoragePath='Tour/Tour.wbx' Identifier='tour' />" +
            "    <ProjectFileReference Identifier='no-path' />" +
            "    <ProjectFileReference StoragePath='Hidden/Hidden.lvproj' CodeReadiness='Internal' />" +
            "    <SpecialCaseWords><SpecialCaseWord>LED</SpecialCaseWord></SpecialCaseWords>" +
            "  </ContentCategory>" +
            "  <ContentCategory Identifier='signals' Title='Signal Processing' Description='Filters' Weight='zero'>" +
            "    <ProjectFileReference StoragePath='Filters/Lowpass Filter.lvproj' Identifier='lowpass' />" +
            "    <ProjectFileReference StoragePath='Filters/Filter.lvproj' Identifier='filter' />" +
            "    <ProjectFileReference StoragePath='Filters/Filter Design.lvproj' Identifier='design' />" +
            "    <HyperlinkReference Url='http://localhost/help' Title='Help' Description='Online help' />" +
            "    <HyperlinkReference Url='http://localhost/broken' Title='Broken' />" +
            "    <ContentCategory Identifier='nested' Title='Advanced' Description='More'>" +
            "      <ProjectFileReference StoragePath='Advanced/Advanced.lvproj' Identifier='advanced' />" +
            "    </ContentCategory>" +
            "  </ContentCategory>" +
            "</ContentDefinition>";

        private sealed class ContentPage : BaseLauncherPageModel
        {
        }

        private sealed class IndexMetadata : IIndexMetadata
        {
            public string Category { get; set; }

            public string DisplayName { get; set; }

            public IEnumerable<string> ClientIds { get; set; }

            public double Weight { get; set; }
        }

        private sealed class HitActionsMetadata : IHitActionsMetadata
        {
            public IEnumerable<string> Categories { get; set; }
        }

        private sealed class FixedIndex : IndexGeneratorNonPersistent
        {
            public Queue<IndexUpdateCollection> Updates { get; } = new Queue<IndexUpdateCollection>();

            public Exception Failure { get; set; }

            /// <summary>
            /// A set Failure is thrown in place of a result. Otherwise each call dequeues the next
            /// queued update, and once the queue is empty it reports the index unchanged.
            /// </summary>
            public override Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
            {
                if (Failure != null)
                {
                    throw Failure;
                }
                return Task.FromResult(Updates.Count > 0 ? Updates.Dequeue() : new IndexUpdateCollection(UpdateStatus.Unchanged, null));
            }
        }

        /// <summary>
        /// Wraps a generator with metadata for one category and one client. The weight defaults to
        /// 1.0.
        /// </summary>
        private static Lazy<IndexGeneratorNonPersistent, IIndexMetadata> Index(IndexGeneratorNonPersistent generator, string category, string client, double weight = 1.0)
        {
            return new Lazy<IndexGeneratorNonPersistent, IIndexMetadata>(() => generator, new IndexMetadata { Category = category, ClientIds = new[] { client }, Weight = weight });
        }

        private static ContentPage ReadContent(string content, string folder)
        {
            // FilePath is the folder that relative storage paths are resolved against.
            // InitializeReader must succeed before the page reads its content.
            var reader = new LauncherPageXmlReader { FilePath = folder };
            Assert.True(reader.InitializeReader(new MemoryStream(Encoding.UTF8.GetBytes(content))));
            var page = new ContentPage();
            page.AddContent(reader);
            return page;
        }

        private static IEnumerable<IHit> Hits(IHitListHolder holder, string category)
        {
            var list = holder.TryGetHitList(category);
            // Reads every hit in the category's list, calling TryGetHit for each index from
            // HeadOffset through TotalNumber entries.
            return Enumerable.Range(list.HeadOffset, list.TotalNumber).Select(list.TryGetHit);
        }

        [Fact]
        public void ContentDefinitionIsReadIntoWeightOrderedPacksWithProjectsResolvedAgainstItsFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "launcher");
            var page = ReadContent(LearningContent, folder);

            // "zero" is no number, so the signals pack keeps the default weight and the basics pack (0.7) comes last.
            Assert.Equal(new[] { "Signal Processing", "Basics" }, page.ProjectPacks.Select(p => p.Title));
            var basics = page.ProjectPacks[1];
            // A reference without a storage path and one above this build's readiness are left out.
            Assert.Equal(new[] { "Blink", "Tour" }, basics.Children.Select(c => c.Title));
            // Relative paths are combined with the reader's folder and made full.
            Assert.Equal(Path.GetFullPath(Path.Combine(folder, "Blink/Blink.lvproj")), basics.Children[0].FilePath);
            Assert.Equal(new[] { "LED" }, basics.Children[0].SpecialCaseWords);
            var signals = page.ProjectPacks[0];
            // A hyperlink needs a url, a title and a description.
            Assert.Equal(new[] { "Help" }, signals.Hyperlinks.Select(h => h.Title));
            // The nested category becomes a sub pack of signals, not a top-level pack.
            Assert.Equal(new[] { "Advanced" }, signals.SubPacks.Select(p => p.Title));
            // Six projects in all: Blink and Tour, the three filters, and Advanced from the nested
            // pack.
            Assert.Equal(6, page.Projects.Count);
        }

        [Fact]
        public void MalformedContentDefinitionIsRefused()
        {
            var reader = new LauncherPageXmlReader();
            // Unclosed XML and a null stream both make InitializeReader return false.
            Assert.False(reader.InitializeReader(new MemoryStream(Encoding.UTF8.GetBytes("<ContentDefinition"))));
            Assert.False(reader.InitializeReader(null));
        }

        [Fact]
        public async Task LauncherSearchFindsLearningContentAndOpensTheHitOnItsPage()
        {
            var launcher = new LauncherViewModel();
            var learning = new LearningPageViewModel { Model = ReadContent(LearningContent, Path.GetTempPath()) };
            launcher.AddPage(CommonPageIdentifiers.LearningPageId, learning);
            // The learning index serves the launcher's client and the FixedIndex serves another
            // client. The one hit action plugin handles the learning category.
            var session = new Session
            {
                IndexGenerators = new[]
                {
                    Index(new SearchLearningPageIndexPlugin { LauncherViewModel = launcher }, SearchLearningPageIndexPlugin.LearningCategoryId, LauncherClient),
                    Index(new FixedIndex(), "Other", OtherClient),
                },
                HitActionPlugins = new[]
                {
                    new Lazy<HitActions, IHitActionsMetadata>(() => new SearchLearningAction { LauncherViewModel = launcher }, new HitActionsMetadata { Categories = new[] { SearchLearningPageIndexPlugin.LearningCategoryId } }),
                },
            };
            var search = new LauncherSearchViewModel { Session = session };
            // After this call the session's category list holds only the learning category, as
            // checked next.
            search.InitializeLauncherSearch();

            // Only the categories of the launcher's client are searched.
            Assert.Equal(new[] { SearchLearningPageIndexPlugin.LearningCategoryId }, session.CategoryInfoList.Select(c => c.Id));

            // A special case word finds its project; the learning page indexes guided help and the packs too.
            await search.SearchAsync("led", SearchLearningPageIndexPlugin.LearningCategoryId);
            Assert.Equal(new[] { "Blink", "Tour" }, search.HitViewModels.Select(h => h.Title));
            await search.SearchAsync("signal", SearchLearningPageIndexPlugin.LearningCategoryId);
            // "signal" is in the pack's title, and no project title holds it.
            Assert.Equal(new[] { "Signal Processing" }, search.HitViewModels.Select(h => h.Title));
            Assert.False(search.IsBusy);

            // Opening the single hit selects the learning page and highlights the pack by its
            // identifier, "signals".
            await search.OpenHitAsync(SearchLearningPageIndexPlugin.LearningCategoryId, search.HitViewModels.Single().Hit);
            Assert.Same(learning, launcher.SelectedPage);
            Assert.Equal("signals", learning.HighlightedItem);
        }

        [Fact]
        public async Task ExamplesIndexSearchesItsSubpageWithoutThePacks()
        {
            var launcher = new LauncherViewModel();
            var learning = new LearningPageViewModel();
            // The content goes to an examples subpage of the learning page, not to the learning
            // page itself.
            learning.AddSubpage(new ExamplesPageViewModel { Model = ReadContent(LearningContent, Path.GetTempPath()) });
            launcher.AddPage(CommonPageIdentifiers.LearningPageId, learning);
            var session = new Session { IndexGenerators = new[] { Index(new SearchExamplesIndex { LauncherViewModel = launcher }, SearchExamplesIndex.ExamplesCategoryId, LauncherClient) } };
            session.Initialize(new Guid(LauncherClient));

            // The query names no category.
            var hits = Hits(await session.SearchAsync(new Query("advanced", null), CancellationToken.None), SearchExamplesIndex.ExamplesCategoryId);

            Assert.Equal(new[] { "Advanced" }, hits.Select(h => h.Title));
            // The single hit is marked as a leaf in its kind field, so the pack titled "Advanced"
            // is not what matched.
            Assert.Equal(SearchLauncherPageIndexPlugin.LeafKind, hits.Single().Properties[SearchLauncherPageIndexPlugin.KindField]);
        }

        [Fact]
        public async Task HitsMatchEveryWordAndRankTheTitleThatIsOrStartsWithTheQueryFirst()
        {
            var launcher = new LauncherViewModel();
            launcher.AddPage(CommonPageIdentifiers.LearningPageId, new LearningPageViewModel { Model = ReadContent(LearningContent, Path.GetTempPath()) });
            var session = new Session { IndexGenerators = new[] { Index(new SearchLearningPageIndexPlugin { LauncherViewModel = launcher }, SearchLearningPageIndexPlugin.LearningCategoryId, LauncherClient) } };
            session.Initialize(new Guid(LauncherClient));

            var filters = Hits(await session.SearchAsync(new Query("filter", SearchLearningPageIndexPlugin.LearningCategoryId), CancellationToken.None), SearchLearningPageIndexPlugin.LearningCategoryId);
            // The pack matches by its description ("Filters") and comes after the titles that hold the word.
            Assert.Equal(new[] { "Filter", "Filter Design", "Lowpass Filter", "Signal Processing" }, filters.Select(h => h.Title));

            // Two spaces and upper case still match, and every word must be in the hit, so only
            // "Lowpass Filter" has both.
            var lowpass = Hits(await session.SearchAsync(new Query("filter  LOWPASS", SearchLearningPageIndexPlugin.LearningCategoryId), CancellationToken.None), SearchLearningPageIndexPlugin.LearningCategoryId);
            Assert.Equal(new[] { "Lowpass Filter" }, lowpass.Select(h => h.Title));
        }

        [Fact]
        public async Task IndexUpdatesReplaceAddOrDeleteDocumentsAndKeepThemWhenUnchanged()
        {
            var index = new FixedIndex();
            var first = new IndexDoc("Alpha", "a");
            first.Add(new IndexField("group", "one"));
            var second = new IndexDoc("Alpha beta", "b");
            second.Add(new IndexField("group", "two"));
            // The first update creates the index with documents a and b, both holding "alpha".
            index.Updates.Enqueue(new IndexUpdateCollection(UpdateStatus.Create, new[] { first, second }));
            // A delete document carries only the field that picks what to remove. Group "one" is
            // document a's.
            var delete = new IndexDoc { Policy = UpdatePolicy.Delete };
            delete.Add(new IndexField("group", "one"));
            // The second update removes a and adds c.
            index.Updates.Enqueue(new IndexUpdateCollection(UpdateStatus.Success, new[] { delete, new IndexDoc("Alpha gamma", "c") }));
            var session = new Session { IndexGenerators = new[] { Index(index, "Docs", OtherClient) } };
            session.Initialize(new Guid(OtherClient));

            // Each call runs one search, and the results show that each search pulls the next
            // update from the FixedIndex.
            Func<Task<IEnumerable<string>>> search = async () => Hits(await session.SearchAsync(new Query("alpha", "Docs"), CancellationToken.None), "Docs").Select(h => (string)h.Target).ToList();

            Assert.Equal(new[] { "a", "b" }, await search());
            Assert.Equal(new[] { "b", "c" }, await search());
            // No more updates: the generator reports the index unchanged.
            Assert.Equal(new[] { "b", "c" }, await search());
        }

        [Fact]
        public async Task SearchErrorsAreSearchExceptions()
        {
            var failing = new FixedIndex { Failure = new IOException("disk") };
            var session = new Session
            {
                IndexGenerators = new[] { Index(failing, "Docs", OtherClient) },
                HitActionPlugins = Enumerable.Empty<Lazy<HitActions, IHitActionsMetadata>>(),
            };
            // Searching before Initialize already throws a SearchException.
            await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("x", "Docs"), CancellationToken.None));

            session.Initialize(new Guid(OtherClient));
            // A category with no generator also throws.
            await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("x", "Unknown"), CancellationToken.None));
            var error = await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("x", "Docs"), CancellationToken.None));
            // The generator's IOException becomes the SearchException's inner exception.
            Assert.IsType<IOException>(error.InnerException);
            // Opening a hit with no hit action plugins throws as well.
            await Assert.ThrowsAsync<SearchException>(() => session.OpenHitAsync("Docs", new Hit()));

            // The launcher search keeps its pane when the search fails.
            var search = new LauncherSearchViewModel { Session = session };
            // The launcher search handles the failure and ends with no hits and not busy.
            await search.SearchAsync("x", "Docs");
            Assert.Empty(search.HitViewModels);
            Assert.False(search.IsBusy);
        }

        [Fact]
        public void HitsWithTheSameTitleShowTheirTargets()
        {
            // A shared map of the titles seen so far, against which each hit checks itself in
            // turn.
            var titles = new Dictionary<string, HitViewModel>();
            var first = new HitViewModel(new Hit { Title = "Blink", Target = "a" }, null);
            var second = new HitViewModel(new Hit { Title = "Blink", Target = "b" }, null);
            var other = new HitViewModel(new Hit { Title = "Tour", Target = "c" }, null);

            foreach (var hit in new[] { first, second, other })
            {
                hit.CheckTitleConflicts(titles);
            }

            // Both Blink hits show their target in parentheses, even the first one checked, while
            // the unique Tour does not.
            Assert.Equal(new[] { "Blink (a)", "Blink (b)", "Tour" }, new[] { first, second, other }.Select(h => h.DisplayTitle));
        }

        [Fact]
        public void EqualHitsAreMergedByDistinct()
        {
            // Two hits with equal title, image path and target count as equal, so Distinct keeps
            // one.
            var hits = new[] { new Hit { Title = "Add", ImagePath = "add.png", Target = 1 }, new Hit { Title = "Add", ImagePath = "add.png", Target = 1 } };

            Assert.Single(hits.Distinct());
        }

        [Fact]
        public void SearchExceptionHolderKeepsTheLastExceptionOfEachCategory()
        {
            var holder = new SearchExceptionHolder();
            holder.AddSearchException("a", new SearchException("first"));
            // Adding to category "a" twice keeps the second exception.
            holder.AddSearchException("a", new SearchException("second"));
            var other = new SearchExceptionHolder();
            other.AddSearchException("b", new SearchException("third"));

            holder.MergeSearchException(other);

            // Merging brings in "b", for a count of 2. A category never added gives null.
            Assert.Equal(2, holder.Count);
            Assert.Equal("second", holder.TryGetSearchException("a").Message);
            Assert.Null(holder.TryGetSearchException("c"));
        }
    }
}
