/*
 * Builds projects of real files in a fresh temporary folder and feeds
 * WorkbookProjectInitialization the two calls it handles: OnProjectParsed with the saving
 * application's name and version, then OnSourceFileBackgroundLoadCompleteAsync. The host holds
 * only CompositionHost and DocumentManager, so the tests reach the shared DocumentManager to set
 * the active project. Versions reports one version for every persisted name, which lets each test
 * choose the application and version the project appears to come from. The tests check that files
 * and envoys keep their names and that the document manager raises no change.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.HtmlGuidedHelpFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The workbook project initialization: a project saved by a version older than the guided-help framework supports
    /// gets its guided-help files renamed to workbook files once its files loaded, at once or when the user's project
    /// becomes the active one.
    /// </summary>
    public sealed class WorkbookProjectInitializationTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps repeated or parallel runs from sharing files; Dispose
        /// deletes the folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "405workbook_" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public WorkbookProjectInitializationTests()
        {
            _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager)));
            Directory.CreateDirectory(_directory);
        }

        /// <summary>A project's storage: names resolve in the project's folder.</summary>
        private sealed class ProjectFolderStorageManager : FileStorageManager
        {
            private readonly string _root;

            public ProjectFolderStorageManager(string root)
            {
                _root = root;
            }

            public override string MakeFullStoragePath(string storagePath)
            {
                // Null, empty or rooted paths go to the base class, and relative ones are joined
                // to the project folder, so "Intro.ghx" resolves to a file inside _directory.
                return string.IsNullOrEmpty(storagePath) || Path.IsPathRooted(storagePath) ? base.MakeFullStoragePath(storagePath) : Path.Combine(_root, storagePath);
            }
        }

        private sealed class Versions : IParsableVersionInformation
        {
            public Versions(string applicationName, string applicationVersion)
            {
                ApplicationName = applicationName;
                ApplicationVersion = new Version(applicationVersion);
            }

            /// <summary>
            /// Every version check reports a match, so only the application name and version differ
            /// between tests.
            /// </summary>
            public bool AllPersistedVersionsMatchCurrent => true;

            public Version ApplicationVersion { get; }

            public string ApplicationName { get; }

            public bool DoesPersistedVersionMatchCurrent(XName parsableName) => true;

            public Version GetCurrentVersion(XName parsableName) => ApplicationVersion;

            public Version GetPersistedVersion(XName parsableName) => ApplicationVersion;

            public bool IgnoreUnknownContentForNamespace(string namespaceName) => false;
        }

        private Project CreateProject(params string[] files)
        {
            // The project file path lies in the folder but is not written here; only the listed
            // files are.
            var project = new Project(_host, new ProjectFolderStorageManager(_directory), Path.Combine(_directory, "Lessons.lvproject"));
            foreach (var file in files)
            {
                // Each file's content is its own name, since only its existence is checked later.
                File.WriteAllText(Path.Combine(_directory, file), file);
                // StoragePath is relative, so ProjectFolderStorageManager resolves it inside the
                // test folder.
                var envoy = new SourceFileReference { StoragePath = file };
                project.TransactionManager.TransactTopLevel("Add " + file, TransactionPurpose.User, () =>
                {
                    envoy.Name = new QualifiedName(file);
                    project.AddEnvoy(envoy);
                });
            }
            return project;
        }

        // (The rename itself queues the project's save on the host's dispatcher, whose operations Mono's WindowsBase does
        // not implement; the tests follow the rules that decide whether and when it runs.)
        [Fact]
        public void ASupportedOrUnknownApplicationsProjectIsLeftAsItIs()
        {
            var project = CreateProject("Intro.ghx");
            ((DocumentManager)_host.GetSharedExportedValue<IDocumentManager>()).ActiveProject = project;
            var initialization = new WorkbookProjectInitialization();

            // Each pair of calls is expected to complete at once and leave Intro.ghx in place, for
            // a known application's version as well as for an unknown application.
            initialization.OnProjectParsed(project, new Versions("LabVIEW Express", "1.0.1"));
            Assert.True(initialization.OnSourceFileBackgroundLoadCompleteAsync(project).IsCompleted);
            initialization.OnProjectParsed(project, new Versions("Another Application", "0.1"));
            Assert.True(initialization.OnSourceFileBackgroundLoadCompleteAsync(project).IsCompleted);

            // Both the file on disk and the project's envoy keep the guided-help name.
            Assert.True(File.Exists(Path.Combine(_directory, "Intro.ghx")));
            Assert.Contains(project.Envoys, envoy => envoy.FileName() == "Intro.ghx");
        }

        [Fact]
        public void AnOlderProjectWaitsForTheUsersProjectWhileTheDefaultProjectIsActive()
        {
            var project = CreateProject("Intro.ghx", "Intro.assets");
            var documents = (DocumentManager)_host.GetSharedExportedValue<IDocumentManager>();
            // A default project stays active, so the parsed project, with an empty application
            // name and version 3.0, is not yet the user's project.
            documents.ActiveProject = new Project(_host, null, null) { IsDefault = true };
            var changes = 0;
            // Counts any property change on the manager, not just ActiveProject.
            documents.PropertyChanged += (sender, e) => ++changes;
            var initialization = new WorkbookProjectInitialization();

            initialization.OnProjectParsed(project, new Versions(string.Empty, "3.0"));
            // The task completes without renaming: both files keep their names and the manager
            // raises no change while the default project is active.
            Assert.True(initialization.OnSourceFileBackgroundLoadCompleteAsync(project).IsCompleted);

            Assert.True(File.Exists(Path.Combine(_directory, "Intro.ghx")));
            Assert.True(File.Exists(Path.Combine(_directory, "Intro.assets")));
            Assert.Equal(0, changes);
        }

        public void Dispose()
        {
            // The host is disposed first, and a failure to delete the folder is swallowed so
            // cleanup cannot fail the test.
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
