using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// An entry in the recent files list
    /// </summary>
    public class RecentComparisonFileEntry : LauncherProjectEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecentComparisonFileEntry"/> class with the specified file path.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        public RecentComparisonFileEntry(string filePath)
            : base(filePath)
        {
        }
    }

    /// <summary>
    /// Manages the recent compare file files list.
    /// </summary>
    [Export(typeof(IRecentComparisonFilesManager))]
    public class RecentComparisonFilesManager : IRecentComparisonFilesManager
    {
        #region Constants
        /// <summary>
        /// "RecentComparisonFiles" element which will be written in Prefs File
        /// </summary>
        internal static readonly string RecentComparisonFilesElement = LocalizationHelpers.NotLocalized("RecentComparisonFiles");

        /// <summary>
        /// "RecentComparisonFile" element which will be written in Prefs File
        /// </summary>
        internal static readonly string RecentComparisonFileElement = LocalizationHelpers.NotLocalized("RecentComparisonFile");

        /// <summary>
        /// "FilePath" attribute which will be written in Prefs File
        /// </summary>
        internal static readonly string RecentFilePathAttribute = LocalizationHelpers.NotLocalized("FilePath");

        /// <summary>
        /// The name of the recent items preference
        /// </summary>
        internal static readonly string RecentComparisonFilesPreferenceName = LocalizationHelpers.NotLocalized("RecentComparisonFiles");
        /// <summary>
        /// Only AddHelper enforces this cap. A list loaded from preferences is kept as stored.
        /// </summary>
        private const int MaximumRecentFilesCount = 10;
        #endregion

        /// <summary>
        /// This stays null until the first RecentFiles call. After that, every caller gets this
        /// same list instance.
        /// </summary>
        private IList<RecentComparisonFileEntry> _recentFiles;

        #region Properties

        /// <summary>
        /// Gets the <see cref="ICompositionHostManager"/> that contains the compare shell.
        /// </summary>
        /// <value>The host manager.</value>
        [Import]
        public ICompositionHostManager HostManager { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the recent comparison files.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>
        /// The list of paths of recent files, most recent first.
        /// </returns>
        public IList<RecentComparisonFileEntry> RecentFiles(ICompositionHost host)
        {
            // The first call on the dispatcher thread loads the list from preferences. Later calls
            // return the cached list.
            CheckAccessOrThrow(host);
            return _recentFiles ?? (_recentFiles = this.Load());
        }

        /// <summary>
        /// Gets the number of recent files.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns></returns>
        public int NumberOfRecentFiles(ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            return RecentFiles(host).Count;
        }

        /// <summary>
        /// Clears all recent files.
        /// </summary>
        /// <param name="host">The composition host.</param>
        public void Clear(ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            // The cached list is cleared in place, so callers holding it see it empty. An empty
            // root element is then saved.
            RecentFiles(host).Clear();

            this.UpdatePersistentRecentFiles(host);
        }

        /// <summary>
        /// Adds or informs the recently-used-files list about the presence of a file.  If the path
        /// already exists in the list, it is move to the top of the list.  Otherwise it is added.
        /// If the maximum number of entries is exceeded, the least recently used entry is removed.
        /// </summary>
        /// <param name="filePath">The file path to add.</param>
        /// <param name="host">The composition host.</param>
        public DateTime Add(String filePath, ICompositionHost host)
        {
            CheckAccessOrThrow(host);
            return this.AddHelper(filePath, host);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads this instance.
        /// </summary>
        /// <returns></returns>
        private IList<RecentComparisonFileEntry> Load()
        {
            // Load sets the field itself, and the caller assigns the same list again.
            _recentFiles = new List<RecentComparisonFileEntry>();

            // A missing preference gives an empty string, which ReadXml turns into an empty
            // collection.
            var recentFilesXml = PreferencesHelper.GetPreference(this.GetType(), RecentComparisonFilesPreferenceName, String.Empty);
            foreach (var newEntry in this.ReadXml(recentFilesXml))
            {
                _recentFiles.Add(newEntry);
            }

            return _recentFiles;
        }

        private void CheckAccessOrThrow(ICompositionHost host)
        {
            if (!host.CheckAccess())
            {
                throw new InvalidOperationException("This method or property must be called from the system Dispatcher thread.");
            }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <returns></returns>
        private String WriteXml(IEnumerable<RecentComparisonFileEntry> list)
        {
            // A null list yields an empty string, which matches the preference default and reads
            // back as no entries.
            var fileString = String.Empty;
            if (list != null)
            {
                using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
                using (XmlWriter xmlWriter = stringWriter.CreateFragmentWriter())
                {
                    // The layout is a RecentComparisonFiles element holding one
                    // RecentComparisonFile element per entry, each with a FilePath attribute. Null
                    // entries are skipped.
                    xmlWriter.WriteStartElement(RecentComparisonFilesElement);
                    foreach (var entry in list)
                    {
                        if (entry != null)
                        {
                            xmlWriter.WriteStartElement(RecentComparisonFileElement);
                            xmlWriter.WriteAttributeString(RecentFilePathAttribute, entry.FilePath);
                            xmlWriter.WriteEndElement();
                        }
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();

                    fileString = stringWriter.ToString();
                }
            }

            return fileString;
        }

        /// <summary>
        /// Reads the recent files XML.
        /// </summary>
        /// <param name="xmlContent">Content of the recent files XML.</param>
        /// <returns></returns>
        private Collection<RecentComparisonFileEntry> ReadXml(string xmlContent)
        {
            var recentFileEntryCollection = new Collection<RecentComparisonFileEntry>();

            if (string.IsNullOrEmpty(xmlContent))
            {
                return recentFileEntryCollection;
            }

            try
            {
                using (var textReader = new StringReader(xmlContent))
                using (var xmlReader = textReader.CreateReader())
                {
                    while (xmlReader.Read())
                    {
                        // Matching is by element name alone, so the element's nesting is not
                        // checked. A missing FilePath attribute gives a null path.
                        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == RecentComparisonFileElement)
                        {
                            RecentComparisonFileEntry newEntry = new RecentComparisonFileEntry(xmlReader.GetAttribute(RecentFilePathAttribute));
                            recentFileEntryCollection.Add(newEntry);
                        }
                    }
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // Note: Catch all and swallow exceptions, show the most recent files we can in the case of errors.
            }

            return recentFileEntryCollection;
        }

        /// <summary>
        /// Adds or informs the recently-used-files list about the presence of a file.  If the path
        /// already exists in the list, it is move to the top of the list.  Otherwise it is added.
        /// If the maximum number of entries is exceeded, the least recently used entry is removed.
        /// </summary>
        /// <param name="filePath">The file path to add.</param>
        /// <param name="host">The host.</param>
        private DateTime AddHelper(String filePath, ICompositionHost host)
        {
            DateTime lastModifiedTime = DateTime.MinValue;

            if (host.IsDisposed)
            {
                // The host passed in can be a disposed host when the user clicks one of the live recent files links when the LabVIEW project
                // has never been launched. In this case, get a different host to use on.
                host = this.HostManager.GetFirstHost((h) => { return h.CheckAccess(); });
            }

            // GetFirstHost can find no host that passes CheckAccess. In that case nothing is
            // recorded or saved.
            if (host == null)
            {
                return lastModifiedTime;
            }

            if (filePath != null)
            {
                // Paths match ignoring case. The stored entry takes the casing of the newest call.
                var idx = RecentFiles(host).FindIndex(fileEntry => fileEntry.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
                if (idx >= 0)
                {
                    RecentFiles(host).RemoveAt(idx);
                }

                RecentComparisonFileEntry entryForThisFile = new RecentComparisonFileEntry(filePath);

                // Example: a full list of 10 plus a new path grows to 11, and the oldest entry is
                // dropped, leaving 10. A path already in the list is removed first, so the count
                // stays at 10 or below.
                RecentFiles(host).Insert(0, entryForThisFile);
                if (NumberOfRecentFiles(host) > MaximumRecentFilesCount)
                {
                    RecentFiles(host).RemoveAt(NumberOfRecentFiles(host) - 1);
                }

                // Every add saves the whole list to preferences.
                this.UpdatePersistentRecentFiles(host);
            }

            return lastModifiedTime;
        }

        private void UpdatePersistentRecentFiles(ICompositionHost host)
        {
            PreferencesHelper.SetPreference(this.GetType(), RecentComparisonFilesPreferenceName, this.WriteXml(RecentFiles(host)));
        }
        #endregion
    }
}
