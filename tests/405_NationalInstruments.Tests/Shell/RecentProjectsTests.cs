/*
 * Tests the launcher's recent-projects list through managers that each load from the same
 * preference, which the constructor switches to in-memory storage and clears. Each test writes
 * empty project files into a folder of its own so the manager finds them on disk. Every manager
 * made through CreateManager loads against one composition host, whose feature set names the
 * application, and is disposed with the test. Reading back is checked by making a second manager,
 * which loads the list the first one wrote.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The feature set of the recent-projects tests.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class RecentProjectsTestFeatureSet : IApplicationFeatureSet
    {
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "RecentListApp";

        public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>
    /// The recent-projects list of the launcher: the ten most recent project files, the pinned ones on top, kept in the
    /// user's preferences (kept in memory here) and read back in the same order; the recent-projects page's project
    /// list and its pack follow the list as it changes.
    /// </summary>
    [Collection("Preferences")]
    public sealed class RecentProjectsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps each test's files apart; the whole folder is deleted
        /// in Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "RecentProjectsTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every manager made by CreateManager, including read-back ones, so Dispose can
        /// dispose them all.
        /// </summary>
        private readonly List<RecentProjectsManager> _managers = new List<RecentProjectsManager>();
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(RecentProjectsTestFeatureSet), typeof(LauncherModelCache)));

        public RecentProjectsTests()
        {
            Directory.CreateDirectory(_folder);
            // Set before any preference is touched, so clearing and saving stay in memory; the
            // Preferences collection keeps xUnit from running these tests in parallel with others
            // sharing that setting.
            X3PreferencesHelper.InMemoryOnly = true;
            // Starts each test from an empty list, whatever an earlier test saved.
            PreferencesHelper.ClearPreference(typeof(RecentProjectsManager), RecentProjectsManager.RecentProjectsPreferenceName);
        }

        public void Dispose()
        {
            PreferencesHelper.ClearPreference(typeof(RecentProjectsManager), RecentProjectsManager.RecentProjectsPreferenceName);
            _managers.ForEach(manager => manager.Dispose());
            Directory.Delete(_folder, true);
        }

        private string ProjectFile(string name)
        {
            var path = Path.Combine(_folder, name);
            // The file must exist: the second test shows that a missing path is not recorded.
            File.WriteAllText(path, string.Empty);
            return path;
        }

        private RecentProjectsManager CreateManager()
        {
            var manager = new RecentProjectsManager();
            _managers.Add(manager);
            // Load reads whatever the preference holds at this moment, which is how a later
            // manager sees an earlier one's list.
            manager.Load(_host);
            return manager;
        }

        /// <summary>
        /// File names without extension, in list order, so expectations read as P1, P2 and so on.
        /// </summary>
        private static string[] Names(RecentProjectsManager manager) =>
            manager.RecentFiles.Select(entry => Path.GetFileNameWithoutExtension(entry.FilePath)).ToArray();

        /// <summary>
        /// OfType keeps only the recent-project entries among the page's launcher entries.
        /// </summary>
        private static string[] Names(IEnumerable<LauncherProjectEntry> entries) =>
            entries.OfType<RecentProjectEntry>().Select(entry => Path.GetFileNameWithoutExtension(entry.FilePath)).ToArray();

        [Fact]
        public void TheListKeepsTheTenMostRecentProjectsWithThePinnedOnesOnTop()
        {
            var manager = CreateManager();
            // Eleven files, one more than the list holds.
            var paths = Enumerable.Range(1, 11).Select(i => ProjectFile("P" + i + ".lvproject")).ToArray();
            foreach (var path in paths)
            {
                manager.Add(path, _host);
            }

            // Most recent first; P1, the oldest, has dropped out.
            Assert.Equal(new[] { "P11", "P10", "P9", "P8", "P7", "P6", "P5", "P4", "P3", "P2" }, Names(manager));

            // A pinned project goes to the top; a reopened one goes right below the pinned ones.
            manager.Pin(paths[2], _host);
            // paths[2] is P3 and paths[5] is P6: pinning lifts P3 to the top, and re-adding P6
            // puts it first among the unpinned.
            manager.Add(paths[5], _host);
            Assert.Equal(new[] { "P3", "P6", "P11", "P10", "P9", "P8", "P7", "P5", "P4", "P2" }, Names(manager));
            Assert.Equal(1, manager.NumberOfPinnedFiles(_host));

            // A new project pushes the oldest unpinned one out, never a pinned one.
            manager.Add(ProjectFile("P12.lvproject"), _host);
            // P2, the oldest unpinned entry, is pushed out while pinned P3 stays on top.
            Assert.Equal(new[] { "P3", "P12", "P6", "P11", "P10", "P9", "P8", "P7", "P5", "P4" }, Names(manager));

            // paths[9] is P10.
            manager.Remove(paths[9], _host);
            Assert.DoesNotContain("P10", Names(manager));
        }

        [Fact]
        public void OnlyExistingProjectFilesOutsideTheApplicationsTemporaryFolderAreRecorded()
        {
            var manager = CreateManager();
            var other = Path.Combine(_folder, "Notes.txt");
            File.WriteAllText(other, string.Empty);
            // Lies inside the application's temporary folder, so this project is refused even
            // though the file exists.
            var transientFolder = _host.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationTempDirectory();
            Directory.CreateDirectory(transientFolder);
            var transient = Path.Combine(transientFolder, "Single.lvproject");
            File.WriteAllText(transient, string.Empty);
            try
            {
                manager.Add(other, _host);
                manager.Add(Path.Combine(_folder, "Missing.lvproject"), _host);
                manager.Add(transient, _host);
                // A non-project file, a missing project and a temporary project all leave the list
                // empty.
                Assert.Empty(manager.RecentFiles);
            }
            finally
            {
                File.Delete(transient);
            }
        }

        [Fact]
        public void TheListIsReadBackFromThePreferencesInItsOrderWithItsPins()
        {
            var manager = CreateManager();
            var first = ProjectFile("First.lvproject");
            var second = ProjectFile("Second.lvproject");
            var third = ProjectFile("Third.lvproject");
            manager.Add(first, _host);
            manager.Add(second, _host);
            manager.Add(third, _host);
            manager.Pin(first, _host);
            // Moved on disk before Rename so that the new path names an existing file.
            File.Move(second, Path.Combine(_folder, "Renamed.lvproject"));
            manager.Rename(second, Path.Combine(_folder, "Renamed.lvproject"), _host);
            // Before the rename the list is First (pinned), Third, Second; the renamed entry comes
            // out right below the pinned one, ahead of Third.
            Assert.Equal(new[] { "First", "Renamed", "Third" }, Names(manager));

            // A fresh manager loads what the first one saved to the preference.
            var readBack = CreateManager();

            Assert.Equal(new[] { "First", "Renamed", "Third" }, Names(readBack));
            // Only First keeps its pin after reading back.
            Assert.Equal(new[] { true, false, false }, readBack.RecentFiles.Select(entry => entry.Pinned));
        }

        [Fact]
        public void RecentFilesPageKeepsProjectsAndPackInTheRecentListsOrderWhenAProjectIsReopenedOrAdded()
        {
            var manager = CreateManager();
            var first = ProjectFile("P1.lvproject");
            manager.Add(first, _host);
            manager.Add(ProjectFile("P2.lvproject"), _host);
            manager.Add(ProjectFile("P3.lvproject"), _host);
            var page = new RecentFilesPage { RecentProjectsManager = manager };
            // The page listens through WPF's CollectionChangedEventManager, which Mono's WindowsBase doesn't
            // implement: the same calls are made here.
            page.ReceiveWeakEvent(typeof(CollectionChangedEventManager), manager.RecentFiles, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            // From here on, each change of the manager's list reaches the page as the event
            // manager would deliver it.
            manager.RecentFiles.CollectionChanged += (sender, e) => page.ReceiveWeakEvent(typeof(CollectionChangedEventManager), sender, e);

            // Re-adding P1 moves it from the bottom to the top, so the pack goes from P3, P2, P1
            // to P1, P3, P2.
            manager.Add(first, _host);
            Assert.Equal(new[] { "P1", "P3", "P2" }, Names(page.ProjectPacks.Single().Children));

            manager.Add(ProjectFile("P4.lvproject"), _host);
            // A new project lands on top, and the page's project list and its single pack must
            // match the manager in the same order.
            Assert.Equal(new[] { "P4", "P1", "P3", "P2" }, Names(manager));
            Assert.Equal(Names(manager), Names(page.Projects));
            Assert.Equal(Names(manager), Names(page.ProjectPacks.Single().Children));
        }
    }
}
