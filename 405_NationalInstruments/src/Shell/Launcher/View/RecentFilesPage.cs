/*
 * Mirrors the recent-files list of the imported recent projects manager into two collections: the
 * flat Projects list and a single pack with an empty name in ProjectPacks. Once imports are
 * satisfied, the page loads the manager with the first host, listens weakly for collection changes
 * on RecentFiles, and builds both collections from scratch. Later changes arrive through
 * ReceiveWeakEvent. Moves, removals and additions are applied one by one, and any other change
 * rebuilds both collections. The one-by-one paths rely on ProjectPacks holding the pack built by
 * UpdateProjects, with children in the same order as Projects.
 */
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Represents the Recent Projects Page.
    /// </summary>
    [Export(typeof(RecentFilesPage))]
    [PartMetadata("RootContainer", "")]
    public class RecentFilesPage : SingletonBaseLauncherPageModel, IWeakEventListener
    {
        /// <summary>
        /// Gets or sets instance of RecentFilesManager to manage the launcher model.
        /// </summary>
        [Import]
        public IRecentProjectsManager RecentProjectsManager
        {
            get; set;
        }

        /// <summary>
        /// Rebuilds both collections from RecentFiles, so they hold the same entries in the same
        /// order.
        /// </summary>
        internal void UpdateProjects()
        {
            Projects.Clear();
            ProjectPacks.Clear();
            // The pack is filled before it is added, so ProjectPacks ends up holding exactly this
            // one pack.
            var pack = new LauncherProjectPackEntry(string.Empty);

            foreach (var entry in RecentProjectsManager.RecentFiles)
            {
                pack.Children.Add(entry);
                Projects.Add(entry);
            }

            ProjectPacks.Add(pack);
        }

        /// <inheritdoc />
        public override void OnImportsSatisfied()
        {
            // Load runs before the listener is added and before UpdateProjects, so the first build
            // reads the loaded list; with no hosts, FirstOrDefault passes null.
            RecentProjectsManager.Load(HostManager.Hosts.FirstOrDefault());
            // The weak event manager lets the recent files list notify this page without holding a
            // strong reference to it.
            CollectionChangedEventManager.AddListener(RecentProjectsManager.RecentFiles, this);

            UpdateProjects();
        }

        /// <inheritdoc />
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager))
            {
                HandleRecentFilesCollectionChanged((NotifyCollectionChangedEventArgs)e);
            }

            // Returns true for every event, including events from other managers.
            return true;
        }

        private void HandleRecentFilesCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Move:
                    // Moves in Projects and in the pack, which both keep the source order.
                    Projects.Move(e.OldStartingIndex, e.NewStartingIndex);
                    // First() is the single pack from UpdateProjects; it would throw if
                    // ProjectPacks were empty.
                    ProjectPacks.First().Children.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Only RecentProjectEntry items are removed; they are found by value, not by
                    // OldStartingIndex.
                    foreach (var recentProjectEntry in e.OldItems.OfType<RecentProjectEntry>())
                    {
                        Projects.Remove(recentProjectEntry);
                        ProjectPacks.First().Children.Remove(recentProjectEntry);
                    }

                    break;
                case NotifyCollectionChangedAction.Add:
                    // For example, two new entries at NewStartingIndex 2 go to index 2 and then 3
                    // in both collections.
                    var insertIndex = e.NewStartingIndex;
                    foreach (var recentProjectEntry in e.NewItems.OfType<RecentProjectEntry>())
                    {
                        // Items are inserted in order from the starting index, in Projects and
                        // in the pack alike.
                        ProjectPacks.First().Children.Insert(insertIndex, recentProjectEntry);
                        Projects.Insert(insertIndex++, recentProjectEntry);
                    }

                    break;
                default:
                    // Replace and Reset land here and rebuild both collections from RecentFiles.
                    UpdateProjects();
                    break;
            }
        }
    }
}
