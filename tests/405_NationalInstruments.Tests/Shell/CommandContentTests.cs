/*
 * Drives the shell's command content through exported push-content providers, each bound by a
 * keyword. The keywords are the window keyword, the full type name of the test edit control, and
 * an envoy keyword. `CreateSite` builds a `DocumentEditSite` on a catalog of those providers.
 * Tests then set its `DocumentEditor` to change the active views and read what the command content
 * manager shows. Other tests work on a bare `CommandContentBuilder` to check how roots merge, how
 * palette footers stay apart, how removal requests act, and how tool bars are grouped. `Ids` and
 * `Flatten` turn a context's nested contents into a flat list of command IDs for the asserts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ProjectExplorer.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The edit control of the tests: the view whose type name the editor's content binds to.</summary>
    public class CommandTestEditControl : DocumentEditControl
    {
    }

    /// <summary>Pushes to the title bar of the window, after the badge below.</summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public sealed class TitleBarSearchContent : PushCommandContent
    {
        /// <summary>
        /// Weight 0.4 places Search after the badge (0.2) in the title bar, giving the Badge,
        /// Search order asserted below.
        /// </summary>
        public static readonly ShellRelayCommand Search = new ShellRelayCommand { UniqueId = "Test.Search", Weight = 0.4 };

        /// <summary>
        /// With File Open as its menu parent, Import's command hierarchy runs File, File Open,
        /// Import.
        /// </summary>
        public static readonly ShellRelayCommand Import = new ShellRelayCommand { UniqueId = "Test.Import", MenuParent = MenuPathCommands.FileOpenMenu };

        /// <summary>
        /// Search is added inside the title-bar builder and Import outside it. So only Import ends
        /// up in the manager's menu commands, as the first test asserts.
        /// </summary>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            using (context.AddTitleBarContentBuilder())
            {
                // The visual factory yields the null visual, so no real view is needed.
                context.Add(Search, new NonReusableDelegateVisualFactory(() => PlatformVisual.NullVisual));
            }
            context.Add(Import);
        }
    }

    /// <summary>Pushes the account badge to the title bar.</summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public sealed class TitleBarBadgeContent : PushCommandContent
    {
        /// <summary>
        /// Weight 0.2 puts the badge ahead of Search (0.4) in the title bar.
        /// </summary>
        public static readonly ShellRelayCommand Badge = new ShellRelayCommand { UniqueId = "Test.Badge", Weight = 0.2 };

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            using (context.AddTitleBarContentBuilder())
            {
                context.Add(Badge, new NonReusableDelegateVisualFactory(() => PlatformVisual.NullVisual));
            }
        }
    }

    /// <summary>Pushes a tool bar command for the tests' edit control.</summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.Tests.PlatformFramework.Shell.CommandTestEditControl")]
    public sealed class EditControlContent : PushCommandContent
    {
        public static readonly ShellRelayCommand Zoom = new ShellRelayCommand { UniqueId = "Test.Zoom" };

        /// <summary>
        /// This content is element-level, so it applies only while an edit control of the bound
        /// type name is active.
        /// </summary>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            using (context.AddDocumentToolBarContent())
            {
                context.Add(Zoom);
            }
        }
    }

    /// <summary>Pushes a document tab command for the documents whose envoy has the "TestKind" keyword, and that
    /// keyword's selection commands.</summary>
    [ExportPushCommandContent]
    [BindsToKeyword("TestKind")]
    public sealed class DocumentKindContent : PushCommandContent
    {
        public static readonly ShellRelayCommand Compare = new ShellRelayCommand { UniqueId = "Test.Compare" };

        public static readonly ShellRelayCommand Inspect = new ShellRelayCommand { UniqueId = "Test.Inspect" };

        /// <summary>
        /// This extra keyword becomes one of the active context's current keywords whenever the
        /// provider applies.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords => new[] { new BindingKeyword("TestKind.Commands") };

        /// <summary>
        /// Compare goes to the document tab of documents whose envoy carries "TestKind".
        /// </summary>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            using (context.AddDocumentTabContentBuilder())
            {
                context.Add(Compare);
            }
        }

        /// <summary>
        /// Inspect joins the selection context while a "TestKind" document is active.
        /// </summary>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            context.Add(Inspect);
        }
    }

    /// <summary>
    /// The shell's command content: what the exported providers push for the active views is shown while those views
    /// are active and is gone after; contents pushed to one bar merge in the order of their weights; tool bars take their
    /// commands in a left and a right group; a selection gets its view models' content; a command's visual is found
    /// through the locators registered last first.
    /// </summary>
    public class CommandContentTests
    {
        /// <summary>
        /// A selected view model with no model, view or parent. Its only part in the tests is
        /// supplying the Rename command for its selection context.
        /// </summary>
        private sealed class SelectedItem : IViewModel, IProvideCommandContent
        {
            public static readonly ShellRelayCommand Rename = new ShellRelayCommand { UniqueId = "Test.Rename" };

            public object Model => null;

            public PlatformVisual View => default(PlatformVisual);

            public IViewModel ParentViewModel => null;

            public void CreateCommandContent(ICommandPresentationContext context)
            {
                context.Add(Rename);
            }
        }

        /// <summary>
        /// A locator that logs "name:command ID" to a shared list on every request, so the order in
        /// which locators are asked can be checked.
        /// </summary>
        private sealed class Locator : ICommandSourceLocator
        {
            private readonly List<string> _asked;
            private readonly string _name;

            public Locator(List<string> asked, string name)
            {
                _asked = asked;
                _name = name;
            }

            public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
            {
                // Under Mono no command source loads (their command target is WPF's IInputElement): each locator
                // records that it was asked and finds nothing, so every locator is asked in turn.
                _asked.Add(_name + ":" + command.UniqueId);
                return null;
            }
        }

        private static DocumentEditSite CreateSite()
        {
            // The catalog holds the composition host and the four push-content providers defined
            // above.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(TitleBarSearchContent),
                typeof(TitleBarBadgeContent),
                typeof(EditControlContent),
                typeof(DocumentKindContent)));
            return new DocumentEditSite(host);
        }

        /// <summary>
        /// Makes a document for a new envoy of the given name, adding the given binding keywords
        /// and removing none. Provider binding is based on those keywords.
        /// </summary>
        private static Document CreateDocument(Project project, string name, params string[] keywords)
        {
            var envoy = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                project.AddEnvoy(envoy);
                envoy.ChangeBindingKeywords(keywords.Select(keyword => new BindingKeyword(keyword)), Enumerable.Empty<BindingKeyword>());
            });
            return new Document(envoy, null);
        }

        private static IEnumerable<string> Ids(CommandVisualFactoryContext context)
        {
            return context.CommandContents.SelectMany(Flatten).Select(command => command.UniqueId);
        }

        /// <summary>
        /// Groups are opened recursively, and only leaf commands are returned, so a group's own
        /// command never shows in the IDs. For example, a tool bar group holding Add and Refresh
        /// yields Add and Refresh.
        /// </summary>
        private static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        [Fact]
        public void ContentPushedForTheActiveViewsIsShownWhileTheyAreActiveAndGoneAfter()
        {
            var site = CreateSite();
            var project = new Project(null, null, null);
            var manager = site.CommandContentManager;

            // Both the edit control's provider (bound by type name) and the kind's provider (bound
            // by keyword) apply to this editor.
            site.DocumentEditor = new DocumentEditor(CreateDocument(project, "Kind.gvi", "TestKind")) { Content = new CommandTestEditControl() };
            var active = manager.ActiveEditControlContext;
            // The document tool bar holds only Zoom, the single command the edit control's
            // provider pushes there.
            Assert.Equal(new[] { "Test.Zoom" }, active.GetContent<DocumentToolBarContent>().GetAllCommands().Select(command => command.UniqueId));
            Assert.Contains("Test.Compare", Ids(active));
            Assert.Contains(new BindingKeyword("TestKind.Commands"), ((ICommandPresentationContext)active).CurrentKeywords);

            // Another kind of document in a plain editor: the edit control's and the kind's content is withdrawn.
            site.DocumentEditor = new DocumentEditor(CreateDocument(project, "Other.gvi")) { Content = new DocumentEditControl() };
            active = manager.ActiveEditControlContext;
            // With no provider bound to a plain edit control, the active context has no tool bar
            // content at all.
            Assert.Null(active.GetContent<DocumentToolBarContent>());
            Assert.DoesNotContain("Test.Compare", Ids(active));
            Assert.DoesNotContain("Test.Zoom", Ids(active));

            // The window's own content stays whatever the active view.
            Assert.Equal(new[] { "Test.Badge", "Test.Search" }, PushedViewHelpers.GetTitleBarBarContent(manager).Content.Select(content => content.Command.UniqueId));
            Assert.Contains(TitleBarSearchContent.Import, manager.MenuCommands);
            Assert.DoesNotContain(TitleBarSearchContent.Search, manager.MenuCommands);
        }

        [Fact]
        public void ContentsPushedToOneRootMergeInWeightOrderAndALaterCommandOfTheSameIdReplacesTheEarlier()
        {
            // A bare builder with no site, used to check merging on its own.
            var builder = new CommandContentBuilder(null, null);
            var late = new ShellRelayCommand { UniqueId = "Late", Weight = 0.9 };
            var early = new ShellRelayCommand { UniqueId = "Early", Weight = 0.1 };
            var middle = new ShellRelayCommand { UniqueId = "Middle", Weight = 0.5 };
            var replacement = new ShellRelayCommand { UniqueId = "Middle", Weight = 0.5 };
            var outside = new ShellRelayCommand { UniqueId = "Outside" };

            using (builder.AddMenuBarContentBuilder())
            {
                builder.Add(late);
                builder.Add(middle);
                // Inside a bar builder scope the depth is 1. Outside it, `outside` is added at the
                // top level.
                Assert.Equal(1, builder.Depth);
            }
            builder.Add(outside);
            using (builder.AddMenuBarContentBuilder())
            {
                builder.Add(early);
                builder.Add(replacement);
            }

            var roots = builder.CommandContents.OfType<RootCommandContent>().ToList();
            Assert.Single(roots);
            // The two menu bar scopes merge into one root, ordered by weight (0.1, 0.5, 0.9).
            // `replacement` shares Middle's ID and takes its place.
            Assert.Equal(new ICommandEx[] { early, replacement, late }, roots[0].Content.Select(content => content.Command));
            Assert.Equal(new ICommandEx[] { outside }, builder.CommandContents.Where(content => !(content is RootCommandContent)).Select(content => content.Command));
        }

        [Fact]
        public void APaletteItemsFooterKeepsItsOwnCommandsAndTheContextPalettesTopShelfKeepsItsOwn()
        {
            var builder = new CommandContentBuilder(null, null);
            var launcher = new ShellRelayCommand { UniqueId = "Launcher" };
            var other = new ShellRelayCommand { UniqueId = "Other" };
            var shelf = new ShellRelayCommand { UniqueId = "Shelf" };

            using (PaletteFooterContentBuilderHelpers.AddPaletteFooterContent(builder, "Hardware"))
            {
                builder.Add(launcher);
            }
            using (PaletteFooterContentBuilderHelpers.AddPaletteFooterContent(builder, "Software"))
            {
                builder.Add(other);
            }
            using (builder.AddContextPaletteTopShelfPaletteCommandContent())
            {
                builder.Add(shelf);
            }

            // Footers are keyed by palette ID. `ToDictionary` throws on a duplicate ID, so this
            // also checks that each palette has one footer.
            var footers = builder.CommandContents.OfType<PaletteFooterContent>().ToDictionary(footer => footer.PaletteUniqueId);
            Assert.Equal(new ICommandEx[] { launcher }, footers["Hardware"].Content.Select(content => content.Command));
            Assert.Equal(new ICommandEx[] { other }, footers["Software"].Content.Select(content => content.Command));
            // The context palette's top shelf keeps Shelf apart from both footers.
            Assert.Equal(new ICommandEx[] { shelf }, PaletteFooterContentBuilderHelpers.GetContextPaletteTopShelfPaletteCommandContent(builder).Select(content => content.Command));
        }

        [Fact]
        public void ACommandWhoseRemovalTheContextRecordsIsLeftOutWhenAddedLaterUnlessTheRequestIsWithdrawn()
        {
            var builder = new CommandContentBuilder(null, null);
            var removal = new WithdrawableRemovalService();
            builder.SetService<ICommandRemovalService>(removal);
            var kept = new ShellRelayCommand { UniqueId = "Kept" };

            // The removal is requested before Late is added, so the later add is left out of the
            // content.
            builder.Remove("Late");
            builder.Add(new ShellRelayCommand { UniqueId = "Late" });
            builder.Add(kept);
            Assert.Equal(new[] { "Kept" }, Ids(builder));

            removal.Withdraw("Late");
            // Once the request is withdrawn, Late shows up in its add order without being added
            // again.
            Assert.Equal(new[] { "Late", "Kept" }, Ids(builder));
        }

        private sealed class WithdrawableRemovalService : CommandRemovalService
        {
            /// <summary>
            /// Drops the ID from the service's recorded removal requests.
            /// </summary>
            public void Withdraw(string id) => RemoveUniqueIdRequests.Remove(id);
        }

        [Fact]
        public void AToolBarTakesItsCommandsInALeftAndARightGroupAndCommandsOutsideThemJoinTheLeft()
        {
            var builder = new CommandContentBuilder(null, null);
            var add = new ShellRelayCommand { UniqueId = "Add", Weight = 0.2 };
            var refresh = new ShellRelayCommand { UniqueId = "Refresh", Weight = 0.1 };
            var filter = new ShellRelayCommand { UniqueId = "Filter" };
            var loose = new ShellRelayCommand { UniqueId = "Loose", Weight = 0.05 };

            // The right group is opened first, but the groups come out left then right, as
            // asserted below.
            using (builder.AddProjectExplorerToolBarContent())
            {
                using (builder.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    builder.Add(filter);
                }
                using (builder.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    builder.Add(add);
                    builder.Add(refresh);
                    // Closing the left group closes this group opened in it: the next command goes back to the tool bar.
                    builder.AddGroup(new ShellRelayCommand { UniqueId = "Unclosed" });
                }
                // Loose, added straight to the tool bar, joins the left group after Refresh
                // despite its lower weight, as the asserted order shows.
                builder.Add(loose);
                using (builder.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // A remove inside a reopened left group takes Add out of the left group's
                    // earlier content.
                    builder.Remove("Add");
                }
            }

            var toolBar = builder.GetContent<ShellToolBarContent>();
            var groups = toolBar.Content.Cast<VisualLayoutCommandContent>().ToList();
            Assert.Equal(new[] { ShellToolBar.LeftGroupCommand, ShellToolBar.RightGroupCommand }, groups.Select(group => group.Command));
            Assert.Equal(new ICommandEx[] { refresh, loose, filter }, toolBar.GetAllCommands());
            // The depth is back to 0, so the group left open inside the left group was closed
            // along with it.
            Assert.Equal(0, builder.Depth);
        }

        [Fact]
        public void ASelectionGetsItsViewModelsContentAndTheSelectionContentOfTheProvidersBoundToTheActiveViews()
        {
            var site = CreateSite();
            var item = new SelectedItem();

            // With no active editor, the context holds the item as its selection and only the
            // item's own content.
            var plain = site.CommandContentManager.GetContext(item);
            Assert.Equal(new IViewModel[] { item }, plain.Selection);
            Assert.Equal(new[] { "Test.Rename" }, Ids(plain));

            site.DocumentEditor = new DocumentEditor(CreateDocument(new Project(null, null, null), "Kind.gvi", "TestKind"));
            // An editor with no edit control still binds the document's keyword, so the kind's
            // selection content joins the view model's. The IDs are sorted because their order is
            // not checked.
            Assert.Equal(new[] { "Test.Inspect", "Test.Rename" }, Ids(site.CommandContentManager.GetContext(item)).OrderBy(id => id));
        }

        [Fact]
        public void TheLocatorsAreAskedForACommandsVisualLastRegisteredFirstAndItsMenuPathRunsFromTheOutermostMenu()
        {
            var manager = CreateSite().CommandContentManager;
            var asked = new List<string>();
            var first = new Locator(asked, "first");
            var second = new Locator(asked, "second");

            manager.RegisterCommandSourceLocator(first);
            manager.RegisterCommandSourceLocator(second);
            // Registering `first` again does not move it ahead: the asked order below is `second`
            // then `first`, with each asked once.
            manager.RegisterCommandSourceLocator(first);
            // Every locator finds nothing, so the manager returns null.
            Assert.Null(manager.FindCommandSource(TitleBarSearchContent.Import, false));
            manager.UnregisterCommandSourceLocator(second);
            // After `second` is unregistered, only `first` is asked.
            manager.FindCommandSource(TitleBarSearchContent.Search, true);
            Assert.Equal(new[] { "second:Test.Import", "first:Test.Import", "first:Test.Search" }, asked);

            // The hierarchy runs from the outermost menu down to the command itself.
            Assert.Equal(new[] { MenuPathCommands.FileMenu, MenuPathCommands.FileOpenMenu, TitleBarSearchContent.Import }, manager.GetCommandHierarchy(TitleBarSearchContent.Import));
        }
    }
}
