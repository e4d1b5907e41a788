/*
 * Defines a small persisted document type, StoredNotes, holding StoredNote elements whose text is
 * exposed to search. It also defines one test that writes such a document to a temporary directory
 * next to a file of truncated XML. Both files are added to a project as source file references
 * without loading their models, and a project text search for "red" is then run through a session.
 * The test expects exactly one hit, filed under the readable file's encoded name, and expects that
 * reference to stay unloaded. The temporary directory is deleted whether or not an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>A stored document of the loader tests: text notes, saved in its file.</summary>
    public sealed class StoredNotes : Definition
    {
        /// <summary>
        /// TypeName and Namespace together form the element name a document is written under, and
        /// the same pair registers the parser factory on Create, so the two must change together
        /// for a saved file to be read back.
        /// </summary>
        public const string TypeName = "StoredNotes";
        public const string Namespace = "http://www.ni.com/Search/Tests/Stored";

        /// <summary>
        /// Passing this makes the document the owner of its child elements; Components exposes the
        /// collection so the notes are enumerated with the document.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public StoredNotes()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The binding keyword is TypeName, the same value the test gives its file references as
        /// ModelDefinitionType and the name the definition factory is exported under.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)TypeName;

        public override XName XmlElementName => XName.Get(TypeName, Namespace);

        [XmlParserFactoryMethod(TypeName, Namespace)]
        [ExportDefinitionFactory(TypeName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        public static StoredNotes Create(IElementCreateInfo info)
        {
            var document = new StoredNotes();
            // Init applies the creation info before the document is handed to the parser or
            // factory caller.
            document.Init(info);
            return document;
        }
    }

    /// <summary>A stored note: its text is saved and searched.</summary>
    public sealed class StoredNote : Content
    {
        public const string ElementName = "StoredNote";

        /// <summary>
        /// Registers Text as a string property with an empty default and the string serializer; the
        /// setter lambda goes through the Text property and therefore through the transaction
        /// enlistment below.
        /// </summary>
        public static readonly PropertySymbol TextSymbol = ExposeStaticProperty<StoredNote>(
            "Text", note => note.Text, (note, value) => note.Text = (string)value, PropertySerializers.StringSerializer, string.Empty);

        private string _text = string.Empty;

        public override XName XmlElementName => XName.Get(ElementName, StoredNotes.Namespace);

        public override IDocumentation Documentation => new NamedDocumentation("Stored note");

        public string Text
        {
            get => _text;
            set
            {
                // Assigning an equal value does nothing, so no transaction item is enlisted for
                // it.
                if (_text != value)
                {
                    var old = _text;
                    _text = value;
                    // Enlists the old and new values with the current transaction; the callback
                    // writes _text directly, so restoring a value doesn't enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Text), old, value, (v, _) => _text = v);
                }
            }
        }

        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // A new service is built on every query, so it reports the current Text as the
                // only searchable property.
                var searchable = new DefaultSearchableService(this) { SearchableProperties = new[] { new SearchableProperty(Text) }, Searchable = true };
                return new QueryResult<T>(searchable as T);
            }
            // Every other service type falls back to the base implementation.
            return base.QueryService<T>();
        }

        [XmlParserFactoryMethod(ElementName, StoredNotes.Namespace)]
        public static StoredNote Create(IElementCreateInfo info)
        {
            return new StoredNote();
        }
    }

    /// <summary>
    /// The envoy loader: the project search reads the files whose model is not loaded from their storage into a scratch
    /// file (the envoy's own model stays unloaded); a file that can't be read is left out of the results.
    /// </summary>
    public class EnvoyLoaderTests
    {
        private static readonly Guid ProjectClient = new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}");

        [Fact]
        public void TheProjectSearchFindsTheTextOfAFileThatIsNotLoadedAndLeavesOutAFileThatCantBeRead()
        {
            // The catalog holds only the parts this search uses: the session, the two stored
            // types, the project item services, the project text index plug-in and the unattached
            // envoy loader.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(Session), typeof(StoredNotes), typeof(StoredNote),
                typeof(ProjectItemInfoDefaultServiceFactory), typeof(SearchableDirtyFileInfo), typeof(ProjectContentIndexPluginForText),
                typeof(SearchProjectFileStatusServiceFactory), typeof(UnattachedEnvoyLoader)));
            // A unique folder name keeps repeated or parallel runs from sharing files.
            var directory = Path.Combine(Path.GetTempPath(), "334tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var notes = new StoredNotes();
                var file = SourceFile.Create(host, notes);
                // The note is added in a top-level user transaction, and its text holds the word
                // the search looks for.
                file.TransactionManager.TransactTopLevel("Write", TransactionPurpose.User, () => notes.AddComponent(new StoredNote { Text = "the red wire" }));
                var stored = Path.Combine(directory, "Stored.notes");
                using (var stream = File.Create(stored))
                {
                    // Serializes the whole source file into Stored.notes; the using block closes
                    // the stream before the project reads it.
                    new UniversalGenerator().WriteSourceFile(file, stream);
                }
                var broken = Path.Combine(directory, "Broken.notes");
                // Broken.notes also contains "red" but stops mid-element, so it can't be parsed;
                // the search is expected to skip it instead of reporting a hit or throwing.
                File.WriteAllText(broken, "<SourceFile xmlns=\"http://www.ni.com/PlatformFramework\"><red");

                var project = new Project(host, new FileStorageManager { Host = host }, Path.Combine(directory, "Project.lvproject"));
                // Both references name the StoredNotes type but hold no loaded model, so the
                // search must read each file from StoragePath.
                var envoy = new SourceFileReference { StoragePath = stored, ModelDefinitionType = (BindingKeyword)StoredNotes.TypeName };
                var brokenEnvoy = new SourceFileReference { StoragePath = broken, ModelDefinitionType = (BindingKeyword)StoredNotes.TypeName };
                project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
                {
                    envoy.Name = new QualifiedName("Stored.notes");
                    project.AddEnvoy(envoy);
                    brokenEnvoy.Name = new QualifiedName("Broken.notes");
                    project.AddEnvoy(brokenEnvoy);
                });

                var session = host.GetNonSharedExportedValue<ISession>();
                // The session is initialized with the client id before SearchAsync is called.
                session.Initialize(ProjectClient);
                var query = new Query("red", ProjectContentIndexPluginForText.ProjectTextContentCategoryId);
                query.QueryOptions["SearchRoot"] = project;
                var list = session.SearchAsync(query, CancellationToken.None).Result.TryGetHitList(ProjectContentIndexPluginForText.ProjectTextContentCategoryId);
                // Hits are read by index from 0 to TotalNumber - 1; with one readable and one
                // broken file the expected count is 1.
                var hits = Enumerable.Range(0, list.TotalNumber).Select(list.TryGetHit).ToList();

                var hit = Assert.Single(hits);
                // The category id is the readable reference's encoded absolute name, which ties
                // the hit to Stored.notes.
                Assert.Equal(envoy.GetEncodedAbsoluteName(), hit.GetCategoryId());
                // The file was read for the search without loading its model into the reference.
                Assert.False(envoy.ReferencedFileLoaded);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
