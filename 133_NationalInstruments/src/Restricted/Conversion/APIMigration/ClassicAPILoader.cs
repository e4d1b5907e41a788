using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using ClassicFile = NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// Defines API load logic for classic file versions.
    /// </summary>
    internal class ClassicAPILoader
    {
        private const string FailToLoadClassicVI = "Failed to load this classic file. Ensure it is a valid classic VI or CTL.";
        private readonly ICompositionHost _host;
        private readonly MigrationSettings _migrationSettings;
        private readonly MigrationMessageLog _messageLog;
        private readonly CoreEventLog _log;
        
        /// <summary>
        /// Gets the Hashtable to store file paths and file elements, which contain all the information we need from the load.
        /// </summary>
        public Dictionary<string, FileElement> ClassicFileElements { get; } = new Dictionary<string, FileElement>();

        /// <summary>
        /// Gets the Hashtable to store years and corresponding file list dictionary.
        /// </summary>
        public Dictionary<int, Dictionary<string, FileElement>> AllYearFileDictionary { get; } = new Dictionary<int, Dictionary<string, FileElement>>();

        /// <summary>
        /// Gets the Hashtable to store years and corresponding classic API root directories.
        /// </summary>
        public Dictionary<int, LVPath> ClassicAPIDirectories { get; } = new Dictionary<int, LVPath>();

        /// <summary>
        /// Initializes a new instance of the ClassicAPILoader class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="migrationSettings">The migration settings.</param>
        /// <param name="messageLog">The migration message log.</param>
        /// <param name="log">The generic event log.</param>
        public ClassicAPILoader(
            ICompositionHost host,
            MigrationSettings migrationSettings,
            MigrationMessageLog messageLog,
            CoreEventLog log)
        {
            _host = host;
            // This flag is set on the host's shared ConvertSettings export, so it applies to every
            // later load through the same host, not just to this loader.
            _host.GetSharedExportedValue<ConvertSettings>().SkipLoadMutations = true;
            _migrationSettings = migrationSettings;
            _messageLog = messageLog;
            _log = log;
        }
        
        /// <summary>
        /// Loads, represents a single control VI in memory.
        /// </summary>
        public void LoadSingleClassicVIControl()
        {
            // A year of zero means unset and widens the range to the runner's full supported span.
            // The same rule is used in LoadAndProcessSingleVersion.
            int startYear = _migrationSettings.StartYear == 0 ? MigrationScriptRunner.MinVersion : _migrationSettings.StartYear;
            int endYear = _migrationSettings.EndYear == 0 ? MigrationScriptRunner.MaxVersion : _migrationSettings.EndYear;

            // Single file in memory
            FileElement fileElement = LoadSingleFile(_migrationSettings.ClassicApiPath, startYear, endYear);
            if (fileElement != null)
            {
                ClassicFileElements.Add(fileElement.FilePath, fileElement);
            }
        }
        
        /// <summary>
        /// Loads all classic file in one version in memory
        /// </summary>
        public void LoadAndProcessSingleVersion()
        {
            int startYear = _migrationSettings.StartYear == 0 ? MigrationScriptRunner.MinVersion : _migrationSettings.StartYear;
            int endYear = _migrationSettings.EndYear == 0 ? MigrationScriptRunner.MaxVersion : _migrationSettings.EndYear;

            // When no API path is given, the file-list setting is used as the path. It then goes
            // through the .txt branch of LoadSingleVersionByPath.
            ClassicFileElements.AddRange(LoadSingleVersionByPath(_migrationSettings.ClassicApiPath ??
                                                                 LVPathHelper.CreateLVPath(_migrationSettings.ClassicVICtlFileList), startYear, endYear));
        }
        
        /// <summary>
        /// Loads all classic files in multiple versions in memory.
        /// </summary>
        public void LoadAndProcessClassicFile()
        {
            // All versions in memory
            for (int year = _migrationSettings.StartYear; year <= _migrationSettings.EndYear; year++)
            {
                // Every year in the range needs an entry in ClassicAPIDirectories, or the indexer
                // in LoadSingleVersion throws. Dictionary.Add throws if a year is already present,
                // so this runs once per loader.
                AllYearFileDictionary.Add(year, LoadSingleVersion(year));
            }

            // The start year's files seed the merged set, and later years are folded in ascending
            // order. This order is what lets EndYear be extended one year at a time.
            ClassicFileElements.AddRange(AllYearFileDictionary[_migrationSettings.StartYear]);

            for (int year = _migrationSettings.StartYear + 1; year <= _migrationSettings.EndYear; year++)
            {
                foreach (KeyValuePair<string, FileElement> fileElementPair in AllYearFileDictionary[year])
                {
                    // Keys from different years are matched case-insensitively under the current
                    // culture, so paths differing only in case merge into one entry.
                    if (ClassicFileElements.Keys.Any(k => k.Equals(fileElementPair.Key, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        KeyValuePair<string, FileElement> p = ClassicFileElements
                            .FirstOrDefault(pair => pair.Key.Equals(fileElementPair.Key, StringComparison.CurrentCultureIgnoreCase));
                        FileElement currFileElement = fileElementPair.Value;

                        // Only the newest version already recorded is compared with the single
                        // version loaded for this year. A matching shape from an older,
                        // non-adjacent range is not reused.
                        VersionElement exsitingVersion = p.Value.Versions.LastOrDefault();
                        VersionElement newVersion = currFileElement.Versions.FirstOrDefault();
                        // A match means the shape is unchanged, so the existing range is extended
                        // instead. For example, 2012 recorded as 2012–2012 and an equal 2013
                        // becomes one version spanning 2012–2013. A differing 2013 is appended as
                        // a second version.
                        if (exsitingVersion != null && newVersion != null && exsitingVersion.Equals(newVersion))
                        {
                            exsitingVersion.EndYear = newVersion.EndYear;
                        }
                        else if (newVersion != null)
                        {
                            p.Value.AddVersion(newVersion);
                        }
                    }
                    else
                    {
                        // A path first seen in a later year starts with that year's version, so
                        // its range begins at that year, not at StartYear.
                        ClassicFileElements.Add(fileElementPair.Key, fileElementPair.Value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads all classic files in current year version in memory.
        /// </summary>
        /// <param name="year"> The release year to load file.</param>
        public Dictionary<string, FileElement> LoadSingleVersion(int year)
        {
            return LoadSingleVersionByPath(ClassicAPIDirectories[year], year, year);
        }

        internal Dictionary<string, FileElement> LoadSingleVersionByPath(LVPath currentAPIPath, int startYear, int endYear)
        {
            var filesToLoad = new List<LVPath>();
            var fileElements = new Dictionary<string, FileElement>();

            // A .txt file is read as a list with one path per line. Lines naming missing files are
            // skipped, and repeated paths are loaded once.
            if (LVPathHelper.FileExists(currentAPIPath, _host, null) &&
                LVPathHelper.GetExtension(currentAPIPath).Equals(".txt", StringComparison.CurrentCultureIgnoreCase))
            {
                foreach (var apiPath in LongPathFile.ReadLines(LVPathHelper.LVPathToString(currentAPIPath)))
                {
                    var newAPIPath = LVPathHelper.CreateLVPath(apiPath);

                    if (LVPathHelper.FileExists(newAPIPath, _host, null) && !filesToLoad.Contains(newAPIPath))
                    {
                        filesToLoad.Add(newAPIPath);
                    }
                }
            }
            else if (LVPathHelper.FileExists(currentAPIPath, _host, null) || currentAPIPath is LLBPath)
            {
                LoadSingleFile(currentAPIPath, filesToLoad);
            }
            else
            {
                // Anything else is treated as a folder and searched recursively. Each file is
                // filtered by LoadSingleFile, so non-VI files are dropped.
                foreach (var filePath in LongPathDirectory.GetFiles(LVPathHelper.LVPathToString(currentAPIPath), "*",
                    System.IO.SearchOption.AllDirectories))
                {
                    LoadSingleFile(LVPathHelper.CreateLVPath(filePath), filesToLoad);
                }
            }

            foreach (var filePath in filesToLoad)
            {
                FileElement fileElement = LoadSingleFile(filePath, startYear, endYear);
                if (fileElement != null)
                {
                    // Dictionary.Add throws if two loaded files map to the same pseudopath.
                    fileElements.Add(fileElement.FilePath, fileElement);
                }
            }

            // An empty dictionary is returned when nothing loads. Failures are reported through
            // the message log, not as exceptions.
            return fileElements;
        }

        /// <summary>
        /// This only collects candidate paths; nothing is parsed into FileElements here.
        /// </summary>
        internal void LoadSingleFile(LVPath filePath, List<LVPath> filesToLoad)
        {
            var fileExtension = LVPathHelper.GetExtension(filePath);
            if (!string.IsNullOrEmpty(fileExtension) &&
                fileExtension.ToUpperInvariant().Equals(ClassicLLBType.LLBExtension.ToUpperInvariant()))
            {
                // The cast throws if the loader returns something other than an Archive for a
                // library extension. A library that fails to load adds no entries.
                Archive classicLLB = (Archive)FileLoader.GetFile(filePath, _host);
                if (classicLLB.LoadResult == LoadResult.Success)
                {
                    // Load LLB VIs and LLB type defs.
                    foreach (var fileName in classicLLB.FileNames)
                    {
                        // Entries are addressed as paths nested under the library file and are
                        // kept only if they are VIs or type definitions.
                        LVPath nestedFilePath = LVPathHelper.Combine(filePath, fileName);
                        if (MigrationHelper.IsVIOrTypedefEntry(nestedFilePath, _host))
                        {
                            filesToLoad.Add(nestedFilePath);
                        }
                    }
                }
            }
            else if (MigrationHelper.IsVIOrTypedefEntry(filePath, _host))
            {
                filesToLoad.Add(filePath);
            }
        }
        
        /// <summary>
        /// Populates ClassicFileElement with document components required for migration.
        /// </summary>
        /// <param name="classicFilePath">The LabVIEW classic file path.</param>
        internal FileElement LoadSingleFile(LVPath classicFilePath, int startYear, int endYear)
        {
            ClassicFile classicFile = FileLoader.GetFile(classicFilePath, _host);
            VirtualInstrument virtualInstrument = classicFile as VirtualInstrument;
            CustomControl ctlInformation = classicFile as CustomControl;
            PolyVirtualInstrument polyVirtualInstrument = classicFile as PolyVirtualInstrument;
            FileElement file = null;

            // Files that are none of the three supported kinds are logged and yield null.
            if (virtualInstrument == null && ctlInformation == null && polyVirtualInstrument == null)
            {
                _messageLog.LogMessage(new MigrationMessage(LVPathHelper.LVPathToString(classicFilePath),
                                                                     MigrationMessageType.FailToLoadClassicFile,
                                                                     FailToLoadClassicVI));
            }
            else if (virtualInstrument != null)
            {
                if (virtualInstrument.LoadResult != LoadResult.Success)
                {
                    LogMessageForLoadFailure(virtualInstrument);
                }
                else
                {
                    ConnectorPane connectorPane = virtualInstrument.ConnectorPane;
 
                    // Without both the pane type and the pane, no terminals can be recorded, so
                    // the file is logged and null is returned.
                    if (virtualInstrument.ConnectorPaneType != null && connectorPane != null)
                    {
                        var versionInformation = new VersionElement()
                        {
                            ConnectorPaneForCache = new ConnectorPaneForCache(virtualInstrument.ConnectorPaneType, true),
                            ConnectorPanePattern = virtualInstrument.ConnectorPaneType.Pattern,
                            Permutation = virtualInstrument.ConnectorPaneType.Permutation
                        };

                        if (_migrationSettings.SwapErrorTerminal)
                        {
                            // This runs before the terminal loop, which reads the new identifiers
                            // from the same cache object.
                            connectorPane.UpdateErrorTerminalSwapSetting(versionInformation.ConnectorPaneForCache);
                        }
                        
                        // The index advances for null connections too, so OldID stays the
                        // connection's position on the pane, not a count of wired terminals.
                        var terminalIndex = 0;
                        foreach (ConnectorPaneConnection paneConnection in connectorPane.Connections)
                        {
                            if (paneConnection != null)
                            {
                                var terminalElement = new TerminalElement();
                                FrontPanelController panelController = paneConnection.FrontPanelController;
                                terminalElement.OldID = terminalIndex;
                                terminalElement.OldName = panelController.Name;                                
                                // NewName is derived from the terminal's position through the
                                // cache; OldName comes from the front panel control.
                                terminalElement.NewName = versionInformation.ConnectorPaneForCache.UpdatedIdentifier(terminalElement.OldID);
                                versionInformation.Terminals.Add(terminalElement);
                            }

                            terminalIndex++;
                        }

                        versionInformation.StartYear = startYear;
                        versionInformation.EndYear = endYear;
                        file = new FileElement();
                        file.AddVersion(versionInformation);
                        file.FilePath = MigrationHelper.ConvertFullPathToPseudopath(LVPathHelper.LVPathToString(classicFilePath));
                    }
                    else
                    {
                        _messageLog.LogMessage(new MigrationMessage(LVPathHelper.LVPathToString(classicFilePath),
                                                                             MigrationMessageType.FailToLoadClassicConnectorPane,
                                                                             "Failed to load the connector pane information for this VI. Migration tool cannot load poly VIs."));
                    }
                }
            }
            else if (ctlInformation != null)
            {
                // A custom control records only its year range, with no pattern, permutation,
                // cache or terminals.
                VersionElement versionInformation = new VersionElement()
                {
                    StartYear = startYear,
                    EndYear = endYear
                };
                FileElement customCtlFile = new FileElement();
                customCtlFile.AddVersion(versionInformation);
                customCtlFile.FilePath = MigrationHelper.ConvertFullPathToPseudopath(LVPathHelper.LVPathToString(classicFilePath));
                return customCtlFile;
            }
            else if (polyVirtualInstrument != null)
            {
                if (polyVirtualInstrument.LoadResult != LoadResult.Success)
                {
                    LogMessageForLoadFailure(polyVirtualInstrument);
                }
                else
                {
                    // A poly VI gets a FileElement marked Ignorable with no versions. The log
                    // message tells the user its instances are handled through overload groups.
                    file = new FileElement();
                     file.Ignorable = true;
                    file.FilePath = MigrationHelper.ConvertFullPathToPseudopath(LVPathHelper.LVPathToString(classicFilePath));
                    _messageLog.LogMessage(new MigrationMessage(LVPathHelper.LVPathToString(classicFilePath),
                                                                        MigrationMessageType.LoadClassicPolyVIDependencies,
                                                                        "File is LabVIEW polyVI file. All instance VIs of this polyVI will be assigned overload groups in the migration file."));
                }
            }

            return file;
        }

        private void LogMessageForLoadFailure(ClassicFile classicFile)
        {
            string message;
            switch (classicFile.LoadResult)
            {
                // report these password-specific error messages
                case LoadResult.LibraryPasswordMismatch:
                // A file locked by its library's password gets the same message as its own password.
                case LoadResult.PasswordProtected:
                    message = "Failed to load this classic file because it is password protected and the password was not provided. Use the 'passwordFile' option.";
                    break;
                // default message
                default:
                    message = FailToLoadClassicVI;
                    break;
            }
            
            _messageLog.LogMessage(new MigrationMessage(LVPathHelper.LVPathToString(classicFile.Path),
                MigrationMessageType.FailToLoadClassicFile,
                message));
        }
    }

    /// <summary>
    /// Contains the information of a LabVIEW classic file.
    /// </summary>
    internal class FileElement
    {
        /// <summary>
        /// Versions are kept in the order added, which is ascending by year when built by
        /// LoadAndProcessClassicFile.
        /// </summary>
        private readonly List<VersionElement> _versions = new List<VersionElement>();

        /// <summary>
        /// Gets or sets the FilePath
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the DestinationPath
        /// </summary>
        public string DestinationPath { get; set; }

        /// <summary>
        /// Gets Versions.
        /// </summary>
        public IEnumerable<VersionElement> Versions { get { return _versions; } }

        /// <summary>
        /// Gets or sets Ignorable.
        /// </summary>
        public bool Ignorable { get; set; }

        /// <summary>
        /// Add version to FileElement.
        /// </summary>
        /// <param name="versionElement"> The version to add.</param>
        internal void AddVersion(VersionElement versionElement)
        {
            _versions.Add(versionElement);
        }
    }

    /// <summary>
    /// Contains the information of a LabVIEW classic version.
    /// </summary>
    internal class VersionElement
    {
        private List<TerminalElement> _terminals = new List<TerminalElement>();

        /// <summary>
        /// Gets or sets the ConnectorPane Information.
        /// </summary>
        public ConnectorPaneForCache ConnectorPaneForCache { get; set; }

        /// <summary>
        /// Gets or sets the ConnectorPanePattern.
        /// </summary>
        public ConnectorPanePattern ConnectorPanePattern { get; set; }

        /// <summary>
        /// Gets or sets the Permutation.
        /// </summary>
        public ConnectorPanePatternPermutation Permutation { get; set; }

        /// <summary>
        /// Gets or sets the Start year for this version.
        /// </summary>
        public int StartYear { get; set; }

        /// <summary>
        /// Gets or sets the End year for this version.
        /// </summary>
        public int EndYear { get; set; }

        /// <summary>
        /// Gets a value indicating whether ShouldSwapErrorTerminal.
        /// </summary>
        public bool ShouldSwapErrorTerminal
        {
            get
            {
                // This throws for versions without a cache, such as those built for custom
                // controls.
                return ConnectorPaneForCache.SwapErrorTerminal;
            }
        }

        /// <summary>
        /// Gets or sets the list of Terminals.
        /// </summary>
        public List<TerminalElement> Terminals
        {
            get
            {
                return _terminals;
            }

            set
            {
                // The setter replaces the whole list, so earlier references to the old list no
                // longer track this version.
                _terminals = value;
            }
        }

        /// <summary>
        /// Determines if a version element equals another version element.
        /// </summary>
        /// <param name="newVersion">The new version to check.</param>
        /// <returns>Whether both versions are the same.</returns>
        public bool Equals(VersionElement newVersion)
        {
            // Equality ignores the year range, the cached pane and swap setting, and each
            // terminal's new name and flags. Two versions are equal when pattern, permutation and
            // the ordered terminal list match.
            if (this.ConnectorPanePattern != newVersion.ConnectorPanePattern ||
                this.Permutation != newVersion.Permutation ||
                this.Terminals.Count != newVersion.Terminals.Count)
            {
                return false;
            }

            // Terminals are compared pairwise by position; the count check above guarantees the
            // pairs line up.
            return EnumerableHelper.Zip(this.Terminals, newVersion.Terminals)
                .All(pair => pair.Key.Equals(pair.Value));
        }
    }

    /// <summary>
    /// Contains the information of a LabVIEW classic terminal.
    /// </summary>
    internal class TerminalElement
    {
        /// <summary>
        /// Gets or sets the OldID.
        /// </summary>
        public int OldID { get; set; }

        /// <summary>
        /// Gets or sets the OldName.
        /// </summary>
        public string OldName { get; set; }

        /// <summary>
        /// Gets or sets the NewID.
        /// </summary>
        public string NewID { get; set; }

        /// <summary>
        /// Gets or sets the NewName.
        /// </summary>
        public string NewName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the VI gains this terminal in a newer version.
        /// </summary>
        public bool AddedTerminal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the VI loses this terminal in a newer version.
        /// </summary>
        public bool RemovedTerminal { get; set; }

        /// <summary>
        /// Determines if a terminal element equals another terminal element.
        /// </summary>
        /// <param name="terminal">The new terminal to check.</param>
        /// <returns>Whether both terminals are the same.</returns>
        public bool Equals(TerminalElement terminal)
        {
            // Names are compared with ordinal, case-sensitive string equality, so a case-only
            // rename counts as a different terminal.
            return this.OldID == terminal.OldID && this.OldName == terminal.OldName;
        }
    }
}
