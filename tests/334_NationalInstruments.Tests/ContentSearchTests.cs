/*
 * Tests of the search over document contents and project files. NoteDocument is a definition whose
 * components are Note contents, and each Note answers an ISearchable query with its text plus an
 * optional code text and comment, and is unsearchable when hidden. ContentSearchTests composes the
 * document content index plug-ins, embeds one note document in a project, and searches with that
 * document as the "SearchRoot" query option. ProjectSearchTests composes the project file and
 * content index plug-ins, adds documents in transactions, and searches with the project as the
 * root. Those tests also cover hit opening, unsaved edits and dirty file records. Each test builds
 * its own composition host, and test parallelization is turned off at assembly level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using Xunit;

// The composition hosts of the tests share the composition sets (static); they are created one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>A document of the content search tests: notes. Its files show in the project explorer.</summary>
    public sealed class NoteDocument : Definition
    {
        /// <summary>
        /// One keyword serves as the definition factory key, the model definition type and the XML
        /// element's local name. ProjectSearchTests.AddDocument sets the same keyword as each
        /// envoy's ModelDefinitionType.
        /// </summary>
        public const string TypeName = "NoteDocument";

        /// <summary>
        /// Owned by this document and returned by Components; the tests add notes to it through
        /// AddComponent inside transactions.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public NoteDocument()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)TypeName;

        public override XName XmlElementName => XName.Get(TypeName, "http://www.ni.com/Search/Tests");

        /// <summary>
        /// The factory is exported under TypeName and also carries the static binding keyword
        /// ProjectItemInfoDefaultService.
        /// </summary>
        [ExportDefinitionFactory(TypeName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        public static NoteDocument Create(IElementCreateInfo info)
        {
            var document = new NoteDocument();
            // Init applies the create info to the new document before the factory returns it.
            document.Init(info);
            return document;
        }
    }

    /// <summary>A note: its name and text are what a search finds; a hidden note is not searched.</summary>
    public sealed class Note : Content
    {
        /// <summary>
        /// Holds nested notes, such as the inner note that
        /// HiddenAndNestedContentsAndFilteredTextsAreIndexedByTheirRules adds under an outer one.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public Note()
        {
            _components = new OwnerComponentCollection(this);
        }

        public string Label { get; set; }

        public string Text { get; set; }

        public string Comment { get; set; }

        public string Code { get; set; }

        public bool Hidden { get; set; }

        public override IEnumerable<Element> Components => _components;

        public override XName XmlElementName => XName.Get("Note", "http://www.ni.com/Search/Tests");

        /// <summary>
        /// A new documentation object is built from Label on every call; the tests see the label as
        /// each hit's title, for example Cable.
        /// </summary>
        public override IDocumentation Documentation => new NoteDocumentation(Label);

        /// <summary>
        /// Builds a new searchable service on every ISearchable query, so it reflects the note's
        /// current property values. Every other service type is left to the base class.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Text is always the first property; Code and Comment follow only when they are
                // set.
                var properties = new List<SearchableProperty> { new SearchableProperty(Text) };
                if (Code != null)
                {
                    // Code is tagged for the text search attached plug-in, which turns each match
                    // in it into its own hit with a text range.
                    properties.Add(new SearchableProperty(Code) { AttachedSearchBaseName = AttachedPlugin.TextSearchAttachedPlugin });
                }
                if (Comment != null)
                {
                    // A comment gets the filter name Comments, which a hit found through it
                    // carries in its Filter property.
                    properties.Add(new SearchableProperty(Comment) { FilterName = "Comments" });
                }
                // Searchable is false for a hidden note, so the index leaves it out. SearchType
                // labels every note's entries as Note.
                var searchable = new DefaultSearchableService(this) { SearchableProperties = properties, Searchable = !Hidden, SearchType = "Note" };
                // T is ISearchable in this branch, so the cast yields the service.
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Name and InstanceName both return the label, and Description is always empty.
        /// </summary>
        private sealed class NoteDocumentation : IDocumentation
        {
            public NoteDocumentation(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public string Description => string.Empty;

            public string InstanceName => Name;
        }
    }

    /// <summary>
    /// The document content index plug-ins: the find pane hands the search session an editor root as the query's
    /// search root, the plug-ins index its searchable contents, and the session's query finds them.
    /// </summary>
    public class ContentSearchTests
    {
        /// <summary>
        /// The client id passed to Session.Initialize. With this host, the session offers only the
        /// document text content category, as the first test asserts.
        /// </summary>
        private static readonly Guid DocumentClient = new Guid("{823C210B-5109-4591-BD22-5BEBF4A381C0}");

        private static (ISession Session, NoteDocument Document, EmbeddedDefinitionReference Envoy) CreateDocument(params Note[] notes)
        {
            return CreateDocument(new Type[0], notes);
        }

        /// <summary>
        /// Builds a fresh host for each call, with the two document content index plug-ins,
        /// AttachedPlugin and any extra parts appended. The envoy is named, added to the project
        /// and given its definition, and the notes are added, all in one top-level user
        /// transaction.
        /// </summary>
        private static (ISession Session, NoteDocument Document, EmbeddedDefinitionReference Envoy) CreateDocument(Type[] moreParts, params Note[] notes)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[]
            {
                typeof(CompositionHost),
                typeof(Session),
                typeof(DocumentContentIndexPluginForText),
                typeof(DocumentContentIndexPluginForObject),
                typeof(AttachedPlugin),
            }.Concat(moreParts)));
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference();
            var document = new NoteDocument();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Notes.gvi");
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(document);
                foreach (var note in notes)
                {
                    document.AddComponent(note);
                }
            });
            // A non-shared export gives each document its own session, which must be initialized
            // before it is searched.
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(DocumentClient);
            return (session, document, envoy);
        }

        /// <summary>
        /// Puts the root under the SearchRoot option and blocks on the asynchronous search. The
        /// result is the hit list of the one requested category.
        /// </summary>
        private static IHitList Search(ISession session, string text, string category, object searchRoot)
        {
            var query = new Query(text, category);
            query.QueryOptions["SearchRoot"] = searchRoot;
            return session.SearchAsync(query, CancellationToken.None).Result.TryGetHitList(category);
        }

        /// <summary>
        /// Yields hits lazily by index, from 0 to TotalNumber minus 1, so each enumeration calls
        /// TryGetHit again.
        /// </summary>
        private static IEnumerable<IHit> Hits(IHitList list)
        {
            for (var i = 0; i < list.TotalNumber; i++)
            {
                yield return list.TryGetHit(i);
            }
        }

        [Fact]
        public void TheTextOfADocumentsContentIsFoundAndTheHitLeadsBackToItsElementAndFile()
        {
            var cable = new Note { Label = "Cable", Text = "route the red wire" };
            var (session, document, envoy) = CreateDocument(cable, new Note { Label = "Power", Text = "five volts" });

            // The object content index is a prototype part: the composition leaves it out.
            Assert.Equal(
                new[] { DocumentContentIndexPluginForText.DocumentTextContentCategoryId },
                session.CategoryInfoList.Select(category => category.Id).ToArray());

            // The root is the document itself, and only the cable note holds both words.
            var hit = Hits(Search(session, "red wire", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, document)).Single();
            Assert.Equal("Cable", hit.Title);
            // The target is the element's parsable identifier, and the category id and name are
            // the file's encoded absolute name and its name. These are the values that lead back
            // to the element and its file.
            Assert.Equal(cable.Identifier.ToParsableString(), hit.Target);
            Assert.Equal(envoy.GetEncodedAbsoluteName(), hit.GetCategoryId());
            Assert.Equal("Notes.gvi", hit.GetCategoryName());
            Assert.True(hit.IsInDocument());
            Assert.False(hit.IsOnFilePane());
        }

        [Fact]
        public void HiddenAndNestedContentsAndFilteredTextsAreIndexedByTheirRules()
        {
            var inner = new Note { Label = "Inner", Text = "nested red" };
            // The outer note's text lacks "red", so only its comment can match.
            var outer = new Note { Label = "Outer", Text = "outer", Comment = "red comment" };
            var hidden = new Note { Label = "Hidden", Text = "red too", Hidden = true };
            var (session, document, _) = CreateDocument(outer, hidden);
            // The inner note is nested after the document and session exist, in its own
            // transaction on the document's transaction manager.
            document.TransactionManager.TransactTopLevel("Nest", TransactionPurpose.User, () => outer.AddComponent(inner));

            var hits = Hits(Search(session, "red", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, document)).ToList();

            // The hidden note is not searched; the nested note is; the outer note's comment is its own filtered document.
            Assert.Equal(new[] { "Inner", "Outer" }, hits.Select(h => h.Title).OrderBy(t => t).ToArray());
            // The Outer hit comes from the comment property, so it carries that property's filter
            // name.
            Assert.Equal("Comments", hits.Single(h => h.Title == "Outer").Properties[FieldName.Filter]);
            // The full display name joins the names of the nesting notes, here Outer then Inner.
            Assert.Equal("Outer/Inner", hits.Single(h => h.Title == "Inner").Properties["resultFullDisplayName"]);
        }

        [Fact]
        public void AnAttachedTextIsSearchedByItsPluginAndEachMatchBecomesAHitAtItsPlace()
        {
            var newLine = Environment.NewLine;
            // The code holds "red" three times: once at the start of the first line and twice on
            // the second.
            var script = new Note { Label = "Script", Text = "script", Code = "red = 1" + newLine + "x = red + red" };
            var (session, document, _) = CreateDocument(script);

            var hits = Hits(Search(session, "red", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, document)).ToList();

            // Offset where the second line starts. With a one-character newline it is 8, giving
            // the ranges (0,3), (12,15) and (18,21); with a two-character newline it is 9.
            var second = ("red = 1" + newLine).Length;
            Assert.Equal(
                new[] { new TextOffsetRange(0, 3), new TextOffsetRange(second + 4, second + 7), new TextOffsetRange(second + 10, second + 13) },
                hits.Select(h => (TextOffsetRange)h.Properties[FieldName.TextLocation]).ToArray());
            // Every match in the attached text keeps the owning note's title and target; only the
            // text location differs.
            Assert.All(hits, h => Assert.Equal("Script", h.Title));
            Assert.All(hits, h => Assert.Equal(script.Identifier.ToParsableString(), h.Target));

            // Found by its other text, the note keeps its one hit.
            Assert.Single(Hits(Search(session, "script", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, document)));
        }

        [Fact]
        public async Task OpeningAHitOfTheFindPaneSelectsItsElementInTheEditSitesDocument()
        {
            var cable = new Note { Label = "Cable", Text = "route the red wire" };
            // Adds the document manager, the document content action plug-in and the project
            // tests' feature set to the host, so the hit can be opened.
            var (session, definition, envoy) = CreateDocument(
                new[] { typeof(DocumentManager), typeof(DocumentContentActionPlugin), typeof(ProjectSearchTests.ContentActionTestFeatureSet) },
                new Note { Label = "Power", Text = "five volts" },
                cable);
            var host = envoy.Host;
            // Cast to the concrete manager so the test can set the active project to the envoy's
            // project.
            var documents = (DocumentManager)host.GetSharedExportedValue<IDocumentManager>();
            documents.ActiveProject = envoy.Project;
            var editControl = new DocumentEditControl();
            // The edit site's editor is bound to the envoy's document and shows the edit control
            // that the designer below wraps.
            var site = new DocumentEditSite(host) { DocumentEditor = new DocumentEditor(documents.BindDocument(envoy)) { Content = editControl } };
            var designer = new DesignerEditControlViewModel(editControl) { Definition = definition };
            // The selection tool over the designer is where the opened hit's selection is checked.
            var selectionTool = new SelectionToolViewModel(designer);
            var hit = Hits(Search(session, "red wire", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, definition)).Single();
            var options = new OpenHitOptions();
            // The site is attached to the options as a service, so the open can reach the edit
            // site's document.
            options.AttachService(site);

            await host.GetSharedExportedValue<HitActions>().HitOpenAsync(hit, options);

            // Exactly the cable note's view model is selected, not the power note's.
            Assert.Equal(new[] { designer.FindOrCreateViewModelForModel(null, cable) }, selectionTool.SelectedItems);
        }

        [Fact]
        public void WithoutASearchRootTheIndexIsEmpty()
        {
            var (session, _, _) = CreateDocument(new Note { Label = "Cable", Text = "red" });

            // The note holds "red", yet a null root yields a list with zero hits.
            Assert.Equal(0, Search(session, "red", DocumentContentIndexPluginForText.DocumentTextContentCategoryId, null).TotalNumber);
        }
    }

    /// <summary>
    /// The project search: the files pane's index lists a project's files, and the project content indexes search the
    /// contents of every file of the project given as the search root.
    /// </summary>
    public class ProjectSearchTests
    {
        private static readonly Guid ProjectClient = new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}");
        /// <summary>
        /// The same id as the command search tests' unified search client; with it, the session
        /// searches the files category.
        /// </summary>
        private static readonly Guid FilesClient = new Guid("{C4421260-2122-48A1-B7A8-3910667D2D0A}");

        /// <summary>
        /// Each call composes a new host with the project file index, both project content index
        /// plug-ins, the dirty file info and the file status service factory.
        /// </summary>
        private static ICompositionHost CreateHost()
        {
            return CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(Session),
                typeof(NoteDocument),
                typeof(ProjectItemInfoDefaultServiceFactory),
                typeof(SearchableDirtyFileInfo),
                typeof(ProjectFileIndexPlugin),
                typeof(ProjectContentIndexPluginForText),
                typeof(ProjectContentIndexPluginForObject),
                typeof(SearchProjectFileStatusServiceFactory)));
        }

        /// <summary>
        /// Like ContentSearchTests.CreateDocument, but the envoy is typed as a note document, and
        /// the transaction name includes the file name.
        /// </summary>
        private static EmbeddedDefinitionReference AddDocument(Project project, string name, params Note[] notes)
        {
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)NoteDocument.TypeName };
            var document = new NoteDocument();
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(document);
                foreach (var note in notes)
                {
                    document.AddComponent(note);
                }
            });
            return envoy;
        }

        /// <summary>
        /// Creates and initializes a new session on every call, so each search starts from a fresh
        /// session on the same host. All hits are copied into a list by index.
        /// </summary>
        private static List<IHit> Search(ICompositionHost host, Guid client, string category, string text, Project project)
        {
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(client);
            var query = new Query(text, category);
            query.QueryOptions["SearchRoot"] = project;
            var list = session.SearchAsync(query, CancellationToken.None).Result.TryGetHitList(category);
            return Enumerable.Range(0, list.TotalNumber).Select(list.TryGetHit).ToList();
        }

        [Fact]
        public void TheFilesPaneFindsTheProjectsFilesByName()
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var wiring = AddDocument(project, "Wiring.gvi");
            AddDocument(project, "Power.gvi");

            // The lower-case word "wiring" matches the file Wiring.gvi, and Power.gvi is not
            // returned.
            var hit = Search(host, FilesClient, ProjectFileIndexPlugin.ProjectFileCategoryId, "wiring", project).Single();

            Assert.Equal("Wiring.gvi", hit.Title);
            Assert.Equal(wiring.GetEncodedAbsoluteName(), hit.Target);
            Assert.True(hit.IsOnFilePane());
        }

        [Fact]
        public void TheContentsOfEveryFileAreFoundAndAFileThatLeavesTakesItsContentsAlong()
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var wiring = AddDocument(project, "Wiring.gvi", new Note { Label = "Cable", Text = "red wire" });
            AddDocument(project, "Power.gvi", new Note { Label = "Supply", Text = "red light" }, new Note { Label = "Fuse", Text = "blue" });

            var hits = Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "red", project);
            // Each hit is keyed by its file name and note title and sorted. The Fuse note's "blue"
            // text does not match.
            Assert.Equal(new[] { "Power.gvi:Supply", "Wiring.gvi:Cable" }, hits.Select(h => h.GetCategoryName() + ":" + h.Title).OrderBy(t => t).ToArray());
            Assert.All(hits, h => Assert.True(h.IsInDocument()));

            // After the file leaves the project, the next search returns no hits from it.
            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(wiring));

            hits = Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "red", project);
            Assert.Equal(new[] { "Supply" }, hits.Select(h => h.Title).ToArray());
        }

        [Fact]
        public async Task AProjectIsSearchedThroughItsHostAndExactMatchFindsOnlyWholeWords()
        {
            // The host's find settings (the plug-in assembly's internal part) say whether only whole words match. The
            // searchable contents they know are gathered once a process (the find settings tests' note among them).
            var findSettingsPart = typeof(FrequentSearchManager).Assembly.GetType("NationalInstruments.Restricted.Search.Plugins.UI.FindReplace.FindSettings", true);
            // The host has no file index; its parts are the text content index, the find settings
            // and TestNote.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(Session),
                typeof(NoteDocument),
                typeof(ProjectItemInfoDefaultServiceFactory),
                typeof(SearchableDirtyFileInfo),
                typeof(ProjectContentIndexPluginForText),
                typeof(TestNote),
                findSettingsPart));
            var project = new Project(host, null, null);
            AddDocument(project, "Wiring.gvi", new Note { Label = "Cable", Text = "red wire" }, new Note { Label = "Paint", Text = "reddish" });
            var reports = new List<IHitListHolder>();

            // Searches through the project's host. The progress records each reported holder
            // inline.
            var holder = await SearchProjectProvider.SearchProjectAsync(project, "red", new SynchronousProgress<IHitListHolder>(reports.Add), CancellationToken.None);
            var category = ProjectContentIndexPluginForText.ProjectTextContentCategoryId;
            // Without exact matching, "red" also matches "reddish", so both notes are found. The
            // search reports one holder, the same one it returns.
            Assert.Equal(new[] { "Cable", "Paint" }, holder.TryGetHitList(category).Select(h => h.Title).OrderBy(t => t).ToArray());
            Assert.Same(holder, reports.Single());

            // The find settings are a shared export, so turning on exact match affects the next
            // project search on this host.
            host.GetSharedExportedValue<IFindSettings>().ExactMatch = true;
            // This overload takes no progress or token. With exact match on, "reddish" no longer
            // matches the whole word "red".
            holder = await SearchProjectProvider.SearchProjectAsync(project, "red");
            Assert.Equal(new[] { "Cable" }, holder.TryGetHitList(category).Select(h => h.Title).ToArray());
        }

        /// <summary>Reports on the caller's thread (Progress posts to the thread pool).</summary>
        private sealed class SynchronousProgress<T> : IProgress<T>
        {
            private readonly Action<T> _report;

            public SynchronousProgress(Action<T> report)
            {
                _report = report;
            }

            /// <summary>
            /// Calls the action directly on the reporting thread, so reports.Add has run by the
            /// time Report returns.
            /// </summary>
            public void Report(T value)
            {
                _report(value);
            }
        }

        [Fact]
        public async Task OpeningAContentHitSelectsItsElementInTheDesignerOfItsDocument()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(Session),
                typeof(NoteDocument),
                typeof(ProjectItemInfoDefaultServiceFactory),
                typeof(SearchableDirtyFileInfo),
                typeof(ProjectContentIndexPluginForText),
                typeof(DocumentManager),
                typeof(ProjectContentActionPlugin),
                typeof(ContentActionTestFeatureSet)));
            var project = new Project(host, null, null);
            var cable = new Note { Label = "Cable", Text = "red wire" };
            var wiring = AddDocument(project, "Wiring.gvi", new Note { Label = "Fuse", Text = "blue" }, cable);
            var documents = (DocumentManager)host.GetSharedExportedValue<IDocumentManager>();
            documents.ActiveProject = project;
            // The file is open in an editor whose designer shows its notes.
            var document = documents.BindDocument(wiring);
            var editControl = new DocumentEditControl();
            // The editor ties the bound document to the edit control; the test keeps no reference
            // to it.
            new DocumentEditor(document) { Content = editControl };
            // The designer shows the envoy's embedded note document, the same definition in which
            // the hit's note lives.
            var designer = new DesignerEditControlViewModel(editControl) { Definition = wiring.ReferenceDefinition };
            var selectionTool = new SelectionToolViewModel(designer);
            var hit = Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "red", project).Single();

            // No options are given, so the open works from the hit and the shared document manager
            // alone.
            await host.GetSharedExportedValue<HitActions>().HitOpenAsync(hit);

            // Opening the hit activates its bound document and selects the cable note, not the
            // fuse.
            Assert.Same(document, documents.ActiveDocument);
            Assert.Equal(new[] { designer.FindOrCreateViewModelForModel(null, cable) }, selectionTool.SelectedItems);

            // Once the file has left the project its hit opens nothing.
            selectionTool.DeselectAll();
            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(wiring));
            await host.GetSharedExportedValue<HitActions>().HitOpenAsync(hit);
            // The hit still names the removed file, but opening it selects nothing.
            Assert.Empty(selectionTool.SelectedItems);
        }

        /// <summary>The feature set of the hit action tests: each envoy is edited as itself.</summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class ContentActionTestFeatureSet : IApplicationFeatureSet
        {
            public bool AllowParsingOfUnknownElementsAndProperties => false;

            public string ApplicationNameIdentifier => "SearchApp";

            /// <summary>
            /// Each envoy is edited as itself. Parsing of unknown elements is off, and node layout
            /// is Legacy.
            /// </summary>
            public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

            public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
        }

        [Fact]
        public void TheUnsavedEditsOfALoadedFileAreSearched()
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var note = new Note { Label = "Cable", Text = "red wire" };
            var envoy = AddDocument(project, "Wiring.gvi", note);
            Assert.Single(Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "red", project));

            // The text changes outside any transaction, and the file is never saved.
            note.Text = "green wire";

            // The next searches see the new text; the note's searchable service reads the current
            // Text value on every query.
            Assert.Empty(Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "red", project));
            Assert.Single(Search(host, ProjectClient, ProjectContentIndexPluginForText.ProjectTextContentCategoryId, "green", project));
        }
    
        [Fact]
        public void ARenamedOrRemovedFileIsRecordedDirtyForEachIndexOnce()
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var wiring = AddDocument(project, "Wiring.gvi");
            var dirtyFiles = host.GetSharedExportedValue<SearchableDirtyFileInfo>();
            // Any object can key the dirty file records; these two stand for two separate indexes.
            var textIndex = new object();
            var objectIndex = new object();
            // The envoy's services bind when they are first asked for (the explorer and the shell ask); its definition is
            // loaded, so the file is recorded as loaded for each index.
            Assert.Contains(wiring.QueryService<EnvoyService>(), service => service is SearchProjectFileStatusService);
            // Taking removes the record for that key only, so the object index still gets its own
            // Loaded record.
            Assert.Equal(DirtyFileStatus.Loaded, dirtyFiles.TakeDirtyFiles(textIndex).Single().Status);
            Assert.Equal(DirtyFileStatus.Loaded, dirtyFiles.TakeDirtyFiles(objectIndex).Single().Status);

            project.TransactionManager.TransactTopLevel("Rename", TransactionPurpose.User, () => wiring.Name = new QualifiedName("Cables.gvi"));

            var dirty = dirtyFiles.TakeDirtyFiles(textIndex).Single();
            // The record holds the file's new name with an empty first part, and its status is
            // AddedOrModified.
            Assert.Equal(new QualifiedName("", "Cables.gvi"), dirty.Name);
            Assert.Equal(DirtyFileStatus.AddedOrModified, dirty.Status);
            // A second take for the same index is empty, while the other index still holds one
            // record of its own.
            Assert.Empty(dirtyFiles.TakeDirtyFiles(textIndex));
            Assert.Single(dirtyFiles.TakeDirtyFiles(objectIndex));

            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(wiring));

            // Removing the file records it as Removed for the index on its next take.
            Assert.Equal(DirtyFileStatus.Removed, dirtyFiles.TakeDirtyFiles(textIndex).Single().Status);
        }
    }
}
