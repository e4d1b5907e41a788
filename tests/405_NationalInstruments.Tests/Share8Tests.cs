using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.Tests.PlatformFramework.Shell;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The launcher's recent-projects page: its project list and its pack follow the recent list as it changes.
    /// </summary>
    [Collection("Preferences")]
    public sealed class Share8Tests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Share8Tests" + Guid.NewGuid().ToString("N"));
        private readonly RecentProjectsManager _manager = new RecentProjectsManager();
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(RecentProjectsTestFeatureSet), typeof(LauncherModelCache)));

        public Share8Tests()
        {
            Directory.CreateDirectory(_folder);
            X3PreferencesHelper.InMemoryOnly = true;
            PreferencesHelper.ClearPreference(typeof(RecentProjectsManager), RecentProjectsManager.RecentProjectsPreferenceName);
            _manager.Load(_host);
        }

        public void Dispose()
        {
            PreferencesHelper.ClearPreference(typeof(RecentProjectsManager), RecentProjectsManager.RecentProjectsPreferenceName);
            _manager.Dispose();
            Directory.Delete(_folder, true);
        }

        private string ProjectFile(string name)
        {
            var path = Path.Combine(_folder, name + ".lvproject");
            File.WriteAllText(path, string.Empty);
            return path;
        }

        private static string[] Names(IEnumerable<LauncherProjectEntry> entries) =>
            entries.OfType<RecentProjectEntry>().Select(entry => Path.GetFileNameWithoutExtension(entry.FilePath)).ToArray();

        [Fact]
        public void RecentFilesPage_KeepsProjectsAndPackInTheRecentListsOrder_WhenAProjectIsReopenedOrAdded()
        {
            var first = ProjectFile("P1");
            _manager.Add(first, _host);
            _manager.Add(ProjectFile("P2"), _host);
            _manager.Add(ProjectFile("P3"), _host);
            var page = new RecentFilesPage { RecentProjectsManager = _manager };
            // The page listens through WPF's CollectionChangedEventManager, which Mono's WindowsBase doesn't
            // implement: the same calls are made here.
            page.ReceiveWeakEvent(typeof(CollectionChangedEventManager), _manager.RecentFiles, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            _manager.RecentFiles.CollectionChanged += (sender, e) => page.ReceiveWeakEvent(typeof(CollectionChangedEventManager), sender, e);

            _manager.Add(first, _host);
            Assert.Equal(new[] { "P1", "P3", "P2" }, Names(page.ProjectPacks.Single().Children));

            _manager.Add(ProjectFile("P4"), _host);
            Assert.Equal(new[] { "P4", "P1", "P3", "P2" }, Names(_manager.RecentFiles));
            Assert.Equal(Names(_manager.RecentFiles), Names(page.Projects));
            Assert.Equal(Names(_manager.RecentFiles), Names(page.ProjectPacks.Single().Children));
        }
    }
}
