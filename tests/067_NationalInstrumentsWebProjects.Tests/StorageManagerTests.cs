/*
 * Exercises the web projects' storage managers end to end inside a fresh composition host per
 * test. The constructor builds the host over an empty temporary component folder and adds the
 * source-model parts and both storage types. NewProject then creates a project through the chosen
 * exported storage type and adds one source-file reference. Each test initializes storage before
 * it writes, reads or deletes that item. The Saved and Read helpers turn the managers' completion
 * callbacks into returned tuples, so the results can be asserted in line. Dispose tears down the
 * host and then removes the folder.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.ResourceManager;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.Web.Projects;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// The web projects' storage managers as the shell joins them: a storage type exported to the composition host
    /// makes the manager, a new project takes it, the project's storage is initialized (a project made in the store),
    /// and the project's items are written, read and deleted through it; over local (isolated) storage and over the
    /// storage service played by a loopback server.
    /// </summary>
    public sealed class StorageManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder and host.
        /// The GUID in "N" format is 32 hex digits with no dashes.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "webprojects" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public StorageManagerTests()
        {
            // The folder is created first because it is handed to the host as its component
            // location.
            Directory.CreateDirectory(_directory);
            // The folder is new and empty, so it adds no parts. The catalog below supplies every
            // type these tests compose.
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // Both storage types are exported here so StorageType can find them by name. The other
            // types supply the project, target, file-reference, error-helper and resource parts
            // the tests create.
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy),
                typeof(SourceFileReference), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider),
                typeof(DiagramResourceManager), typeof(WebProjectErrorHelper), typeof(Projects.Resources.WebProjectResources),
                typeof(IsolatedStorageType), typeof(RalneLorStorageType)));
        }

        public void Dispose()
        {
            // The host is disposed before its component folder is deleted.
            _host.Dispose();
            // An IOException on delete, which includes DirectoryNotFoundException, is swallowed so
            // cleanup never fails a test.
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        private IStorageType StorageType(string name)
        {
            // Single throws when no export, or more than one export, carries the name, so each
            // storage type name must be exported exactly once.
            return _host.GetExports<IStorageType, IStorageTypeInfo>().Single(e => e.Metadata.Name == name).Value;
        }

        /// <summary>A new project stored at <paramref name="storagePath"/> through the named storage type, with one source file.</summary>
        private Project NewProject(string storageTypeName, string storagePath, out SourceFileReference item)
        {
            // The storage type passed in decides which manager the project gets; the tests assert
            // the manager's concrete type.
            SourceFile projectFile = Project.CreateNewProject(_host, StorageType(storageTypeName));
            var project = (Project)projectFile.MainDefinition;
            // With "Tank.x3p" as the path, the stored project is named "Tank" with root item
            // "Tank.x3p", as the first two tests check.
            project.StoragePath = storagePath;
            // Reads complete on the store's threads; no dispatcher runs here to advance the manager's read queue.
            ((StorageManager)project.StorageManager).SynchronousIO = true;
            // The reference is added and given its storage path inside one user transaction, which
            // is then committed.
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                item = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                // This is a flat name with an extension, the form ValidateStoragePath accepts in
                // the path test.
                item.FullStoragePath = "Main.x3";
                transaction.Commit();
            }
            return project;
        }

        private static Tuple<bool, Exception> Saved(Action<SaveComplete> start)
        {
            // The start action gets a SaveComplete callback whose success flag and error are
            // packed into one tuple, and Calls.Args returns that tuple to the caller.
            return Calls.Args<Tuple<bool, Exception>>(done => start((success, error) => done(Tuple.Create(success, error))));
        }

        private static Tuple<string, Exception> Read(StorageManager manager, string name)
        {
            // The stream is read to its end as text. A null stream leaves the text null, so a
            // failed read comes back as (null, error).
            return Calls.Args<Tuple<string, Exception>>(done => manager.OpenReadStream(name, null, (stream, error) =>
                done(Tuple.Create(stream == null ? null : new StreamReader(stream).ReadToEnd(), error))));
        }

        [Fact]
        public void ALocalProjectIsMadeInIsolatedStorageAndItsItemsAreWrittenReadAndDeleted()
        {
            SourceFileReference item;
            Project project = NewProject("Local Storage", "Tank.x3p", out item);
            // The "Local Storage" type produces an IsolatedStorageManager.
            var manager = Assert.IsType<IsolatedStorageManager>(project.StorageManager);

            // Initialization must come first; the uninitialized-manager test shows that reads,
            // saves and deletes are refused before it. A null exception means success.
            Assert.Null(Calls.Args<Exception>(done => manager.InitializeStorage(null, done)));
            // The local services client lists the current user's projects, and the project just
            // made must appear there under the manager's project ID.
            var listed = Calls.Args<GetProjectsForCurrentUserCompletedEventArgs>(done => ProjectServicesClient.Create(ClientArgs.CreateLocal()).GetProjectsForCurrentUserAsync(done));
            var stored = listed.GetProjects().Single(p => p.Id == manager.ProjectProvider.ProjectID);
            Assert.Equal("Tank", stored.ProjectName);
            Assert.Equal("Tank.x3p", stored.RootItem);

            Assert.Equal(Tuple.Create(true, (Exception)null), Saved(done => item.WriteToStorage(null, done)));
            var read = Read(manager, "Main.x3");
            Assert.Null(read.Item2);
            // The file written for the reference contains "DefaultTarget", the target it was added
            // under.
            Assert.Contains("DefaultTarget", read.Item1);

            // A successful delete reports (true, null). The next read then gets no stream and an
            // error instead.
            Assert.Equal(Tuple.Create(true, (Exception)null), Saved(done => manager.DeleteProjectItem(item, null, done)));
            read = Read(manager, "Main.x3");
            Assert.Null(read.Item1);
            Assert.NotNull(read.Item2);
        }

        [Fact]
        public void AWebProjectIsMadeOnTheStorageServiceForTheSignedInUserAndItsItemsAreSavedAndRead()
        {
            using (var server = new ServicesServer())
            {
                // The fake store's items, keyed by item name: PUT fills the dictionary and GET
                // serves back the bytes that were stored.
                var items = new System.Collections.Generic.Dictionary<string, byte[]>();
                // Project creation answers 201 with the new ID "p7", which the item URLs below
                // use.
                server.AddSignedIn("POST /storage/projects/", r => ServicesServer.Reply.Status(201, 0, "p7"));
                server.AddSignedIn("PUT /storage/projects/p7/items/Main.x3", r => { items["Main.x3"] = r.Body; return ServicesServer.Reply.Status(200, 0); });
                server.AddSignedIn("GET /storage/projects/p7/items/Main.x3", r => ServicesServer.Reply.Xml(Encoding.UTF8.GetString(items["Main.x3"])));
                var batch = new System.ComponentModel.Composition.Hosting.CompositionBatch();
                // A signed-in state for the server with test credentials is exported into the host
                // before the project is made, so the manager created afterwards is composed with
                // it.
                batch.AddExportedValue(server.NewState(Credentials.CreateFromUsernamePassword("ann", "pw")));
                _host.Compose(batch);

                SourceFileReference item;
                Project project = NewProject("RalneLor Storage", "Tank.x3p", out item);
                var manager = Assert.IsType<RalneLorStorageManager>(project.StorageManager);

                Assert.Null(Calls.Args<Exception>(done => manager.InitializeStorage(null, done)));
                // The ID from the POST reply becomes the provider's project ID.
                Assert.Equal("p7", manager.ProjectProvider.ProjectID);
                // The POST body is XML carrying the project's name and its root item.
                var created = System.Xml.Linq.XDocument.Parse(server.RequestsTo("POST /storage/projects/").Single().Text).Root;
                Assert.Equal("Tank", created.Element("ProjectName").Value);
                Assert.Equal("Tank.x3p", created.Element("RootItem").Value);

                Assert.Equal(Tuple.Create(true, (Exception)null), Saved(done => item.WriteToStorage(null, done)));
                // GET returns exactly the bytes PUT stored, so this read shows the save
                // round-trips through the server.
                Assert.Contains("DefaultTarget", Read(manager, "Main.x3").Item1);
            }
        }

        [Fact]
        public void StoragePathsAreFlatItemNamesWithAnExtensionWithinTheStoresLengthLimit()
        {
            SourceFileReference item;
            var local = NewProject("Local Storage", "Tank.x3p", out item).StorageManager;
            // The web manager comes straight from its storage type, with no project, and still
            // validates paths.
            var web = (StorageManager)StorageType("RalneLor Storage").CreateStorageManager();

            Assert.Equal(StoragePathValidationResult.NoError, local.ValidateStoragePath("Main.x3"));
            // These are rejected in order: an empty name, a name with no extension, a folder
            // separator, a wildcard character, and the reserved device name "con".
            foreach (var invalid in new[] { "", "Main", "folder/Main.x3", "Ma*in.x3", "con.x3" })
            {
                Assert.Equal(StoragePathValidationResult.InvalidPath, local.ValidateStoragePath(invalid));
            }

            // 26 + 3 = 29 characters passes locally and 27 + 3 = 30 is too long, so the local
            // limit is 29.
            var name29 = new string('a', 26) + ".x3";
            var name30 = new string('a', 27) + ".x3";
            Assert.Equal(StoragePathValidationResult.NoError, local.ValidateStoragePath(name29));
            Assert.Equal(StoragePathValidationResult.PathTooLong, local.ValidateStoragePath(name30));
            // The web store accepts 30 characters but rejects 253 + 3 = 256, so its limit lies
            // between 30 and 255.
            Assert.Equal(StoragePathValidationResult.NoError, web.ValidateStoragePath(name30));
            Assert.Equal(StoragePathValidationResult.PathTooLong, web.ValidateStoragePath(new string('a', 253) + ".x3"));
        }

        [Fact]
        public void BeforeItsStorageIsInitializedAManagerRefusesToReadWriteOrDelete()
        {
            SourceFileReference item;
            // InitializeStorage is never called in this test.
            var manager = (StorageServiceStorageManager)NewProject("Local Storage", "Tank.x3p", out item).StorageManager;

            var read = Read(manager, "Main.x3");
            // The read fails through its callback with an InvalidOperationException rather than by
            // throwing.
            Assert.IsType<InvalidOperationException>(read.Item2);
            // BeginSave gives no stream instead of throwing.
            Assert.Null(manager.BeginSave(item, "Main.x3"));
            // EndSave reports failure with no error object.
            Assert.Equal(Tuple.Create(false, (Exception)null), Saved(done => manager.EndSave(new MemoryStream(), null, done, null)));
            Assert.False(Saved(done => manager.DeleteProjectItem(item, null, done)).Item1);

            // Opening a stream for an item throws synchronously before initialization. Prompting
            // with ForProject off throws NotImplementedException.
            Assert.Throws<InvalidOperationException>(() => manager.PromptForStorageName(
                new PromptForStorageNameOptions(item) { OpenStream = true }, null, (files, error) => { }));
            Assert.Throws<NotImplementedException>(() => manager.PromptForStorageName(
                new PromptForStorageNameOptions(null) { ForProject = false }, null, (files, error) => { }));
        }

        [Fact]
        public void ASavedStreamIsCommittedOnceAndItsSaveAndCommitCallbacksBothReport()
        {
            SourceFileReference item;
            var manager = (StorageServiceStorageManager)NewProject("Local Storage", "Tank.x3p", out item).StorageManager;
            Assert.Null(Calls.Args<Exception>(done => manager.InitializeStorage(null, done)));

            // After initialization, BeginSave returns a writable stream for a new item name.
            var stream = manager.BeginSave(item, "notes.txt");
            stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
            var committed = new TaskCompletionSource<bool>();
            // EndSave takes the save callback and a separate commit callback, and both must report
            // success.
            Assert.True(Saved(done => manager.EndSave(stream, null, done, (success, error) => committed.TrySetResult(success))).Item1);
            // The commit callback may arrive later on another thread, so the test waits up to 20
            // seconds for it.
            Assert.True(committed.Task.Wait(20000) && committed.Task.Result);

            // A second EndSave on the same stream throws, so a stream is committed only once.
            Assert.Throws<InvalidOperationException>(() => manager.EndSave(stream, null, null, null));
        }
    }
}
