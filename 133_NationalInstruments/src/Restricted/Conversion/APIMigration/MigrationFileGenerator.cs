using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;
using VirtualInstrument = NationalInstruments.VI.SourceModel.VirtualInstrument;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// MigrationFileGenerator is a class to generate api migration mapping files.
    /// It takes one folder of classic API vis, and another folder of next gen converted API vis.
    /// Example:
    /// Classic API Path: C:\Source\CVT-Path-Test\lvAPI
    /// Next Gen API Path: C:\Source\CVT-Path-Test\gAPI
    /// </summary>
    internal class MigrationFileGenerator
    {
        private const string FailToLoadNGVI = @"Failed to load this converted file. Please make sure the file is valid.";
        private const string PossibleTerminalChanged = @"Terminal ""{0}"" in classic file ""{1}"" may have name or position change in converted file. Current matched terminal name: ""{2}"".";

        /// <summary>
        /// Classic fileElements need to be dumped. The key of the dictionary is the FilePath of the VI.
        /// </summary>
        public Dictionary<string, FileElement> MigrationFileElements { get; } = new Dictionary<string, FileElement>();

        /// <summary>
        /// Unchanged fileElements. The key of the dictionary is the FilePath of the VI.
        /// </summary>
        public Dictionary<string, FileElement> UnchangedFileElements { get; } = new Dictionary<string, FileElement>();

        /// <summary>
        /// A collection that will hold the mapping between classic file name and converted file. The converted files are the reference to match up.
        /// </summary>
        private readonly Dictionary<string, string> _convertedNGFilePaths = new Dictionary<string, string>();

        /// <summary>
        /// <see cref="NationalInstruments.Composition.ICompositionHost"/>
        /// </summary>
        private readonly ICompositionHost _host;

        /// <summary>
        /// Migration settings.
        /// </summary>
        private readonly MigrationSettings _migrationSettings;

        /// <summary>
        /// Message log that records all warnings and informations.
        /// </summary>
        private readonly MigrationMessageLog _messageLog;

        /// <summary>
        /// Log to write to while running.
        /// </summary>
        private readonly CoreEventLog _log;

        /// <summary>
        /// Constructor of MigrationFileGenerator.
        /// </summary>
        /// <param name="host"><see cref="NationalInstruments.Composition.ICompositionHost"/></param>
        /// <param name="migrationSettings">Migration settings. Please see <see cref="MigrationSettings"/> for more information.</param>
        /// <param name="messageLog">Log that records all warnings and informations. Please see <see cref="MigrationMessageLog"/> for more information.</param>
        /// <param name="log"> <see cref="CoreEventLog"/> for logging.</param>
        public MigrationFileGenerator(ICompositionHost host, MigrationSettings migrationSettings, MigrationMessageLog messageLog, CoreEventLog log)
        {
            _host = host;
            _migrationSettings = migrationSettings;
            _messageLog = messageLog;
            _log = log;
        }

        /// <summary>
        /// Generates a VI or Typedef mapping file when you give a single VI or Typedef API file. This will operate only on the file passed in.
        /// </summary>
        /// <param name="classicFileElements">Dictionary for classic file element, key is file path</param>
        public void GenerateSingleVIOrTypedefMapping(Dictionary<string, FileElement> classicFileElements)
        {
            // Only the first entry is used; any other entries in the dictionary are ignored, and
            // an empty dictionary produces no mapping at all.
            var fileElement = classicFileElements.Values.FirstOrDefault();
            if (fileElement == null)
            {
                return;
            }

            // A .ctl extension marks a typedef, which gets no terminal comparison; every other
            // file goes through the connector pane comparison against the converted file.
            if (fileElement.FilePath.EndsWith(".ctl", StringComparison.CurrentCultureIgnoreCase))
            {
                GenerateTypedefMigrationFile(fileElement, LVPathHelper.GetFileName(_migrationSettings.ClassicApiPath), _migrationSettings.NgApiPath);
            }
            else
            {
                GenerateMigrationFile(fileElement, LVPathHelper.GetFileName(_migrationSettings.ClassicApiPath), _migrationSettings.NgApiPath);
            }
        }

        /// <summary>
        /// Generates the Typedef migration file. We do not support automatic matching for typedefs. Typedef pairs need to be given in order.
        /// </summary>
        /// <param name="fileElement">The file element generated based on the classic typedef.</param>
        /// <param name="classicFileName">The file name of the classic typedef.</param>
        /// <param name="nextGenVIPath">The file path of the converted typedef.</param>
        public void GenerateTypedefMigrationFile(FileElement fileElement, string classicFileName, string nextGenVIPath)
        {
            var alwaysGenerateMigration = _migrationSettings.AlwaysGenerateMigration;

            // Only the file name of the converted path is kept as the destination, so the
            // destination never carries the converted folder structure.
            fileElement.DestinationPath = LongPath.GetFileName(nextGenVIPath);

            if (alwaysGenerateMigration)
            {
                // The key is the classic file path, so handing in the same classic file twice
                // throws on the duplicate key.
                MigrationFileElements.Add(fileElement.FilePath, fileElement);
            }
            else
            {
                UnchangedFileElements.Add(fileElement.FilePath, fileElement);
            }
        }

        /// <summary>
        /// Generates a series of migration files by comparing a bunch of classic API vis and the bunch of converted API vis.
        /// The matching will be on VI base name where the classic one has no file extension while converted VI has .gvi
        /// </summary>
        /// <param name="classicFileElements">Dictionary for classic file element, key is file path</param>
        public void GenerateMigrationFile(Dictionary<string, FileElement> classicFileElements)
        {
            // The converted files drive the loop, so a classic file with no converted counterpart
            // is never visited and gets no message.
            LoadConvertedAPI();
            foreach (string classicFileName in _convertedNGFilePaths.Keys)
            {
                // The classic name is taken after the last backslash and compared ignoring case.
                // For example "C:\lvAPI\Sub\Read.vi" matches the converted key "read.vi".
                var filesWithSameName =
                    classicFileElements.Keys.Where(
                        filePath =>
                            filePath.Substring(filePath.LastIndexOf("\\", StringComparison.CurrentCulture) + 1)
                                .Equals(classicFileName, StringComparison.CurrentCultureIgnoreCase)).ToList();

                if (filesWithSameName.IsEmpty())
                {
                    _messageLog.LogMessage(new MigrationMessage(_convertedNGFilePaths[classicFileName],
                        MigrationMessageType.MissingMatchedClassicFile,
                        string.Format(CultureInfo.CurrentCulture, @"Cannot find any matched classic file for this converted file. Add the mapping manually if a matched classic file exists.")));
                    continue;
                }

                // Several classic files with the same name are all still mapped to the one
                // converted file; the warning only asks for a manual check.
                if (filesWithSameName.Count > 1)
                {
                    _messageLog.LogMessage(new MigrationMessage(_convertedNGFilePaths[classicFileName],
                        MigrationMessageType.MultipleMatchedClassicFile,
                        string.Format(CultureInfo.CurrentCulture, @"{0} matched classic file found for this converted file. Check them manually and make sure they are correctly mapped.", filesWithSameName.Count)));
                }

                foreach (var filePath in filesWithSameName)
                {
                    if (filePath.EndsWith(".ctl", StringComparison.CurrentCultureIgnoreCase))
                    {
                        GenerateTypedefMigrationFile(classicFileElements[filePath], classicFileName, _convertedNGFilePaths[classicFileName]);
                    }
                    else
                    {
                        GenerateMigrationFile(classicFileElements[filePath], classicFileName, _convertedNGFilePaths[classicFileName]);
                    }
                }
            }
        }

        /// <summary>
        /// Generates one migration file, performs some verification: converted terminal to classic terminals.
        /// </summary>
        /// <param name="fileElement">One of the classic VIs need to be generated migration file. Including terminal and pattern information.</param>
        /// <param name="classicFileName">File name of the classic vi.</param>
        /// <param name="nextGenVIPath">The path of the converted VI which need to compare. Used to Load converted file for map generation.</param>
        public void GenerateMigrationFile(FileElement fileElement, string classicFileName, string nextGenVIPath)
        {
            // A converted file that fails to load returns null. It has already been logged, so
            // this classic file is left out of both result dictionaries.
            var connectorPane = LoadConvertedConnectorPane(nextGenVIPath);
            if (connectorPane == null)
            {
                return;
            }

            var convertedTerminals = new Dictionary<SideIndex, string>();
            // Side index keys must be unique here; two connected terminals reporting the same side
            // index would throw on Add.
            connectorPane.ConnectedTerminals.SafeForEach(t => convertedTerminals.Add(t.GetSideIndex(), t.Parameter.Name));

            bool alwaysGenerateMigration = _migrationSettings.AlwaysGenerateMigration;

            foreach (var element in fileElement.Versions)
            {
                // The converter is a shared export, so its Use5335Minimum flag is set again on
                // every version to keep one version's setting from leaking into the next.
                var ncpConverter = _host.GetSharedExportedValue<ConnectorPaneConverter>();

                ncpConverter.Use5335Minimum = false;

                // A grown connector pane on a pattern that is not asymmetric forces a migration
                // file even when every terminal matches.
                if (MigrationHelper.HasConnectorPaneSizeChange(element.ConnectorPanePattern, connectorPane.Width))
                {
                    alwaysGenerateMigration = true;
                    ncpConverter.Use5335Minimum = true;
                }

                if (element.ShouldSwapErrorTerminal)
                {
                    alwaysGenerateMigration = true;
                }

                Dictionary<byte, ConnectorPaneTerminal> terminalMap = new Dictionary<byte, ConnectorPaneTerminal>();
                // UpdatePatternAndGetTerminalMap changes the converted connector pane, so it has
                // to run inside a structural transaction that is committed.
                using (var activeTrans = ((Element)connectorPane).TransactionManager.BeginConversionTransaction("Get the terminalMap.", TransactionPurpose.Structural))
                {
                    terminalMap = ncpConverter.UpdatePatternAndGetTerminalMap(element.ConnectorPaneForCache, connectorPane);
                    activeTrans.Commit();
                }

                foreach (var classicTerminal in element.Terminals)
                {
                    // Classic terminal ids are narrowed to a byte to match the terminal map keys;
                    // an id above 255 wraps around and looks up a different slot.
                    byte classicTerminalOldId = (byte)classicTerminal.OldID;

                    // didn't find the id.
                    if (!terminalMap.ContainsKey(classicTerminalOldId) || terminalMap[classicTerminalOldId].Parameter == null)
                    {
                        // When there is no positional match, a converted terminal with the same
                        // new or old name is taken as the same terminal moved to another position.
                        var matchedConvertedTerminal =
                            connectorPane.ConnectedTerminals.FirstOrDefault(
                                t => t.Parameter.Name == classicTerminal.NewName || t.Parameter.Name == classicTerminal.OldName);
                        if (matchedConvertedTerminal != null)
                        {
                            classicTerminal.NewName = matchedConvertedTerminal.Parameter.Name;
                            classicTerminal.NewID = matchedConvertedTerminal.GetSideIndex().ToString();

                            _messageLog.LogMessage(new MigrationMessage(nextGenVIPath,
                                MigrationMessageType.PotentialTerminalChanged,
                                string.Format(CultureInfo.CurrentCulture, PossibleTerminalChanged, classicTerminal.OldName, classicFileName, classicTerminal.NewName)));
                        }
                        else
                        {
                            _messageLog.LogMessage(new MigrationMessage(nextGenVIPath,
                                MigrationMessageType.PotentialTerminalRemoved,
                                string.Format(CultureInfo.CurrentCulture, @"Terminal ""{0}"" in classic file ""{1}"" is not found in expected position of converted file. It might be a removed-terminal or a terminal that has position change.",
                                classicTerminal.OldName, classicFileName)));
                            // A removed terminal is flagged so the added-terminal check below does
                            // not count its name as already mapped.
                            classicTerminal.RemovedTerminal = true;
                        }

                        alwaysGenerateMigration = true;
                    }
                    else // we found the id, the order is changed or there are terminal name change
                    {
                        var convertedTerminalForClassicTerminal = terminalMap[classicTerminalOldId];
                        classicTerminal.NewID = convertedTerminalForClassicTerminal.GetSideIndex().ToString();

                        // The name is checked against NewName first. Only when it matches neither
                        // NewName nor OldName is the terminal treated as renamed and a migration
                        // forced.
                        if (!convertedTerminalForClassicTerminal.Parameter.Name.Equals(classicTerminal.NewName))
                        {
                            if (!convertedTerminalForClassicTerminal.Parameter.Name.Equals(classicTerminal.OldName))
                            {
                                _messageLog.LogMessage(new MigrationMessage(nextGenVIPath,
                                    MigrationMessageType.PotentialTerminalChanged,
                                    string.Format(CultureInfo.CurrentCulture, PossibleTerminalChanged,
                                        classicTerminal.OldName, classicFileName, convertedTerminalForClassicTerminal.Parameter.Name)));
                                classicTerminal.NewName = convertedTerminalForClassicTerminal.Parameter.Name;
                                alwaysGenerateMigration = true;
                            }
                            else
                            {
                                // If the converted name equals the old name, NewName is reset to
                                // it, and no migration is forced for this alone.
                                classicTerminal.NewName = classicTerminal.OldName;
                            }
                        }
                    }
                }

                // find out mapping where there is terminal in the converted file but no known mapping.
                foreach (var convertedTerminal in convertedTerminals)
                {
                    // A converted terminal counts as added only when no mapped position points to
                    // it and no surviving classic terminal already carries its name.
                    if (terminalMap.Values.All(t => t.GetSideIndex() != convertedTerminal.Key) &&
                        !element.Terminals.Any(t => t.RemovedTerminal == false && t.NewName == convertedTerminal.Value))
                    {
                        _messageLog.LogMessage(new MigrationMessage(nextGenVIPath,
                                MigrationMessageType.PotentialTerminalAdded,
                                string.Format(CultureInfo.CurrentCulture, @"Terminal ""{0}"" in converted file is not found in expected position of classic file ""{1}"". It might be an added-terminal or a terminal that has position change.",
                                convertedTerminal.Value, classicFileName)));
                        TerminalElement addedTerminalElement = new TerminalElement();
                        addedTerminalElement.AddedTerminal = true;
                        addedTerminalElement.NewID = convertedTerminal.Key.SideIndexIdentifier;
                        addedTerminalElement.NewName = convertedTerminal.Value;
                        // The added entry goes into the same Terminals list that was scanned
                        // above, so it becomes part of this version's mapping data.
                        element.Terminals.Add(addedTerminalElement);
                        alwaysGenerateMigration = true;
                    }
                }
            }

            fileElement.DestinationPath = LongPath.GetFileName(nextGenVIPath);

            // One forced migration in any version puts the whole file into MigrationFileElements.
            if (alwaysGenerateMigration)
            {
                MigrationFileElements.Add(fileElement.FilePath, fileElement);
            }
            else
            {
                UnchangedFileElements.Add(fileElement.FilePath, fileElement);
            }
        }

        /// <summary>
        /// Loads the path to the name after converter API vis.
        /// </summary>
        public void LoadConvertedAPI()
        {
            var convertedVIPath = LongPathDirectory.GetFiles(_migrationSettings.NgApiPath, "*.*", System.IO.SearchOption.AllDirectories).Where(s => s.EndsWith(".gvi", StringComparison.CurrentCultureIgnoreCase)
                || s.EndsWith(".gcdl", StringComparison.CurrentCultureIgnoreCase) || s.EndsWith(".gtype", StringComparison.CurrentCultureIgnoreCase));

            foreach (var convertedFilePath in convertedVIPath)
            {
                // Converted extensions are rewritten to classic ones so they match classic names:
                // .gtype becomes .ctl, while .gvi and .gcdl both become .vi.
                var convertedFileName = LongPath.ChangeExtension(LongPath.GetFileName(convertedFilePath),
                    StringUtilities.GetFileNameExtension(convertedFilePath).Equals(".gtype", StringComparison.CurrentCultureIgnoreCase) ? ".ctl" : ".vi");

                // ignore mangle name prefix if user requested it be matched matched
                if (_migrationSettings.MangleName && convertedFileName.StartsWith(_migrationSettings.NamePrefix, StringComparison.Ordinal))
                {
                    convertedFileName = convertedFileName.Remove(0, _migrationSettings.NamePrefix.Length);
                }

                // The first file found with a given name wins; later duplicates are only logged
                // and are never used for matching.
                if (!_convertedNGFilePaths.ContainsKey(convertedFileName))
                {
                    _convertedNGFilePaths.Add(convertedFileName, convertedFilePath);
                }
                else
                {
                    var existingFileName = _convertedNGFilePaths[convertedFileName];
                    _messageLog.LogMessage(new MigrationMessage(convertedFilePath,
                                MigrationMessageType.DuplicateConvertedFile,
                                string.Format(CultureInfo.CurrentCulture, @"A converted file already exists with this file name. Make sure to use the correct file for generate mapping. Existing file path : ""{0}"", new added path: ""{1}"".",
                                existingFileName, convertedFilePath)));
                }
            }
        }

        /// <summary>
        /// Reads the terminal information from converted file.
        /// </summary>
        /// <param name="filePath">The path of the converted VI.</param>
        /// <returns>The information about the terminals in the configuration.</returns>
        public ConnectorPane LoadConvertedConnectorPane(string filePath)
        {
            var sourceFile = SourceFile.Create(new ElementCreateInfo(_host));
            using (var stream = LongPathFile.OpenRead(filePath))
            {
                try
                {
                    sourceFile.LoadSynchronously(stream, new NationalInstruments.SourceModel.Persistence.ModelParserOptions() { Name = LongPath.GetFileName(filePath) });
                }
                catch (Exception exc)
                when (ExceptionHelper.ShouldExceptionBeCaught(exc))
                {
                    string exceptionMessage = string.Format(CultureInfo.CurrentCulture, @"Additional Message : {0}", exc.Message);
                    _messageLog.LogMessage(new MigrationMessage(filePath, MigrationMessageType.FailToLoadConvertedFile, FailToLoadNGVI + exceptionMessage));
                    return null;
                }
            }

            // Only the first component is checked, and it has to be a VirtualInstrument. A file
            // that loads but holds another component type is reported as a load failure.
            var connectorVI = sourceFile.Components.FirstOrDefault() as VirtualInstrument;
            if (connectorVI == null)
            {
                _messageLog.LogMessage(new MigrationMessage(filePath, MigrationMessageType.FailToLoadConvertedFile, FailToLoadNGVI));
                return null;
            }

            // This returns null when the VI has no connector pane, and that null is handled the
            // same way as a load failure.
            return connectorVI.Components.FirstOrDefault(c => c is ConnectorPane) as ConnectorPane;
        }
    }
}
