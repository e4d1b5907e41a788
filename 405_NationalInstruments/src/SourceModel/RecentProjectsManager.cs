using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Manages the internal and shell recently opened file lists. Adding a file updates both lists.
    /// </summary>
    [Export(typeof(IRecentProjectsManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class RecentProjectsManager : IRecentProjectsManager, IDisposable
    {
        /// <summary>
        /// Orders entries so every pinned entry comes before every unpinned one; within each group
        /// the entry's own CompareTo decides.
        /// </summary>
        private class ProjectEntryComparer : IComparer<RecentProjectEntry>
        {
            private static ProjectEntryComparer _instance;

            public static ProjectEntryComparer Instance
            {
                // Lazily created without a lock; the comparer has no state, so a second instance
                // from a race does no harm.
                get { return _instance ?? (_instance = new ProjectEntryComparer()); }
            }

            public int Compare(RecentProjectEntry entry1, RecentProjectEntry entry2)
            {
                // Pinned items float to the top
                if (entry1.Pinned && !entry2.Pinned)
                {
                    return -1;
                }
                else if (!entry1.Pinned && entry2.Pinned)
                {
                    return 1;
                }
                else
                {
                    // Both pinned or both unpinned, so the entry's own ordering decides.
                    return entry1.CompareTo(entry2);
                }
            }

            private ProjectEntryComparer()
            { }
        }

        #region Constants

        /// <summary>
        /// Maximum number of recent files
        /// </summary>
        private const int MaximumRecentFilesCount = 10;

        //XML serialization element
        internal const string RecentProjectsElement = "RecentProjects";
        internal const string RecentProjectElement = "RecentProject";
        //XML serialization attributes
        internal const string RecentProjectFilePathAttribute = "FilePath";
        internal const string RecentProjectPinnedAttribute = "Pinned";
        internal const string RecentProjectLastAccessedAttribute = "LastAccessed";

        /// <summary>
        /// Preference name for storing recent files.
        /// </summary>
        public const string RecentProjectsPreferenceName = "RecentProjects";

        /// <summary>
        /// Property name to get/set rescent files
        /// </summary>
        public const string RecentProjectsPropertyName = "RecentProjects";

        #endregion Constants
        #region Properties

        /// <summary>
        /// Gets the recently used projects
        /// </summary>
        public ObservableCollection<RecentProjectEntry> RecentFiles { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="ICompositionHostManager"/> for tracking hosts.
        /// </summary>
        [Import]
        public ICompositionHostManager HostManager { get; set; }

        #endregion Properties
        #region Fields

        /// <summary>
        /// Set after the first Load so later calls do not append the persisted entries a second
        /// time.
        /// </summary>
        private bool _loaded;

        #endregion Fields

        /// <summary>
        /// Constructor.
        /// </summary>
        public RecentProjectsManager()
        {
            RecentFiles = new ObservableCollection<RecentProjectEntry>();
        }

        /// <summary>
        /// Gets the number of pinned files.
        /// </summary>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        /// <returns>Number of pinned files.</returns>
        public int NumberOfPinnedFiles(ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            return RecentFiles.Count(x => x.Pinned);
        }

        /// <summary>
        /// Gets the number of recently used files.
        /// </summary>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        /// <returns>Total number of recently used files.</returns>
        public int NumberOfRecentFiles(ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            return RecentFiles.Count;
        }

        /// <summary>
        /// Loads the persisted list of recently used projects
        /// </summary>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        public void Load(ICompositionHost host)
        {
            // Only the first call reads preferences; later calls leave RecentFiles unchanged even
            // if the preference was edited since.
            if (!_loaded)
            {
                // read individually from the preferences to maintain the existing order.
                List<RecentProjectEntry> list = ReadXml(PreferencesHelper.GetPreference<string>(GetType(), RecentProjectsPreferenceName, string.Empty), host);
                // Entries keep the order in which they were written, so pinned ones stay on top
                // without re-sorting.
                foreach (RecentProjectEntry projectEntry in list)
                {
                    RecentFiles.Add(projectEntry);
                }
                _loaded = true;
            }
        }

        /// <summary>
        /// Adds a file path to the recently opened files
        /// </summary>
        /// <param name="path">the path to add</param>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        public void Add(string path, ICompositionHost host)
        {
            // The temp-directory check needs a host; with a null host or path it is skipped and
            // AddHelper decides.
            if (host != null
                && path != null)
            {
                // Skip adding transient (Single-file) Project Explorers
                var applicationFeatureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
                if (path.Contains(applicationFeatureSet.ApplicationTempDirectory()))
                {
                    return;
                }
            }

            DateTime lastAccessedDate = DateTime.MinValue;
            // The date assigned inside the lambda is only seen here when the action ran
            // synchronously; when queued it stays MinValue.
            DoOnUIThread(host, () => lastAccessedDate = AddHelper(path, host), "Add " + path);
        }

        /// <summary>
        /// Removes a file path from the recently opened files
        /// </summary>
        /// <param name="path">the path to remove</param>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        public void Remove(string path, ICompositionHost host)
        {
            // Unlike Pin and Unpin, callers may be on any thread; the work is queued onto the
            // host's UI thread.
            DoOnUIThread(host, () => RemoveHelper(path), "Remove " + path);
        }

        /// <summary>
        /// Clears the recently opened file list
        /// </summary>
        /// <param name="host">ICompositionHost that contains shared project information.</param>
        public void Clear(ICompositionHost host)
        {
            DoOnUIThread(host, () =>
                {
                    RecentFiles.Clear();
                    UpdatePersistentRecentFiles();
                }, "Clear");
        }

        /// <summary>
        /// Renames a file path in the recently opened files. AddRecentlyUsedFile will not work
        /// because it appends rather than renames.
        /// </summary>
        /// <param name="oldPath">the old path</param>
        /// <param name="newPath">the new path</param>
        /// <param name="host">ICompositionHost that the rename is scoped to.</param>
        public void Rename(string oldPath, string newPath, ICompositionHost host)
        {
            // The path check and the move run on the UI thread, since RecentFiles is bound to UI.
            DoOnUIThread(host, () => RenameHelper(oldPath, newPath, host), string.Format(CultureInfo.InvariantCulture, "Rename {0} to {1}", oldPath, newPath));
        }

        /// <summary>
        /// Pins the entry with the specified path.
        /// </summary>
        /// <param name="path">File path to specify which entry to pin.</param>
        /// <param name="host">ICompositionHost that the pin is scoped to.</param>
        public void Pin(string path, ICompositionHost host)
        {
            // Pin and Unpin must be called on the host's UI thread; they throw rather than queue.
            CheckAccessOrThrow(host);
            RecentProjectEntry entry = GetEntryForPath(path);
            if (entry != null)
            {
                int index = RecentFiles.IndexOf(entry);
                // The flag is set before sorting so the comparer places the entry in the pinned
                // group.
                entry.Pinned = true;
                // Sorting a copy gives the target index; Move then raises a single move
                // notification instead of resetting the list.
                int newIndex = RecentFiles.OrderBy(x => x, ProjectEntryComparer.Instance).ToList().IndexOf(entry);
                RecentFiles.Move(index, newIndex);
                UpdatePersistentRecentFiles();
            }
        }

        /// <summary>
        /// Unpins the entry with the specified path.
        /// </summary>
        /// <param name="path">File path to specify which entry to pin.</param>
        /// <param name="host">ICompositionHost that the pin is scoped to.</param>
        public void Unpin(string path, ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            RecentProjectEntry entry = GetEntryForPath(path);
            if (entry != null)
            {
                int index = RecentFiles.IndexOf(entry);
                entry.Pinned = false;
                // After unpinning, the entry lands at the first unpinned slot its own ordering
                // gives, below all pinned entries.
                int newIndex = RecentFiles.OrderBy(x => x, ProjectEntryComparer.Instance).ToList().IndexOf(entry);
                RecentFiles.Move(index, newIndex);
                UpdatePersistentRecentFiles();
            }
        }

        private static void DoOnUIThread(ICompositionHost host, Action action, string description)
        {
            // Runs inline on the UI thread; otherwise the action is queued and may run later or
            // never.
            if (host.CheckAccess())
            {
                action();
            }
            else
            {
                // Add an asynchronous task to run the action. If the host goes away we
                // just lose the notification to persist this file. This is actually a good thing if
                // we are shutting down the application.
                try
                {
                    var activityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
                    // The condition skips the action if the host has been disposed before it is
                    // scheduled.
                    activityManager.RunUIActivityAsync(AsyncTaskPriority.Lowest, "Recent Project Update for " + description, () => !host.IsDisposed, action);
                }
                catch (InvalidOperationException)
                {
                    // if the host belongs to a shutting down Envoy than the invocation
                    // order of this invocation combined with CompositionHost are non-deterministic.
                    // This is known and ignoring it is the most straightforward way to handle
                    // this edge case.
                }
            }
        }

        private void CheckAccessOrThrow(ICompositionHost host)
        {
            if (!host.CheckAccess())
            {
                throw new InvalidOperationException("This method or property must be called from the system Dispatcher thread.");
            }
        }

        private DateTime AddHelper(string path, ICompositionHost host)
        {
            DateTime lastAccessedDate = DateTime.MinValue;

            // A disposed host can't serve exports, so any live host on the current thread is used
            // instead; with none the add is dropped.
            if (host.IsDisposed)
            {
                host = HostManager.Hosts.FirstOrDefault(h => !h.IsDisposed && h.CheckAccess());
            }

            if (host == null)
            {
                return lastAccessedDate;
            }

            if (!string.IsNullOrEmpty(path))
            {
                // Only project files or single-file projects are recorded; other paths leave the
                // list and preferences untouched.
                if (path.EndsWith(Envoys.Project.GetProjectFileExtension(host), StringComparison.CurrentCultureIgnoreCase) ||
                    Envoys.Project.IsSingleFileProject(host, path))
                {
                    // Paths match case-insensitively, so "C:\A.proj" and "c:\a.proj" are one
                    // entry.
                    int index = RecentFiles.FindIndex(projectEntry => projectEntry.FilePath.Equals(path, StringComparison.OrdinalIgnoreCase));
                    if (index >= 0)
                    {
                        RecentProjectEntry entry = RecentFiles[index];
                        lastAccessedDate = DateTime.Now;
                        entry.LastAccessed = lastAccessedDate;
                        if (TryLoadProjectInformation(host, path, entry))
                        {
                            // A reopened pinned entry goes to the very top; an unpinned one goes
                            // right below the pinned block, e.g. index 3 with 3 pinned.
                            var newIndex = entry.Pinned ? 0 : NumberOfPinnedFiles(host);
                            RecentFiles.Move(index, newIndex);
                        }
                    }
                    else if (NumberOfPinnedFiles(host) != MaximumRecentFilesCount)
                    {
                        lastAccessedDate = DateTime.Now;
                        var newModel = new RecentProjectEntry(path, false, lastAccessedDate);
                        // The model is registered with the launcher cache before its project info
                        // is known, even if it is then not inserted.
                        host.GetSharedExportedValue<NationalInstruments.Shell.Launcher.Model.ILauncherModelCache>().AddItemModel(newModel);
                        if (TryLoadProjectInformation(host, path, newModel))  // if a file at path does not exist, we just don't add it.
                        {
                            RecentFiles.Insert(NumberOfPinnedFiles(host), newModel);
                        }
                    }

                    // make sure that there are <= MaximumRecentFilesCount recent files
                    if (RecentFiles.Count > MaximumRecentFilesCount)
                    {
                        RecentProjectEntry evicted = RecentFiles[RecentFiles.Count - 1];
                        RecentFiles.RemoveAt(RecentFiles.Count - 1);
                        evicted.Dispose();
                    }

                    // Preferences are rewritten even when nothing changed, e.g. when the file no
                    // longer loads.
                    UpdatePersistentRecentFiles();
                }
            }

            return lastAccessedDate;
        }

        private void RemoveHelper(string path)
        {
            RecentProjectEntry entry = GetEntryForPath(path);
            if (entry != null)
            {
                RecentFiles.Remove(entry);
                // Entries are owned by the manager and disposed once they leave the list.
                entry.Dispose();
                UpdatePersistentRecentFiles();
            }
        }

        private void RenameHelper(string oldPath, string newPath, ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            RecentProjectEntry entry = GetEntryForPath(oldPath);
            if (entry != null && !string.IsNullOrEmpty(newPath))
            {
                if (newPath.EndsWith(Envoys.Project.GetProjectFileExtension(host), StringComparison.CurrentCultureIgnoreCase) ||
                    Envoys.Project.IsSingleFileProject(host, newPath))
                {
                    int index = GetIndexForPath(newPath);
                    // If another entry already has the new path, the old entry is dropped and the
                    // existing one is reused, avoiding a duplicate.
                    if (index >= 0 && !newPath.Equals(oldPath, StringComparison.OrdinalIgnoreCase))
                    {
                        RemoveHelper(oldPath);
                        // Indices shift after removal, so the index is looked up again.
                        index = GetIndexForPath(newPath);
                        entry = RecentFiles[index];
                    }
                    else
                    {
                        index = GetIndexForPath(oldPath);
                        // Renaming in place keeps the pinned state and position until the move
                        // below.
                        entry.FilePath = newPath;
                    }

                    entry.LastAccessed = DateTime.Now;
                    // The FilePath is already changed even when loading fails; only the move is
                    // skipped.
                    if (TryLoadProjectInformation(host, newPath, entry))  // If a file at the new path does not exist, we won't rename anything and the list of recent files will remain unchanged.
                    {
                        var newIndex = entry.Pinned ? 0 : NumberOfPinnedFiles(host);
                        RecentFiles.Move(index, newIndex);
                    }

                    UpdatePersistentRecentFiles();
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null or unknown path.
        /// </summary>
        private int GetIndexForPath(string path)
        {
            int index = -1;
            if (path != null)
            {
                index = RecentFiles.FindIndex(projectEntry => projectEntry.FilePath.Equals(path, StringComparison.OrdinalIgnoreCase));
            }

            return index;
        }

        private RecentProjectEntry GetEntryForPath(string path)
        {
            RecentProjectEntry entry = null;
            if (path != null)
            {
                entry = RecentFiles.Find(x => x.FilePath.Equals(path, StringComparison.OrdinalIgnoreCase));
            }
            return entry;
        }

        private void UpdatePersistentRecentFiles()
        {
            PreferencesHelper.SetPreference(GetType(), RecentProjectsPreferenceName, WriteXml(RecentFiles.ToList()));
        }

        private string WriteXml(List<RecentProjectEntry> list)
        {
            string result = string.Empty;

            if (list != null)
            {
                using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
                using (XmlWriter writer = stringWriter.CreateFragmentWriter())
                {
                    writer.WriteStartElement(RecentProjectsElement);

                    foreach (RecentProjectEntry entry in list)
                    {
                        writer.WriteStartElement(RecentProjectElement);
                        writer.WriteAttributeString(RecentProjectFilePathAttribute, entry.FilePath);
                        // Written as "true"/"false"; Boolean.TryParse in ReadXml accepts this
                        // casing.
                        writer.WriteAttributeString(RecentProjectPinnedAttribute, entry.Pinned.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
                        // Invariant culture on both sides keeps the date readable across user
                        // locale changes.
                        writer.WriteAttributeString(RecentProjectLastAccessedAttribute, entry.LastAccessed.ToString(CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.Flush();
                    result = stringWriter.ToString();
                }
            }

            return result;
        }

        private List<RecentProjectEntry> ReadXml(string xmlString, ICompositionHost host)
        {
            List<RecentProjectEntry> list = new List<RecentProjectEntry>();

            // No preference yet yields an empty list.
            if (string.IsNullOrEmpty(xmlString))
            {
                return list;
            }

            try
            {
                using (XmlReader reader = new StringReader(xmlString).CreateReader())
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == RecentProjectElement)
                            {
                                string filePath = reader.GetAttribute(RecentProjectFilePathAttribute);
                                bool pinned;
                                bool parsedPinned = Boolean.TryParse(reader.GetAttribute(RecentProjectPinnedAttribute), out pinned);
                                DateTime lastAccessed;
                                bool parsedLastAccessed = DateTime.TryParse(reader.GetAttribute(RecentProjectLastAccessedAttribute), CultureInfo.InvariantCulture, DateTimeStyles.None, out lastAccessed);
                                // Elements whose Pinned or LastAccessed attribute fails to parse
                                // are skipped silently.
                                if (parsedPinned && parsedLastAccessed)
                                {
                                    var entry = new RecentProjectEntry(filePath, pinned, lastAccessed);
                                    // Entries whose project file can't be loaded now or in the
                                    // background are dropped from the list on load.
                                    if (TryLoadProjectInformation(host, filePath, entry))
                                    {
                                        list.Add(entry);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                //If the recent files xml is invalid we just want to move on.
                //Don't really want to handle all the possible exceptions thrown while processing the xml file.
            }

            return list;
        }

        private bool TryLoadProjectInformation(ICompositionHost host, string filePath, RecentProjectEntry model)
        {
            try
            {
                ProjectInformation projInfo;
                bool shouldLoadInBackground;
                // Either loads the info now or reports that it must be loaded in the background.
                bool loaded = LauncherUtilities.LoadProjectInformation(host, filePath, out projInfo, out shouldLoadInBackground);
                if (loaded)
                {
                    model.InitializeFromProjectInformation(host, projInfo);
                    model.Unavailable = false;
                    model.DisabledStateInfo = null;
                }

                // If we loaded the project information in the background, then replace the project item
                // with a disabled project item while the background loading is in progress.
                if (shouldLoadInBackground)
                {
                    // The entry is shown as unavailable until the background task fills it in.
                    model.Unavailable = true;
                    LoadProjectInformationInBackground(host, filePath, model);
                }

                // A background load counts as success so the entry is listed while loading.
                return (loaded || shouldLoadInBackground);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // Some exception may occur when we try to get the project information from an invalid file.
                // However the recent files pane is capable of handling this situation itself.
            }

            return false;
        }

        private void LoadProjectInformationInBackground(ICompositionHost host, string filePath, RecentProjectEntry model)
        {
            // Set some fields on the model using the filename. If we are able to get the project
            // info, this information will get replaced.
            model.Title = filePath;
            model.Author = string.Empty;
            model.Description = string.Empty;
            model.DisabledStateInfo = new LauncherLeafDisabledStateInfo(PlatformFramework.Resources.LocalizedStrings.LobbyControl_RecentProjectFinding, true);

            // The background task will go ahead and start in the Launcher even if the Launcher is not open
            var scheduledActivityManager = host.GetSharedExportedValue<ScheduledActivityManager>();
            // The activity always runs; it has no host-disposed check.
            BasicActivity activity = new BasicActivity(ActivityResourceAffinities.None, AsyncTaskPriority.Low, "LoadProjectInfo", () => true, () =>
            {
                ProjectInformation projectInformation;
                bool loaded = LauncherUtilities.LoadProjectInformationInBackground(host, filePath, out projectInformation);
                if (loaded)
                {
                    model.InitializeFromProjectInformation(host, projectInformation);
                    model.Unavailable = false;
                    model.DisabledStateInfo = null;
                }
                else
                {
                    // On failure the entry stays unavailable but can still be removed by the user.
                    model.DisabledStateInfo = new LauncherLeafDisabledStateInfo(PlatformFramework.Resources.LocalizedStrings.LobbyControl_RecentProjectNotFound, showWaitCursor: false);
                }
            });
            scheduledActivityManager.Enqueue(activity);
        }

        #region IDisposable

        /// <summary>
        /// Dispose implementation
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose implementation
        /// </summary>
        /// <param name="disposing">Whether or not we are disposing (we are)</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Entries are disposed before clearing, since the list owns them.
                foreach (RecentProjectEntry entry in RecentFiles)
                {
                    entry.Dispose();
                }
                RecentFiles.Clear();
            }
        }
        #endregion IDisposable
    }
}
