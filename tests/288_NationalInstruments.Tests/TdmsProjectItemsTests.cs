/*
 * Builds a project in a composition host whose catalog lists only the parts the data pane and the
 * shell need, then works on its data scope, its TDMS root, group and data items, and the files
 * behind them. GetOrCreateDataScope and AddRecording build the item tree the way the data pane
 * does, in one transaction, and WriteFile writes the matching TDMS file through the provider of
 * the same host, so items and file agree on group and data names. The tests then rename, delete,
 * open, save, close and migrate, and check both the project items and the files on disk. Dispose
 * removes the project's temporary data folder and the project folder if they still exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The recorded-data files of a project as the data pane keeps them: the project's data index (data.xml) and its data
    /// scope, a TDMS root item per file with its group and data items, and the files themselves, written by the tree's own
    /// data I/O provider, kept in a temporary folder while the project is unsaved and moved beside the project on save;
    /// the shell opens its data items and groups in the data viewer.
    /// </summary>
    public sealed class TdmsProjectItemsTests : IDisposable
    {
        /// <summary>
        /// Storage path given to each recording's root item; the group and data items report the
        /// full path built from it and the project's data folder.
        /// </summary>
        private const string FileName = "Run.tdms";
        private readonly ICompositionHost _host;
        private readonly Project _project;
        /// <summary>
        /// Unique per test instance; only the tests that save or migrate a project create it.
        /// </summary>
        private readonly string _projectDirectory = Path.Combine(Path.GetTempPath(), "tdmsproject" + Guid.NewGuid().ToString("N"));

        public TdmsProjectItemsTests()
        {
            // Some parts are internal, so they are fetched by name from the assembly of Project or
            // from that of TDMSRootProjectItemInfoFactory.
            var platformFramework = typeof(Project).Assembly;
            var dataManagement = typeof(TDMSRootProjectItemInfoFactory).Assembly;
            // TestActivityManager takes the place of the host's scheduler, and DataIOHelper with
            // DefaultDataIOProvider is the provider that WriteFile and the items both use.
            _host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(TestActivityManager),
                typeof(EmbeddedDefinitionReference),
                typeof(FileTypeManager),
                platformFramework.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"),
                typeof(DataIndexFileType),
                typeof(DataIndexDefinition),
                typeof(TDMSRootProjectItemDefinition),
                typeof(TDMSGroupProjectItemDefinition),
                typeof(TDMSDataProjectItemDefinition),
                typeof(TDMSRootProjectItemInfoFactory),
                dataManagement.GetType("NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemInfoFactory"),
                dataManagement.GetType("NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemInfoFactory"),
                typeof(DataIOHelper),
                typeof(DefaultDataIOProvider),
                typeof(DocumentManager),
                typeof(DataViewerDocumentType),
                typeof(CaptureDataViewerDocumentType),
                typeof(DataPaneWindowType)));
            // An unsaved project with no storage manager and no path, so its recordings live in a
            // temporary folder named by its Guid.
            _project = new Project(_host, null, null);
            GlobalTestingState.IsInTestCode = true;
        }

        public void Dispose()
        {
            // The temporary folder of this project under the temp path; the closing test expects
            // the items to remove it, so it may already be gone.
            DeleteDirectory(Path.Combine(Path.GetTempPath(), "NI Project Data", _project.Guid.ToString()));
            DeleteDirectory(_projectDirectory);
        }

        /// <summary>
        /// Checks first because Directory.Delete throws on a folder that does not exist.
        /// </summary>
        private static void DeleteDirectory(string directory)
        {
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }

        private IDataIOProvider Provider => _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;

        /// <summary>The project's data scope, made as the data pane makes it (with the data index file that holds it).</summary>
        private Envoy GetOrCreateDataScope()
        {
            // GetOrCreateDataScopeAsync is private, so it is called by reflection and waited on
            // with Result; the first test checks that a second call returns the same envoy.
            var method = typeof(DataPaneProjectExtensions).GetMethod("GetOrCreateDataScopeAsync", BindingFlags.NonPublic | BindingFlags.Static);
            return ((Task<Envoy>)method.Invoke(null, new object[] { _project })).Result;
        }

        /// <summary>Adds a recorded file's items under the data scope, as the data pane provider adds a capture.</summary>
        private Envoy AddRecording(Envoy dataScope, string fileName, string groupName, params string[] dataNames)
        {
            // Assigned inside the transaction lambda so it can be returned after the transaction
            // completes.
            Envoy root = null;
            // Root, group and data items are all added in one top-level user transaction.
            dataScope.TransactionManager.TransactTopLevel("Add recording", TransactionPurpose.User, () =>
            {
                // The root's storage path is set through its referenced-file service right after
                // it is created; the group and data items take their file path from it.
                root = dataScope.AddNewEmbeddedDefinitionReference("TDMSRootDefinition", new QualifiedName("DataFile"));
                ((TDMSRootProjectItemInfo)root.QueryService<IReferencedFileService>().First()).StoragePath = fileName;
                var group = root.AddNewEmbeddedDefinitionReference("TDMSGroupDefinition", new QualifiedName("Group"));
                var groupDefinition = (TDMSGroupProjectItemDefinition)group.ReferenceDefinition;
                // Group name and source are set on the definition, and the group's display name
                // comes from the group name.
                groupDefinition.GroupName = groupName;
                groupDefinition.Source = "Main.gvi";
                foreach (var dataName in dataNames)
                {
                    var item = group.AddNewEmbeddedDefinitionReference("TDMSDataItemDefinition", new QualifiedName(dataName));
                    var itemDefinition = (TDMSDataProjectItemDefinition)item.ReferenceDefinition;
                    itemDefinition.DataName = dataName;
                    // Every data item is declared as a one-dimensional double array, the type
                    // WriteFile stores.
                    itemDefinition.DataType = SolvaNia.DoubleArray1D;
                }
            });
            return root;
        }

        /// <summary>
        /// Creates the folder first because the temporary folder of an unsaved project may not
        /// exist yet; each entry becomes a double-array channel under groupName, and an empty
        /// dictionary gives a file with no channels.
        /// </summary>
        private void WriteFile(string path, string groupName, IDictionary<string, double[]> channels)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var session = Provider.NewSession(path, FileOpenMode.Create))
            {
                foreach (var channel in channels)
                {
                    Provider.WriteData(session, groupName, channel.Key, SolvaNia.DoubleArray1D, channel.Value);
                }
            }
        }

        /// <summary>
        /// Each recording built here has exactly one group, so Single throws if the tree holds any
        /// other number.
        /// </summary>
        private static TDMSGroupProjectItemInfo GroupOf(Envoy root) => root.GetDataPaneRootItemInfo().Children.Single();

        [Fact]
        public void ARecordingOfAnUnsavedProjectIsKeptInTheTemporaryFolderUnderItsItems()
        {
            // The first call creates the data scope with its data index file, and the second finds
            // the same one.
            var dataScope = GetOrCreateDataScope();
            Assert.Same(dataScope, GetOrCreateDataScope());
            var root = AddRecording(dataScope, FileName, "Trial", "Voltage", "Current");
            // The data index envoy is owned by the envoy of the project's null target.
            Assert.Same(_project.GetNullTarget().Envoy, _project.GetDataIndexEnvoy().Owner);
            var group = GroupOf(root);
            Assert.Equal("Trial", group.DisplayName);
            Assert.Equal(new[] { "Voltage", "Current" }, group.Children.Select(child => child.DataName));

            // Unsaved: the temp path, "NI Project Data", the project's Guid and the file name,
            // shared by the group and its data items.
            var expectedPath = Path.Combine(Path.GetTempPath(), "NI Project Data", _project.Guid.ToString(), FileName);
            Assert.Equal(expectedPath, group.FilePath);
            Assert.Equal(expectedPath, group.Children.First().FilePath);
            // The path is not valid until a file exists there; writing the file makes the same
            // check pass.
            Assert.False(group.IsTDMSFilePathValid());

            WriteFile(expectedPath, "Trial", new Dictionary<string, double[]> { ["Voltage"] = new[] { 1.0, 2, 3 }, ["Current"] = new[] { 0.5, 0.25, 0.125 } });
            Assert.True(group.IsTDMSFilePathValid());
            // Two channels of one array type and one length make the group a two-dimensional array.
            Assert.True(group.CanTreatAsData);
            Assert.Equal(SolvaNia.Double.MakeArray(2), group.DataElement.DataType);
        }

        [Fact]
        public void TheShellOpensDataItemsAndGroupsInTheDataViewerAndFindsTheDataPaneWindow()
        {
            var root = AddRecording(GetOrCreateDataScope(), FileName, "Trial", "Voltage");
            var group = GroupOf(root);
            // The active project is set on the shell's document manager before envoys are bound to
            // documents.
            var documents = (DocumentManager)_host.GetSharedExportedValue<IDocumentManager>();
            documents.ActiveProject = _project;

            // Both a data item and its group bind to a DataViewerDocument.
            Assert.IsType<DataViewerDocument>(documents.BindDocument(group.Children.Single().AssociatedEnvoy));
            Assert.IsType<DataViewerDocument>(documents.BindDocument(group.AssociatedEnvoy));
            // A recording's file item is no data: it keeps the plain document.
            Assert.IsNotType<DataViewerDocument>(documents.BindDocument(root));

            // DataPaneWindowType is in the catalog, so the edit site finds a tool window with the
            // data pane's ID.
            Assert.True(new DocumentEditSite(_host).ToolWindowExists(new Guid(StandardToolWindowIDs.DataPaneWindowID)));
        }

        [Fact]
        public void AnItemWhoseDefinitionIsLoadedHearsItsDefinitionChangeAndTellsItsNewDisplayName()
        {
            // The item's services bind to an envoy whose definition is already loaded, so they are told the model loaded
            // and start observing it; their model notices reach the data pane through the item's property changes.
            var group = GroupOf(AddRecording(GetOrCreateDataScope(), FileName, "Trial", "Voltage"));
            // Records the name of every property change the group raises.
            var changed = new List<string>();
            group.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);
            var definition = (TDMSGroupProjectItemDefinition)group.AssociatedEnvoy.ReferenceDefinition;

            // Renaming the group inside a transaction raises only the display name change, and the
            // display name then reads the new name.
            definition.TransactionManager.TransactTopLevel("Rename group", TransactionPurpose.User, () => definition.GroupName = "Saved");

            Assert.Equal(new[] { TDMSBaseProjectItemInfo.DisplayNamePropertyName }, changed);
            Assert.Equal("Saved", group.DisplayName);
        }

        [Fact]
        public async Task RenamingAndDeletingItemsChangesTheFileAndTheProjectTogether()
        {
            var root = AddRecording(GetOrCreateDataScope(), FileName, "Trial", "Voltage", "Current");
            var group = GroupOf(root);
            // The temporary path of the unsaved project; the file is written there so renames and
            // deletes have a file to change.
            var path = group.FilePath;
            WriteFile(path, "Trial", new Dictionary<string, double[]> { ["Voltage"] = new[] { 1.0 }, ["Current"] = new[] { 2.0 } });

            // Renaming the group item also renames the group inside the file.
            await group.OnRenameAsync("Saved");
            Assert.Equal("Saved", group.GroupName);
            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Equal(new[] { "Saved" }, Provider.GetGroups(session));
            }

            var current = group.Children.Single(child => child.DataName == "Current");
            // A name already taken in the group gets a number.
            await current.OnRenameAsync("Voltage");
            Assert.Equal("Voltage 1", current.DataName);
            // The file's data item names are sorted before comparing, so their order in the file
            // is not checked.
            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Equal(new[] { "Voltage", "Voltage 1" }, Provider.GetDataItems(session, "Saved").OrderBy(name => name));
            }

            // Deleting an item removes it from the group and from the file.
            await current.DeleteAsync();
            Assert.Single(group.Children);
            using (var session = Provider.NewSession(path, FileOpenMode.Read))
            {
                Assert.Equal(new[] { "Voltage" }, Provider.GetDataItems(session, "Saved"));
            }

            // Deleting the last item of a group deletes the group's file and the group.
            await group.Children.Single().DeleteAsync();
            Assert.False(File.Exists(path));
            // The root envoy is left with no child envoys.
            Assert.Empty(root.Envoys);
        }

        [Fact]
        public async Task SavingTheProjectMovesItsRecordingsBesideItAndDropsEmptyOnes()
        {
            // Saving moves the recording's file out of the temporary folder into "NI Project Data"
            // beside the project file.
            var dataScope = GetOrCreateDataScope();
            var root = AddRecording(dataScope, FileName, "Trial", "Voltage");
            var rootInfo = root.GetDataPaneRootItemInfo();
            var temporaryPath = GroupOf(root).FilePath;
            WriteFile(temporaryPath, "Trial", new Dictionary<string, double[]> { ["Voltage"] = new[] { 1.0 } });

            Directory.CreateDirectory(_projectDirectory);
            // Giving the project a storage path makes it a saved project, so the root's save moves
            // its file beside that path.
            _project.StoragePath = Path.Combine(_projectDirectory, "Project.lvproject");
            await rootInfo.OnProjectSaveAsync();
            var savedPath = Path.Combine(_projectDirectory, "NI Project Data", FileName);
            Assert.Equal(savedPath, GroupOf(root).FilePath);
            Assert.True(File.Exists(savedPath));
            Assert.False(File.Exists(temporaryPath));

            // A recording with no data item left is deleted, with its file, when the project is saved.
            var empty = AddRecording(dataScope, "Empty.tdms", "Empty");
            // Its file is written straight into the saved data folder; because it has no data
            // items, the save deletes the file and removes its root from the scope, while the
            // first recording stays.
            var emptyInfo = empty.GetDataPaneRootItemInfo();
            var emptyPath = Path.Combine(_projectDirectory, "NI Project Data", "Empty.tdms");
            WriteFile(emptyPath, "Empty", new Dictionary<string, double[]>());
            await emptyInfo.OnProjectSaveAsync();
            Assert.False(File.Exists(emptyPath));
            Assert.DoesNotContain(empty, dataScope.Envoys);
            Assert.Contains(root, dataScope.Envoys);
        }

        [Fact]
        public void TheIndexOfADataFileIsBesideItEvenInAFolderNamedLikeADataFile()
        {
            var folder = Path.Combine(_projectDirectory, "Runs.tdms");
            // The index path is the data file's path with "_index" appended, so a folder whose
            // name ends in .tdms is left as it is.
            Assert.Equal(Path.Combine(folder, "Run.tdms_index"), TdmsFileManagement.GetAssociatedIndexFilePath(Path.Combine(folder, FileName)));
        }

        [Fact]
        public async Task ClosingTheProjectDeletesWhatItsRecordingsLeftInTheTemporaryFolder()
        {
            var root = AddRecording(GetOrCreateDataScope(), FileName, "Trial", "Voltage");
            var temporaryPath = GroupOf(root).FilePath;
            WriteFile(temporaryPath, "Trial", new Dictionary<string, double[]> { ["Voltage"] = new[] { 1.0 } });

            // Closing removes the file and also the project's temporary folder, which held only
            // this file.
            await root.GetDataPaneRootItemInfo().ProjectCloseAsync();
            Assert.False(File.Exists(temporaryPath));
            Assert.False(Directory.Exists(Path.GetDirectoryName(temporaryPath)));
        }

        [Fact]
        public async Task AProjectOfAnOlderVersionHasItsDataFolderRenamedOnLoad()
        {
            // Layout of an older project: its files in "Data", with a folder already named "NI
            // Project Data" beside it.
            Directory.CreateDirectory(Path.Combine(_projectDirectory, "Data"));
            File.WriteAllText(Path.Combine(_projectDirectory, "Data", FileName), "recorded");
            Directory.CreateDirectory(Path.Combine(_projectDirectory, "NI Project Data"));
            _project.StoragePath = Path.Combine(_projectDirectory, "Project.lvproject");
            // The mutation is created for this project with no further context.
            var mutation = new DataFolderNameMutationFactory().CreateMutation(_project, null);

            // The first run reports true, and the file's contents arrive unchanged in the renamed
            // folder.
            Assert.True(await mutation.MutateAsync(_project, null));
            Assert.Equal("recorded", File.ReadAllText(Path.Combine(_projectDirectory, "NI Project Data", FileName)));
            // A data folder already there is kept under another name.
            Assert.True(Directory.Exists(Path.Combine(_projectDirectory, "NI Project Data_1")));
            Assert.False(Directory.Exists(Path.Combine(_projectDirectory, "Data")));
            // Once renamed, there is nothing left to do.
            Assert.False(await mutation.MutateAsync(_project, null));
        }

        /// <summary>
        /// A project saved before the data index file, with a stored place: a recorded file's items in a DataDepot scope
        /// of the project itself, as the older version kept them.
        /// </summary>
        private Project CreateProjectWithOldDataDepot(string groupName, params string[] dataNames)
        {
            Directory.CreateDirectory(_projectDirectory);
            // A saved project with a file storage manager and a path in the project folder, unlike
            // the unsaved one the constructor makes.
            var project = new Project(_host, new FileStorageManager { Host = _host }, Path.Combine(_projectDirectory, "Project.lvproject"));
            // Adds the old DataDepot scope directly under the project.
            project.TransactionManager.TransactTopLevel("Old data depot", TransactionPurpose.User, () => project.AddNewScope((BindingKeyword)"DataDepot"));
            AddRecording(project.Envoys.Single(envoy => envoy.ModelDefinitionType == (BindingKeyword)"DataDepot"), FileName, groupName, dataNames);
            // Each data name gets a one-sample channel in the file in the saved data folder.
            WriteFile(Path.Combine(_projectDirectory, "NI Project Data", FileName), groupName, dataNames.ToDictionary(name => name, name => new[] { 1.0 }));
            return project;
        }

        /// <summary>
        /// The data scope is reached through the data index envoy's definition.
        /// </summary>
        private static Envoy DataScopeOf(Project project) => ((DataIndexDefinition)project.GetDataIndexEnvoy().ReferenceDefinition).DataScope;

        [Fact]
        public async Task AnOldProjectsDataDepotItemsAreMergedIntoTheDataIndexFileWhichIsSaved()
        {
            var project = CreateProjectWithOldDataDepot("Trial", "Voltage", "Current");
            var mutation = new DataIndexInSeparateFileMutationFactory().CreateMutation(project, null);
            // One step is pending while the project has a DataDepot scope.
            Assert.Equal(1u, mutation.NumberOfMutationSteps);

            // Merging moves the items into the data index's scope, removes the DataDepot scope and
            // writes data.xml into the data folder.
            Assert.True(await mutation.MutateAsync(project, null));

            Assert.DoesNotContain(project.Envoys, envoy => envoy.ModelDefinitionType == (BindingKeyword)"DataDepot");
            var root = DataScopeOf(project).Envoys.Single();
            Assert.Equal(FileName, root.GetDataPaneRootItemInfo().StoragePath);
            // The merged items are the data pane's: their services bound to them.
            var group = GroupOf(root);
            Assert.Equal("Trial", group.GroupName);
            Assert.Equal(new[] { "Voltage", "Current" }, group.Children.Select(child => child.DataName));
            Assert.Equal(SolvaNia.DoubleArray1D, ((TDMSDataProjectItemDefinition)group.Children.First().AssociatedEnvoy.ReferenceDefinition).DataType);

            // The saved index is checked only as text that contains the group and data names.
            var dataIndex = File.ReadAllText(Path.Combine(_projectDirectory, "NI Project Data", "data.xml"));
            Assert.Contains("Trial", dataIndex);
            Assert.Contains("Current", dataIndex);
            // Once merged, there is nothing left to do.
            Assert.Equal(0u, new DataIndexInSeparateFileMutationFactory().CreateMutation(project, null).NumberOfMutationSteps);
        }

        [Fact]
        public async Task ItemsMergedBesideOnesOfTheSameNameGetANumber()
        {
            var project = CreateProjectWithOldDataDepot("Trial", "Voltage");
            // The project's data scope is created first and given a recording of its own, so the
            // merged root's name clashes with it.
            var dataScope = await (Task<Envoy>)typeof(DataPaneProjectExtensions).GetMethod("GetOrCreateDataScopeAsync", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { project });
            AddRecording(dataScope, "Other.tdms", "Other", "Voltage");

            Assert.True(await new DataIndexInSeparateFileMutationFactory().CreateMutation(project, null).MutateAsync(project, null));

            // The root already there keeps "DataFile" and the merged one becomes "DataFile 2".
            Assert.Equal(new[] { "DataFile", "DataFile 2" }, dataScope.Envoys.Select(envoy => envoy.Name.Last));
        }

        /// <summary>
        /// The host's scheduler for the tests: activities run on the thread pool, and every thread counts as the UI thread
        /// (the host's activity manager needs dispatcher hooks that Mono lacks).
        /// </summary>
        [Export(typeof(IScheduledActivityManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class TestActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// No queue is kept: activities start as soon as they are enqueued.
            /// </summary>
            public IEnumerable<ScheduledActivity> Activities => Enumerable.Empty<ScheduledActivity>();

            public bool Deferring => false;

            public bool IsShuttingDown => false;

            /// <summary>
            /// Every caller counts as the UI thread, so code that checks for it also runs on pool
            /// threads.
            /// </summary>
            public bool IsUIThread => true;

            public event EventHandler<DeferringChangedEventArgs> DeferringChanged
            {
                add { }
                remove { }
            }

            /// <summary>
            /// Runs the activity on the thread pool: OnActivityBegin is invoked by reflection with
            /// null, CancellationToken.None and true, DoWorkAsync is repeated until it returns
            /// true, and any exception the activity recorded is rethrown with its original stack.
            /// </summary>
            public Task RunActivityAsync(ScheduledActivity activity) => Task.Run(async () =>
            {
                typeof(ScheduledActivity).GetMethod("OnActivityBegin", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(activity, new object[] { null, CancellationToken.None, true });
                while (!await activity.DoWorkAsync())
                {
                }

                var fault = (Exception)typeof(ScheduledActivity).GetField("_recordedException", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
                if (fault != null)
                {
                    ExceptionDispatchInfo.Capture(fault).Throw();
                }
            });

            public bool Enqueue(ScheduledActivity activity)
            {
                // Starts the activity and reports it accepted at once, without waiting for it.
                RunActivityAsync(activity);
                return true;
            }

            /// <summary>
            /// This and the remaining members throw NotSupportedException when called.
            /// </summary>
            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();

            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();

            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();

            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();

            public void FlushActivities() => throw new NotSupportedException();

            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();

            public void Shutdown() => throw new NotSupportedException();
        }
    }
}
