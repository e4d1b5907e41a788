using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Helps manage a list of recently opened files.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class RecentFilesManager : INotifyPropertyChanged
    {
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Also the preference key under which PreferencesHelper stores the list, scoped by this
        /// type.
        /// </summary>
        private const string RecentFilesPreferenceName = "RecentFiles";
        private const int MaximumRecentFilesCount = 10;

        /// <summary>
        /// Appends the given file path to the existing list of recently opened files.
        /// </summary>
        /// <param name="path">The file path to add.</param>
        public void Add(string path)
        {
            var recentFiles = GetRecentFilesFromPreferences();
            // Drops any earlier copy regardless of case, so adding a path again moves it to the
            // front instead of listing it twice.
            recentFiles.DeleteWhere(t => t.Equals(path, StringComparison.OrdinalIgnoreCase));
            recentFiles.Insert(0, path);

            // Delete the oldest entry if we exceed the maximum
            if (recentFiles.Count > MaximumRecentFilesCount)
            {
                recentFiles.RemoveAt(recentFiles.Count - 1);
            }

            UpdateRecentFiles(recentFiles);
        }

        private void UpdateRecentFiles(List<string> list)
        {
            // Files that no longer exist are dropped here, including the path just passed to Add,
            // so the saved list can hold fewer than ten entries.
            var newRecentFiles = list.Where(t => File.Exists(t)).ToList();

            // Writes and notifies only on a real change. The RecentFiles getter calls this, so
            // notifying on every read would make bound views read the list again and again.
            if (!newRecentFiles.SequenceEqual(GetRecentFilesFromPreferences()))
            {
                PreferencesHelper.SetPreference(GetType(), RecentFilesPreferenceName, newRecentFiles);
                NotifyPropertyChanged(RecentFilesPropertyName);
            }
        }

        /// <summary>
        /// Removes the given file path from the list of recently opened files, if it exists.
        /// </summary>
        /// <param name="path">The file path to remove.</param>
        public void Remove(string path)
        {
            var recentFiles = GetRecentFilesFromPreferences();
            recentFiles.DeleteWhere(t => t.Equals(path, StringComparison.OrdinalIgnoreCase));
            UpdateRecentFiles(recentFiles);
        }

        /// <summary>
        /// Clears the recent list of files.
        /// </summary>
        public void Clear()
        {
            UpdateRecentFiles(new List<string>());
        }

        private List<string> GetRecentFilesFromPreferences()
        {
            // Copied into a new list so callers can edit it without altering the instance the
            // preference store returned.
            return new List<string>(PreferencesHelper.GetPreference(GetType(), RecentFilesPreferenceName,
                new List<string>()));
        }

        /// <summary>
        /// Gets the list of recently opened files stored, most recently added first.
        /// </summary>
        public IEnumerable<string> RecentFiles
        {
            get
            {
                // Prunes missing files before reading. This may save the shorter list and raise
                // PropertyChanged from inside the get.
                UpdateRecentFiles(GetRecentFilesFromPreferences());
                return GetRecentFilesFromPreferences();
            }
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public const string RecentFilesPropertyName = "RecentFiles";

        private void NotifyPropertyChanged(String propertyName)
        {
            // Copied first so a handler removed between the null check and the call cannot lead to
            // invoking null.
            PropertyChangedEventHandler tmp = PropertyChanged;
            if (tmp != null)
                tmp(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
