using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents information about a recently opened project in the lobby.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("RecentProjectEntry, FilePath={FilePath}, LastAccessed={LastAccessed}")]
    public class RecentProjectEntry : LauncherProjectEntry, IComparable<RecentProjectEntry>, IDisposable
    {
        private bool _unavailable;
        private bool _pinned;
        /// <summary>
        /// The watcher is not serialized, so a deserialized entry has no watcher until one is
        /// supplied again.
        /// </summary>
        [NonSerialized]
        private FileSystemWatcher _fileSystemWatcher;

        /// <summary>
        /// Specifies the name of the <see cref="Unavailable"/> property.
        /// </summary>
        internal const string UnavailablePropertyName = "Unavailable";

        /// <summary>
        /// Specifies the name of the <see cref="Pinned"/> property.
        /// </summary>
        internal const string PinnedPropertyName = "Pinned";

        /// <summary>
        /// Gets or sets a value indicating whether the recent project was pinned to the list of projects by the user.
        /// </summary>
        /// <value>
        /// If <c>true</c>, the project was pinned; if <c>false</c>, the project was not pinned.
        /// </value>
        public bool Pinned
        {
            get => _pinned;

            set
            {
                if (_pinned != value)
                {
                    _pinned = value;
                    OnPropertyChanged(PinnedPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the time this project was last opened.
        /// </summary>
        public DateTime LastAccessed { get; set; }

        /// <summary>
        /// Gets or sets whether the recently open project is no longer accessible.
        /// </summary>
        /// <value>
        /// If <c>true</c>, the recently open project is no longer accessible, such as when it no longer
        /// exists on disk; otherwise, <c>false</c>.
        /// </value>
        public bool Unavailable
        {
            get => _unavailable;

            set
            {
                if (_unavailable != value)
                {
                    _unavailable = value;
                    OnPropertyChanged(UnavailablePropertyName);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentProjectEntry"/> class.
        /// </summary>
        /// <param name="filePath">The path to the project.</param>
        /// <param name="pinned">Whether the project entry is pinned in the recently opened projects list.</param>
        /// <param name="lastAccessed">The date this project was last accessed.</param>
        public RecentProjectEntry(string filePath, bool pinned, DateTime lastAccessed)
            : this(filePath, pinned, lastAccessed, new FileSystemWatcher())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentProjectEntry"/> class.
        /// </summary>
        /// <param name="filePath">The path to the project.</param>
        /// <param name="pinned">Whether the project entry is pinned in the recently opened projects list.</param>
        /// <param name="lastAccessed">The date this project was last accessed.</param>
        /// <param name="fileSystemWatcher">A file system watcher used to verify if the project still exists.</param>
        protected internal RecentProjectEntry(string filePath, bool pinned, DateTime lastAccessed, FileSystemWatcher fileSystemWatcher)
            : base(filePath)
        {
            _pinned = pinned;
            LastAccessed = lastAccessed;
            InitializeFileSystemWatcher(fileSystemWatcher);
        }

        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {
            // A deleted file marks the entry disabled; the Unavailable property is not changed
            // here.
            DisabledStateInfo = new LauncherLeafDisabledStateInfo(PlatformFramework.Resources.LocalizedStrings.LobbyControl_RecentProjectNotFound, false);
        }

        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            if (_fileSystemWatcher != null)
            {
                // Keeps the watcher on the project's original directory and name so later
                // events keep tracking it.
                _fileSystemWatcher.Path = Path.GetDirectoryName(FilePath);
                _fileSystemWatcher.Filter = Path.GetFileName(FilePath);
            }

            // The entry is re-enabled only when the event path equals FilePath exactly, so a
            // rename elsewhere keeps it disabled.
            DisabledStateInfo = e.FullPath.Equals(FilePath) ? null : new LauncherLeafDisabledStateInfo(PlatformFramework.Resources.LocalizedStrings.LobbyControl_RecentProjectNotFound, false);
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            // After a watcher error the old watcher is discarded and a fresh one is set up for the
            // same path.
            _fileSystemWatcher?.Dispose();

            InitializeFileSystemWatcher(new FileSystemWatcher());
        }

        /// <summary>
        /// A null watcher leaves the entry unwatched, and so does a path rejected by the exceptions
        /// caught below.
        /// </summary>
        private void InitializeFileSystemWatcher(FileSystemWatcher fileSystemWatcher)
        {
            if (fileSystemWatcher != null)
            {
                try
                {
                    _fileSystemWatcher = fileSystemWatcher;
                    _fileSystemWatcher.Path = Path.GetDirectoryName(FilePath);
                    _fileSystemWatcher.Filter = Path.GetFileName(FilePath);
                    // Events are enabled before the handlers are attached, so an event raised in
                    // that interval finds no handler.
                    _fileSystemWatcher.EnableRaisingEvents = true;

                    _fileSystemWatcher.Deleted += OnFileDeleted;
                    _fileSystemWatcher.Renamed += OnFileChanged;
                    _fileSystemWatcher.Created += OnFileChanged;
                    _fileSystemWatcher.Error += OnError;
                }
                catch (ArgumentException)
                {
                    // This can happen when FilePath is not a path
                    // For example, when a malformed network location is supplied, like //server
                }
                catch (FileNotFoundException)
                {
                    // This can happen when FilePath refers to an invalid UNC share
                    // For example, when a network location like //server/badshare is supplied
                }
            }
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates 
        /// whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has these meanings: 
        /// Value Meaning Less than zero This instance is less than <paramref name="other"/>. 
        /// Zero This instance is equal to <paramref name="other"/>. 
        /// Greater than zero This instance is greater than <paramref name="other"/>.
        /// </returns>
        public int CompareTo(RecentProjectEntry other)
        {
            // Negated so newer LastAccessed values sort first; any entry sorts before null.
            return other == null ? -1 : -LastAccessed.CompareTo(other.LastAccessed);
        }

        /// <summary>
        /// Determines whether the specified <see cref="RecentProjectEntry"/> is equal to the current <see cref="RecentProjectEntry"/>.
        /// </summary>
        /// <param name="obj">The <see cref="RecentProjectEntry"/> to compare with the current <see cref="RecentProjectEntry"/>.</param>
        /// <returns>True if the specified <see cref="RecentProjectEntry"/> is equal to the current <see cref="RecentProjectEntry"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj is not RecentProjectEntry comparer)
            {
                return false;
            }

            // We do not compare the file system watcher here because it is a reference object.
            if (FilePath.Equals(comparer.FilePath) && Pinned == comparer.Pinned)
            {
                return LastAccessed.Equals(comparer.LastAccessed);
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2303:DoNotHardCodeTypesPassedToThoseMembersAsParameter", MessageId = "1", Justification = "DynamicImports are based around magic strings and method names, and these will still work in the future.")]
        public override int GetHashCode()
        {
            // Consistent with Equals, since equal entries always have equal LastAccessed; entries
            // from the same instant share a bucket.
            return LastAccessed.GetHashCode();
        }

        /// <summary>
        /// Determines whether two <see cref="RecentProjectEntry"/> are equal.
        /// </summary>
        /// <param name="entry1">The first <see cref="RecentProjectEntry"/> to compare.</param>
        /// <param name="entry2">The second <see cref="RecentProjectEntry"/> to compare.</param>
        /// <returns>True if the <see cref="RecentProjectEntry"/> are equal; otherwise, false.</returns>
        public static bool operator ==(RecentProjectEntry entry1, RecentProjectEntry entry2)
        {
            if (((object)entry1) == null)
            {
                if (((object)entry2) == null)
                {
                    return true;
                }

                return false;
            }

            return entry1.Equals(entry2);
        }

        /// <summary>
        /// Determines whether two <see cref="RecentProjectEntry"/> are unequal.
        /// </summary>
        /// <param name="entry1">The first <see cref="RecentProjectEntry"/> to compare.</param>
        /// <param name="entry2">The second <see cref="RecentProjectEntry"/> to compare.</param>
        /// <returns>True if the <see cref="RecentProjectEntry"/> are unequal; otherwise, false.</returns>
        public static bool operator !=(RecentProjectEntry entry1, RecentProjectEntry entry2)
        {
            if (((object)entry1) == null)
            {
                if (((object)entry2) == null)
                {
                    return false;
                }

                return true;
            }
            else if (((object)entry2) == null && ((object)entry1) != null)
            {
                return true;
            }

            return !entry1.Equals(entry2);
        }

        /// <summary>
        /// Determines whether one <see cref="RecentProjectEntry"/> occured earlier in time than another.
        /// </summary>
        /// <param name="entry1">The first <see cref="RecentProjectEntry"/> to compare.</param>
        /// <param name="entry2">The second<see cref="RecentProjectEntry"/> to compare.</param>
        /// <returns>True if <paramref name="entry1"/> occurs earlier in time than <paramref name="entry2"/>; otherwise false.</returns>
        public static bool operator <(RecentProjectEntry entry1, RecentProjectEntry entry2)
        {
            // These null checks go through the overloaded ==, and a null operand makes both < and
            // > false.
            if ((entry1 == null) || (entry2 == null))
            {
                return false;
            }

            // Because CompareTo is inverted, "less" here means the more recently accessed entry.
            return entry1.CompareTo(entry2) < 0;
        }

        /// <summary>
        /// Determines whether one <see cref="RecentProjectEntry"/> occured later in time than another.
        /// </summary>
        /// <param name="entry1">The first <see cref="RecentProjectEntry"/> to compare.</param>
        /// <param name="entry2">The second<see cref="RecentProjectEntry"/> to compare.</param>
        /// <returns>True if <paramref name="entry1"/> occurs later in time than <paramref name="entry2"/>; otherwise false.</returns>
        public static bool operator >(RecentProjectEntry entry1, RecentProjectEntry entry2)
        {
            if ((entry1 == null) || (entry2 == null))
            {
                return false;
            }

            return entry1.CompareTo(entry2) > 0;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the resources used by this <see cref="RecentProjectEntry"/> object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // We don't need to call finalize since all the cleanup is handled here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources used by the <see cref="RecentProjectEntry"/> object.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only disposing calls release the watcher; there is no finalizer, so
                // SuppressFinalize only guards subclasses that add one.
                _fileSystemWatcher?.Dispose();

                _fileSystemWatcher = null;
            }
        }

        #endregion
    }
}
