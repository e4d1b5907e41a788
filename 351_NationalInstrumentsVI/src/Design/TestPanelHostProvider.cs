using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using System;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core.IO;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Visual;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// One shared instance owns the preview host and its temp copy of the support project. Dispose
    /// tears both down, and a later create call builds them fresh.
    /// </summary>
    [Export(typeof(TestPanelHostProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class TestPanelHostProvider : IDisposable
    {
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Create a new test panel composition host with the test panel preview project open and ready to provide environments
        /// and commands for the preview panels.
        /// </summary>
        /// <returns>The new test panel composition host.</returns>
        public async Task<ICompositionHost> CreateTestPanelHostAsync()
        {
            // create the TestPanel DocumentManager if last creation has been disposed
            if (_testPanelHost == null)
            {
                // Copying the project on a background activity lets it overlap with host
                // initialization. The open step must wait for both, because it reads _projectFile
                // and needs _testPanelHost.
                var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                // Kick off the project copy up-front, we don't care about its result until the end.
                var copyTask = scheduledActivityManager.RunBackgroundActivityAsync(
                    "Copy Test Panel Project to Temp Directory",
                    async () =>
                    {
                        CopyTestPanelPreviewProjectToTempDirectory();
                    });

                try
                {
                    // Initialize while project is being copied.
                    await InitializeTestPanelHostAsync();

                    // Awaiting here lets a failure from the copy surface before any attempt to open a
                    // project that may be only partly copied.
                    await copyTask;

                    // The project open must be UI threaded.
                    await scheduledActivityManager.RunUIActivityAsync(
                        "Open test panel preview project",
                        async () =>
                        {
                            await OpenPreviewProjectAsync();
                        });
                }
                catch
                {
                    ICompositionHost failedHost = _testPanelHost;
                    _testPanelHost = null;
                    failedHost?.Dispose();
                    throw;
                }
            }
            // When the host already exists, this returns it without copying or reopening anything.
            return _testPanelHost;
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // The document manager and host are captured into locals before the field is cleared.
            // This lets a repeated Dispose return early and skip a second CloseProject, while the
            // callback still reaches the host being torn down.
            IDocumentManager temporaryTPDocManager = _testPanelHost?.GetSharedExportedValue<IDocumentManager>();
            ICompositionHost testPanelHostLocalVersion = _testPanelHost;
            string tempDirectoryLocalVersion = _newTempDirectory;
            _testPanelHost = null;

            // A null here means no preview host was ever created, or it was already disposed. In
            // that case there is no temp folder to delete and nothing to close.
            if (temporaryTPDocManager == null)
            {
                // This just means that the VI Editor window wasn't open any tab that could use a Test Panel Document Manager
                return;
            }

            // Note that he second TestPanelDocumentManager.Dispose() call in ApplicationDispose() will NOT redo the CloseProject()
            // since we set the _testPanelHost to null.
            temporaryTPDocManager.CloseProject(
                false,
                (bool ok) =>
                {
                    // The temp copy is deleted only after the project has closed, because files
                    // still open in the project could block the delete. The delete and dispose run
                    // whatever value ok has.
                    LongPathDirectory.Delete(tempDirectoryLocalVersion, true);
                    testPanelHostLocalVersion.Dispose();
                });
        }

        /// <summary>
        /// This initializes the temporary composition host for the test panel editor using the default test panel document container that creates
        /// a default document manager for the temporary host that shouldn't open tabs/can't edit any files.
        /// </summary>
        private async Task InitializeTestPanelHostAsync()
        {
            // The new host is built from the same component directories as the main host. The
            // filter decides which parts it receives.
            _testPanelHost = CompositionHost.InitializeNewHost(new TestPanelCompositionFilter(), Host.ComponentDirectories);

            // The feature set is cloned so that setting up the preview host works on its own copy
            // rather than the main host's shared instance.
            IApplicationFeatureSet featureSet = Host.GetSharedExportedValue<IApplicationFeatureSet>().Clone();
            ShellApplication.SetupHost(_testPanelHost, featureSet);
        }

        // Helper method to copy the LVPROJ folder contents from the Test Panel resources folder
        // to a temp folder so that the user doesn't put the preview panels in their projdir.
        private void CopyTestPanelPreviewProjectToTempDirectory()
        {
            // setup LVPROJ path and directory path string
            string testPanelPreviewLvProjectPath = LongPath.Combine(
                AssemblyExtensions.ApplicationDirectory,
                "Resources",
                "Providers",
                "TPSupport",
                "TestPanelSupport.lvproject");

            // create a random directory in the temp folder 
            _newTempDirectory = LongPath.Combine(
                LongPath.GetTempPath(),
                LongPath.GetFileNameWithoutExtension(LongPath.GetRandomFileName()) + "TPSupport");

            // calculate the _projectFile location for storing the TestPanelSupport.lvproject
            _projectFile = LongPath.Combine(_newTempDirectory, LongPath.GetFileName(testPanelPreviewLvProjectPath));

            // With the CleanupOnError policy, any file that cannot be copied fails the whole copy, and
            // therefore the awaiting create call. Removing read-only lets the later recursive
            // delete succeed on files installed as read-only.
            var copyDirectoryOptions = new CopyDirectoryOptions()
            {
                ErrorPolicy = CopyDirectoryErrorPolicy.CleanupOnError,
                RemoveReadOnly = true,
            };
            // The whole folder holding the project file is copied, not only the project file, so
            // the project's other files come with it into the temp folder.
            FileUtilities.CopyDirectory(
                LongPath.GetDirectoryName(testPanelPreviewLvProjectPath),
                _newTempDirectory,
                copyDirectoryOptions);
        }

        /// <summary>
        /// Opens the lvproject in the temp directory and disables eager compile on for all clones.
        /// </summary>
        private async Task OpenPreviewProjectAsync()
        {
            // The temp project is kept out of the recent projects list because it is deleted on
            // Dispose.
            var options = new OpenProjectOptions
            {
                ProjectStorageName = _projectFile,
                AddToRecentProjects = false
            };

            var docManager = _testPanelHost.GetSharedExportedValue<IDocumentManager>();

            // If no storage type carries this id, FirstOrDefault yields null and reading Value
            // throws.
            var storageType = Host.GetExports<IStorageType, IStorageTypeInfo>().FirstOrDefault(lazy => lazy.Metadata.UniqueId == "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}").Value;

            var project = await docManager.OpenProjectAsync(false, storageType, options);

            // Disable eager compile for test panel pre-DFIR compilation. This compilation will
            // compile against an instantiated container and produce compile errors in the preview
            // panels that lead actual compile errors in control set up. However, the container diagrams
            // still need be compiled properly for model instantiation, which current post-DFIR logic requires.
            project.DisableEagerCompile();
        }

        private ICompositionHost _testPanelHost;
        private string _projectFile;
        private string _newTempDirectory;
    }
}
